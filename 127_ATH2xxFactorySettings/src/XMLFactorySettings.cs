/*
 * Builds one XML string that selects a single factory-settings group of the drive, and passes it
 * to ISystemDevice.ApplyFactorySettings. The group chosen is the copy mode's enum name, written
 * verbatim, so renaming a member changes the XML sent. The document is a chain of nested elements:
 * two device hierarchy levels, then two group levels.
 */
using System.Text;
using System.Xml;

using RENLAVO.SysDev.Architecture;

using Tools.Xml;

namespace ATH2xxFactorySettings
{
    /// <summary>
    /// Builds the XML document that selects one factory-settings group of the drive, and hands it to
    /// the system device; each group is named as its copy mode.
    /// </summary>
    public class XMLFactorySettings
    {
        /// <summary>
        /// Each member's ToString() becomes the label and groupId of the innermost Group element.
        /// </summary>
        public enum FactorySettingsCopyMode
        {
            FCS,
            FCS_ZALLANEX,
            EVERYTHING,
            ONLY_DRIVE_PARAMS,
            ONLY_REPLACABLE_PARAMS_MC,
            ONLY_REPLACABLE_PARAMS_COMMUNICATION,
            ONLY_MENU_SOFTWARE,
            ONLY_PR_XV,
            ONLY_DISPLAY_SETTINGS,
            Configuration1,
            Configuration1Customer,
            ConfigurationNo2Customer,
            FactorySettingsNo1
        };

        private const string _DeviceXmlNodeName = "DeviceGroupHierarchy";
        private const string _GroupXmlNodeName = "Group";
        private const string _SystemId = "System";
        /// <summary>
        /// Device id of the drive level, nested inside the "System" level.
        /// </summary>
        private const string _DriveId = "ATH2xx#DEV#Drive#DeviceModule.DD.Device";
        private const string _FactorySettingsId = "FactorySettings";
        private const string _FactoryXMLVersion = "1.0.0.0";

        /// <summary>
        /// System &gt; drive &gt; group "FactorySettings" &gt; group of the mode, all selected.
        /// </summary>
        public static string _GetFactorySettingXML(FactorySettingsCopyMode settingsCopyMode)
        {
            StringBuilder sb = new StringBuilder();
            XmlWriter xmlWriter = Writing.CreateXmlWriter(true, true, sb);
            xmlWriter.WriteStartDocument();
            // No element is closed inside the loops, so each element written is nested in the one
            // before: System, then the drive, then "FactorySettings", then the mode's group, e.g.
            // "EVERYTHING".
            foreach (string deviceId in new string[] { _SystemId, _DriveId })
            {
                xmlWriter.WriteStartElement(_DeviceXmlNodeName);
                xmlWriter.WriteAttributeString("label", deviceId);
                xmlWriter.WriteAttributeString("deviceId", deviceId);
                xmlWriter.WriteAttributeString("version", _FactoryXMLVersion);
                xmlWriter.WriteAttributeString("selected", "true");
            }
            foreach (string groupId in new string[] { _FactorySettingsId, settingsCopyMode.ToString() })
            {
                xmlWriter.WriteStartElement(_GroupXmlNodeName);
                xmlWriter.WriteAttributeString("label", groupId);
                xmlWriter.WriteAttributeString("selected", "true");
                xmlWriter.WriteAttributeString("groupId", groupId);
            }
            // WriteEndDocument closes every element still open, innermost first, which ends all
            // four nested levels.
            xmlWriter.WriteEndDocument();
            xmlWriter.Close();
            return sb.ToString();
        }

        /// <summary>
        /// The cast requires systemDevice to implement ISystemDevice; any other IDeviceBrick makes
        /// it throw InvalidCastException.
        /// </summary>
        public static void ApplyFactorySettings(IDeviceBrick systemDevice, FactorySettingsCopyMode factorySettingsCopyMode)
        {
            ((ISystemDevice)systemDevice).ApplyFactorySettings(_GetFactorySettingXML(factorySettingsCopyMode));
        }
    }
}
