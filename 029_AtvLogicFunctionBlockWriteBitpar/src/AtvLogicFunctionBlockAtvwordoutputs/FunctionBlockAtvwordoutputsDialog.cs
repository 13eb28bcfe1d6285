namespace AtvLogicFunctionBlockAtvwordoutputs
{
    using AtvLogicFunctionBlockGeneric;
    using AtvLogicFunctionBlocks.Properties;

    /// <summary>
    /// Dialog of the ATV word outputs block (ATV_WORD_OUTPUT): the ADL container it goes through (ADL_CONTAINER_ID) and the logical
    /// addresses of the containers, as the dialog of the register-write block shows them.
    /// </summary>
    public class FunctionBlockAtvwordoutputsDialog : FunctionBlockRWGenericDialog
    {
        /// <summary>
        /// Initializes a new instance of the FunctionBlockAtvwordoutputsDialog class.
        /// </summary>
        public FunctionBlockAtvwordoutputsDialog()
        {
            this.AddParametersPage(FunctionBlocksResource.tabParametersText, FunctionBlocksResource.txtAdlContainer, FunctionBlocksResource.LogicalAddressColumnHeader);
        }
    }
}
