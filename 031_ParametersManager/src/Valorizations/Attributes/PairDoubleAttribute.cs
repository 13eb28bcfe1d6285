/*
 * Holds a pair of doubles, X and Y, as a parameter attribute whose text form is "(X;Y)" in
 * invariant culture. ChangeXValue and ChangeYValue change X and Y separately, and each one marks
 * the nearest IParameter ancestor as modified and raises its own notification, so setting both can
 * notify twice. Text is read in two ways: the instance ChangeValueFromString writes into this pair
 * and can throw, while the static TryParse builds a new pair and reports failure by its result.
 * Hex text is decoded to the ordinary form before parsing.
 */
using System;
using System.Globalization;
using ParametersManager.Descriptors.DataTypes;
using ParametersManager.Valorizations.Attributes.Ranges;
using ParametersManager.Valorizations.Parameters;

namespace ParametersManager.Valorizations.Attributes
{
    public class PairDoubleAttributeConstants
    {
        public const string StringHexadecimalFormat = "{0:x}";
    }

    public sealed class PairDoubleAttribute : Attribute
    {
        /// <summary>
        /// Both start at 0 until the constructor applies the initial text.
        /// </summary>
        private double internalXValue;
        private double internalYValue;
        
        /// <summary>
        /// RangeCheckRequired here is whatever the base constructor set; when it is true, a new
        /// Range replaces valuesRange. The initial text then goes through ChangeValueFromString:
        /// null throws from Trim, a bad number throws ArgumentException, and text without "(" and
        /// ")" is ignored and leaves (0;0).
        /// </summary>
        public PairDoubleAttribute(IDataType type, string myId, bool asConstant, string initialValue)
            :
                base(type, myId, asConstant, initialValue)
        {
            if (RangeCheckRequired)
                valuesRange = new Range();
            ChangeValueFromString(null, initialValue);
        }

        /// <summary>
        /// Sets RangeCheckRequired after the base constructor and before the Range is created, so
        /// passing false skips the Range; the queue converter builds its placeholder pair this way.
        /// </summary>
        public PairDoubleAttribute(IDataType type, string myId, bool asConstant, string initialValue, bool rangeCheckRequired)
            :
                base(type, myId, asConstant, initialValue)
        {
            RangeCheckRequired = rangeCheckRequired;
            if (RangeCheckRequired)
                valuesRange = new Range();
            ChangeValueFromString(null, initialValue);
        }

        /// <summary>
        /// Setting X or Y through these properties passes null as sender.
        /// </summary>
        public double XValue
        {
            get { return InternalXValue; }
            set
            {
                ChangeXValue(null, value);
            }
        }
        public double YValue
        {
            get { return InternalYValue; }
            set
            {
                ChangeYValue(null, value);
            }
        }

        /// <summary>
        /// Each access takes the lock by itself, so X and Y are never read or written together as
        /// one locked unit.
        /// </summary>
        private double InternalXValue
        {
            get
            {
                lock (this)
                {
                    return internalXValue;
                }
            }
            set
            {
                lock (this)
                {
                    internalXValue = value;
                }
            }
        }

        private double InternalYValue
        {
            get
            {
                lock (this)
                {
                    return internalYValue;
                }
            }
            set
            {
                lock (this)
                {
                    internalYValue = value;
                }
            }
        }

        /// <summary>
        /// If the value is equal, nothing happens. Otherwise the field is set, the Parent chain is
        /// climbed to the first IParameter, which is flagged modified from default, and the
        /// notification is raised.
        /// </summary>
        private void ChangeXValue(object sender, double newXValue)
        {
            if (InternalXValue != newXValue)
            {
                InternalXValue = newXValue;
                IParameter parentParameter = Parent as IParameter;
                IElement currParent = Parent;
                while ((parentParameter == null) && (currParent != null))
                {
                    currParent = currParent.Parent;
                    parentParameter = currParent as IParameter;
                }
                if (parentParameter != null)
                    parentParameter.IsModifiedFromDefault = true;
                NotifyValueChanged(sender);
            }
        }

        /// <summary>
        /// Runs independently of ChangeXValue, so a pair whose X and Y both change sends two
        /// notifications.
        /// </summary>
        private void ChangeYValue(object sender, double newYValue)
        {
            if (InternalYValue != newYValue)
            {
                InternalYValue = newYValue;
                IParameter parentParameter = Parent as IParameter;
                IElement currParent = Parent;
                while ((parentParameter == null) && (currParent != null))
                {
                    currParent = currParent.Parent;
                    parentParameter = currParent as IParameter;
                }
                if (parentParameter != null)
                    parentParameter.IsModifiedFromDefault = true;
                NotifyValueChanged(sender);
            }
        }

        #region Override Methods

        /// <summary>
        /// The hex form is built from the "(X;Y)" text, and FromHexString uses the matching
        /// Utilities call to decode it before parsing that text.
        /// </summary>
        public override string AsHexString()
        {
            return Utilities._ConvertToHexString(AsString());
        }

        /// <summary>
        /// A new format object is made on each call, so the default markers always apply: X 1.5 and
        /// Y -2 give "(1.5;-2)".
        /// </summary>
        public override string AsString()
        {
            PairStringFormatDataClass data = new PairStringFormatDataClass();
            return data.PairStartFormat + InternalXValue.ToString(CultureInfo.InvariantCulture) +
                   data.PairItemSeparator + InternalYValue.ToString(CultureInfo.InvariantCulture) +
                   data.PairEndFormat;
        }

        /// <summary>
        /// Lets string concatenation and formatting show the same "(X;Y)" text.
        /// </summary>
        public override string ToString()
        {
            return AsString();
        }

        /// <summary>
        /// Accepts only another PairDoubleAttribute and copies its X and Y in that order, with null
        /// as sender rather than the given sender. Anything else returns false with no change.
        /// </summary>
        protected override bool From(object sender, object value)
        {
            bool result = false;
            PairDoubleAttribute pairFrom = value as PairDoubleAttribute;
            if (pairFrom != null)
            {
                ChangeXValue(null, pairFrom.XValue);
                ChangeYValue(null, pairFrom.YValue);
                result = true;
            }
            return result;
        }

        protected override bool FromString(object sender, string value)
        {
            return ChangeValueFromString(sender, value);
        }

        /// <summary>
        /// Text without the surrounding parentheses, or with empty content, is ignored and
        /// returns false. An X or Y value that does not parse throws ArgumentException.
        /// </summary>
        private bool ChangeValueFromString(object sender, string value)
        {
            // Trim throws on null, so null text does not return false.
            string cleanValueStr = value.Trim();
            int startFormatPos = 0;
            PairStringFormatDataClass data = new PairStringFormatDataClass();

            // This substring compare returns 0 only when the trimmed text begins with "("; it uses
            // the current culture.
            int startStrPairIndex = string.Compare(data.PairStartFormat, 0, cleanValueStr, startFormatPos, data.PairStartFormat.Length);
            // startFormat is "("
            bool endStrPairIndex = cleanValueStr.EndsWith(data.PairEndFormat); // endFormat is ")"

            if (startStrPairIndex == 0)
            {
                // find startFormat
                if (endStrPairIndex)
                {
                    // find endFormat
                    // "({0};{1})"
                    string workValueStr = cleanValueStr.Substring(startFormatPos + 1,
                                                                        cleanValueStr.Length -
                                                                        startFormatPos -
                                                                        data.PairStartFormat.Length -
                                                                        data.PairEndFormat.Length);

                    // The content is the text between the one-character markers: "(1.5;-2)", 8
                    // characters, becomes Substring(1, 6), which is "1.5;-2". "()" leaves an empty
                    // string and returns false.
                    if (!string.IsNullOrEmpty(workValueStr))
                    {
                        // find value
                        int startValueIndex = 0;
                        // With no ";", this index is -1 and the Substring for X throws
                        // ArgumentOutOfRangeException, so "(12)" throws instead of returning
                        // false.
                        int endValueIndex = workValueStr.IndexOf(data.PairItemSeparator, startValueIndex);
                        // The X text is everything before the first ";", and NumberStyles.Any
                        // allows spaces, thousands groups and an exponent, so "( 1e3 ;2)" gives X
                        // 1000.
                        double valueRef;

                        //Set X Value
                        if (double.TryParse(workValueStr.Substring(startValueIndex, endValueIndex - startValueIndex),
                                        NumberStyles.Any, CultureInfo.InvariantCulture,
                                        out valueRef))
                        {
                            // X is set and notified before Y is parsed.
                            ChangeXValue(sender, valueRef);
                        }
                        else
                        {
                            throw new ArgumentException(string.Format(CultureInfo.InvariantCulture,
                                                                      "error conversion from string in Point2DDoubleAttributes "));
                        }

                        //Set Y Value
                        if (double.TryParse(workValueStr.Substring(endValueIndex + data.PairItemSeparator.Length),
                                            NumberStyles.Any, CultureInfo.InvariantCulture,
                                            out valueRef))
                        {
                            ChangeYValue(sender, valueRef);
                        }
                        else
                        {
                            // The Y text is everything after the first ";", so "(1;2;3)" reaches
                            // here with "2;3" and throws, with X already changed to 1.
                            throw new ArgumentException(string.Format(CultureInfo.InvariantCulture,
                                                                      "error conversion from string in Point2DDoubleAttributes "));
                        }
                        return true;
                    }

                }
            }
            return false;
        }

        /// <summary>
        /// Not static: it runs ChangeValueFromString on this instance, so text that passes, or that
        /// fails only on Y, also changes this pair and notifies. Any exception, including the one
        /// from null text, gives false.
        /// </summary>
        public bool _CanParse(string value)
        {
            bool result = true;
            try
            {
                result =  ChangeValueFromString(null, value);
            }
            catch (Exception)
            {
                return false;
            }
            return result;
        }

        /// <summary>
        /// Reverses AsHexString: the decoded text goes through FromString, so it must decode to
        /// "(X;Y)" text.
        /// </summary>
        protected override bool FromHexString(object sender, string value)
        {
            string workValue = Utilities._ConvertFromHexString(value);
            return FromString(sender, workValue);
        }

        /// <summary>
        /// Returns the attribute itself, not its two numbers.
        /// </summary>
        public override object AsObject()
        {
            return this;
        }

        /// <summary>
        /// Parses a single double, not a pair, with NumberStyles.Any and invariant culture. It
        /// throws ArgumentException rather than returning IsValid false, so any result it returns
        /// is valid.
        /// </summary>
        public ConvertStringToItemResult ConvertStringToItem(string itemValue)
        {
            ConvertStringToItemResult result = new ConvertStringToItemResult();
            double itemRef;

            result.IsValid = double.TryParse(itemValue, NumberStyles.Any, CultureInfo.InvariantCulture,
                                             out itemRef);
            if (result.IsValid)
            {
                result.Item = itemRef;
            }
            else
            {
                throw new ArgumentException(string.Format(CultureInfo.InvariantCulture,
                                                          "error Point2DDoubleAttribute : bad string format to convert : \"{0}\"", itemValue));
            }
            return result;
        }

        public static bool TryParse(string itemValue, out PairDoubleAttribute pairDoubleValue)
        {
            // The out value is always a new pair built from "(0;0)", even when parsing fails, so
            // callers get (0;0) with false. Null text throws from Trim.
            pairDoubleValue = new PairDoubleAttribute(new PairDoubleType(), "", false, "(0;0)");
            bool result = true;
            string cleanValueStr = itemValue.Trim();
            int startFormatPos = 0;
            PairStringFormatDataClass data = new PairStringFormatDataClass();

            // Both markers must be present for parsing to go on, so "(1;2" also gives false.
            int startStrPairIndex = string.Compare(data.PairStartFormat, 0, cleanValueStr, startFormatPos, data.PairStartFormat.Length);
            // startFormat is "("
            result = (startStrPairIndex == 0) && cleanValueStr.EndsWith(data.PairEndFormat);

            // If the start marker is missing, result is false. For example,
            // "1;2)" returns false with a pair at (0;0).
            if (startStrPairIndex == 0)
            {
                // find startFormat
                if (result)
                {
                    // find endFormat
                    // "({0};{1})"
                    string workValueStr = cleanValueStr.Substring(startFormatPos + 1,
                                                                        cleanValueStr.Length -
                                                                        startFormatPos -
                                                                        data.PairStartFormat.Length -
                                                                        data.PairEndFormat.Length);
                    // "()" leaves empty content and gives false.
                    result = !string.IsNullOrEmpty(workValueStr);
                    if (result)
                    {
                        // find value
                        int startValueIndex = 0;
                        int endValueIndex = workValueStr.IndexOf(data.PairItemSeparator, startValueIndex);
                        // Unlike ChangeValueFromString, a missing ";" gives false here rather than
                        // an exception.
                        result = endValueIndex >= 0;

                        double valueX = 0;
                        double valueY = 0;

                        //Try and Set X Value
                        if (result)
                        {
                            string x = workValueStr.Substring(startValueIndex, endValueIndex - startValueIndex);
                            result = double.TryParse(x, NumberStyles.Any, CultureInfo.InvariantCulture, out valueX);
                        }

                        //Try and Set Y Value
                        if (result)
                        {
                            result = double.TryParse(workValueStr.Substring(endValueIndex + data.PairItemSeparator.Length),
                                            NumberStyles.Any, CultureInfo.InvariantCulture,
                                            out valueY);
                        }

                        // X and Y reach the new pair only when both parsed, so "(1;abc)" returns
                        // false with the pair still at (0;0).
                        if (result) // X and Y can be parse
                        {
                            pairDoubleValue.ChangeXValue(null, valueX);
                            pairDoubleValue.ChangeYValue(null, valueY);
                        }
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// The newRange text is not read; when range checking is on and a Range exists, the Range
        /// is only cleared.
        /// </summary>
        public override void UpdateRange(string newRange)
        {
            if (RangeCheckRequired && valuesRange!=null)
                valuesRange.Clear();
        }

        #endregion

        #region Classes

        /// <summary>
        /// Mutable markers for the pair text, defaulting to "(", ")" and ";". The shown code always
        /// builds a fresh default instance, so the markers in use are always these.
        /// </summary>
        public class PairStringFormatDataClass
        {
            private string pairStartFormat;

            public string PairStartFormat
            {
                get { return pairStartFormat; }
                set { pairStartFormat = value; }
            }

            private string pairEndFormat;

            public string PairEndFormat
            {
                get { return pairEndFormat; }
                set { pairEndFormat = value; }
            }

            private string pairItemSeparator; 

            public string PairItemSeparator
            {
                get { return pairItemSeparator; }
                set { pairItemSeparator = value; }
            }

            public PairStringFormatDataClass()
            {
                PairStartFormat = "(";
                pairEndFormat = ")";
                pairItemSeparator = ";";
            }

            /// <summary>
            /// Copies the three markers from sourceData; a null sourceData throws.
            /// </summary>
            public PairStringFormatDataClass(PairStringFormatDataClass sourceData)
            {
                PairStartFormat = sourceData.pairStartFormat;
                pairEndFormat = sourceData.pairEndFormat;
                pairItemSeparator = sourceData.pairItemSeparator;
            }
        }

        /// <summary>
        /// Carries the outcome of ConvertStringToItem: a validity flag and the parsed double, which
        /// are false and 0 until set.
        /// </summary>
        public class ConvertStringToItemResult
        {
            private bool isValid;

            public bool IsValid
            {
                get { return isValid; }
                set { isValid = value; }
            }

            private double item;

            public double Item
            {
                get { return item; }
                set { item = value; }
            }

            public ConvertStringToItemResult()
            { }

            public ConvertStringToItemResult(bool myIsValid, double myItem)
            {
                isValid = myIsValid;
                item = myItem;
            }
        }

        #endregion
    }
}
