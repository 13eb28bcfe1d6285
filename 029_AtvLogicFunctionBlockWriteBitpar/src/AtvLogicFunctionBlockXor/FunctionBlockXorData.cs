namespace AtvLogicFunctionBlockXor
{
    using System.Drawing;
    using AtvLogicFunctionBlocks.Properties;
    using AtvLogicFunctionBlockGeneric;

    // This object represent the function block itself with its initial input values.
    public class FunctionBlockXorData : FunctionBlockGenericData
    {
        /// <summary>
        /// Name is the fixed block identifier; the text shown in the block header comes from
        /// TranslatedName instead.
        /// </summary>
        public FunctionBlockXorData()
            : base()
        {
            this.Name = "XOR";
            // Every new data instance builds its own dialog, so dialog state is never shared
            // between blocks.
            this.BlockDialog = new FunctionBlockXorDialog();
        }

        /// <summary>
        /// Get the Function levels and Functions blocks toolbox picture
        /// </summary>
        /// <returns>The Function levels and Functions blocks toolbox picture</returns>
        public override System.Drawing.Bitmap GetIcon()
        {
            // Toolbox icon taken from the shared function block resources.
            return FunctionBlocksResource.Xor;
        }

        /// <summary>
        ///  Gets the name to be displayed in the function block header
        /// </summary>
        /// <returns>The name to be displayed in the function block header</returns>
        public override string TranslatedName()
        {
            return FunctionBlocksResource.XOR_Name;
        }
    }
}
