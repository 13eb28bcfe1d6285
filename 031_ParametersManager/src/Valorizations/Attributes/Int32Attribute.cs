/*
 * Stores a signed 32-bit attribute value with the same structure as the 16-bit variant. It has
 * conversions in and out, and a single ChangeValue path that marks the nearest IParameter ancestor
 * as modified and notifies. Increment and Decrement are clamped. Object input is widened to long
 * first and then narrowed with an overflow check, so values of other numeric types are accepted
 * only when they fit in an int.
 */
using System;
using System.Globalization;
using System.Text;
using ParametersManager.Descriptors.DataTypes;
using ParametersManager.Valorizations.Parameters;

namespace ParametersManager.Valorizations.Attributes
{
    public class Int32AttributeConstants
    {
        public const string StringHexadecimalFormat = "{0:x}";
    }

	public sealed class Int32Attribute : Attribute, IIncrementable
	{
        private int internalValue;

        public Int32Attribute(IDataType type, string myId, bool asConstant, string initialValue)
			: base(type, myId, asConstant, initialValue)
		{
            // The unboxing cast needs ParseStringValue to return a boxed int; any other boxed type
            // throws.
            internalValue = (int)type.ParseStringValue(initialValue);
		}
        public int Value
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
        private int InternalValue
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
        /// The comparison and the store use the locked property in two separate steps. Only a real
        /// difference stores the value, marks the first IParameter found from Parent upward and
        /// notifies.
        /// </summary>
        private void ChangeValue(object sender, int newValue)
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
        public override string AsHexString()
        {
            // No padding is added: -1 gives "ffffffff" and 4096 gives "1000".
            return String.Format(CultureInfo.InvariantCulture, Int32AttributeConstants.StringHexadecimalFormat, InternalValue);
        }

        public override string AsString()
        {
            return InternalValue.ToString(CultureInfo.InvariantCulture);
        }

        public override byte[] AsBytes()
        {
            // Four bytes, in the machine's byte order as BitConverter.IsLittleEndian reports it.
            return System.BitConverter.GetBytes(InternalValue);
        }
        #endregion

        #region private set methods
        protected override bool From(object sender, object value)
        {
            bool ret = true;

            // A uint 4294967295 becomes the long 4294967295 and fails the checked narrowing, so it
            // ends in the catch and returns false instead of being reinterpreted as -1.
            try
            {
                // Converted as Int64 and then narrowed by a checked cast.
                int tmp1 = checked((int)Convert.ToInt64(value, CultureInfo.InvariantCulture));
                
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

        private bool ChangeValueFromString(object sender, string value)
        {
            int tmp1;
            // int.TryParse uses the current culture and decimal digits only; "3000000000" or hex
            // text fail and return false with no change.
            bool ret = int.TryParse(value, out tmp1);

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
                // "ffffffff" gives -1 and "7fffffff" gives int.MaxValue. More than eight
                // significant digits, or non-hex characters, throw and return false.
                int tmp1 = Convert.ToInt32(value, 16);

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

        #region Attribute Membres

        /// <summary>
        /// Returns the value boxed as int.
        /// </summary>
        public override object AsObject()
        {
            return InternalValue;
        }

        #endregion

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
        /// Converts the step with Convert.ToInt32, clamps the result and submits it through
        /// ChangeFrom, whose result is returned. An unconvertible step, such as 3000000000 or "x",
        /// returns false.
        /// </summary>
        private bool AddStep(object sender, object step, bool add)
        {
            bool ret = true;
            int sStep = 0;

            try
            {
                sStep = Convert.ToInt32(step);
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
                    // Both operands are widened to long so the sum cannot overflow before
                    // clamping: int.MaxValue - 5 plus a step of 10 becomes int.MaxValue, and
                    // subtracting likewise stops at int.MinValue. The field is read directly, not
                    // through the locked property.
                    if (add)
                    {
                        // On ajoute sans dépasser la valeur max
                        toChange = (int)Math.Min (((long)this.internalValue + (long)sStep), int.MaxValue);
                    }
                    else
                    {
                        // On retire sans dépasser la valeur min
                        toChange = (int)Math.Max(((long)this.internalValue - (long)sStep), int.MinValue);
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
