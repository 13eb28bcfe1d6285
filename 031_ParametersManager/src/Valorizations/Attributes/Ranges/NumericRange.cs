/*
 * Represents an inclusive interval of comparable numbers. Subclasses supply conversion into the
 * interval's type, the neighbouring values of a number, and construction of a new interval. The
 * element type is fixed by the runtime type of the minimum, and a value of any other type after
 * conversion is never in, before or after the range. Split removes one value and returns what is
 * left, which Range uses to carve a value out of an interval.
 */
using System;

namespace ParametersManager.Valorizations.Attributes.Ranges
{
	public abstract class NumericRange : IValueRange, INumericRange
	{
		private readonly Type baseType;
		private IComparable maxValue;
		private IComparable minValue;

		protected NumericRange(IComparable minValue, IComparable maxValue)
		{
			MINValue = minValue;
			MAXValue = maxValue;
			// Taken from the minimum's runtime type, so a null minimum throws here.
			baseType = MINValue.GetType();
		}

		private IComparable MAXValue
		{
			get
			{
				lock (this)
				{
					return maxValue;
				}
			}
			set
			{
				lock (this)
				{
					maxValue = value;
				}
			}
		}

		private IComparable MINValue
		{
			get
			{
				lock (this)
				{
					return minValue;
				}
			}
			set
			{
				lock (this)
				{
					minValue = value;
				}
			}
		}

		#region IValueSet Members

		public object MaxValue
		{
			get { return MAXValue; }
		}

		public object MinValue
		{
			get { return MINValue; }
		}

		protected abstract object ConvertToRangeType(object valueToCheck);
		protected abstract NumericRange CreateNumericRange(IComparable max, IComparable min);

		/// <summary>
		/// Inclusive at both ends: for [0;10], 0 and 10 are in and 11 is not.
		/// </summary>
		public bool IsInRange(object valueToCheck)
		{
			bool inRange = false;

			object value = ConvertToRangeType(valueToCheck);
			if (baseType.IsInstanceOfType(value)
			    && MINValue.CompareTo(value) <= 0
			    && MAXValue.CompareTo(value) >= 0)
			{
				inRange = true;
			}

			return inRange;
		}

		/// <summary>
		/// True only strictly below the minimum, for example -1 for [0;10]; IsAfterRange likewise
		/// means strictly above the maximum.
		/// </summary>
		public bool IsBeforeRange(object valueToCheck)
		{
			bool isBeforeRange = false;

			object value = ConvertToRangeType(valueToCheck);
			if (baseType.IsInstanceOfType(value)
			    && MINValue.CompareTo(value) > 0)
			{
				isBeforeRange = true;
			}

			return isBeforeRange;
		}

		public bool IsAfterRange(object valueToCheck)
		{
			bool isAfterRange = false;

			object value = ConvertToRangeType(valueToCheck);
			if (baseType.IsInstanceOfType(value)
			    && MAXValue.CompareTo(value) < 0)
			{
				isAfterRange = true;
			}

			return isAfterRange;
		}

		#endregion

		/// <summary>
		/// Removes one value: [0;10] split at 5 gives [0;4] and [6;10], split at 0 gives [1;10],
		/// and [3;4] split at 3 gives the one-value set {4}. [3;3] split at 3 collapses and yields
		/// an empty array.
		/// </summary>
		public virtual IValueRange[] Split(object value)
		{
			IValueRange[] res;

			value = ConvertToRangeType(value);
			if (MINValue.CompareTo(value) == 0)
			{
				IComparable newMIN = GetNextValue(MINValue);
				IValueRange newRange = GetNewRange(newMIN, MAXValue);
				if (newRange != null)
				{
					res = new[] {newRange};
				}
				else
				{
					res = new IValueRange[0];
				}
			}
			else if (MAXValue.CompareTo(value) == 0)
			{
				IComparable newMAX = GetPreviousValue(MAXValue);
				IValueRange newRange = GetNewRange(MINValue, newMAX);
				if (newRange != null)
				{
					res = new[] {newRange};
				}
				else
				{
					res = new IValueRange[0];
				}
			}
			else
			{
				IComparable newMIN = GetNextValue(value);
				IComparable newMAX = GetPreviousValue(value);
				IValueRange newRange1 = GetNewRange(MINValue, newMAX);
				IValueRange newRange2 = GetNewRange(newMIN, MAXValue);
				res = new[] {newRange1, newRange2};
			}

			return res;
		}

		/// <summary>
		/// CreateNumericRange takes the maximum first. Equal bounds become a one-value SetRange,
		/// and a maximum below the minimum gives null.
		/// </summary>
		private IValueRange GetNewRange(IComparable min, IComparable max)
		{
			IValueRange newRange = null;
			if (max.CompareTo(min) == 0)
			{
				newRange = new SetRange(max);
			}
			else if (max.CompareTo(min) > 0)
			{
				newRange = CreateNumericRange(max, min);
			}

			return newRange;
		}

		protected abstract IComparable GetPreviousValue(object value);
		protected abstract IComparable GetNextValue(object value);
	}
}
