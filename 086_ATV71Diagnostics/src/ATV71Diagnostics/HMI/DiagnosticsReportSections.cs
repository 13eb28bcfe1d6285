/*
 * Holds sections of the diagnostics report as plain XML-serializable classes. XmlSerializer writes
 * each public string property as an attribute of the section's element, and AnonymousType gives
 * the type no XML type name of its own. Test controls build a section in GetExportData by copying
 * their labels' texts into it.
 */
namespace ATV71Diagnostics.HMI {
    using System.Xml.Serialization;

    /// <summary>
    /// Bus voltage section of the diagnostics report.
    /// </summary>
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public partial class DiagnosticsBusVoltageRating {

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string result_label { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string label { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string result { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string ULND_longlabel { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string ULND_value { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string ULN_longlabel { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string ULN_value { get; set; }
    }

    /// <summary>
    /// Braking resistance section of the diagnostics report.
    /// </summary>
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public partial class DiagnosticsBrakingResistance {

        /// <summary>
        /// Diagnostic_BrakingResistance fills result_label with the text of its caption label and
        /// result with the text of its status label.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string result_label { get; set; }

        /// <summary>
        /// Diagnostic_BrakingResistance.GetExportData never sets label, so XmlSerializer leaves it
        /// null and writes no label attribute for this section.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string label { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string result { get; set; }
    }
}
