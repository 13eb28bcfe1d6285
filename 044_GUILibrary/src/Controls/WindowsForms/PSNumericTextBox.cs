/*
 * Restricts a PSTextBox to numeric input. Keystrokes are filtered in OnKeyPress, and on validation
 * the text is parsed, clamped and rewritten before the handler is notified. Assigning NumericType
 * sets the range, the allowed keys and the PSText AttributeType. The constructor sets Int16
 * through the fields rather than the setter, so AttributeType remains "String" until NumericType
 * is assigned. GetPropertyValue parses the current text into the matching numeric type, so it
 * depends on OnValidating having left the text parseable.
 */
using System.Globalization;
using System.Windows.Forms;

namespace GUILibrary.Controls.WindowsForms
{
    using System;
    using System.ComponentModel;

    /// <summary>
    /// Validation runs on Validating and on Enter. Both go through the OnValidating override here,
    /// which replaces the plain notification in PSTextBox.
    /// </summary>
    public class PSNumericTextBox : PSTextBox
    {
        private bool allowSpace; 
        private bool allowDecimalSeparator; 
        private bool allowNegativeSign = true;
        private Common.NumericDataTypes numericType; 
        protected decimal minValue; 
        protected decimal maxValue;

        /// <summary>
        /// The last validated result, boxed as a decimal or double. It is the int 0 when parsing
        /// failed.
        /// </summary>
        protected object value;

        public PSNumericTextBox()
        {
            this.Text = "0";
            numericType = Common.NumericDataTypes.Int16;
            minValue = (decimal)short.MinValue;
            maxValue = (decimal)short.MaxValue;
            this.Refresh();
        }

        protected override void OnKeyPress(KeyPressEventArgs e)
        {
            // Calls TextBox.OnKeyPress directly, so PSTextBox's own Enter handling does not also
            // run validation.
            BaseKeyPress(e);

            var ni = CultureInfo.CurrentCulture.NumberFormat;
            string decimalSep = ni.NumberDecimalSeparator;
            string groupSep = ni.NumberGroupSeparator;
            string negativeSep = ni.NegativeSign;

            string s = e.KeyChar.ToString();
            // A typed "." is rewritten to the first character of the current culture's decimal
            // separator. In a culture that uses ",", the box receives ",".
            if (s.Equals(Keys.Delete) || s.Equals(Keys.Decimal) ||
              (s.Equals(".") && decimalSep.Length > 0))
            {
                e.KeyChar = decimalSep[0];
                s = e.KeyChar.ToString();
            }

            // The key is let through if it is a digit, or the decimal separator when allowed and
            // not yet in the text, or the negative sign when allowed and the caret is at position
            // 0. The group separator, backspace (8) and, with AllowSpace, a space are also let
            // through. Enter runs validation; any other key is rejected by setting Handled.
            if (!Char.IsDigit(e.KeyChar))
                if (!(s.Equals(decimalSep) && AllowDecimalSeparator && !Text.Contains(decimalSep)))
                    if (!(s.Equals(negativeSep) && 
                          AllowNegativeSign && SelectionStart == 0))
                        if (!s.Equals(groupSep) && e.KeyChar != (char)8)
                            if (!(AllowSpace && e.KeyChar == (char)32))
                            {
                                if (e.KeyChar.Equals('\r'))
                                {
                                    // The override below never reads the CancelEventArgs, so
                                    // passing null is harmless here.
                                    OnValidating(this, null);
                                    return;
                                }
                                e.Handled = true;
                            }
        }

        [Category("PSSettings"), Description("Specify the type of the TexBox")]
        public Common.NumericDataTypes NumericType
        {
            get { return numericType; }
            set
            {
                numericType = value;
                // Records the type by its enum name, for example "Int32", as the attribute's type.
                propertiesList[_PSTEXT_PROPERTY_NAME].AttributeType = numericType.ToString();

                switch (numericType)
                {
                    case Common.NumericDataTypes.Decimal:
                        minValue = decimal.MinValue;
                        maxValue = decimal.MaxValue;
                        AllowDecimalSeparator = true; AllowNegativeSign = true;
                        break;

                    case Common.NumericDataTypes.Int16:
                        minValue = (decimal)short.MinValue;
                        maxValue = (decimal)short.MaxValue;
                        AllowDecimalSeparator = false; AllowNegativeSign = true;
                        break;

                    case Common.NumericDataTypes.UInt16:
                        // The lower bound is 0, the same as ushort.MinValue.
                        minValue = (decimal)Byte.MinValue;
                        maxValue = (decimal)ushort.MaxValue;
                        AllowDecimalSeparator = false; AllowNegativeSign = false;
                        break;

                    case Common.NumericDataTypes.Int32:
                        minValue = (decimal)int.MinValue;
                        maxValue = (decimal)int.MaxValue;
                        AllowDecimalSeparator = false; AllowNegativeSign = true;
                        break;

                    case Common.NumericDataTypes.UInt32:
                        minValue = (decimal)UInt32.MinValue;
                        maxValue = (decimal)uint.MaxValue;
                        AllowDecimalSeparator = false; AllowNegativeSign = false;
                        break;

                    case Common.NumericDataTypes.Double:
                        // The Double range is stored as decimal limits, and OnValidating's double
                        // branch clamps to them.
                        minValue = decimal.MinValue;
                        maxValue = decimal.MaxValue;
                        AllowDecimalSeparator = true; AllowNegativeSign = true;
                        break;
                }
            }
        }

        /// <summary>
        /// Parses the raw text, so it throws when the text is not an int. For example, Decimal text
        /// "1.5" throws FormatException.
        /// </summary>
        public int IntValue
        {
            get
            {
                return int.Parse(Text);
            }
        }

        public decimal DecimalValue
        {
            get
            {
                return decimal.Parse(Text);
            }
        }

        public bool AllowSpace
        {
            get { return allowSpace; }
            set { allowSpace = value; }
        }

        public bool AllowDecimalSeparator
        {
            get { return allowDecimalSeparator; }
            set { allowDecimalSeparator = value; }
        }

        public bool AllowNegativeSign
        {
            get { return allowNegativeSign; }
            set { allowNegativeSign = value; }
        }

        /// <summary>
        /// Example for Int16: "40000.7" parses to 40000.7, is truncated to 40000, and is clamped to
        /// 32767, so the text becomes "32767". For UInt32, "-5.9" is truncated to -5 and raised to
        /// 0. Unparseable text such as "abc" becomes "0".
        /// </summary>
        protected override void OnValidating(object sender, CancelEventArgs e)
        {
            bool result;
            if (numericType != Common.NumericDataTypes.Double)
            {
                decimal val;
                result = decimal.TryParse(Text, out val);
                if (result)
                {
                    // Only Decimal keeps the fraction; every other non-Double type truncates
                    // toward zero. The clamps test the untruncated val.
                    value = numericType == Common.NumericDataTypes.Decimal ? val : decimal.Truncate(val);

                    if (val < minValue)
                        value = minValue;

                    if (val > maxValue)
                        value = maxValue;
                }
            }
            else
            {
                double val;
                {
                    // Doubles are clamped to the decimal limits. For example, "1e30" exceeds
                    // decimal.MaxValue (about 7.9e28), so the text becomes
                    // "79228162514264337593543950335".
                    result = double.TryParse(Text, out val);
                    if (result)
                    {
                        value = val;

                        if (val < (double)minValue)
                            value = minValue;

                        if (val > (double)maxValue)
                            value = maxValue;
                    }
                }
            }

            if (!result)
                value = 0;

            // ToString uses the current culture, which matches the culture used by TryParse above.
            Text = value.ToString();
            Refresh();

            NotifyOnTextChanged();
        }

        /// <summary>
        /// Throws if the text was edited but has not yet been validated. For example, the key
        /// filter allows group separators, so Int32 text "1,000" makes int.Parse throw
        /// FormatException.
        /// </summary>
        public override object GetPropertyValue(string propertyName)
        {
            object value = null;
            if (propertyName == _PSTEXT_PROPERTY_NAME)
            {
                switch (numericType)
                {
                    case Common.NumericDataTypes.Decimal:
                        value = decimal.Parse(Text);
                        break;
                    case Common.NumericDataTypes.Int16:
                        value = short.Parse(Text);
                        break;
                    case Common.NumericDataTypes.UInt16:
                        value = ushort.Parse(Text);
                        break;
                    case Common.NumericDataTypes.Int32:
                        value = int.Parse(Text);
                        break;
                    case Common.NumericDataTypes.UInt32:
                        value = uint.Parse(Text);
                        break;
                    case Common.NumericDataTypes.Double:
                        // Double-typed text is returned as a decimal, not a double, and thousands
                        // separators are accepted.
                        value = decimal.Parse(Text, NumberStyles.Float | NumberStyles.AllowThousands);
                        break;
                }
            }
            return value;
        }
    }
}
