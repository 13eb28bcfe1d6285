/*
 * Keeps an attribute's allowed and forbidden values as lists of NumericRange intervals and
 * SetRange value sets, and answers whether a value passes them. A range can share a data type's
 * default internal range; the first change clones it and records the clone's entries as shared, so
 * set ranges among them are copied before they are edited. Public methods lock the internal range
 * while using it. Adding a value to one side carves it out of the other, unless the raw variant is
 * used.
 */
using System;
using System.Collections.Generic;

using ParametersManager.Descriptors.DataTypes;

namespace ParametersManager.Valorizations.Attributes.Ranges
{
	public class Range : IValueRange, IRange
	{
		/// <summary>
		/// Created lazily by the add methods; while it is null, no value passes when checks are
		/// enabled.
		/// </summary>
		private InternalRange internalRange = null;
		/// <summary>
		/// Holds the CheckRangeEnabled and DefaultStaticRange flags.
		/// </summary>
		private RangeConstants.RangeState state;

		/// <summary>
		/// Ranges still shared with a default static range after it was cloned.
		/// </summary>
		private readonly List<IValueRange> sharedSetRanges = new List<IValueRange>();

		public Range()
		{
			CheckRangeEnabled = true;
		}

		public Range(IDataType dataType) : this()
		{
			UpdateInternalRange(dataType, dataType.GetRange());
		}

		#region Display interface

		/// <summary>
		/// Returns a copy of the list taken under the lock, so callers can iterate while the range
		/// changes.
		/// </summary>
		public IList<IValueRange> AllowedValues
		{
			get
			{
				InitializeInternalRange();
				lock (internalRange)
				{
					return new List<IValueRange>(internalRange.AllowedValues);
				}
			}
		}

		public IList<IValueRange> ForbiddenValues
		{
			get
			{
				InitializeInternalRange();
				lock (internalRange)
				{
					return new List<IValueRange>(internalRange.ForbiddenValues);
				}
			}
		}

		#endregion

		#region Access interface

		/// <summary>
		/// Allows a value and removes it from whichever forbidden interval or set covers it first.
		/// With [0;10] forbidden, allowing 5 leaves [0;4] and [6;10] forbidden and puts 5 in an
		/// allowed set.
		/// </summary>
		public void AddAllowedValue(object allowedValue)
		{
			InitializeInternalRange();
			lock (internalRange)
			{
				PrepareInternalRangeForModification();

				AddToValues(internalRange.AllowedValues, allowedValue);
				RemoveFromValues(internalRange.ForbiddenValues, allowedValue);
			}
		}

		/// <summary>
		/// Leaves the forbidden side alone, so a value can end up both allowed and forbidden;
		/// IsInRange then rejects it.
		/// </summary>
		public void AddRawAllowedValue(object allowedValue)
		{
			InitializeInternalRange();
			lock (internalRange)
			{
				PrepareInternalRangeForModification();

				AddToValues(internalRange.AllowedValues, allowedValue);
			}
		}

		public void AddForbiddenValue(object forbiddenValue)
		{
			InitializeInternalRange();
			lock (internalRange)
			{
				PrepareInternalRangeForModification();

				AddToValues(internalRange.ForbiddenValues, forbiddenValue);
				RemoveFromValues(internalRange.AllowedValues, forbiddenValue);
			}
		}

		public void AddRawForbiddenValue(object forbiddenValue)
		{
			InitializeInternalRange();
			lock (internalRange)
			{
				PrepareInternalRangeForModification();

				AddToValues(internalRange.ForbiddenValues, forbiddenValue);
			}
		}

		public void RemoveAllowedValue(object allowedValue)
		{
			AddForbiddenValue(allowedValue);
		}

		public void RemoveForbiddenValue(object forbiddenValue)
		{
			AddAllowedValue(forbiddenValue);
		}

		/// <summary>
		/// The flag is toggled with XOR only when it differs, so setting the same value twice
		/// leaves it unchanged.
		/// </summary>
		public bool CheckRangeEnabled
		{
			get { return _isCheckRangeEnabled(state); }
			set
			{
				if (_isCheckRangeEnabled(state) != value)
				{
					state ^= RangeConstants.RangeState.CheckRangeEnabled;
				}
			}
		}

		public bool IsDefaultRange
		{
			get { return _isDefaultStaticRange(state); }
		}

		#endregion

		private void InitializeInternalRange()
		{
			if (internalRange == null)
			{
				internalRange = new InternalRange();
			}
		}

		/// <summary>
		/// Forbidden wins over allowed: with [0;10] allowed and {5} forbidden, 5 fails, 4 passes
		/// and 11 fails. With checks enabled and nothing ever added, every value fails; with checks
		/// disabled, every value passes.
		/// </summary>
		public bool IsInRange(object valueToCheck)
		{
			bool isInRange = false;
			bool isForbidden = false;
			if (CheckRangeEnabled)
			{
				if (internalRange != null)
				{
					lock (internalRange)
					{
						foreach (IValueRange valueRange in internalRange.ForbiddenValues)
						{
							if (valueRange.IsInRange(valueToCheck))
							{
								isForbidden = true;
								break;
							}
						}
						if (!isForbidden)
						{
							foreach (IValueRange valueRange in internalRange.AllowedValues)
							{
								if (valueRange.IsInRange(valueToCheck))
								{
									isInRange = true;
									break;
								}
							}
						}
					}
				}
			}
			else
			{
				isInRange = true;
			}

			return isInRange;
		}

		/// <summary>
		/// Only the first interval or set covering the value is changed.
		/// </summary>
		private void RemoveFromValues(List<IValueRange> values, object value)
		{
			IValueRange valueRangeToRemove = null;
			foreach (IValueRange valueRange in values)
			{
				if (valueRange.IsInRange(value))
				{
					valueRangeToRemove = valueRange;
					break;
				}
			}
			if (valueRangeToRemove != null)
			{
				if (typeof(SetRange).IsInstanceOfType(valueRangeToRemove))
				{
					SetRange valueSetToRemove = (SetRange)valueRangeToRemove;
					if (sharedSetRanges.Contains(valueSetToRemove))
					{
						// A set still shared with a default range is changed on a copy.
						valueSetToRemove = new SetRange(valueSetToRemove.Values.ToArray());
						values[values.IndexOf(valueRangeToRemove)] = valueSetToRemove;
					}
					valueSetToRemove.RemoveValue(value);
					// An emptied set is dropped from the list.
					if (valueSetToRemove.Count == 0)
					{
						values.Remove(valueSetToRemove);
					}
				}
				else if (typeof(NumericRange).IsInstanceOfType(valueRangeToRemove))
				{
					// The interval is replaced by its pieces, appended at the end, so the order of
					// the list changes.
					IValueRange[] splitValueRange = ((NumericRange)valueRangeToRemove).Split(value);
					values.Remove(valueRangeToRemove);
					values.AddRange(splitValueRange);
				}
			}
		}

		/// <summary>
		/// All loose values go into the first set range in the list not shared with a default
		/// range, and one is created only when none exists. A value already covered by any range
		/// is not added again.
		/// </summary>
		private void AddToValues(ICollection<IValueRange> values, object value)
		{
			bool alreadyIn = false;
			SetRange rangeToUse = null;
			foreach (IValueRange otherValueRange in values)
			{
				if (typeof(ISetRange).IsInstanceOfType(otherValueRange) && !sharedSetRanges.Contains(otherValueRange))
				{
					rangeToUse = (SetRange)otherValueRange;
					break;
				}
			}
			foreach (IValueRange otherValueRange in values)
			{
				if (otherValueRange.IsInRange(value))
				{
					alreadyIn = true;
					break;
				}
			}
			if (!alreadyIn)
			{
				if (rangeToUse == null)
				{
					rangeToUse = new SetRange();
					values.Add(rangeToUse);
				}
				rangeToUse.AddValue(value);
			}
		}

		private static bool _isCheckRangeEnabled(RangeConstants.RangeState s)
		{
			return ((s & RangeConstants.RangeState.CheckRangeEnabled) == RangeConstants.RangeState.CheckRangeEnabled);
		}

		private static bool _isDefaultStaticRange(RangeConstants.RangeState s)
		{
			return ((s & RangeConstants.RangeState.DefaultStaticRange) == RangeConstants.RangeState.DefaultStaticRange);
		}

		/// <summary>
		/// Must run before any edit, because editing the default static range in place would change
		/// every Range sharing it. The clone becomes this range's own, and clearing the flag makes
		/// this happen only once.
		/// </summary>
		private void PrepareInternalRangeForModification()
		{
			if (_isDefaultStaticRange(state) && internalRange != null)
			{
				lock (internalRange)
				{
					// clone the default static range because changes are about to be made
					internalRange = internalRange.Clone();
					sharedSetRanges.AddRange(internalRange.AllowedValues);
					sharedSetRanges.AddRange(internalRange.ForbiddenValues);

					// remove the DefaultStaticRange flag from the state
					state &= ~RangeConstants.RangeState.DefaultStaticRange;
				}
			}
		}

		/// <summary>
		/// Parses segments one after another, each an optional + or - (none means allowed) followed
		/// by a bracketed pair of bounds or a braced list of values. Parsing stops at the first
		/// segment that fails or begins with anything else, and keeps the segments read before it.
		/// For -{x}, the sign is at 0, the brace at 1 and the closing brace at 3, so the next
		/// segment starts at 4.
		/// </summary>
		private void UpdateInternalRange(IDataType dataType, string newRange)
		{
			this.Clear();
			if (!string.IsNullOrEmpty(newRange))
			{
				char[] rangeEnum = newRange.ToCharArray();
				bool allowed = false;
				int startIndex = 0;
				int lastIndex = 0;
				for (int i = 0; i < rangeEnum.Length; i = lastIndex + 1)
				{
					if (rangeEnum[i] == '+')
					{
						allowed = true;
						startIndex = i + 1;
					}
					else if (rangeEnum[i] == '-')
					{
						allowed = false;
						startIndex = i + 1;
					}
					else
					{
						allowed = true;
						startIndex = i;
					}

					if (rangeEnum[startIndex] == '[')
					{
						try
						{
							// With no closing bracket IndexOf returns -1, Substring throws, and
							// the catch stops parsing.
							lastIndex = newRange.IndexOf(']', startIndex + 1);

							string[] values = newRange.Substring(startIndex + 1, lastIndex - startIndex - 1).Split(AttributsConstants.rangeValueSep, System.StringSplitOptions.RemoveEmptyEntries);
							// Only the first two values are used, as minimum then maximum.
							NumericRange numericRange = dataType.CreateValueRange(dataType.ParseStringValue(values[0]), dataType.ParseStringValue(values[1]));
							if (allowed)
							{
								AddAllowedValueRange(numericRange);
							}
							else
							{
								AddForbiddenValueRange(numericRange);
							}
						}
						catch
						{
							break;
						}
					}
					else if (rangeEnum[startIndex] == '{')
					{
						try
						{
							lastIndex = newRange.IndexOf('}', startIndex + 1);

							string[] values = newRange.Substring(startIndex + 1, lastIndex - startIndex - 1).Split(AttributsConstants.setValueSep, System.StringSplitOptions.RemoveEmptyEntries);
							foreach (string valueToAdd in values)
							{
								object addValue = dataType.ParseStringValue(valueToAdd);
								if (allowed)
								{
									AddRawAllowedValue(addValue);
								}
								else
								{
									AddRawForbiddenValue(addValue);
								}
							}
						}
						catch
						{
							break;
						}
					}
					else
					{
						break;
					}
				}
			}
		}

		/// <summary>
		/// Interval adds append directly, with no carving and no check for overlap with existing
		/// entries.
		/// </summary>
		public void AddAllowedValueRange(NumericRange range)
		{
			InitializeInternalRange();
			lock (internalRange)
			{
				PrepareInternalRangeForModification();
				internalRange.AllowedValues.Add(range);
			}
		}

		public void AddForbiddenValueRange(NumericRange range)
		{
			InitializeInternalRange();
			lock (internalRange)
			{
				PrepareInternalRangeForModification();
				internalRange.ForbiddenValues.Add(range);
			}
		}

		public void AddAllowedRange(IValueRange range)
		{
			InitializeInternalRange();
			lock (internalRange)
			{
				PrepareInternalRangeForModification();
				internalRange.AllowedValues.Add(range);
			}
		}

		public void AddForbiddenRange(IValueRange range)
		{
			InitializeInternalRange();
			lock (internalRange)
			{
				PrepareInternalRangeForModification();
				internalRange.ForbiddenValues.Add(range);
			}
		}

		/// <summary>
		/// Clearing also goes through the copy step, so a shared default range is never emptied,
		/// only this range's copy.
		/// </summary>
		public void Clear()
		{
			if (internalRange != null)
			{
				lock (internalRange)
				{
					PrepareInternalRangeForModification();
					internalRange.AllowedValues.Clear();
					internalRange.ForbiddenValues.Clear();
				}
			}
		}

		public InternalRange InternalRange
		{
			get { return internalRange; }
		}

		/// <summary>
		/// Shares the given instance rather than copying it; the flag makes the first edit clone
		/// it.
		/// </summary>
		public void SetDefaultStaticRange(InternalRange defaultStaticRange)
		{
			this.internalRange = defaultStaticRange;
			this.state |= RangeConstants.RangeState.DefaultStaticRange;
		}

		#region IRange Members

		/// <summary>
		/// When the text equals the data type's own range and the type has a prebuilt default
		/// range, its internal range is shared instead of parsed again.
		/// </summary>
		public virtual void UpdateRange(IDataType dataType, string newRange)
		{
			if (dataType.GetRange() == newRange && dataType.GetDefaultRange() != null)
			{
				SetDefaultStaticRange(dataType.GetDefaultRange().InternalRange);
			}
			else
			{
				UpdateInternalRange(dataType, newRange);
			}
		}

		#endregion
	}
}
