/*
 * Holds a single string value. Writes arrive as raw text, as any object converted with the
 * invariant culture, or as hex of UTF-16 bytes. The From paths first test the text against the
 * range's regular expressions and then hand it to ChangeValue. ChangeValue replaces the value
 * under a lock, marks the nearest parent parameter as modified and notifies listeners after the
 * lock is released. Reads return the text, its UTF-16 bytes as hex, or its UTF-8 bytes.
 */
using System;
using System.Text;
using System.Globalization;
using System.Text.RegularExpressions;
using ParametersManager.Valorizations.Parameters;
using ParametersManager.Valorizations.Attributes.Ranges;
using ParametersManager.Descriptors.DataTypes;

namespace ParametersManager.Valorizations.Attributes
{
    // Constants for strings attribute class
    //
    public class StringAttributeConstants
    {
        /// <summary>
        /// Two uppercase hex digits per byte, as used by AsHexString.
        /// </summary>
        public const string StringHexadecimalFormat = "X2";

        /// <summary>
        /// An allowed pattern equal to this text accepts every value without building a Regex.
        /// </summary>
        public const string completeRangeRegExpString = ".*";
    }

    // The attribute class for String attributes.
    //
    public sealed class StringAttribute : Attribute
    {
        // Constructor ---------------------------------------------------------
        public StringAttribute(IDataType type, string myId, bool asConstant, string initialValue)
            : base(type, myId, asConstant, initialValue)
        {
            // The data type parses the initial text; the result must be a string, or the cast
            // throws InvalidCastException.
            internalValue = (string)type.ParseStringValue(initialValue);
        }

        // Properties ----------------------------------------------------------
        public string Value
        {
            get
            {
                return InternalValue;
            }
            set
            {
                // The setter calls ChangeValue directly, so unlike the From methods it does not
                // call IsInRange.
                ChangeValue(null, value);
            }
        }

        //---------------------------------------------------------------------

        // Attributes accessors ------------------------------------------------		
        private string InternalValue
        {
            get
            {
                lock (this)
                {
                    return internalValue;
                }
            }
            set
            {
                lock (this)
                {
                    internalValue = value;
                }
            }
        }

        //---------------------------------------------------------------------

        // Support functions ---------------------------------------------------

        // This method handles the modified indication. 
        // The changes are validated by the parent.
        private void ChangeValue(object sender, string newValue)
        {
            bool hasChanged = false;
            lock (this)
            {
                // Ordinal value comparison; an identical string changes nothing and sends no
                // notification.
                if (internalValue != newValue)
                {
                    internalValue = newValue;

                    IParameter parameter = Parent as IParameter;
                    // Walks up the Parent chain to the nearest IParameter, starting at Parent.
                    for (IElement parent = Parent; (parameter == null) && (parent != null); parameter = parent as IParameter, parent = parent.Parent) ;

                    if (parameter != null)
                    {
                        parameter.IsModifiedFromDefault = true;
                    }

                    hasChanged = true;
                }
            }

            if (hasChanged)
            {
                // Notification happens outside the lock, so handlers run without holding it.
                NotifyValueChanged(sender);
            }
        }

        //---------------------------------------------------------------------

        // Attribute Interface implementation ----------------------------------

        public override string AsHexString()
        {
            // UTF-16 little-endian gives two bytes per character, so "A" becomes bytes 41 00 and
            // the result "4100".
            byte[] valueBytes = Encoding.Unicode.GetBytes(InternalValue);

            StringBuilder stringBuilder = new StringBuilder();

            foreach (byte valueByte in valueBytes)
            {
                stringBuilder.Append(valueByte.ToString(StringAttributeConstants.StringHexadecimalFormat));
            }

            return stringBuilder.ToString();
        }

        public override string AsString()
        {
            return InternalValue;
        }

        public override byte[] AsBytes()
        {
            // UTF-8 here differs from the UTF-16 of the hex form, so AsBytes and AsHexString
            // encode the same text differently.
            return Encoding.UTF8.GetBytes(InternalValue);
        }

        protected override bool From(object sender, object value)
        {
            bool hasChanged;

            try
            {
                // Convert.ToString turns null into an empty string; any exception in conversion or
                // range testing, such as an invalid pattern, makes the result false.
                string valueStr = Convert.ToString(value, CultureInfo.InvariantCulture);
                hasChanged = IsInRange(valueStr);

                if (hasChanged)
                {
                    ChangeValue(sender, valueStr);
                    hasChanged = true;
                }
            }
            catch
            {
                hasChanged = false;
            }

            return hasChanged;
        }

        protected override bool FromString(object sender, string value)
        {
            return ChangeValueFromString(sender, value);
        }

        private bool ChangeValueFromString(object sender, string value)
        {
            bool hasChanged = false;

            // The value is ok if it is in range.
            hasChanged = IsInRange(value);

            // There is no try block here, so an invalid range pattern throws out of FromString.
            // True is returned whenever the value is in range, even when it equals the current
            // value and nothing was notified.
            if (hasChanged)
            {
                ChangeValue(sender, value);
                hasChanged = true;
            }

            return hasChanged;
        }

        protected override bool FromHexString(object sender, string value)
        {
            bool hasChanged;

            try
            {
                // Two hex digits per byte, and an odd final digit is ignored; bad hex or a null
                // value lands in the catch and returns false.
                byte[] valueBytes = new byte[value.Length / 2];
                for (int nByte = 0; nByte < valueBytes.Length; nByte++)
                {
                    valueBytes[nByte] = Convert.ToByte(value.Substring(nByte * 2, 2), 16);
                }

                // Decoded as UTF-16, matching AsHexString.
                string valueStr = Encoding.Unicode.GetString(valueBytes);
                hasChanged = IsInRange(valueStr);

                if (hasChanged)
                {
                    ChangeValue(sender, valueStr);
                    hasChanged = true;
                }
            }
            catch
            {
                hasChanged = false;
            }

            return hasChanged;
        }

        private bool IsInRange(string newValue)
        {
            bool isInRange = true;

            // The checks are skipped, and any value passes, when range checking is not required,
            // the range is absent or disabled, or it is the default range.
            if (RangeCheckRequired && (Range != null) && Range.CheckRangeEnabled && !Range.IsDefaultRange)
            {
                foreach (SetRange forbiddenValue in Range.ForbiddenValues)
                {
                    foreach (string forbiddenRegexString in forbiddenValue.Values)
                    {
                        // Unanchored matching: a forbidden pattern that matches any part of the
                        // value rejects it.
                        Regex forbiddenRegex = new Regex(forbiddenRegexString);

                        Match m = forbiddenRegex.Match(newValue);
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
                    // After passing the forbidden list, the value must match at least one allowed
                    // pattern; with none, it is rejected.
                    isInRange = false;

                    foreach (SetRange allowedValue in Range.AllowedValues)
                    {
                        foreach (string allowedRegexString in allowedValue.Values)
                        {
                            if (allowedRegexString.Equals(StringAttributeConstants.completeRangeRegExpString))
                            {
                                isInRange = true;
                                break;
                            }

                            Regex allowedRegex = new Regex(allowedRegexString);

                            Match m = allowedRegex.Match(newValue);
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

        //---------------------------------------------------------------------

        #region Attributes

        #region General

        private string internalValue;

        #endregion General

        #endregion Attributes

        public override object AsObject()
        {
            return (InternalValue);
        }
    }
}
