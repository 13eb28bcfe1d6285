/*
 * Implements list attributes of 32-bit unsigned integers. The private converter handles single
 * items only, writing them with the invariant culture and reading them with UInt32.TryParse. The
 * inherited ListTemplateAttribute code splits "{a§b}" strings, handles a leading "+" for appends
 * and formats the list back. An item that does not parse aborts the conversion with
 * ArgumentException.
 */
using System;
using System.Globalization;
using ParametersManager.Valorizations.Parameters;
using ParametersManager.Valorizations.Attributes.Ranges;
using ParametersManager.Descriptors.DataTypes;

namespace ParametersManager.Valorizations.Attributes
{
    // The attribute class for Lists of 32-bit unsigned integer.
    //
    public sealed class ListOfUInt32Attribute : ListTemplateAttribute<UInt32>
    {
        public const string _ListAppendFormat = "+";
        public const string _ListStartFormat = "{";
        public const string _ListEndFormat = "}";
        public const string _ItemSeparator = "§";

        /// <summary>
        /// With the limits filled in, the template reads "{0} should be a number in range
        /// [0;4294967295].".
        /// </summary>
        private static readonly string _ErrorMsgBadValue = "{0} should be a number in range [" +
            UInt32.MinValue.ToString(CultureInfo.InvariantCulture) + ";" + UInt32.MaxValue.ToString(CultureInfo.InvariantCulture) + "].";

        private static readonly UInt32ListConverter _StringListConverter = new UInt32ListConverter();

        private class UInt32ListConverter : ListConverter
        {
            public UInt32ListConverter()
            {
                // The format data must be set before any parse, since ConvertStringToListData
                // reads every token from it.
                ListStringFormatData = new ListStringFormatDataClass();
                ListStringFormatData.ListAppendFormat = ListOfUInt32Attribute._ListAppendFormat;
                ListStringFormatData.ListStartFormat = ListOfUInt32Attribute._ListStartFormat;
                ListStringFormatData.ListEndFormat = ListOfUInt32Attribute._ListEndFormat;
                ListStringFormatData.ListItemSeparator = ListOfUInt32Attribute._ItemSeparator;
            }

            public override string ConvertItemToString(UInt32 item)
            {
                return item.ToString(CultureInfo.InvariantCulture);
            }

            public override ConvertStringToItemResult ConvertStringToItem(string itemValue)
            {
                ConvertStringToItemResult convertStringToItemResult = new ConvertStringToItemResult();

                UInt32 output;
                // A decimal point or a value above 4294967295 makes TryParse return false;
                // surrounding blanks are allowed, so " 7" parses as 7.
                convertStringToItemResult.IsValid = UInt32.TryParse(itemValue, out output);

                if (!convertStringToItemResult.IsValid)
                {
                    // The list parse has no recovery, so one bad item rejects the whole string.
                    throw new ArgumentException(string.Format(CultureInfo.InvariantCulture, _ErrorMsgBadValue, itemValue));
                }

                convertStringToItemResult.Item = output;

                return convertStringToItemResult;
            }
        }

        public ListOfUInt32Attribute(IDataType type, string myId, bool asConstant, string initialValue)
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
                // Only a string with braces and parsable items returns true, and the item list
                // stays null because of the validity flag; a null value is not handled here.
                return (_StringListConverter.ConvertStringToListData(value, true).IsValid);
            }
            catch (ArgumentException)
            {
                return false;
            }
        }
    }
}
