using System;
using System.Collections.ObjectModel;

namespace ParameterSetSwitchingCommon
{
    /// <summary>
    /// The type of a property editing UI element.
    /// </summary>
    [Serializable]
    public enum ValueControlType
    {
        /// <summary>
        /// No control type assigned.
        /// </summary>
        Unassigned,

        /// <summary>
        /// A combobox to edit the value.
        /// </summary>
        Combobox,

        /// <summary>
        /// A numeric up/down control to edit the value.
        /// </summary>
        NumericUpDown,

        /// <summary>
        /// A radio control to edit the value.
        /// </summary>
        Radio,

        /// <summary>
        /// A text shown with a list of values.
        /// </summary>
        Text,

        // The names under which the model, the page and the controls know the same kinds.
        NoValueControl = Unassigned,
        ComboBox = Combobox,
        DropDown = Combobox,
        EditableComboBox = Combobox,
        NonEditableComboBox = Combobox,
        Numeric = NumericUpDown,
        TextBox = NumericUpDown,
        RadioControl = Radio
    }

    /// <summary>
    /// Contains a (parameter) configuration for the parameter set switching feature. This info is used by the
    /// component implementing parameter set switching to build and display a parameter set switching control.
    /// </summary>
    [Serializable]
    public class ParamSetControlInfo
    {
        /// <summary>
        /// Gets or sets the ID. The ID controls the visibility of an item and should be used to access the
        /// corresponding control. The ID can be further characterised by an affix depending on the context.
        /// Examples are:
        ///
        /// - 'AD0'/ 'AD4':     Analogue input/ output.
        /// - 'Dxx':            Digital input/ output.
        /// - 'LOCK':           Locked item e.g. fixed to a parameter set.
        /// - 'HIDE':           Hidden item.
        /// - 'L':              A label for the control. Can be used alone or with an AD/ D affix 'ADxxL', 'DxxL'
        ///                     e.g. combined with a masked item.
        /// - 'O':              Entire compound containing the control.
        /// - 'B':              (relative) XY position of the item.
        ///
        /// Additional routing info is also encoded in the ID. The IDs are defined in the JSON file.
        /// </summary>
        public string Id { get; set; }

        /// <summary>
        /// Gets or sets the 'Track code of a parameter'.
        /// </summary>
        public string ParameterCode { get; set; }

        /// <summary>
        /// Gets or sets the long label.
        /// </summary>
        public string LongLabel { get; set; }

        /// <summary>
        /// Gets or sets the type of a property editing UI element.
        /// </summary>
        public ValueControlType ValueControlType { get; set; }

        /// <summary>
        /// Gets or sets the enumeration items.
        /// </summary>
        public Collection<string> EnumItems { get; set; }
        /// <summary>
        /// Gets or sets a value indicating whether the value control is enabled (user editable) or not e.g. if the
        /// value is linked with a parameter set.
        /// </summary>
        public bool ValueControlEnabled { get; set; }

        /// <summary>
        /// Gets or sets the current value of the parameter including a unit. In case the parameter is unlimited the
        /// "unknown parameter-read value" is represented by an empty string.
        /// </summary>
        public object Value { get; set; }
    }
}
