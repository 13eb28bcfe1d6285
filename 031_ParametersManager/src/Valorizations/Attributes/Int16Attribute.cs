/*
 * Stores a signed 16-bit attribute value and converts it from objects, decimal text and hex text,
 * and back to hex, invariant decimal and bytes. Every change goes through ChangeValue, which
 * stores the value, marks the nearest IParameter ancestor as modified and notifies listeners.
 * Increment and Decrement add or subtract a step clamped to the short limits. They then apply the
 * result through ChangeFrom, so stepping takes the same path as any other value set from outside.
 */
using System;
using System.Globalization;
using System.Text;
using ParametersManager.Descriptors.DataTypes;
using ParametersManager.Valorizations.Parameters;

namespace ParametersManager.Valorizations.Attributes
{
    public class Int16AttributeConstants
    {
        public const string StringHexadecimalFormat = "{0:x}";
    }

	public sealed class Int16Attribute : Attribute, IIncrementable
	{
        private short internalValue;

        public Int16Attribute(IDataType type, string myId, bool asConstant, string initialValue)
			: base(type, myId, asConstant, initialValue)
		{
            // The unboxing cast needs ParseStringValue to return a boxed short; a boxed int or any
            // other type throws.
            internalValue = (short)type.ParseStringValue(initialValue);
		}

        public short Value
        {
            get
            {
                return InternalValue;
            }

            set
            {
                // Applies the value whether or not the attribute is constant, with a null sender.
                ChangeValue(null, value);
            }
        }

        #region Values accessors

        private short InternalValue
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
        /// Reads and writes of InternalValue each take the lock on their own, so the comparison and
        /// the store are separate locked steps. The parent walk starts at Parent itself and stops
        /// at the first IParameter found. The store, the modified flag and the notification happen
        /// only when the value really differs.
        /// </summary>
        private void ChangeValue(object sender, short newValue)
        {
            if (this.InternalValue != newValue)
            {
                this.InternalValue = newValue;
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
                NotifyValueChanged(sender);
            }
        }
        #endregion

        #region Conversion methods
        /// <summary>
        /// The x format prints the 16-bit two's complement in lower case without padding: 255 gives
        /// "ff", -1 gives "ffff".
        /// </summary>
        public override string AsHexString()
        {
            return String.Format(CultureInfo.InvariantCulture, Int16AttributeConstants.StringHexadecimalFormat, InternalValue);
        }

        public override string AsString()
        {
            return InternalValue.ToString(CultureInfo.InvariantCulture);
        }

        public override byte[] AsBytes()
        {
            // Two bytes, in the machine's byte order as BitConverter.IsLittleEndian reports it.
            return BitConverter.GetBytes (InternalValue);
        }
        #endregion

        #region private set methods


        protected override bool From(object sender, object value)
        {
            bool ret = true;

            try
            {
                // Converted as Int16. A value outside the short range throws, which returns false;
                // a 16-bit word read from the device (a ushort) keeps its signed value: 65535 is -1.
                short tmp1 = (value is ushort) ? (short)(ushort)value : Convert.ToInt16(value, CultureInfo.InvariantCulture);

                // Any enabled range is checked here, including a default one.
                if (this.RangeCheckRequired && this.Range != null && this.Range.CheckRangeEnabled)
                {
                    ret = this.Range.IsInRange(tmp1);
                }
                if (ret)
                {
                    ChangeValue(sender, tmp1);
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
        /// short.TryParse uses the current culture and accepts decimal digits only. "70000" or "ff"
        /// fail and return false with no change.
        /// </summary>
        private bool ChangeValueFromString(object sender, string value)
        {
            short tmp1;
            bool ret = short.TryParse(value, out tmp1);

            // Vérification sur range...
            if (ret && this.RangeCheckRequired && this.Range != null && this.Range.CheckRangeEnabled)
            {
                ret = this.Range.IsInRange(tmp1);
            }
            if (ret)
            {
                ChangeValue(sender, tmp1);
                ret = true;
            }
            return ret;
        }
        
        protected override bool FromHexString(object sender, string value)
        {
            bool ret = true;

            try
            {
                // Base-16 parsing reads the digits as a 16-bit pattern: "7fff" gives 32767 and
                // "ffff" gives -1. More than four significant digits, or non-hex characters, throw
                // and return false.
                short tmp1 = Convert.ToInt16(value, 16);

                if (this.RangeCheckRequired && this.Range != null && this.Range.CheckRangeEnabled)
                {
                    ret = this.Range.IsInRange(tmp1);
                }
                if (ret)
                {
                    ChangeValue(sender, tmp1);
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
        #endregion

        /// <summary>
        /// Returns the value boxed as short.
        /// </summary>
        public override object AsObject()
        {
            return InternalValue;
        }

        #region IIncrementable Membres

        public bool Increment(object sender, object step)
        {
            return AddStep(sender, step, true);
        }

        public bool Decrement(object sender, object step)
        {
            return AddStep(sender, step, false);
        }

        /// <summary>
        /// Converts the step to short, computes the clamped new value and submits it through
        /// ChangeFrom, whose result is returned. A step that cannot be converted, such as 40000 or
        /// "x", returns false without a change.
        /// </summary>
        private bool AddStep(object sender, object step, bool add)
        {
            bool ret = true;
            short sStep = 0;

            try
            {
                sStep = Convert.ToInt16(step);
            }
            catch (Exception)
            {
                ret = false;
            }
            object toChange = null;
            if (ret)
            {
                try
                {
                    // Both short operands are promoted to int, so the sum cannot overflow before
                    // Math.Min clamps it. 32760 + 10 = 32770 becomes 32767, and subtracting 10
                    // from -32760 stops at -32768. The field is read directly here, not through
                    // the locked property.
                    if (add)
                    {
                        // On ajoute sans dépasser la valeur max
                        toChange = (short)Math.Min(this.internalValue + sStep, short.MaxValue);
                    }
                    else
                    {
                        // On retire sans dépasser la valeur min
                        toChange = (short)Math.Max(this.internalValue - sStep, short.MinValue);
                    }
                }
                catch (Exception)
                {
                    ret = false;
                }
            }
            if (ret)
            {
                ret = this.ChangeFrom(sender, toChange);
            }
            return ret;
        }
        #endregion
    }
}
