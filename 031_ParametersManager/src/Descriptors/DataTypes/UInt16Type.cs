/*
 * Describes the unsigned 16-bit data type. The constructor records its full range as text,
 * ParseStringValue turns text into a UInt16 value, and the other two methods build the range and
 * attribute objects tied to this type.
 */
using System;
using System.Globalization;
using ParametersManager.Valorizations.Attributes;
using ParametersManager.Valorizations.Attributes.Ranges;
using Attribute = ParametersManager.Valorizations.Attributes.Attribute;

namespace ParametersManager.Descriptors.DataTypes
{
    /// <summary>
    /// The UInt16 data type.
    /// </summary>
    public class UInt16Type : DataType
    {
        public UInt16Type()
            : base("UInt16")
        {
            // Formatted with the invariant culture, so the text is always "[0;65535]" whatever the
            // machine's locale.
            range = string.Format(CultureInfo.InvariantCulture, "[{0};{1}]", UInt16.MinValue, UInt16.MaxValue);
        }

        public override object ParseStringValue(string valueToParse)
        {
            NumberStyles style;
            // IntegerText, from the base class, supplies both the text to parse and the number
            // style to parse it with.
            string text = IntegerText(valueToParse, out style);
            // Throws OverflowException for values above 65535 or below zero, and FormatException
            // for text that does not match the style.
            return UInt16.Parse(text, style, CultureInfo.InvariantCulture);
        }

        public override NumericRange CreateValueRange(object minValue, object maxValue)
        {
            // Both bounds must be IComparable, or the cast throws InvalidCastException before the
            // range is built.
            return new UInt16Range((IComparable)minValue, (IComparable)maxValue);
        }

        public override Attribute InstantiateAttribute(string attributeId, bool asConstant, string initialValue)
        {
            return new UInt16Attribute(this, attributeId, asConstant, initialValue);
        }
    }
}
