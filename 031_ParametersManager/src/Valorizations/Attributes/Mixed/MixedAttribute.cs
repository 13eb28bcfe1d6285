/*
 * Implements attributes whose value is either a code from an enum type or a free number, built
 * from a mixed data type that supplies both an enum type and a numeric type. Each instance keeps
 * two inner attributes, one enum and one numeric, plus a scratch numeric attribute used only to
 * turn range text into numeric ranges. Every setter tries the enum attribute first and falls back
 * to the numeric one; the code that won is kept in currentCode, with null meaning numeric, and
 * every getter reads from the inner attribute that field selects. The four sealed classes only fix
 * the base type.
 */
using System;
using System.Text.RegularExpressions;

using ParametersManager.Valorizations.Attributes.Ranges;
using ParametersManager.Descriptors.DataTypes.Enums;
using ParametersManager.Valorizations.Attributes.Enum;
using ParametersManager.Valorizations.Parameters;
using ParametersManager.Descriptors.DataTypes;
using ParametersManager.Descriptors.DataTypes.Mixed;

namespace ParametersManager.Valorizations.Attributes.Mixed
{
	public sealed class UInt16MixedAttribute : MixedAttribute<UInt16>
	{
		public UInt16MixedAttribute(MixedType<UInt16> myDataType, string myId, bool asConstant, string myInitialValue)
			: base(myDataType, myId, asConstant, myInitialValue)
		{
		}
	}

	public sealed class UInt32MixedAttribute : MixedAttribute<UInt32>
	{
		public UInt32MixedAttribute(MixedType<UInt32> myDataType, string myId, bool asConstant, string myInitialValue)
			: base(myDataType, myId, asConstant, myInitialValue)
		{
		}
	}

	public sealed class Int32MixedAttribute : MixedAttribute<Int32>
	{
		public Int32MixedAttribute(MixedType<int> myDataType, string myId, bool asConstant, string myInitialValue)
			: base(myDataType, myId, asConstant, myInitialValue)
		{
		}
	}

	public sealed class Int16MixedAttribute : MixedAttribute<Int16>
	{
		public Int16MixedAttribute(MixedType<Int16> myDataType, string myId, bool asConstant, string myInitialValue)
			: base(myDataType, myId, asConstant, myInitialValue)
		{
		}
	}


	public abstract class MixedAttribute<BaseType> : AbstractMixedAttribute where BaseType : IComparable
	{
		private readonly DataType numericDataType;
		protected readonly Attribute numericAttribute;
		/// <summary>
		/// Scratch attribute: UpdateRange feeds it one interval segment at a time and takes back
		/// the NumericRange it built, so the numeric type's own parsing and range creation are
		/// reused.
		/// </summary>
		protected readonly Attribute createValueRangeAttribute;

		protected readonly EnumAttribute<BaseType> enumAttribute;
		private readonly EnumType<BaseType> enumDataType;

		/// <summary>
		/// Null while the value is numeric, otherwise the enum code that is current; the As
		/// methods, AsString and the displayed-text handler all branch on it.
		/// </summary>
		private string currentCode = null;

		protected MixedAttribute(MixedType<BaseType> mixedDataType, string myId, bool asConstant, string myInitialValue)
			: base(mixedDataType, myId, asConstant, myInitialValue)
		{
			// When checks are off at construction valuesRange stays null; UpdateRange only works
			// under RangeCheckRequired and the flag setter null-checks it.
			if (this.RangeCheckRequired)
				this.valuesRange = new Range();

			numericDataType = mixedDataType.NumericDataType;
			// The numeric inner attribute starts at the numeric type's default and with its full
			// range; it supplies the value whenever no code is current.
			numericAttribute = numericDataType.InstantiateAttribute("inner_" + myId, false, numericDataType.GetDefaultValue());
			numericAttribute.UpdateRange(numericDataType.GetRange());

			// this attribute is used to create numericAttribute's range
			createValueRangeAttribute = numericDataType.InstantiateAttribute("For_" + myId + ".CreateValueRange_Purpose", false, numericDataType.GetDefaultValue());

			enumDataType = mixedDataType.EnumDataType;
			// Casting through object turns this into a plain runtime check: if the enum type
			// builds some other attribute type, InvalidCastException is thrown here.
			enumAttribute = (EnumAttribute<BaseType>)(object)enumDataType.InstantiateAttribute("enum_" + myId, false, enumDataType.GetDefaultValue());
			enumAttribute.UpdateRange(enumDataType.GetRange());
		    mixedDataType.DisplayedValueChanged += mixedDataType_DisplayedValueChanged;
			// The initial value takes the same enum-then-number path as any later string, so it
			// also sets currentCode.
			FromString(this, myInitialValue);

			IParameter param = this.Parent as IParameter;
			// Walks up the parents until one is an IParameter and flags it as modified from its
			// default; with no such ancestor nothing is flagged.
			for (IElement ascendant = this.Parent; param == null && ascendant != null; param = ascendant as IParameter, ascendant = ascendant.Parent)
			{
			}
		    if (param != null)
			{
				param.IsModifiedFromDefault = true;
			}
		}

	    /// <summary>
	    /// Only a change to the current code's text is relayed, since a numeric value or any other
	    /// code displays no differently.
	    /// </summary>
	    void mixedDataType_DisplayedValueChanged(string code)
	    {
	        if (code == currentCode)
                NotifyValueChanged(DataType);
	    }


	    public override System.Collections.Generic.IEnumerable<string> GetPossibleDisplayedValues()
		{
			return enumAttribute.GetPossibleDisplayedValues();
		}

		public override string GetDisplayedValueFromCode(string code)
		{
			return enumAttribute.GetDisplayedValueFromCode(code);
		}

		public override string GetCodeValueFromDisplayedValue(string displayedValue)
		{
			return enumAttribute.GetCodeValueFromDisplayedValue(displayedValue);
		}

		/// <summary>
		/// Raises a change only when the code differs or the numeric inner value moved; for
		/// example, old value 5, numeric still 5 and the same code gives no event.
		/// </summary>
		private void NotifyMixedAttributeChanged(object sender, BaseType oldValue, string newCode)
		{
			if (currentCode != newCode || oldValue.CompareTo(this.numericAttribute.AsObject()) != 0)
			{
				currentCode = newCode;
				NotifyValueChanged(sender);
			}
		}

		#region Kernel.Element Members

		/// <summary>
		/// When the base finds no child and the path's first element is of type ATB, that element's
		/// id is taken as a code and looked up in the enum type; an empty id yields null.
		/// </summary>
		public override IElement GetChild(string childPath)
		{
			IElement foundElement = base.GetChild(childPath);

			if (foundElement == null)
			{
				if (ElementPath._GetFirstElementType(childPath) == "ATB")
				{
					string code = ElementPath._GetFirstElementId(childPath);
					if (!string.IsNullOrEmpty(code))
					{
						foundElement = enumDataType.GetValueByCode(code);
					}
				}
			}

			return foundElement;
		}

		#endregion

		public override string AsDisplayedValue()
		{
			string res;

			if (currentCode != null)
			{
				res = enumAttribute.AsDisplayedValue();
			}
			else
			{
				res = numericAttribute.AsDisplayedValue();
			}

			return res;
		}

		public override string AsHexString()
		{
			string res;

			if (currentCode != null)
			{
				res = enumAttribute.AsHexString();
			}
			else
			{
				res = numericAttribute.AsHexString();
			}

			return res;
		}

		public override object AsObject()
		{
			object res;

			if (currentCode != null)
			{
				res = enumAttribute.AsObject();
			}
			else
			{ 
				res = numericAttribute.AsObject(); 
			}

			return res;
		}

		/// <summary>
		/// While a code is current the code itself is returned, otherwise the number's string form.
		/// </summary>
		public override string AsString()
		{
			return currentCode ?? numericAttribute.AsString();
		}

		public override byte[] AsBytes()
		{
			byte[] buff;

			if (currentCode != null)
			{
				buff = enumAttribute.AsBytes();
			}
			else
			{
				buff = numericAttribute.AsBytes();
			}

			return buff;
		}

		/// <summary>
		/// Mirrors the flag into the attribute's own range, all three inner attributes and their
		/// ranges. The inner attributes are null until the constructor body assigns them, so each
		/// is checked before use.
		/// </summary>
		public override bool RangeCheckRequired
		{
			get { return base.RangeCheckRequired; }
			set
			{
				base.RangeCheckRequired = value;

                if (valuesRange != null)
                    valuesRange.CheckRangeEnabled = value;

                if (createValueRangeAttribute != null)
                {
                    createValueRangeAttribute.RangeCheckRequired = value;
                }
				if (numericAttribute != null)
				{
					numericAttribute.RangeCheckRequired = value;
				}
				if (enumAttribute != null)
				{
					enumAttribute.RangeCheckRequired = value;
				}

				if (createValueRangeAttribute != null && createValueRangeAttribute.Range != null)
				{
					createValueRangeAttribute.Range.CheckRangeEnabled = value;
				}
				if (numericAttribute != null && numericAttribute.Range != null)
				{
					numericAttribute.Range.CheckRangeEnabled = value;
				}
				if (enumAttribute != null && enumAttribute.Range != null)
				{
					enumAttribute.Range.CheckRangeEnabled = value;
				}
			}
		}

        /// <summary>
        /// Rebuilds the ranges from text: each segment is + (allowed) or - (forbidden) followed by
        /// [low;high] or {a§b§...}. For example, +[0;100]-{50} allows 0 to 100 and forbids 50.
        /// Nothing happens when range checks are off.
        /// </summary>
        public override void UpdateRange(string newRange)
        {
            if(RangeCheckRequired)
            {
                // All four ranges are emptied first, so the text replaces rather than extends
                // them.
                if (valuesRange != null)
                    valuesRange.Clear();

                if (createValueRangeAttribute != null && createValueRangeAttribute.Range != null)
                {
                    createValueRangeAttribute.Range.Clear();
                }
                if (numericAttribute != null && numericAttribute.Range != null)
                {
                    numericAttribute.Range.Clear();
                }
                if (enumAttribute != null && enumAttribute.Range != null)
                {
                    enumAttribute.Range.Clear();
                }

                Regex r = new Regex(@"(?:(?<allowed>\+)|(?<forbidden>-))(?:(?:\[(?<valuerange>[^\[\]\{\}]*)\])|(?:\{(?<setrange>[^\[\]\{\}]*)\}))?");
                MatchCollection mc = r.Matches(newRange);
                // A sign with no bracketed part still matches but adds nothing.
                foreach (Match m in mc)
                {
                    GroupCollection gc = m.Groups;

                    bool isAllowed = false;
                    if (gc["allowed"].Captures.Count > 0)
                    {
                        isAllowed = true;
                    }

                    if (gc["valuerange"].Captures.Count > 0)
                    {
                        // A segment that fails to parse or apply is swallowed by the catch, and
                        // the loop moves on to the next segment.
                        try
                        {
                            // Only the first two values are used; fewer than two throws, and the
                            // segment is skipped.
                            string[] values = gc["valuerange"].Captures[0].Value.Split(new char[] { ';' }, StringSplitOptions.RemoveEmptyEntries);
                            // The scratch attribute always gets an allowed segment; the sign is
                            // applied afterwards, when the built range is added to the allowed or
                            // forbidden side.
                            string range = "+[" + values[0] + ";" + values[1] + "]";


                            createValueRangeAttribute.UpdateRange(range);
                            NumericRange addNumeric = createValueRangeAttribute.Range.AllowedValues[0] as NumericRange;
                            if (isAllowed)
                            {
                                valuesRange.AddAllowedValueRange(addNumeric);
                                numericAttribute.Range.AddAllowedRange(addNumeric);
                            }
                            else
                            {
                                valuesRange.AddForbiddenValueRange(addNumeric);
                                numericAttribute.Range.AddForbiddenRange(addNumeric);
                            }
                        }
                        catch { }
                    }
                    else if (gc["setrange"].Captures.Count > 0)
                    {
                        try
                        {
                            // Set values are split on § and parsed by the mixed type; a string
                            // result is a code and goes to the enum range, any other result is a
                            // number for the numeric range.
                            string[] values = gc["setrange"].Captures[0].Value.Split(new char[] { '§' }, StringSplitOptions.RemoveEmptyEntries);
                            foreach (string valueToAdd in values)
                            {
                                object addValue = DataType.ParseStringValue(valueToAdd);
                                if (isAllowed)
                                {
                                    // The attribute's own range gets raw adds, which do not carve
                                    // the value out of the opposite side.
                                    valuesRange.AddRawAllowedValue(addValue);
                                    if (addValue is string)
                                    {
                                        enumAttribute.Range.AddAllowedValue(addValue);
                                    }
                                    else
                                    {
                                        numericAttribute.Range.AddAllowedValue(addValue);
                                    }
                                }
                                else
                                {
                                    valuesRange.AddRawForbiddenValue(addValue);
                                    if (addValue is string)
                                    {
                                        enumAttribute.Range.AddForbiddenValue(addValue);
                                    }
                                    else
                                    {
                                        numericAttribute.Range.AddForbiddenValue(addValue);
                                    }
                                }
                            }
                        }
                        catch { }
                    }
                }
            }
        }

		/// <summary>
		/// Tries, in order, the enum attribute's displayed text, then a possible value the enum
		/// type maps to a code, then the numeric attribute's displayed text. When a code wins,
		/// newCode records it; when the number wins, newCode stays null and the attribute switches
		/// to numeric mode.
		/// </summary>
		protected override bool FromDisplayedValue(object sender, string displayedValue)
		{
			// Captured before any change so the notification can tell whether the number moved.
			BaseType numericOldValue = (BaseType)numericAttribute.AsObject();
			string newCode = null;

			bool changed = enumAttribute.ChangeFromDisplayedString(sender, displayedValue);

			if (!changed)
			{
				string code = enumDataType.GetCodeFromPossibleValue(displayedValue);
				if (code != null)
					changed = enumAttribute.ChangeFromString(sender, code);
				if (!changed)
				{
					changed = numericAttribute.ChangeFromDisplayedString(this, displayedValue);
				}
				else
				{
					newCode = enumAttribute.AsString();
				}
			}
			else
			{
				newCode = enumAttribute.AsString();
				// A code matched by its displayed text also copies the enum's value into the
				// numeric inner attribute.
				numericAttribute.ChangeFrom(sender, enumAttribute.AsObject());
			}
			if (changed)
			{
				NotifyMixedAttributeChanged(sender, numericOldValue, newCode);
			}
			return changed;
		}

		/// <summary>
		/// Same order as the string setters but with no possible-value lookup: an object the enum
		/// attribute accepts becomes the code, and anything else is handed to the numeric
		/// attribute.
		/// </summary>
		protected override bool From(object sender, object value)
		{
			BaseType numericOldValue = (BaseType)numericAttribute.AsObject();
			string newCode = null;

			bool changed = enumAttribute.ChangeFrom(sender, value);
			if (!changed)
			{
				changed = numericAttribute.ChangeFrom(this, value);
			}
			else
			{
				newCode = enumAttribute.AsString();
			}
			if (changed)
			{
				NotifyMixedAttributeChanged(sender, numericOldValue, newCode);
			}
			return changed;
		}

		protected override bool FromHexString(object sender, string value)
		{
			BaseType numericOldValue = (BaseType)numericAttribute.AsObject();
			string newCode = null;

			bool changed = enumAttribute.ChangeFromHexString(sender, value);
			if (!changed)
			{
				changed = numericAttribute.ChangeFromHexString(this, value);
			}
			else
			{
				newCode = enumAttribute.AsString();
			}
			if (changed)
			{
				NotifyMixedAttributeChanged(sender, numericOldValue, newCode);
			}
			return changed;
		}

		/// <summary>
		/// Sealed because the constructor calls it, so no subclass override can run before that
		/// subclass is constructed. With a code "AUTO" in the enum type, "AUTO" sets currentCode,
		/// while "12", if it matches no code, sets the number 12 and clears currentCode.
		/// </summary>
		protected override sealed bool FromString(object sender, string value)
		{
			BaseType numericOldValue = (BaseType)numericAttribute.AsObject();
			string newCode = null;

			bool changed = enumAttribute.ChangeFromString(sender, value);
			if (!changed)
			{
				string code = enumDataType.GetCodeFromPossibleValue(value);
				if (code != null)
					changed = enumAttribute.ChangeFromString(sender, code);
				if (!changed)
				{
					changed = numericAttribute.ChangeFromString(this, value);
				}
				else
				{
					newCode = enumAttribute.AsString();
				}
			}
			else
			{
				newCode = enumAttribute.AsString();
			}
			if (changed)
			{
				NotifyMixedAttributeChanged(sender, numericOldValue, newCode);
			}
			return changed;
		}

		/// <summary>
		/// The default goes through FromString with no sender, so a default may be either a code or
		/// a number.
		/// </summary>
		public override bool SetDefaultValue(string defaultValue)
		{
			return FromString(null, defaultValue);
		}

		/// <summary>
		/// Steps the numeric inner value, then feeds the new number back through ChangeFrom so the
		/// whole attribute, not just the inner number, takes the stepped value. A failed step
		/// returns false and changes nothing else.
		/// </summary>
		public override bool Increment(object sender, object step)
		{
			BaseType numericOldValue = (BaseType)numericAttribute.AsObject();
			bool changed = (numericAttribute as IIncrementable).Increment(sender, step);

			if (changed)
			{
				changed = ChangeFrom(sender, numericAttribute.AsObject());
			}

			if (changed)
			{
				NotifyMixedAttributeChanged(sender, numericOldValue, currentCode);
			}
			return changed;
		}

		/// <summary>
		/// Same as Increment, with the numeric inner value stepped down.
		/// </summary>
		public override bool Decrement(object sender, object step)
		{
			BaseType numericOldValue = (BaseType)numericAttribute.AsObject();
			bool changed = (numericAttribute as IIncrementable).Decrement(sender, step);

			if (changed)
			{
				changed = ChangeFrom(sender, numericAttribute.AsObject());
			}

			if (changed)
			{
				NotifyMixedAttributeChanged(sender, numericOldValue, currentCode);
			}
			return changed;
		}
	}
}
