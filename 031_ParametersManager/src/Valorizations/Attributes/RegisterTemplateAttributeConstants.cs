/*
 * Defines two string constants, "BIT" and "FIELD", naming register element kinds.
 */
using ParametersManager.Descriptors.DataTypes;
using ParametersManager.Valorizations.Attributes.Ranges;

namespace ParametersManager.Valorizations.Attributes
{
    public class RegisterTemplateAttributeConstants
    {
        public const string ElementTypeBit = "BIT";
        public const string ElementTypeField = "FIELD";
    }
}
