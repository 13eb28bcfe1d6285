/*
 * Holds an enumeration as three parallel stores: an ordered list of codes, a constant attribute
 * for each code's value, and a displayed text for each code. Initialize reads Item children
 * through LoadItems and then fills in a missing default value and range from the codes. Lookups go
 * from code to value or text, or back from a value, a hex text or a displayed text to the first
 * matching code in list order. DisplayedValueChanged fires only when SetDisplayedValue really
 * changes a text.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Xml;
using ParametersManager.Valorizations.Attributes;
using ParametersManager.Valorizations.Attributes.Enum;
using Attribute = ParametersManager.Valorizations.Attributes.Attribute;

namespace ParametersManager.Descriptors.DataTypes.Enums
{
    /// <summary>
    /// An enumeration: codes, each standing for a value of the base type and shown by a displayed
    /// value. Read from the DataType element's Item children:
    /// &lt;Item code="YES" value="1" displayedValue="Yes"/&gt;.
    /// Its inner attribute "&lt;code&gt;_Label" (path TYP#&lt;type&gt;|ATB#&lt;code&gt;_Label) is the displayed value of a code.
    /// </summary>
    public class EnumType<BaseType> : AbstractEnumType, IDataTypeChildAccess where BaseType : IComparable
    {
        private const string _XML_ITEM_NODE_NAME = "Item";
        private const string _XML_CODE_ATTRIBUTE_NAME = "code";
        private const string _XML_VALUE_ATTRIBUTE_NAME = "value";
        private const string _XML_DISPLAYED_VALUE_ATTRIBUTE_NAME = "displayedValue";
        private const string _LABEL_SUFFIX = "_Label";

        public delegate void OnDisplayedValueChanged(string code);

        /// <summary>
        /// Raised when the displayed value of a code changes.
        /// </summary>
        public event OnDisplayedValueChanged DisplayedValueChanged;

        /// <summary>
        /// Parses each code's value and creates its attribute; the generic BaseType is expected to
        /// be the type this parses to.
        /// </summary>
        private readonly DataType internalType;
        /// <summary>
        /// Keeps the item order; the default value, the range and every reverse lookup follow it.
        /// </summary>
        private readonly List<string> codes = new List<string>();
        private readonly Dictionary<string, IAttribute> values = new Dictionary<string, IAttribute>();
        private readonly Dictionary<string, string> displayedValues = new Dictionary<string, string>();

        public EnumType(string myId, DataType myInternalType)
            : base(myId)
        {
            internalType = myInternalType;
        }

        public override IDataType GetInternalType()
        {
            return internalType;
        }

        public override void Initialize(XmlElement dataTypeElement)
        {
            base.Initialize(dataTypeElement);
            LoadItems(dataTypeElement);
            // The fallbacks apply only to values still empty after the base initialisation. For
            // items YES then NO, the default becomes "YES" and the range becomes "{YES<sep>NO}",
            // where sep is the first character of setValueSep.
            if (string.IsNullOrEmpty(defaultValue) && codes.Count > 0)
            {
                defaultValue = codes[0];
            }
            if (string.IsNullOrEmpty(range))
            {
                range = "{" + string.Join(AttributsConstants.setValueSep[0].ToString(), codes) + "}";
            }
        }

        /// <summary>
        /// Reads the Item children of the element.
        /// </summary>
        public void LoadItems(XmlElement dataTypeElement)
        {
            // Non-element children such as comments and text are skipped, and so are elements not
            // named Item.
            foreach (XmlNode node in dataTypeElement.ChildNodes)
            {
                XmlElement item = node as XmlElement;
                if (item != null && item.Name == _XML_ITEM_NODE_NAME)
                {
                    string code = item.GetAttribute(_XML_CODE_ATTRIBUTE_NAME);
                    // The code stands in only when the displayedValue attribute is absent; a
                    // present but empty attribute keeps the empty text. A missing code or value
                    // attribute reads as an empty string.
                    string displayedValue = item.HasAttribute(_XML_DISPLAYED_VALUE_ATTRIBUTE_NAME) ? item.GetAttribute(_XML_DISPLAYED_VALUE_ATTRIBUTE_NAME) : code;
                    AddItem(code, item.GetAttribute(_XML_VALUE_ATTRIBUTE_NAME), displayedValue);
                }
            }
        }

        public void AddItem(string code, string value, string displayedValue)
        {
            // A repeated code is added to the list again, while both dictionaries keep only the
            // last item's entries.
            codes.Add(code);
            // The value attribute is constant, and its id is the code.
            values[code] = internalType.InstantiateAttribute(code, true, value);
            displayedValues[code] = displayedValue;
        }

        /// <summary>
        /// The value a code stands for, or null for an unknown code.
        /// </summary>
        public IAttribute GetValueByCode(string code)
        {
            IAttribute value;
            // Guards against null because Dictionary.TryGetValue throws on a null key.
            return code != null && values.TryGetValue(code, out value) ? value : null;
        }

        public string GetDisplayedValue(string code)
        {
            string displayedValue;
            return code != null && displayedValues.TryGetValue(code, out displayedValue) ? displayedValue : null;
        }

        public void SetDisplayedValue(string code, string displayedValue)
        {
            // An unknown code is ignored, and an unchanged text raises no event.
            if (displayedValues.ContainsKey(code) && displayedValues[code] != displayedValue)
            {
                displayedValues[code] = displayedValue;
                if (DisplayedValueChanged != null)
                {
                    DisplayedValueChanged(code);
                }
            }
        }

        /// <summary>
        /// The label of a code ("&lt;code&gt;_Label"): a string attribute holding its displayed value, or null.
        /// </summary>
        public IAttribute GetInnerAttribute(string attributeId)
        {
            // Ordinal comparison means "YES_Label" strips to "YES" and yields that code's
            // displayed text. An id without the suffix, or naming an unknown code, gives null.
            string label = attributeId.EndsWith(_LABEL_SUFFIX, StringComparison.Ordinal) ? GetDisplayedValue(attributeId.Substring(0, attributeId.Length - _LABEL_SUFFIX.Length)) : null;
            // Creates a new constant string attribute on each call, so later changes to the
            // displayed text don't reach attributes created earlier.
            return label != null ? new StringAttribute(new StringType(), attributeId, true, label) : null;
        }

        public IEnumerable<string> GetDisplayedValues()
        {
            // Returns a fresh list in code order.
            List<string> result = new List<string>();
            foreach (string code in codes)
            {
                result.Add(displayedValues[code]);
            }
            return result;
        }

        public IList<string> GetCodes()
        {
            // A read-only view of the live list, so codes added later through AddItem appear in
            // it.
            return codes.AsReadOnly();
        }

        public string GetCodeFromDisplayedValue(string displayedValue)
        {
            foreach (string code in codes)
            {
                // The match is exact and case-sensitive, and the first code in list order wins.
                if (displayedValues[code] == displayedValue)
                {
                    return code;
                }
            }
            return null;
        }

        /// <summary>
        /// The code whose value equals the given value, or null.
        /// </summary>
        public override string GetCodeFromPossibleValue(object value)
        {
            // Text is first parsed by the base type, and text that fails to parse gives null
            // instead of an exception.
            if (value is string)
            {
                try
                {
                    value = internalType.ParseStringValue((string)value);
                }
                catch (Exception)
                {
                    return null;
                }
            }
            // No numeric conversion is done: a boxed Int32 given to a UInt16 enumeration isn't a
            // BaseType and gives null.
            if (!(value is BaseType))
            {
                return null;
            }
            foreach (string code in codes)
            {
                if (((BaseType)value).CompareTo(values[code].AsObject()) == 0)
                {
                    return code;
                }
            }
            return null;
        }

        public string GetCodeFromPossibleHexValue(string hexValue)
        {
            foreach (string code in codes)
            {
                // Case is ignored when comparing the hex text, and the first code in list order
                // whose value matches wins.
                if (string.Equals(values[code].AsHexString(), hexValue, StringComparison.OrdinalIgnoreCase))
                {
                    return code;
                }
            }
            return null;
        }

        public override bool SupportsType(IDataType targetType)
        {
            // Compatibility goes by Id alone, so two enumerations with the same id are accepted
            // whatever their codes.
            return targetType != null && targetType.Id == Id;
        }

        public override Attribute InstantiateAttribute(string attributeId, bool asConstant, string initialValue)
        {
            object result;
            // Picks the attribute class from BaseType at run time; any BaseType other than UInt16,
            // Int16 or UInt32 falls through to Int32EnumAttribute.
            if (typeof(BaseType) == typeof(UInt16))
            {
                result = new UInt16EnumAttribute(this, attributeId, asConstant, initialValue);
            }
            else if (typeof(BaseType) == typeof(Int16))
            {
                result = new Int16EnumAttribute(this, attributeId, asConstant, initialValue);
            }
            else if (typeof(BaseType) == typeof(UInt32))
            {
                result = new UInt32EnumAttribute(this, attributeId, asConstant, initialValue);
            }
            else
            {
                result = new Int32EnumAttribute(this, attributeId, asConstant, initialValue);
            }
            return (Attribute)result;
        }
    }
}
