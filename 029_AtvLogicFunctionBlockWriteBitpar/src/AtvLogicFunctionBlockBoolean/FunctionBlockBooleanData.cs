namespace AtvLogicFunctionBlockBoolean
{
    // Required Definitions for Function Block
    using System.Drawing;
    using AtvLogicFunctionBlockGeneric;

    /// <summary>
    /// Function Block Boolean
    /// </summary>
    public class FunctionBlockBooleanData : AtvLogicFunctionBlockGeneric.FunctionBlockGenericData
    {
        /// <summary>
        /// Constructor
        /// </summary>
        public FunctionBlockBooleanData()
            : base()
        {
            // This is the untranslated name. TranslatedName returns the localized name from the
            // resources.
            Name = "BOOLEAN";
            // Each data instance creates and keeps its own dialog.
            BlockDialog = new FunctionBlockBooleanDialog();
        }

        /// <summary>
        /// Function to retrieve Function Block Icon.
        /// </summary>
        /// <returns>Bitmap Image representing Function Block</returns>
        public override Bitmap GetIcon()
        {
            return AtvLogicFunctionBlocks.Properties.FunctionBlocksResource.Boolean;
        }

        /// <summary>
        /// Retrieve translated Function Block name.
        /// </summary>
        /// <returns>Function Block Name</returns>
        public override string TranslatedName()
        {
            return AtvLogicFunctionBlocks.Properties.FunctionBlocksResource.BOOLEANOPERATOR_Name;
        }
    }
}
