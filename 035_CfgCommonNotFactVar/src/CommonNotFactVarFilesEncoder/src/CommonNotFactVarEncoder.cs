/*
 * Binds the base encoder type to the field offset and size enums, adding no code of its own.
 */
using VarFilesEncoder;
using CfgCommonNotFactVar;

namespace CommonNotFactVarFilesEncoder.src
{
    public class CommonNotFactVarEncoder : ParamBasedVarFilesEncoder<CfgCommonNotFactVarBytePosition, CfgCommonNotFactVarByteSize>
    {
        public CommonNotFactVarEncoder()
        {
        }
    }    
}
