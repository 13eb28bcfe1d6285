/*
 * Supplies list attributes of 32-bit signed integers. A private converter turns one item into text
 * with the invariant culture and back with Int32.TryParse. ListTemplateAttribute handles the
 * braces, the append prefix and the separator. A failed item parse raises ArgumentException, so a
 * single bad entry rejects the whole list string rather than being skipped.
 */
using System;
using System.Globalization;
using ParametersManager.Valorizations.Parameters;
using ParametersManager.Valorizations.Attributes.Ranges;
using ParametersManager.Descriptors.DataTypes;

namespace ParametersManager.Valorizations.Attributes
{
    // The attribute class for Lists of 32-bit signed integer.
    //
    public sealed class ListOfInt32Attribute : ListTemplateAttribute<Int32>
    {
        public const string _ListAppendFormat = "+";
        public const string _ListStartFormat = "{";
        public const string _ListEndFormat = "}";
        public const string _ItemSeparator = "§";

        /// <summary>
        /// For item "x" the message reads "x should be a number in range
        /// [-2147483648;2147483647].".
        /// </summary>
        private static readonly string _ErrorMsgBadValue = "{0} should be a number in range [" +
            Int32.MinValue.ToString(CultureInfo.InvariantCulture) + ";" + Int32.MaxValue.ToString(CultureInfo.InvariantCulture) + "].";

        /// <summary>
        /// Static, so all instances share this converter and its format tokens; it keeps no
        /// per-attribute state.
        /// </summary>
        private static readonly Int32ListConverter _StringListConverter = new Int32ListConverter();

        private class Int32ListConverter : ListConverter
        {
            public Int32ListConverter()
            {
                // Each converter gets its own format object and then sets the same four tokens
                // that the format class uses by default.
                ListStringFormatData = new ListStringFormatDataClass();
                ListStringFormatData.ListAppendFormat = ListOfInt32Attribute._ListAppendFormat;
                ListStringFormatData.ListStartFormat = ListOfInt32Attribute._ListStartFormat;
                ListStringFormatData.ListEndFormat = ListOfInt32Attribute._ListEndFormat;
                ListStringFormatData.ListItemSeparator = ListOfInt32Attribute._ItemSeparator;
            }

            public override string ConvertItemToString(Int32 item)
            {
                return item.ToString(CultureInfo.InvariantCulture);
            }

            public override ConvertStringToItemResult ConvertStringToItem(string itemValue)
            {
                ConvertStringToItemResult convertStringToItemResult = new ConvertStringToItemResult();

                Int32 output;
                // Values outside the Int32 limits, such as "3000000000", make TryParse return
                // false and lead to the exception below.
                convertStringToItemResult.IsValid = Int32.TryParse(itemValue, out output);

                if (!convertStringToItemResult.IsValid)
                {
                    throw new ArgumentException(string.Format(CultureInfo.InvariantCulture, _ErrorMsgBadValue, itemValue));
                }

                convertStringToItemResult.Item = output;

                return convertStringToItemResult;
            }
        }

        public ListOfInt32Attribute(IDataType type, string myId, bool asConstant, string initialValue)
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
                // Passing true leaves Items null and only walks the items; missing braces return
                // false through IsValid, and a null value still throws NullReferenceException from
                // Trim.
                return (_StringListConverter.ConvertStringToListData(value, true).IsValid);
            }
            catch (ArgumentException)
            {
                return false;
            }
        }
    }
}
