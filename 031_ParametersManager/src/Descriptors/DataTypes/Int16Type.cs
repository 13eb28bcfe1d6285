/*
 * Describes the Int16 data type: its full range text, how text becomes an Int16 value, which range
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
    /// The Int16 data type.
    /// </summary>
    public class Int16Type : DataType
    {
        public Int16Type()
            : base("Int16")
        {
            // Gives "[-32768;32767]", written in invariant culture so the minus sign and digits
            // don't depend on the current culture.
            range = string.Format(CultureInfo.InvariantCulture, "[{0};{1}]", Int16.MinValue, Int16.MaxValue);
        }

        public override object ParseStringValue(string valueToParse)
        {
            NumberStyles style;
            // IntegerText, inherited from DataType, hands back the text to parse together with the
            // NumberStyles to parse it with.
            string text = IntegerText(valueToParse, out style);
            // Text whose value lies outside -32768..32767 throws OverflowException.
            return Int16.Parse(text, style, CultureInfo.InvariantCulture);
        }

        public override NumericRange CreateValueRange(object minValue, object maxValue)
        {
            // Bounds that aren't IComparable throw InvalidCastException.
            return new Int16Range((IComparable)minValue, (IComparable)maxValue);
        }

        public override Attribute InstantiateAttribute(string attributeId, bool asConstant, string initialValue)
        {
            return new Int16Attribute(this, attributeId, asConstant, initialValue);
        }
    }
}
