namespace AtvLogicFunctionBlockXor
{
    using System.Windows.Forms;

    using AtvLogicFunctionBlockGeneric;
    using AtvLogicFunctionBlocks.Properties;

    // This is the dialog of the function block.
    public partial class FunctionBlockXorDialog : FunctionBlockGenericDialog
    {
        /// <summary>
        /// This dialog only holds the comment tab; the block has no parameters to set.
        /// </summary>
        public FunctionBlockXorDialog()
        {
            // Avoid fbrt null field warning at this level. It is initialised in SetDataDialog.
            this.functionBlock = new object();
            this.InitializeComponent();
        }
    }
}
