namespace AtvLogicFunctionBlockWriteRegparam
{
    using System.Drawing;
    using AtvLogicFunctionBlocks.Properties;
    using AtvLogicFunctionBlockGeneric;

    /// <summary>
    /// This object represent the function block itself with its initial input values.
    /// </summary>
    public class FunctionBlockWriteRegparamData : FunctionBlockGenericData
    {
        /// <summary>
        /// Initializes a new instance of the FunctionBlockWriteRegparamData class.
        /// </summary>
        public FunctionBlockWriteRegparamData()
            : base()
        {
            // Fixed identifier of the block; the header text comes from TranslatedName.
            this.Name = "WRITE_REG_PARAM";
            // Every new data instance builds its own dialog.
            this.BlockDialog = new FunctionBlockWriteRegparamDialog();
        }

        /// <summary>
        /// Get the Function levels and Functions blocks toolbox picture
        /// </summary>
        /// <returns>The Function levels and Functions blocks toolbox picture</returns>
        public override System.Drawing.Bitmap GetIcon()
        {
            return FunctionBlocksResource.WriteRegparam;
        }

        /// <summary>
        ///  Gets the name to be displayed in the function block header
        /// </summary>
        /// <returns>The name to be displayed in the function block header</returns>
        public override string TranslatedName()
        {
            // Localized header text, separate from the fixed Name above.
            return FunctionBlocksResource.WriteRegParam_Name;
        }
   }
}
