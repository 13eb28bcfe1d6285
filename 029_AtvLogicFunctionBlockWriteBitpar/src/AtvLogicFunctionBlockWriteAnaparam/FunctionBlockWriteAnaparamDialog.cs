namespace AtvLogicFunctionBlockWriteAnaparam
{
    using AtvLogicFunctionBlockGeneric;
    using AtvLogicFunctionBlocks.Properties;

    /// <summary>
    /// Dialog of the analog-write block (WRITE_ANA_PARAM): the ADL container it goes through (ADL_CONTAINER_ID) and the logical
    /// addresses of the containers, as the dialog of the register-write block shows them.
    /// </summary>
    public class FunctionBlockWriteAnaparamDialog : FunctionBlockRWGenericDialog
    {
        /// <summary>
        /// Initializes a new instance of the FunctionBlockWriteAnaparamDialog class.
        /// </summary>
        public FunctionBlockWriteAnaparamDialog()
        {
            this.AddParametersPage(FunctionBlocksResource.tabParametersText, FunctionBlocksResource.txtAdlContainer, FunctionBlocksResource.LogicalAddressColumnHeader);
        }
    }
}
