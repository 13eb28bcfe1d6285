/*
 * Selects which input control edits a parameter value.
 */
using System;

namespace ATV71OperateCommonUtilities
{
    [Serializable]
    public enum ValueControlType
    {
        Unassigned,
        Combobox,
        NumericUpDown
    }

}
