/*
 * Describes the Double data type: its full range text, how text becomes a double, which range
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
    /// The Double data type; values are read in invariant culture.
    /// </summary>
    public class DoubleType : DataType
    {
        public DoubleType()
            : base("Double")
        {
            // The "R" round-trip format writes both limits so that parsing them gives back exactly
            // double.MinValue and double.MaxValue.
            range = string.Format(CultureInfo.InvariantCulture, "[{0:R};{1:R}]", double.MinValue, double.MaxValue);
        }

        public override object ParseStringValue(string valueToParse)
        {
            // NumberStyles.Float accepts a sign, a decimal point, an exponent and surrounding
            // spaces, but no thousands separators, so "1.5e3" gives 1500.
            return double.Parse(valueToParse, NumberStyles.Float, CultureInfo.InvariantCulture);
        }

        public override NumericRange CreateValueRange(object minValue, object maxValue)
        {
            // Casts each bound to IComparable, so a bound object that isn't comparable throws
            // InvalidCastException.
            return new DoubleRange((IComparable)minValue, (IComparable)maxValue);
        }

        public override Attribute InstantiateAttribute(string attributeId, bool asConstant, string initialValue)
        {
            return new DoubleAttribute(this, attributeId, asConstant, initialValue);
        }
    }
}
