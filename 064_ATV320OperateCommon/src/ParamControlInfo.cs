/*
 * Serializable base record of a parameter's identifier, code, long label and displayed value, all
 * held as strings.
 */
using System;

namespace ATV320OperateCommon
{
    [Serializable]
    public class ParamControlInfo
    {
        public string Id { get; set; }
        public string Code { get; set; }
        public string LongLabel { get; set; }
        public string Value { get; set; }
    }
}
