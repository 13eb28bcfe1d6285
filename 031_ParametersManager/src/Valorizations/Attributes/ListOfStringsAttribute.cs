/*
 * Provides list attributes whose items are plain strings. Its converter passes items through
 * unchanged in both directions, so parsing can fail only on missing braces, never on an item. It
 * also overrides the per-item range test with regular expressions. Each item is checked against
 * the range's forbidden patterns first and must then match at least one allowed pattern.
 */
using System;
using ParametersManager.Valorizations.Parameters;
using ParametersManager.Valorizations.Attributes.Ranges;
using ParametersManager.Descriptors.DataTypes;
using System.Text.RegularExpressions;

namespace ParametersManager.Valorizations.Attributes
{
    // The attribute class for Lists of Strings.
    //
    public sealed class ListOfStringsAttribute : ListTemplateAttribute<string>
    {
        public const string _ListAppendFormat = "+";
        public const string _ListStartFormat = "{";
        public const string _ListEndFormat = "}";
        public const string _ItemSeparator = "§";

        private static readonly StringsListConverter _StringListConverter = new StringsListConverter();

        private class StringsListConverter : ListConverter
        {
            public StringsListConverter()
            {
                ListStringFormatData = new ListStringFormatDataClass();
                ListStringFormatData.ListAppendFormat = ListOfStringsAttribute._ListAppendFormat;
                ListStringFormatData.ListStartFormat = ListOfStringsAttribute._ListStartFormat;
                ListStringFormatData.ListEndFormat = ListOfStringsAttribute._ListEndFormat;
                ListStringFormatData.ListItemSeparator = ListOfStringsAttribute._ItemSeparator;
            }

            public override string ConvertItemToString(string item)
            {
                // Items are written verbatim, so an item containing "§" reads back as two items; a
                // round trip holds only for items without the separator.
                return item;
            }

            public override ConvertStringToItemResult ConvertStringToItem(string itemValue)
            {
                // Every substring is accepted, including the empty items produced by "{§a}" or
                // "{a§§b}".
                return (new ConvertStringToItemResult(true, itemValue));
            }
        }

        public ListOfStringsAttribute(IDataType type, string myId, bool asConstant, string initialValue)
            : base(_StringListConverter, type, myId, asConstant, initialValue)
        {
        }

        public static bool _CanParse(string value)
        {
            // No try block is needed because this converter never throws on an item; for a
            // non-null value the result depends only on the optional "+" and the enclosing braces.
            return (_StringListConverter.ConvertStringToListData(value, true).IsValid);
        }

        protected override bool IsInRange(string listItem)
        {
            bool isInRange = true;

            // With range checking not required, no range, or a disabled range, every item passes.
            if (RangeCheckRequired && (Range != null) && Range.CheckRangeEnabled)
            {
                foreach (SetRange forbiddenValue in Range.ForbiddenValues)
                {
                    foreach (string forbiddenRegexString in forbiddenValue.Values)
                    {
                        // Match is unanchored, so a pattern hits any substring: forbidden "x"
                        // rejects "box". A new Regex is built for each pattern and item, and an
                        // invalid pattern throws ArgumentException.
                        Regex forbiddenRegex = new Regex(forbiddenRegexString);

                        Match m = forbiddenRegex.Match(listItem);
                        if (m.Success)
                        {
                            isInRange = false;
                            break;
                        }
                    }

                    if (!isInRange)
                    {
                        break;
                    }
                }

                if (isInRange)
                {
                    // From here an item must match some allowed pattern; with no allowed values at
                    // all, every item that was not already forbidden is rejected.
                    isInRange = false;

                    foreach (SetRange allowedValue in Range.AllowedValues)
                    {
                        foreach (string allowedRegexString in allowedValue.Values)
                        {
                            Regex allowedRegex = new Regex(allowedRegexString);

                            Match m = allowedRegex.Match(listItem);
                            if (m.Success)
                            {
                                isInRange = true;
                                break;
                            }
                        }

                        if (isInRange)
                        {
                            break;
                        }
                    }
                }
            }

            return isInRange;
        }
    }
}
