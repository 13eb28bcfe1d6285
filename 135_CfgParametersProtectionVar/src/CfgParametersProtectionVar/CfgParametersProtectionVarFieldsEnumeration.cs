/*
 * Two enums give each protection-file field its starting byte offset and its width in bytes, under
 * matching member names.
 */
namespace CfgParametersProtectionVar
{
    public enum CfgParametersProtectionVarBytePosition
    {
        PCD = 0,
        KEY = 2,
        COD = 4,
        COD2 = 6,
        ULR = 8,
        DLR = 9,
        LAC = 10
    }
    
    public enum CfgParametersProtectionVarByteSize
    {
        PCD = 2,
        KEY = 2,
        COD = 2,
        COD2 = 2,
        ULR = 1,
        DLR = 1,
        LAC = 1
    }
}
