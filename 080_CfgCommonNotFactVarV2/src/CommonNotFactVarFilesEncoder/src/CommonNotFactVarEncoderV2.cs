/*
 * Binds the generic encoder base to the field offset and size enums and adds no members.
 */
using VarFilesEncoder;
using CfgCommonNotFactVarV2;

namespace CommonNotFactVarFilesEncoder.src
{
    public class CommonNotFactVarEncoderV2
        : ParamBasedVarFilesEncoder<CfgCommonNotFactVarBytePosition, CfgCommonNotFactVarByteSize>
    {
    }
}
