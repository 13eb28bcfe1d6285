/*
 * Two enums give each field its byte offset and byte length, and members with the same name
 * describe the same field.
 */
namespace CfgCommonNotFactVar
{
    public enum CfgCommonNotFactVarBytePosition
    {
        CFG = 0,
        BFR = 1,
        AUBD = 2,
        EUBD = 4,
        CGTY = 6,
        /// <summary>
        /// Bytes 7 through 15 belong to no field, between CGTY and VFD0.
        /// </summary>
        VFD0 = 16,
        VFD1 = 18,
        VFD2 = 20,
    }

    public enum CfgCommonNotFactVarByteSize
    {
        CFG = 1,
        BFR = 1,
        AUBD = 2,
        EUBD = 2,
        CGTY = 1,
        VFD0 = 2,
        VFD1 = 2,
        VFD2 = 2,
    }
}
