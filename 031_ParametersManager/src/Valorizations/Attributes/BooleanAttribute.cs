/*
 * Holds one boolean attribute value and converts it to and from objects, boolean or numeric text,
 * hex text and bytes. Every setter path ends in ChangeValue. ChangeValue stores the value under
 * the instance lock, marks the nearest IParameter ancestor as modified from its default, and
 * raises the change notification after the lock is released. Object, string and hex inputs are
 * first mapped to a bool. Each input path then calls Range.IsInRange only when range checking is
 * required and enabled and the range is not the default one.
 */
using System;
using System.Globalization;
using System.Text;
using ParametersManager.Descriptors.DataTypes;
using ParametersManager.Valorizations.Parameters;

namespace ParametersManager.Valorizations.Attributes
{
    /// <summary>
    /// The hex forms are what AsHexString returns; the string forms equal what Convert.ToString
    /// gives for a bool.
    /// </summary>
    public class BooleanAttributeConstants
    {
		public const string FalseHexStringValue = "0";
        public const string FalseStringValue = "False";
        public const string TrueHexStringValue = "1";
        public const string TrueStringValue = "True";
    }

	public sealed class BooleanAttribute : Attribute
	{
        private bool internalValue;

		public BooleanAttribute(IDataType type, string myId, bool asConstant, string initialValue)
			: base(type, myId, asConstant, initialValue)
		{
            // The unboxing cast needs ParseStringValue to return a boxed bool; any other result
            // throws and construction fails.
            internalValue = (bool)type.ParseStringValue(initialValue);
		}
        public bool Value
        {
            get
            {
                return InternalValue;
            }

            set
            {
                // A write to a constant attribute is dropped without error; otherwise ChangeValue
                // runs with a null sender.
                if (!ISConstant)
                {
                    ChangeValue(null, value);
                }
            }
        }

        #region Values accessors
        /// <summary>
        /// Each get and set takes lock(this), the same lock ChangeValue holds while it compares and
        /// stores.
        /// </summary>
        private bool InternalValue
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

        /// <summary>
        /// Compares and stores inside one lock, so two concurrent callers cannot both see a
        /// difference for the same new value. The parent walk starts at Parent itself and stops at
        /// the first IParameter. If Parent is a group whose own Parent is a parameter, the loop
        /// checks the group, then finds the parameter. An equal value returns without touching the
        /// modified flag or notifying.
        /// </summary>
        private void ChangeValue(object sender, bool newValue)
        {
            bool forceNotify = false;

            lock(this)
            {
                if (this.internalValue != newValue)
                {
                    this.internalValue = newValue;
                    IParameter parameter = this.Parent as IParameter;
                    IElement curr = this.Parent;

                    while ((null == parameter) && (null != curr))
					{
                        parameter = curr as IParameter;
						curr = curr.Parent;
					}
                    if (null != parameter)
                    {
                        parameter.IsModifiedFromDefault = true;
                    }
                    forceNotify = true;
                }
            }
            // The notification runs after the lock block ends, so ValueChanged handlers run
            // without this attribute's lock held.
            if (forceNotify)
            {
                NotifyValueChanged(sender);
            }
        }
        #endregion

        #region Conversion methods

        public override string AsHexString()
        {
            string value;
            if (InternalValue)
            {
                value = BooleanAttributeConstants.TrueHexStringValue;
            }
            else
            {
                value = BooleanAttributeConstants.FalseHexStringValue;
            }
            return value;
        }

        public override string AsString()
        {
            return Convert.ToString(InternalValue, CultureInfo.InvariantCulture);
        }

        public override byte[] AsBytes()
        {
            // BitConverter gives a one-byte array holding 1 or 0.
            return System.BitConverter.GetBytes(InternalValue);
        }

		public override bool AsBoolean()
		{
			return InternalValue;
		}
        #endregion

        #region private set methods
        protected override bool From(object sender, object value)
        {
            bool ret = true;

            try
            {
                bool tmpvalue;

                // Convert.ToBoolean accepts numbers (non-zero is true) and the strings True or
                // False; other inputs throw and end in the catch below.
                tmpvalue = Convert.ToBoolean(value, CultureInfo.InvariantCulture);
                if (this.RangeCheckRequired && this.Range != null && this.Range.CheckRangeEnabled)
                {
                    // A default range does not restrict a boolean, so it passes without calling
                    // IsInRange.
                    if (false == this.Range.IsDefaultRange)
                    {
                        ret = this.Range.IsInRange(tmpvalue);
                    }
                    else
                    {
                        ret = true;
                    }
                }
                else
                {
                    ret = true;
                }
                if (ret)
                {
                    // ret is cleared around ChangeValue. An exception from it or from a
                    // ValueChanged handler therefore reaches the catch and returns false, even
                    // though the new value may already be stored.
                    ret = false;
                    ChangeValue(sender, tmpvalue);
                    ret = true;
                }
            }
            catch
            {
                // erreur de transtypage
                ret = false;
            }

            return ret;
        }

        protected override bool FromString(object sender, string value)
        {
            return ChangeValueFromString(sender, value);
        }

        /// <summary>
        /// Tries boolean text first, then an unsigned integer, where any non-zero number means
        /// true. "false" gives false, and "2" gives true through the numeric branch. "-1" and "abc"
        /// fail both parses and return false without a change.
        /// </summary>
        private bool ChangeValueFromString(object sender, string value)
        {
            bool tmp;
            bool ret = bool.TryParse(value, out tmp);

            // Vérification sur range...
            if (ret && this.RangeCheckRequired && this.Range != null && this.Range.CheckRangeEnabled && !this.Range.IsDefaultRange)
            {
                ret = this.Range.IsInRange(tmp);
            }
            if (ret)
            {
                ChangeValue(sender, tmp);
            }
            else
            {
                // This branch is also reached when the text was a valid boolean but out of range;
                // text such as "True" then fails ulong parsing too, so the result stays false.
                ulong numericValue;

                ret = ulong.TryParse(value, out numericValue);
                if (ret)
                {
                    tmp = (numericValue != 0);
                    if (this.RangeCheckRequired && this.Range != null && this.Range.CheckRangeEnabled && !this.Range.IsDefaultRange)
                    {
                        ret = this.Range.IsInRange(tmp);
                    }
                }
                if (ret)
                {
                    ChangeValue(sender, tmp);
                }
            }
            return ret;
        }
        
        protected override bool FromHexString(object sender, string value)
        {
            bool retVal = false;
            // Vérification sur range...
            bool newValue = false;
            // Every '0' character is removed, and anything left means true. "000" gives false,
            // "01" or "A" gives true, and an empty string keeps the false default. value must not
            // be null, since Replace is called on it.
            if (value.Replace(BooleanAttributeConstants.FalseHexStringValue, string.Empty).Length > 0)
            {
                newValue = true;
            }
            else if(value.Length > 0)
            {
                newValue = false;
            }

            if (this.RangeCheckRequired && this.Range != null && this.Range.CheckRangeEnabled && !this.Range.IsDefaultRange)
            {
                retVal = this.Range.IsInRange(newValue);
            }
            else
            {
                retVal = true;
            }
            if (retVal)
            {
                ChangeValue(sender, newValue);
                retVal = true;
            }
            return retVal;
        }

        #endregion

        /// <summary>
        /// Returns the value boxed as bool.
        /// </summary>
        public override object AsObject()
        {
            return InternalValue;
        }
    }
}
