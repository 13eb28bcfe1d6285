namespace AtvLogicFunctionBlockWriteAnaparam
{
    using System.Drawing;
    using AtvLogicFunctionBlocks.Properties;
    using AtvLogicFunctionBlockGeneric;

    /// <summary>
    /// This object represents the function block with its initial input values.
    /// </summary>
    public class FunctionBlockWriteAnaparamData : FunctionBlockGenericData
    {
        /// <summary>
        /// Initializes a new instance of the FunctionBlockWriteAnaparamData class.
        /// </summary>
        public FunctionBlockWriteAnaparamData() 
            : base()
        {
            // Fixed identifier of the block; the header text comes from TranslatedName.
            this.Name = "WRITE_ANA_PARAM";
            // Every new data instance builds its own dialog.
            this.BlockDialog = new FunctionBlockWriteAnaparamDialog();
        }

        /// <summary>
        /// Get the Function levels and Functions blocks toolbox picture
        /// </summary>
        /// <returns>The Function levels and Functions blocks toolbox picture</returns>
        public override System.Drawing.Bitmap GetIcon()
        {
            return FunctionBlocksResource.WriteAnaparam;
        }

        /// <summary>
        ///  Gets the name to be displayed in the function block header
        /// </summary>
        /// <returns>The name to be displayed in the function block header</returns>
        public override string TranslatedName()
        {
            // Localized header text, separate from the fixed Name above.
            return FunctionBlocksResource.WriteAnaParam_Name;
        }
    }
}
