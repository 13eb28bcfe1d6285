/*
 * Serializable data for one sketchview control: identity, labels, kind of value control, enum
 * items and current value. All properties are freely settable and unchecked.
 */
using System;
using System.Collections.ObjectModel;

namespace ATV71SketchviewCommon
{
    #region Class members and ctor

    [Serializable]
    public class SketchviewControlInfo
    {
        public string Id { get; set; }

        public string ParameterCode { get; set; }

        public string LongLabel { get; set; }

        public ValueControlType ValueControlType { get; set; }

        public Collection<string> EnumItems { get; set; }

        public bool ValueControlEnabled { get; set; }

        public object Value { get; set; }
    }
}

#endregion
