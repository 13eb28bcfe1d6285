/*
 * Kinds of value control; Unassigned is the zero default.
 */
using System;

namespace ATV71SketchviewCommon
{
    #region Enums members

    [Serializable]
    public enum ValueControlType
    {
        Unassigned,
        Combobox,
        NumericUpDown,
        Radio
    }
}

#endregion
