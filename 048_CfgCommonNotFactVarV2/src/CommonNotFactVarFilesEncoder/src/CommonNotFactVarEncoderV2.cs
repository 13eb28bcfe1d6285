/*
 * Binds the generic parameter-based encoder to these field offset and length enums, adding no
 * members of its own.
 */
using VarFilesEncoder;
using BytePosition = CfgCommonNotFactVarV2.CfgCommonNotFactVarBytePosition;
using ByteSize = CfgCommonNotFactVarV2.CfgCommonNotFactVarByteSize;

namespace CommonNotFactVarFilesEncoder.src {
  public class CommonNotFactVarEncoderV2 : ParamBasedVarFilesEncoder<BytePosition, ByteSize> {
  }
}
