/*
 * Gives list attributes whose items are 16-bit signed integers by plugging a private converter
 * into ListTemplateAttribute. The base class parses and formats the list text with the tokens
 * declared here. It calls back into the converter for each single item: items are written with the
 * invariant culture and read with Int16.TryParse. Any item that cannot be parsed stops the whole
 * parse with an ArgumentException.
 */
using System;
using System.Globalization;
using ParametersManager.Valorizations.Parameters;
using ParametersManager.Valorizations.Attributes.Ranges;
using ParametersManager.Descriptors.DataTypes;

namespace ParametersManager.Valorizations.Attributes
{
    // The attribute class for Lists of 16-bit signed integer.
    //
    public sealed class ListOfInt16Attribute : ListTemplateAttribute<Int16>
    {
        public const string _ListAppendFormat = "+";
        public const string _ListStartFormat = "{";
        public const string _ListEndFormat = "}";
        public const string _ItemSeparator = "§";

        /// <summary>
        /// Built once from the type limits, so a bad item "abc" gives "abc should be a number in
        /// range [-32768;32767].".
        /// </summary>
        private static readonly string _ErrorMsgBadValue = "{0} should be a number in range [" +
            Int16.MinValue.ToString(CultureInfo.InvariantCulture) + ";" + Int16.MaxValue.ToString(CultureInfo.InvariantCulture) + "].";

        /// <summary>
        /// One converter instance serves every ListOfInt16Attribute; it holds only the format
        /// tokens, which nothing here changes after construction.
        /// </summary>
        private static readonly Int16ListConverter _StringListConverter = new Int16ListConverter();

        private class Int16ListConverter : ListConverter
        {
            public Int16ListConverter()
            {
                ListStringFormatData = new ListStringFormatDataClass();
                ListStringFormatData.ListAppendFormat = ListOfInt16Attribute._ListAppendFormat;
                ListStringFormatData.ListStartFormat = ListOfInt16Attribute._ListStartFormat;
                ListStringFormatData.ListEndFormat = ListOfInt16Attribute._ListEndFormat;
                ListStringFormatData.ListItemSeparator = ListOfInt16Attribute._ItemSeparator;
            }

            public override string ConvertItemToString(Int16 item)
            {
                return item.ToString(CultureInfo.InvariantCulture);
            }

            public override ConvertStringToItemResult ConvertStringToItem(string itemValue)
            {
                ConvertStringToItemResult convertStringToItemResult = new ConvertStringToItemResult();

                Int16 output;
                // TryParse also rejects text outside the type limits: "40000" fails because it
                // exceeds 32767.
                convertStringToItemResult.IsValid = Int16.TryParse(itemValue, out output);

                if (!convertStringToItemResult.IsValid)
                {
                    // Because this throws, the base parser's own IsValid check never sees a false
                    // result from this converter.
                    throw new ArgumentException(string.Format(CultureInfo.InvariantCulture, _ErrorMsgBadValue, itemValue));
                }

                convertStringToItemResult.Item = output;

                return convertStringToItemResult;
            }
        }

        public ListOfInt16Attribute(IDataType type, string myId, bool asConstant, string initialValue)
            : base(_StringListConverter, type, myId, asConstant, initialValue)
        {
        }

        /// <summary>
        /// Validity-only parse: no items are stored, and a bad item returns false.
        /// </summary>
        public static bool _CanParse(string value)
        {
            try
            {
                // A missing "{" or "}" gives IsValid false, and a bad item throws and becomes
                // false below; a null value is not caught, because Trim throws
                // NullReferenceException.
                return (_StringListConverter.ConvertStringToListData(value, true).IsValid);
            }
            catch (ArgumentException)
            {
                return false;
            }
        }
    }
}
