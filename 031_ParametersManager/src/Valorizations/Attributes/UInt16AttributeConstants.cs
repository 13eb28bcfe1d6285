/*
 * Holds a composite format that writes a value as lowercase hexadecimal without padding, so 255
 * becomes "ff".
 */
using ParametersManager.Valorizations.Parameters;
using ParametersManager.Valorizations.Attributes.Ranges;
using ParametersManager.Descriptors.DataTypes;

namespace ParametersManager.Valorizations.Attributes
{
    // Constants for 16-bit unsigned integer attribute class
    //
    public class UInt16AttributeConstants
    {
        public const string StringHexadecimalFormat = "{0:x}";
    }
}
