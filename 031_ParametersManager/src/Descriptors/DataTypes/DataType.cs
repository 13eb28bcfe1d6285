using System;
using System.Globalization;
using System.Xml;
using ParametersManager.Valorizations.Attributes;
using ParametersManager.Valorizations.Attributes.Ranges;
using Attribute = ParametersManager.Valorizations.Attributes.Attribute;

namespace ParametersManager.Descriptors.DataTypes
{
    /// <summary>
    /// Base of the data types: an id, a default value and a range text (both read from the
    /// DataType element), the parsing of values and the creation of the attribute that holds them.
    /// </summary>
    public abstract class DataType : IDataType
    {
        private const string _XML_DEFAULT_VALUE_ATTRIBUTE_NAME = "defaultValue";
        private const string _XML_RANGE_ATTRIBUTE_NAME = "range";

        private readonly string id;
        protected string defaultValue = string.Empty;
        protected string range = string.Empty;
        private Range defaultRange;

        protected DataType(string myId)
        {
            id = myId;
        }

        public string Id
        {
            get { return id; }
        }

        public virtual string GetDefaultValue()
        {
            return defaultValue;
        }

        public virtual string GetRange()
        {
            return range;
        }

        public virtual void Initialize(XmlElement dataTypeElement)
        {
            if (dataTypeElement.HasAttribute(_XML_DEFAULT_VALUE_ATTRIBUTE_NAME))
            {
                defaultValue = dataTypeElement.GetAttribute(_XML_DEFAULT_VALUE_ATTRIBUTE_NAME);
            }
            if (dataTypeElement.HasAttribute(_XML_RANGE_ATTRIBUTE_NAME))
            {
                range = dataTypeElement.GetAttribute(_XML_RANGE_ATTRIBUTE_NAME);
            }
        }

        public virtual bool SupportsType(IDataType targetType)
        {
            return targetType != null && targetType.GetType() == GetType();
        }

        public virtual NumericRange CreateValueRange(object minValue, object maxValue)
        {
            return null;
        }

        /// <summary>
        /// The range built once from the type's own range text, shared by its attributes.
        /// </summary>
        public virtual Range GetDefaultRange()
        {
            if (defaultRange == null && !string.IsNullOrEmpty(range))
            {
                defaultRange = new Range(this);
            }
            return defaultRange;
        }

        public virtual object ParseStringValue(string valueToParse)
        {
            return valueToParse;
        }

        public bool CanParse(string value)
        {
            try
            {
                ParseStringValue(value);
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// Creates an attribute of this type.
        /// </summary>
        public abstract Attribute InstantiateAttribute(string attributeId, bool asConstant, string initialValue);

        /// <summary>
        /// Integers are read in decimal or, with a 0x prefix, in hexadecimal.
        /// </summary>
        protected static string IntegerText(string value, out NumberStyles style)
        {
            value = value.Trim();
            style = NumberStyles.Integer;
            if (value.StartsWith("0x", StringComparison.OrdinalIgnoreCase))
            {
                style = NumberStyles.HexNumber;
                value = value.Substring(2);
            }
            return value;
        }
    }
}
