/*
 * Defines list attributes of 16-bit unsigned integers on top of ListTemplateAttribute, which owns
 * the bracketed list syntax. The nested converter formats each item with the invariant culture and
 * parses it with UInt16.TryParse. On failure it throws ArgumentException instead of returning an
 * invalid result. Callers therefore get either a fully parsed list or an exception.
 */
using System;
using System.Globalization;
using ParametersManager.Valorizations.Parameters;
using ParametersManager.Valorizations.Attributes.Ranges;
using ParametersManager.Descriptors.DataTypes;

namespace ParametersManager.Valorizations.Attributes
{
    // The attribute class for Lists of 16-bit unsigned integer.
    //
    public sealed class ListOfUInt16Attribute : ListTemplateAttribute<UInt16>
    {
        public const string _ListAppendFormat = "+";
        public const string _ListStartFormat = "{";
        public const string _ListEndFormat = "}";
        public const string _ItemSeparator = "§";

        /// <summary>
        /// For item "-1" the message reads "-1 should be a number in range [0;65535].".
        /// </summary>
        private static readonly string _ErrorMsgBadValue = "{0} should be a number in range [" +
            UInt16.MinValue.ToString(CultureInfo.InvariantCulture) + ";" + UInt16.MaxValue.ToString(CultureInfo.InvariantCulture) + "].";

        /// <summary>
        /// Shared static converter; every instance parses and formats through this one object.
        /// </summary>
        private static readonly UInt16ListConverter _StringListConverter = new UInt16ListConverter();

        private class UInt16ListConverter : ListConverter
        {
            public UInt16ListConverter()
            {
                ListStringFormatData = new ListStringFormatDataClass();
                ListStringFormatData.ListAppendFormat = ListOfUInt16Attribute._ListAppendFormat;
                ListStringFormatData.ListStartFormat = ListOfUInt16Attribute._ListStartFormat;
                ListStringFormatData.ListEndFormat = ListOfUInt16Attribute._ListEndFormat;
                ListStringFormatData.ListItemSeparator = ListOfUInt16Attribute._ItemSeparator;
            }

            public override string ConvertItemToString(UInt16 item)
            {
                return item.ToString(CultureInfo.InvariantCulture);
            }

            public override ConvertStringToItemResult ConvertStringToItem(string itemValue)
            {
                ConvertStringToItemResult convertStringToItemResult = new ConvertStringToItemResult();

                UInt16 output;
                // Negative numbers and anything above 65535 fail here, as do empty items such as
                // the first one in "{§1}".
                convertStringToItemResult.IsValid = UInt16.TryParse(itemValue, out output);

                if (!convertStringToItemResult.IsValid)
                {
                    // Because this throws, ConvertStringToListData passes ArgumentException on to
                    // the constructor and to FromString, while _CanParse below catches it.
                    throw new ArgumentException(string.Format(CultureInfo.InvariantCulture, _ErrorMsgBadValue, itemValue));
                }

                convertStringToItemResult.Item = output;

                return convertStringToItemResult;
            }
        }

        public ListOfUInt16Attribute(IDataType type, string myId, bool asConstant, string initialValue)
            : base(_StringListConverter, type, myId, asConstant, initialValue)
        {
        }

        /// <summary>
        /// Validity-only parse; a malformed item returns false.
        /// </summary>
        public static bool _CanParse(string value)
        {
            try
            {
                // True asks for a check only, so no item list is built; a string without braces
                // returns false, and a null string raises NullReferenceException past this catch.
                return (_StringListConverter.ConvertStringToListData(value, true).IsValid);
            }
            catch (ArgumentException)
            {
                return false;
            }
        }
    }
}
