namespace AtvLogicFunctionBlockReadAnaparam
{
    using AtvLogicFunctionBlockGeneric;
    using AtvLogicFunctionBlocks.Properties;

    /// <summary>
    /// Dialog of the analog-read block (READ_ANA_PARAM): the ADL container it goes through (ADL_CONTAINER_ID) and the logical
    /// addresses of the containers, as the dialog of the register-read block shows them.
    /// </summary>
    public class FunctionBlockReadAnaparamDialog : FunctionBlockRWGenericDialog
    {
        /// <summary>
        /// Initializes a new instance of the FunctionBlockReadAnaparamDialog class.
        /// </summary>
        public FunctionBlockReadAnaparamDialog()
        {
            this.AddParametersPage(FunctionBlocksResource.tabParametersText, FunctionBlocksResource.txtAdlContainer, FunctionBlocksResource.LogicalAddressColumnHeader);
        }
    }
}
