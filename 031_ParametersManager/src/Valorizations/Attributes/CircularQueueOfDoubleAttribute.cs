/*
 * Represents a circular queue of double values as a parameter attribute. It builds on the generic
 * circular-queue base and uses one static converter that every instance shares. The converter
 * carries the four text markers below and turns each item to and from invariant-culture text, so
 * the base class can write and read whole queues. The constructor hands that converter to the base
 * and then applies the initial text, with this instance as sender. _CanParse checks text through
 * the same converter without touching any instance.
 */
using System;
using System.Globalization;
using ParametersManager.Descriptors.DataTypes;

namespace ParametersManager.Valorizations.Attributes
{

    public sealed class CircularQueueOfDoubleAttribute : CircularQueueTemplateAttribute<double>
    {
        /// <summary>
        /// These four markers are copied into the shared converter's format data when it is built,
        /// so changing one changes both how queues are written and how they are read back.
        /// </summary>
        public const string _CircularQueueAppendFormat = "+";
        public const string _CircularQueueStartFormat = "{";
        public const string _CircularQueueEndFormat = "}";
        public const string _ItemSeparator = "§";
        
        public CircularQueueOfDoubleAttribute(IDataType type, string myId, bool asConstant, string initialValue)
            : base(_StringCircularQueueConverter, type, myId, asConstant, initialValue)
        {
            ChangeValueFromString(this, initialValue);
        }

        /// <summary>
        /// The {0} slot receives the rejected item text; the range bounds are printed in invariant
        /// exponent form, so the message reads the same under every culture.
        /// </summary>
        private static readonly string _ErrorMsgBadValue = "{0} should be a number in range [" +
                     string.Format(CultureInfo.InvariantCulture, "{0:E}", double.MinValue) + ";" +
                     string.Format(CultureInfo.InvariantCulture, "{0:E}", double.MaxValue) + "].";

        private class CircularQueueOfDoubleConverter : CircularQueueConverter
        {
            public CircularQueueOfDoubleConverter()
            {
                CircularQueueStringFormatData = new CircularQueueStringFormatDataClass();
                CircularQueueStringFormatData.CircularQueueAppendFormat = CircularQueueOfDoubleAttribute._CircularQueueAppendFormat;
                CircularQueueStringFormatData.CircularQueueStartFormat = CircularQueueOfDoubleAttribute._CircularQueueStartFormat;
                CircularQueueStringFormatData.CircularQueueEndFormat = CircularQueueOfDoubleAttribute._CircularQueueEndFormat;
                CircularQueueStringFormatData.CircularQueueItemSeparator = CircularQueueOfDoubleAttribute._ItemSeparator;
            }

            /// <summary>
            /// Example: 1.5 becomes "1.5" and 1e20 becomes "1E+20", and the parse below reads both
            /// back.
            /// </summary>
            public override string ConvertItemToString(double item)
            {
                return item.ToString(CultureInfo.InvariantCulture);
            }

            /// <summary>
            /// Float allows a sign, a decimal point, an exponent and surrounding white space, and
            /// AllowThousands adds ',' groups, so "1,000.5" gives 1000.5 and " 2e3 " gives 2000.
            /// </summary>
            public override ConvertStringToItemResult ConvertStringToItem(string itemValue)
            {
                ConvertStringToItemResult result = new ConvertStringToItemResult();
                double itemRef;

                // This parse uses invariant culture, as items are written with invariant
                // culture. A text written by this class parses back under any current culture,
                // including one that uses ',' as the decimal mark.
                result.IsValid = double.TryParse(itemValue, NumberStyles.Float | NumberStyles.AllowThousands,
                                                 CultureInfo.InvariantCulture, out itemRef);
                if (result.IsValid)
                {
                    result.Item = itemRef;
                }
                else
                {
                    // A bad item throws instead of returning IsValid false; _CanParse catches it
                    // and returns false.
                    throw new ArgumentException(string.Format(CultureInfo.InvariantCulture, _ErrorMsgBadValue,
                                                              itemValue));
                }
                return result;
            }
        }

        /// <summary>
        /// Static fields initialize in text order before any constructor runs, so this instance
        /// exists before the base constructor receives it.
        /// </summary>
        private static readonly CircularQueueOfDoubleConverter _StringCircularQueueConverter =
            new CircularQueueOfDoubleConverter();

        public override object AsObject()
        {
            return this;
        }

        /// <summary>
        /// Only ArgumentException is turned into false; any other exception from the conversion
        /// reaches the caller.
        /// </summary>
        public static bool _CanParse(string value)
        {
            try
            {
                return _StringCircularQueueConverter.ConvertStringToCircularQueueData(value, true).IsValid;
            }
            catch (ArgumentException)
            {
                return false;
            }
        }
    }
}
