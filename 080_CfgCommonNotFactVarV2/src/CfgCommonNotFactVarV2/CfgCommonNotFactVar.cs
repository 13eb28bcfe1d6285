/*
 * Two enums give each named field its starting byte offset and its length in bytes, matched by
 * member name.
 */
namespace CfgCommonNotFactVarV2
{
    public enum CfgCommonNotFactVarBytePosition
    {
        CFG = 0,
        BFR = 1,
        AUBD = 2,
        EUBD = 4,
        /// <summary>
        /// Bytes 7 to 15 fall in no field.
        /// </summary>
        CGTY = 6,
        VFD0 = 16,
        VFD1 = 18,
        VFD2 = 20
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
        VFD2 = 2
    }
}
