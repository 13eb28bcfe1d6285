using System.Collections.Generic;

namespace ATV320SystemServices.DeviceConversion
{
    /// <summary>
    /// The references of the reference filter configuration file
    /// (data\TopologyFiles\ReferenceFilterConfiguration.xml), read by XmlSerializer: one entry per
    /// firmware version, each with its references.
    /// </summary>
    public class FamilyFirmwareReferenceInfoCollection
    {
        public List<FamilyFirmWareReferenceInfo> FamilyFirmWareReferenceInfoCollObj { get; set; }
    }

    /// <summary>
    /// The references a firmware version is offered for.
    /// </summary>
    public class FamilyFirmWareReferenceInfo
    {
        public string FirmWareVersion { get; set; }

        public List<ReferenceInfo> ReferenceInfoCollection { get; set; }
    }

    /// <summary>
    /// A drive reference with its power and voltage as shown, and the NCV and VCAL values that
    /// identify it in a loader file.
    /// </summary>
    public class ReferenceInfo
    {
        public string Reference { get; set; }

        public string Power { get; set; }

        public string Voltage { get; set; }

        public string NCV { get; set; }

        public string VCAL { get; set; }

        public string IP { get; set; }
    }
}
