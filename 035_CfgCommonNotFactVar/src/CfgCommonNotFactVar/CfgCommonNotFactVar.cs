/*
 * Two enums give each named field a byte offset and a byte length, and matching member names pair
 * the two values for a field.
 */
namespace CfgCommonNotFactVar
{
    public enum CfgCommonNotFactVarBytePosition
    {
        CFG = 0x0000,
        BFR = 0x0001,
        AUBD = 0x0002,
        EUBD = 0x0004,
        CGTY = 0x0006,
        O1CT = 0x0007,
        O1CG = 0x0008,
        EBHT = 0x0009,
        /// <summary>
        /// Hex 0x0010 is offset 16, so offsets 10 through 15 belong to no listed field.
        /// </summary>
        VFD0 = 0x0010,
        VFD1 = 0x0012,
        VFD2 = 0x0014,
    }

    public enum CfgCommonNotFactVarByteSize
    {
        CFG = 1,
        BFR = 1,
        AUBD = 2,
        EUBD = 2,
        CGTY = 1,
        O1CT = 1,
        O1CG = 1,
        EBHT = 1,
        VFD0 = 2,
        VFD1 = 2,
        VFD2 = 2,
    }
}
