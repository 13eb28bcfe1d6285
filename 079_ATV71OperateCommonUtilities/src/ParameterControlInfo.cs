using System;
using System.Collections.ObjectModel;
namespace ATV71OperateCommonUtilities
{
    /// <summary>
    /// Marked serializable so a full parameter description can cross to the panel; every property
    /// type here, including the enum, must stay serializable.
    /// </summary>
    [Serializable]
    public class ParameterControlInfo
    {
        public String Id { set; get; }

        public string paramCodeText { set; get; }
        public string paramLongLabelText { set; get; }
        public string paramValue { set; get; }
        public string paramUnit { set; get; }
        /// <summary>
        ///  For Combobox - minimum Enum Index
        ///  For NumericUpDown - real minimum value for parameter
        /// </summary>
        public decimal paramMinimum { set; get; }
        /// <summary>
        ///  For Combobox - maximum Enum Index
        ///  For NumericUpDown - real maximum value for parameter
        /// </summary>
        public decimal paramMaximum { set; get; }
        /// <summary>
        /// Number of decimal places shown for the value; paramIncrement is the step one click of
        /// the edit control adds or removes.
        /// </summary>
        public int paramDecimal { set; get; }
        public decimal paramIncrement { set; get; }

        /// <summary>
        /// When  the param is an enumeration the list of enum possible value will be copied here.
        /// </summary>
        public Collection<string> EnumItems { set; get; }
        public string paramAssignment { set; get; }
        public string paramAssignmentState { set; get; }
        public Boolean paramAssignmentRemoved { set; get; }
        public Boolean paramReadOnly { set; get; }
        /// <summary>
        /// Picks which limits apply: Combobox reads paramMinimum and paramMaximum as enum indexes,
        /// NumericUpDown as real values.
        /// </summary>
        public ValueControlType ValueControlType { set; get; }
    }
}
