/*
 * Represents a circular queue whose items are PairDoubleAttribute values, on the same generic base
 * and with the same queue markers as the double queue. A shared static converter writes each item
 * with the pair's own AsString and reads it with PairDoubleAttribute.TryParse, so each item's text
 * is "(x;y)" inside the queue markers. Unlike the double converter, a bad item yields IsValid
 * false rather than an exception. The constructor also stores a fresh converter in
 * MyCircularQueueConverter before applying the initial text.
 */
using System.Globalization;
using ParametersManager.Descriptors.DataTypes;

namespace ParametersManager.Valorizations.Attributes
{
    public sealed class CircularQueueOfPairDoubleAttribute : CircularQueueTemplateAttribute<PairDoubleAttribute>
    {
        #region Format Constants

        public const string _CircularQueueAppendFormat = "+";
        public const string _CircularQueueStartFormat = "{";
        public const string _CircularQueueEndFormat = "}";
        public const string _ItemSeparator = "§";

        internal const string _CircularQueueMaxSizeStart = "[";
        internal const string _CircularQueueQueueMaxSizeEnd = "]";

        #endregion

        /// <summary>
        /// The base receives the shared static converter, while MyCircularQueueConverter gets a new
        /// converter of the same kind with the same markers.
        /// </summary>
        public CircularQueueOfPairDoubleAttribute(IDataType type, string myId, bool asConstant, string initialValue)
            : base(_StringCircularQueueConverter, type, myId, asConstant, initialValue)
        {
            MyCircularQueueConverter = new CircularQueueOfPairDoubleConverter();
            ChangeValueFromString(this, initialValue);
        }

        /// <summary>
        /// There is no exception handling here: whatever the conversion throws reaches the caller.
        /// </summary>
        public static bool _CanParse(string value)
        {
            return _StringCircularQueueConverter.ConvertStringToCircularQueueData(value, true).IsValid;
        }

        private static readonly string _ErrorMsgBadValue = "{0} should be a PairDoubleAttribut (value of pair in range [" + 
                    string.Format(CultureInfo.InvariantCulture, "{0:E}", double.MinValue) + ";" +
                    string.Format(CultureInfo.InvariantCulture, "{0:E}", double.MaxValue) + "].";

        public class CircularQueueOfPairDoubleConverter : CircularQueueConverter
        {
            public CircularQueueOfPairDoubleConverter()
            {
                CircularQueueStringFormatData = new CircularQueueStringFormatDataClass();
                CircularQueueStringFormatData.CircularQueueAppendFormat = _CircularQueueAppendFormat;
                CircularQueueStringFormatData.CircularQueueStartFormat = _CircularQueueStartFormat;
                CircularQueueStringFormatData.CircularQueueEndFormat = _CircularQueueEndFormat;
                CircularQueueStringFormatData.CircularQueueItemSeparator = _ItemSeparator;
            }

            public override string ConvertItemToString(PairDoubleAttribute item)
            {
                return item.AsString();
            }

            public override ConvertStringToItemResult ConvertStringToItem(string itemValue)
            {
                ConvertStringToItemResult result = new ConvertStringToItemResult();

                PairDoubleAttribute itemValueRef = new PairDoubleAttribute(
                            new PairDoubleType(),
                            "", false, "(0;0)",false);
                // TryParse always assigns its out argument, and assigns a new (0;0) pair when
                // parsing fails; Item is copied only on success. Example: "(1.5;-2)" gives IsValid
                // true with X 1.5 and Y -2, while "(1.5)" gives IsValid false.
                result.IsValid = PairDoubleAttribute.TryParse(itemValue, out itemValueRef);

                if (result.IsValid)
                {
                    result.Item = itemValueRef;
                }
                return result;
            }
        }

        private static readonly CircularQueueOfPairDoubleConverter _StringCircularQueueConverter =
            new CircularQueueOfPairDoubleConverter();

        /// <summary>
        /// Returns null, where the double queue returns itself.
        /// </summary>
        public override object AsObject()
        {
            return null ;
        }
    }
}
