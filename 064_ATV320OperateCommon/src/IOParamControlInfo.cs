/*
 * Serializable descriptions of input/output terminal parameters, adding availability and
 * activation to the common fields, plus a text value for analog terminals.
 */
using System;

namespace ATV320OperateCommon
{
    [Serializable]
    public class IOParamControlInfo : ParamControlInfo
    {
        public bool Available { get; set; }
        public bool Activated { get; set; }
    }

    [Serializable]
    public class IOBitParamControlInfo : IOParamControlInfo
    {
        /// <summary>
        /// Declared with new, so code holding this object as IOParamControlInfo reads and writes
        /// the base Activated, a separate value from this one.
        /// </summary>
        public new bool Activated { get; set; }
    }

    [Serializable]
    public class IOAnalogParamControlInfo : IOParamControlInfo
    {
        public string AnalogValue { get; set; }
    }
}
