/*
 * Declares the base for attributes whose value is one of a list of codes, each with a displayed
 * text. Subclasses list the displayed texts and convert between a code and its displayed text in
 * both directions.
 */
using System;
using System.Collections.Generic;
using ParametersManager.Descriptors.DataTypes;

namespace ParametersManager.Valorizations.Attributes.Enum
{
	public abstract class AbstractEnumAttribute : Attribute, IEnumerableAttribute
	{
        public AbstractEnumAttribute(IDataType myDataType, string myId, bool asConstant, string myInitialValue) : base(myDataType, myId, asConstant, myInitialValue) { }

        public abstract IEnumerable<string> GetPossibleDisplayedValues();
        public abstract string GetDisplayedValueFromCode(string code);
        public abstract string GetCodeValueFromDisplayedValue(string displayedValue);
	}
}
