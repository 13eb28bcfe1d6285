/*
 * Specializes the generic encoder with the field offset and length enums, and adds no members of
 * its own.
 */
using VarFilesEncoder;
using CfgCommonNotFactVar;

namespace CommonNotFactVarFilesEncoder.src
{
    public class CommonNotFactVarEncoder : ParamBasedVarFilesEncoder<
        CfgCommonNotFactVarBytePosition,
        CfgCommonNotFactVarByteSize
    >
    {
    }
}
