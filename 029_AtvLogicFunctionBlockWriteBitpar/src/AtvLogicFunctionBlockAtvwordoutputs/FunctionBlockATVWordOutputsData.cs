namespace AtvLogicFunctionBlockAtvwordoutputs
{
    // Required Defintions for Function Block
    using System.Drawing;
    using AtvLogicFunctionBlockGeneric;

    /// <summary>
    /// Function Block ATV Word Outputs.
    /// </summary>
    public class FunctionBlockAtvwordoutputsData : AtvLogicFunctionBlockGeneric.FunctionBlockGenericData
    {
        /// <summary>
        /// Constructor
        /// </summary>
        public FunctionBlockAtvwordoutputsData()
            : base()
        {
            // This is the untranslated name. TranslatedName is not overridden here, so the
            // inherited version applies.
            Name = "ATV_WORD_OUTPUT";
            // Each data instance creates and keeps its own dialog.
            BlockDialog = new FunctionBlockAtvwordoutputsDialog();
        }

        /// <summary>
        /// Function to retrieve Function Block Icon.
        /// </summary>
        /// <returns>Bitmap Image representing Function Block</returns>
        public override Bitmap GetIcon()
        {
            return AtvLogicFunctionBlocks.Properties.FunctionBlocksResource.Atvwordoutputs;
        }
    }
}
