/*
 * Describes the READ_ANA_PARAM block: the constructor names it and attaches a new
 * FunctionBlockReadAnaparamDialog instance, and the two overrides return its icon bitmap and
 * display name from the shared FunctionBlocksResource resources.
 */
using System.Drawing;

using AtvLogicFunctionBlockGeneric;

namespace AtvLogicFunctionBlockReadAnaparam
{
    public class FunctionBlockReadAnaparamData : FunctionBlockGenericData
    {
        public FunctionBlockReadAnaparamData()
        {
            this.Name = "READ_ANA_PARAM";
            this.BlockDialog = new FunctionBlockReadAnaparamDialog();
        }

        public override Bitmap GetIcon()
        {
            return AtvLogicFunctionBlocks.Properties.FunctionBlocksResource.ReadAnaparam;
        }

        public override string TranslatedName()
        {
            return AtvLogicFunctionBlocks.Properties.FunctionBlocksResource.ReadAnaParam_Name;
        }
    }
}
