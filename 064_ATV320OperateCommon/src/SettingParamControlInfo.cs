/*
 * Serializable description of a setting parameter's editor: the control kind that shows its value,
 * whether it is editable, its choice list and validation flags.
 */
using System;
using System.Collections.ObjectModel;

namespace ATV320OperateCommon
{
    [Serializable]
    public enum ValueControlType
    {
        /// <summary>
        /// As the first member it is the default, so a newly created SettingParamControlInfo starts
        /// Unassigned.
        /// </summary>
        Unassigned,
        Combobox,
        NumericUpDown
    }

    [Serializable]
    public class SettingParamControlInfo : ParamControlInfo
    {
        public ValueControlType ValueControlType { get; set; }
        public bool ValueControlEnabled { get; set; }
        public Collection<string> EnumItems { get; set; }
        public bool ControlNotValidated { get; set; }
        public bool SafetyValidated { get; set; }
    }
}
