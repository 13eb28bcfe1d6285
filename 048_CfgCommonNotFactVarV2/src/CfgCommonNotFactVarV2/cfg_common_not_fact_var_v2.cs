/*
 * Pairs a byte offset with a byte length for each named field, matched by member name. For
 * example, AUBD starts at 0x2 and spans 2 bytes, ending where EUBD begins.
 */
namespace CfgCommonNotFactVarV2 {
  public enum CfgCommonNotFactVarBytePosition {
    CFG = 0x0,
    BFR = 0x1,
    AUBD = 0x2,
    EUBD = 0x4,
    CGTY = 0x6,
    O1CT = 0x7,
    O1CG = 0x8,
    EBHT = 0x9,
    VFD0 = 0x10,
    VFD1 = 0x12,
    VFD2 = 0x14,
  }
  public enum CfgCommonNotFactVarByteSize {
    CFG = 0x1,
    BFR = 0x1,
    AUBD = 0x2,
    EUBD = 0x2,
    CGTY = 0x1,
    O1CT = 0x1,
    O1CG = 0x1,
    EBHT = 0x1,
    VFD0 = 0x2,
    VFD1 = 0x2,
    VFD2 = 0x2
  }
}
