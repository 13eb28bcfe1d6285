using System;
using System.Collections.ObjectModel;

namespace CommonSketchviewUserControl
{
    /// <summary>
    /// One control of a sketch view as it travels between the panel and its business presenter: the control's
    /// name (Id), the parameter it shows, its label, editor and enabled state, and its value with and without unit.
    /// </summary>
    [Serializable]
    public class SketchViewSetControlInfo
    {
        public string Id { get; set; }

        public string ParameterCode { get; set; }

        public string LongLabel { get; set; }

        public ValueControlType ValueControlType { get; set; }

        public Collection<string> EnumItems { get; set; }

        public bool ValueControlEnabled { get; set; }

        public object Value { get; set; }

        /// <summary>The value without its unit ("12.5" for "12.5 m3/h").</summary>
        public string RawValue { get; set; }

        public string Unit { get; set; }
    }
}
