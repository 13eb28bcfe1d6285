/*
 * Describes the String data type: its range is a regular expression text in braces, and its values
 * are held in string attributes.
 */
using ParametersManager.Valorizations.Attributes;
using Attribute = ParametersManager.Valorizations.Attributes.Attribute;

namespace ParametersManager.Descriptors.DataTypes
{
    /// <summary>
    /// The String data type.
    /// </summary>
    public class StringType : DataType
    {
        public StringType()
            : base("String")
        {
            // StringAttributeConstants supplies the pattern text, and the braces wrap it.
            range = "{" + StringAttributeConstants.completeRangeRegExpString + "}";
        }

        public override Attribute InstantiateAttribute(string attributeId, bool asConstant, string initialValue)
        {
            return new StringAttribute(this, attributeId, asConstant, initialValue);
        }
    }
}
