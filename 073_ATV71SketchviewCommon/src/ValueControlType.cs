/*
 * Kinds of value control a sketch view control can use; Unassigned is zero, the default.
 */
using System;

namespace ATV71SketchviewCommon
{
	[Serializable]
	public enum ValueControlType
	{
		Unassigned = 0,
		Combobox = 1,
		NumericUpDown = 2,
		Radio = 3,
		TextBox = 4,
		LinkTextBox = 5,
		UserInputText = 6,
		Enumeration = 7,
		NumInt = 8,
		NumDec = 9
	}
}
