using System;
using ParametersManager.Valorizations.Attributes;
using Attribute = ParametersManager.Valorizations.Attributes.Attribute;

namespace ParametersManager.Descriptors.DataTypes
{
    /// <summary>
    /// A data type whose values are kept by one attribute class and parsed as text: String,
    /// Boolean, PairDouble and the lists.
    /// </summary>
    public class BasicType : DataType
    {
        private readonly Type attributeType;
        private readonly DataType itemType;

        public BasicType(string myId, Type myAttributeType)
            : this(myId, myAttributeType, null)
        {
        }

        /// <summary>
        /// A list type: its items are values of itemType, whose range the list's items keep.
        /// </summary>
        public BasicType(string myId, Type myAttributeType, DataType myItemType)
            : base(myId)
        {
            attributeType = myAttributeType;
            itemType = myItemType;
            if (itemType != null)
            {
                range = itemType.GetRange();
            }
            else if (attributeType == typeof(BooleanAttribute))
            {
                range = "{" + bool.FalseString + AttributsConstants.setValueSep[0] + bool.TrueString + "}";
            }
        }

        /// <summary>
        /// The attribute class holding the values.
        /// </summary>
        public Type AttributeType
        {
            get { return attributeType; }
        }

        public override bool SupportsType(IDataType targetType)
        {
            return targetType != null && targetType.Id == Id;
        }

        public override Valorizations.Attributes.Ranges.NumericRange CreateValueRange(object minValue, object maxValue)
        {
            return itemType != null ? itemType.CreateValueRange(minValue, maxValue) : null;
        }

        public override object ParseStringValue(string valueToParse)
        {
            if (itemType != null)
            {
                return itemType.ParseStringValue(valueToParse);
            }
            if (attributeType == typeof(BooleanAttribute))
            {
                return bool.Parse(valueToParse);
            }
            return valueToParse;
        }

        public override Attribute InstantiateAttribute(string attributeId, bool asConstant, string initialValue)
        {
            return (Attribute)Activator.CreateInstance(attributeType, this, attributeId, asConstant, initialValue);
        }
    }
}
