/*
 * Holds one double as a parameter attribute. Every way of setting it ends in ChangeValue: the
 * Value setter, From, FromString, FromHexString, and Increment or Decrement. ChangeValue acts only
 * when the number differs; it then flags the nearest IParameter ancestor as modified from default
 * and raises the change notification. Text forms use invariant culture, and the hex form covers
 * only the whole-number part.
 */
using System;
using System.Globalization;
using ParametersManager.Descriptors.DataTypes;
using ParametersManager.Valorizations.Attributes.Ranges;
using ParametersManager.Valorizations.Parameters;

namespace ParametersManager.Valorizations.Attributes
{
    public class DoubleAttributeConstants
    {
        /// <summary>
        /// AsHexString uses this format with a long argument; "x" writes lower-case digits with no
        /// prefix.
        /// </summary>
        public const string StringHexadecimalFormat = "{0:x}";
    }

    public sealed class DoubleAttribute : Attribute, IIncrementable
    {
        public DoubleAttribute(IDataType type, string myId, bool asConstant, string initialValue)
            :
                base(type, myId, asConstant, initialValue)
        {
            // The field starts at 0, so an initial "0" changes nothing and raises no notification.
            // Null or unparsable text leaves 0 and raises no error.
            ChangeValueFromString(null, initialValue);
        }

        #region Properties

        public double Value
        {
            get { return InternalValue; }
            set
            {
                ChangeValue(null, value);
            }
        }

        /// <summary>
        /// Each get and set takes the lock on its own, so the compare and the assignment in
        /// ChangeValue are two separate locked steps.
        /// </summary>
        private double InternalValue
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
        
        #endregion

        private double internalValue;

        private void ChangeValue(object sender, double newValue)
        {
            // The comparison uses !=, so NaN always counts as a change, since NaN never equals
            // itself.
            if (InternalValue != newValue)
            {
                InternalValue = newValue;
                IParameter parentParameter = Parent as IParameter;
                IElement currParent = Parent;
                // Climbs the Parent chain until it finds an element that is an IParameter or the
                // chain ends; with no such ancestor, only the notification happens.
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
        /// The cast truncates toward zero: 255.9 gives "ff", and -1 gives "ffffffffffffffff", the
        /// long's two's-complement digits.
        /// </summary>
        public override string AsHexString()
        {
            // The "x" format is meant for integers, so the whole-number part of the value is
            // formatted.
            return string.Format(CultureInfo.InvariantCulture, DoubleAttributeConstants.StringHexadecimalFormat, (long)InternalValue);
        }

        public override string AsString()
        {
            return InternalValue.ToString(CultureInfo.InvariantCulture);
        }

        protected override bool From(object sender, object value)
        {
            try
            {
                ChangeValue(sender, (double)Convert.ToDouble(value, CultureInfo.InvariantCulture));
                return true;
            }
            catch
            {
                return false;
            }
        }

        protected override bool FromString(object sender, string value)
        {
            return ChangeValueFromString(sender, value);
        } 

        private bool ChangeValueFromString(object sender, string value)
        {
            double workValue;
            // NumberStyles.Any allows thousands groups, an exponent, a currency symbol and
            // parentheses for negatives, so "1,234.5" gives 1234.5 and "(3)" gives -3.
            bool result = double.TryParse(value, NumberStyles.Any, CultureInfo.InvariantCulture, out workValue);
            if (result)
            {
                ChangeValue(sender, (double)workValue);
            }
            return result;
        }

        protected override bool FromHexString(object sender, string value)
        {
            // Only hex digits are accepted, with no "0x" prefix. "ff" gives 255 and
            // "ffffffffffffffff" gives -1, matching AsHexString; more than 16 digits overflows and
            // returns false.
            try
            {
                // The text is read as a hexadecimal whole number.
                double intValue = long.Parse(value, NumberStyles.HexNumber, CultureInfo.InvariantCulture);
                ChangeValue(sender, (double) intValue);
                return true;
            }
            catch
            {
                return false;
            }
        }

        public override object AsObject()
        {
            return InternalValue;
        }

        public bool Increment(object sender, object step)
        {
            return AddStep(sender, step, true);
        }

        public bool Decrement(object sender, object step)
        {
            return AddStep(sender, step, false);
        }

        private bool AddStep(object sender, object step, bool add) 
        {
            bool result = true;
            double stepValue = 0;
            try
            {
                stepValue = System.Convert.ToDouble(step);
            }
            catch (Exception)
            {
                //incorrect type
                result = false;
            }
            object newValue = null;
            if (result)
            {
                try
                {
                    // The field is read directly here, not through the locked property.
                    if (add)
                        newValue = internalValue + stepValue;
                    else
                        newValue = internalValue - stepValue;
                }
                catch (Exception)
                {
                    result = false;
                }
            }
            if (result)
            {
                result = ChangeFrom(sender, newValue);
            }
            return result;
        }

        #endregion
    }
}
