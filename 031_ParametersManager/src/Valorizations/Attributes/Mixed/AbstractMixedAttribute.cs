/*
 * Declares the base for attributes that hold either a named code or a plain number. Like an enum
 * attribute it maps codes to displayed texts, and like a numeric attribute it can be stepped up or
 * down by an object step, each step reporting whether the value changed.
 */
using System;
using System.Collections.Generic;

using ParametersManager.Descriptors.DataTypes;
using ParametersManager.Valorizations.Attributes.Enum;

namespace ParametersManager.Valorizations.Attributes.Mixed
{
	public abstract class AbstractMixedAttribute : Attribute, IEnumerableAttribute, IIncrementable
	{
		public AbstractMixedAttribute(IDataType myDataType, string myId, bool asConstant, string myInitialValue)
			: base(myDataType, myId, asConstant, myInitialValue)
		{
		}

		public abstract System.Collections.Generic.IEnumerable<string> GetPossibleDisplayedValues();
		public abstract string GetDisplayedValueFromCode(string code);
		public abstract string GetCodeValueFromDisplayedValue(string displayedValue);
		public abstract bool Increment(object sender, object step);
		public abstract bool Decrement(object sender, object step);
	}
}
