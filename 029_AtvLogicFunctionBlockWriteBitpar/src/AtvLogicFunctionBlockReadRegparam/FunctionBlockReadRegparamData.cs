/*
 * Describes the READ_REG_PARAM block: the constructor names it and attaches a new
 * FunctionBlockReadRegparamDialog instance, and the two overrides return its icon bitmap and
 * display name from the shared FunctionBlocksResource resources.
 */
using System.Drawing;

using AtvLogicFunctionBlockGeneric;

namespace AtvLogicFunctionBlockReadRegparam
{
    public class FunctionBlockReadRegparamData : FunctionBlockGenericData
    {
        public FunctionBlockReadRegparamData()
        {
            this.Name = "READ_REG_PARAM";
            this.BlockDialog = new FunctionBlockReadRegparamDialog();
        }

        public override Bitmap GetIcon()
        {
            return AtvLogicFunctionBlocks.Properties.FunctionBlocksResource.ReadRegparam;
        }

        public override string TranslatedName()
        {
            return AtvLogicFunctionBlocks.Properties.FunctionBlocksResource.Read_Reg_Param_Name;
        }
    }
}
