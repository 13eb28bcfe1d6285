/*
 * Describes the pair-of-doubles data type: it turns text into a pair value and creates the
 * attribute that holds one.
 */
using System;
using ParametersManager.Valorizations.Attributes;
using Attribute = ParametersManager.Valorizations.Attributes.Attribute;

namespace ParametersManager.Descriptors.DataTypes
{
    /// <summary>
    /// The type of pairs of doubles, written "(x;y)".
    /// </summary>
    public class PairDoubleType : DataType
    {
        public PairDoubleType()
            : base("PairDouble")
        {
        }

        public override object ParseStringValue(string valueToParse)
        {
            // The parsed result is a PairDoubleAttribute, not a pair of numbers.
            PairDoubleAttribute result;
            if (!PairDoubleAttribute.TryParse(valueToParse, out result))
            {
                // Text that PairDoubleAttribute can't parse throws FormatException, with the text
                // itself as the message.
                throw new FormatException(valueToParse);
            }
            return result;
        }

        public override Attribute InstantiateAttribute(string attributeId, bool asConstant, string initialValue)
        {
            return new PairDoubleAttribute(this, attributeId, asConstant, initialValue);
        }
    }
}
