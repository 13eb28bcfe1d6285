/*
 * Describes the Int32 data type: its full range text, how text becomes an Int32 value, which range
 * class bounds it, and which attribute class holds its values.
 */
using System;
using System.Globalization;
using ParametersManager.Valorizations.Attributes;
using ParametersManager.Valorizations.Attributes.Ranges;
using Attribute = ParametersManager.Valorizations.Attributes.Attribute;

namespace ParametersManager.Descriptors.DataTypes
{
    /// <summary>
    /// The Int32 data type.
    /// </summary>
    public class Int32Type : DataType
    {
        public Int32Type()
            : base("Int32")
        {
            // Gives "[-2147483648;2147483647]", written in invariant culture so the result doesn't
            // depend on the current culture.
            range = string.Format(CultureInfo.InvariantCulture, "[{0};{1}]", Int32.MinValue, Int32.MaxValue);
        }

        public override object ParseStringValue(string valueToParse)
        {
            NumberStyles style;
            // IntegerText, inherited from DataType, hands back the text to parse together with the
            // NumberStyles to parse it with.
            string text = IntegerText(valueToParse, out style);
            // Text whose value lies outside the Int32 limits throws OverflowException.
            return Int32.Parse(text, style, CultureInfo.InvariantCulture);
        }

        public override NumericRange CreateValueRange(object minValue, object maxValue)
        {
            // Bounds that aren't IComparable throw InvalidCastException.
            return new Int32Range((IComparable)minValue, (IComparable)maxValue);
        }

        public override Attribute InstantiateAttribute(string attributeId, bool asConstant, string initialValue)
        {
            return new Int32Attribute(this, attributeId, asConstant, initialValue);
        }
    }
}
