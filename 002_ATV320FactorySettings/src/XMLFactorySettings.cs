/*
 * Builds the XML selection document that tells the system device which factory settings operation
 * to perform, then hands it over. _GetFactorySettingXML writes a fixed chain of elements: a System
 * device node, a Drive device node and a FactorySettings group. It then appends one more group
 * chosen by the copy mode, and ApplyFactorySettings passes the resulting text to the system
 * device. No element is closed explicitly, so each new element nests inside the previous one, and
 * WriteEndDocument closes them all in reverse order. Each mode maps to one identifier string, used
 * as both label and groupId of the innermost group.
 */
using System.Text;
using System.Xml;

using RENLAVO.SysDev.Architecture;

using Tools.Xml;

namespace ATV320FactorySettings
{
    /// <summary>
    /// Holds no instance state. Every member is a constant, the nested enum or a static method, so
    /// callers need no instance.
    /// </summary>
    public class XMLFactorySettings
    {
        #region Inner Classes, Structures

        /// <summary>
        /// Selects which group identifier _GetFactorySettingXML appends. Members take implicit
        /// values 0 to 29 in declaration order, so inserting one anywhere but at the end renumbers
        /// every later member. Each of the thirty members currently has its own case in the switch.
        /// </summary>
        public enum FactorySettingsCopyMode
        {
            ExecuteFactorySettings,
            SaveConfiguration,
            SaveConfiguration1,
            ZallanexFactorySettingsActive,
            RestoreConfiguration,
            RestoreConfiguration1,
            OEMFactorySettingsActive,
            SaveAsOEMFactorySettings,
            SaveRamToRamTmp,
            RestoreRamFromRamTmp,
            ExecuteFactorySettingsVisibility,
            ExecuteFactorySettingsMyMenu,
            SaveConfigurationVisibility,
            SaveConfigurationMyMenu,
            ZallanexFactorySettingsActiveVisibility,
            ZallanexFactorySettingsActiveMyMenu,
            RestoreConfigurationVisibility,
            RestoreConfigurationMyMenu,
            OEMFactorySettingsActiveVisibility,
            OEMFactorySettingsActiveMyMenu,
            SaveAsOEMFactorySettingsVisibility,
            SaveAsOEMFactorySettingsMyMenu,
            SaveRamToRamTmpVisibility,
            SaveRamToRamTmpMyMenu,
            RestoreRamFromRamTmpVisibility,
            RestoreRamFromRamTmpMyMenu,
            ExecuteFactorySettingsDriveConf,
            ExecuteFactorySettingsMotorConf,
            ExecuteFactorySettingsCommunicationConf,
            ExecuteFactorySettingsDisplayConf
        };

        #endregion

        #region Constants

        #region Xml tags names

        // xml node to represent a given device
        private const string _DeviceXmlNodeName = "DeviceGroupHierarchy";
        /// <summary>
        /// Attribute names written on device nodes. _LabelXmlAttributeName is also reused on group
        /// nodes.
        /// </summary>
        private const string _LabelXmlAttributeName = "label";
        private const string _DeviceIdXmlAttributeName = "deviceId";

        // xml node to represent a factory of a given device
        private const string _FactorySettingsXmlNodeName = "Group";
        /// <summary>
        /// Group nodes carry the label, selected and groupId attributes, written in that order by
        /// _AddFactorySettingsNode.
        /// </summary>
        private const string _FactorySettingsIdXmlAttributeName = "groupId";

        // common xml tag
        private const string _VersionXmlAttributeName = "version";
        /// <summary>
        /// Written on both device and group nodes. Every node built in this class sets it to the
        /// text true.
        /// </summary>
        public const string _SelectedXmlAttributeName = "selected";

        #endregion

        #region Factory settings id by EDS, by Mode visibility, by mode mymenu

        //Saved configuration section related
        private const string _SaveOEMFactorySettingsId = "save as OEM factory settings";
        /// <summary>
        /// Each identifier in this region is written unchanged as both the label and the groupId of
        /// the innermost group, so its exact text, including spaces, symbols and capitals, is what
        /// reaches the system device.
        /// </summary>
        private const string _OEMFactorySettingsActiveId = "OEM factory settings active";
        private const string _RestoreConfigurationId = "restore configuration";
        private const string _RestoreConfiguration1Id = "restore configuration1";
        private const string _ZallanexFactorySettingsActiveId = "=S= factory settings active";
        private const string _SavedConfigurationId = "saved configuration";
        private const string _SavedConfiguration1Id = "saved configuration1";
        private const string _ExecuteFactorySettingsId = "factory settings";
        /// <summary>
        /// The ids with a bracketed personalisation suffix are chosen by the enum members ending in
        /// Visibility or MyMenu. Each is its base id followed by a space and the bracketed suffix.
        /// </summary>
        private const string _RestoreConfigurationVisibilityId = "restore configuration [personalisation visibility]";
        private const string _SaveConfigurationVisibilityId = "saved configuration [personalisation visibility]";
        private const string _RestoreConfigurationMyMenuId = "restore configuration [personalisation mymenu]";
        private const string _SaveConfigurationMyMenuId = "saved configuration [personalisation mymenu]";
        private const string _OEMFactorySettingsActiveVisibilityId = "OEM factory settings active [personalisation visibility]";
        private const string _OEMFactorySettingsActiveMyMenuId = "OEM factory settings active [personalisation mymenu]";
        private const string _SaveOEMFactorySettingsVisibilityId = "save as OEM factory settings [personalisation visibility]";
        private const string _SaveOEMFactorySettingsMyMenuId = "save as OEM factory settings [personalisation mymenu]";
        private const string _ExecuteFactorySettingsVisibilityId = "factory settings [personalisation visibility]";
        private const string _ExecuteFactorySettingsMyMenuId = "factory settings [personalisation mymenu]";
        private const string _ZallanexFactorySettingsActiveVisibilityId = "=S= factory settings active [personalisation visibility]";
        private const string _ZallanexFactorySettingsActiveMyMenuId = "=S= factory settings active [personalisation mymenu]";

        private const string _SaveRamToRamTmpVisibilityId = "Save RAM to RAM_TMP [personalisation visibility]";
        private const string _SaveRamToRamTmpMyMenuId = "Save RAM to RAM_TMP [personalisation mymenu]";
        private const string _RestoreRamFromRamTmpVisibilityId = "Restore RAM from RAM_TMP [personalisation visibility]";
        private const string _RestoreRamFromRamTmpMyMenuId = "Restore RAM from RAM_TMP [personalisation mymenu]";

        //Execute factory section related.
        private const string _ExecuteFactorySettingsDriveConf = "factory settings_DriveConf";
        /// <summary>
        /// These per-area ids join the base factory settings id and an area name with an
        /// underscore. The member and constant named MotorConf send the text factory
        /// settings_MotorControl.
        /// </summary>
        private const string _ExecuteFactorySettingsMotorConf = "factory settings_MotorControl";
        private const string _ExecuteFactorySettingsCommunicationConf = "factory settings_Communication";
        private const string _ExecuteFactorySettingsDisplayConf = "factory settings_DisplayConf";

        /// <summary>
        /// Selected by SaveRamToRamTmp and RestoreRamFromRamTmp, and used as the base of their
        /// bracketed variants above.
        /// </summary>
        private const string _SaveRamToRamTmpId = "Save RAM to RAM_TMP";
        private const string _RestoreRamFromRamTmpId = "Restore RAM from RAM_TMP";

        #endregion

        #region Values

        // factory settings xml version
        private const string _FactoryXMLVersion = "1.0.0.0";

        // ATV320 device ids
        private const string _DriveLabel = "Drive V1 factory settings";

        /// <summary>
        /// The third, fixed node is a group labelled with _DriveLabel, the same label as the drive
        /// device node, and carries this value as its groupId.
        /// </summary>
        private const string _ATV320FactorySettingsId = "FactorySettings";
        /// <summary>
        /// Full deviceId written on the second device node. The first node uses _SystemId as its
        /// deviceId and _SystemLabel as its label.
        /// </summary>
        private const string _DriveId = "ATV320#DEV#Drive#DeviceModule.DD.Device";
        private const string _SystemId = "System";
        private const string _SystemLabel = "System";

        // Error message
        private const string _SettingsModeErrorMessage = "Settings copy mode Invalid";
        /// <summary>
        /// Format strings that take one argument in the {0} placeholder.
        /// </summary>
        public const string _ErrorMsgNoSystemDevice = "{0} : no system device to get the factory settings hierarchy.";
        protected const string _ErrorMsgNotCGTYExpectedValue = "{0} : no expected value for the parameter CGTY.";
        public const string _ErrorMsgNoAttribute = "{0} : No attribute associated to the parameter CGTY.";
        public const string _FactorySettingsErrorMessage = "Factory Settings mode error";

        // Other values
        public const string _SystemDeviceBrickPropertyId = "SYSTEM_DEVICE";
        public const string _FunctionNameBuildLayout = "BuildLayout";
        /// <summary>
        /// ApplyFactorySettings uses this short key to index systemDevice.SubDevices. It differs
        /// from _DriveId, the full id written into the XML.
        /// </summary>
        public const string _DriveDeviceId = "Drive";
        /// <summary>
        /// Path in the parameter model to the Value attribute of CGTY in the RAM configuration. The
        /// keys and short values below are public constants kept alongside it.
        /// </summary>
        public const string _CGTYPath = "MDL#DeviceParameters|CFG#RAM|PRM#CGTY|ATB#Value";
        public const string _ZallanexKeyEnum = "CUS";
        public const string _OEMKeyEnum = "OEM";
        public const short _ZallanexValueEnum = 0;
        public const short _OEMValueEnum = 10;
        public const string _ApplyFactorySettingsFunctionName = "ExecuteFactorySettingsService";
        /// <summary>
        /// Passed as the selected attribute of all four nodes, as a string because XmlWriter
        /// attribute values are text.
        /// </summary>
        private const string _trueConstant = "true";

        #endregion

        #endregion

        #region Methods

        public static string _GetFactorySettingXML(FactorySettingsCopyMode settingsCopyMode)
        {
            // 4096 is only the initial capacity. The builder grows if the document is longer.
            StringBuilder sb = new StringBuilder(4096);
            // The writer targets sb, so the finished text is read back from sb and not from a file
            // or stream.
            XmlWriter xmlWriter = Writing.CreateXmlWriter(true, true, sb);

            //write document
            xmlWriter.WriteStartDocument();

            // write system node
            _AddDeviceFactorySettingsNode(xmlWriter, _SystemId, _SystemLabel, _FactoryXMLVersion, _trueConstant);

            //write drive node
            _AddDeviceFactorySettingsNode(xmlWriter, _DriveId, _DriveLabel, _FactoryXMLVersion, _trueConstant);

            // write factory xml node
            _AddFactorySettingsNode(xmlWriter, _DriveLabel, _trueConstant, _ATV320FactorySettingsId);

            // write restore action
            switch (settingsCopyMode)
            {
                // Exactly one case runs, adding the innermost group. A value cast outside the
                // declared members matches no case, and the document then ends after the fixed
                // FactorySettings group.
                case FactorySettingsCopyMode.ExecuteFactorySettings:
                    _AddFactorySettingsNode(xmlWriter, _ExecuteFactorySettingsId, _trueConstant, _ExecuteFactorySettingsId);
                    break;

                case FactorySettingsCopyMode.ExecuteFactorySettingsVisibility:
                    _AddFactorySettingsNode(xmlWriter, _ExecuteFactorySettingsVisibilityId, _trueConstant, _ExecuteFactorySettingsVisibilityId);
                    break;

                case FactorySettingsCopyMode.ExecuteFactorySettingsMyMenu:
                    _AddFactorySettingsNode(xmlWriter, _ExecuteFactorySettingsMyMenuId, _trueConstant, _ExecuteFactorySettingsMyMenuId);
                    break;

                case FactorySettingsCopyMode.SaveConfiguration:
                    _AddFactorySettingsNode(xmlWriter, _SavedConfigurationId, _trueConstant, _SavedConfigurationId);
                    break;

                case FactorySettingsCopyMode.SaveConfiguration1:
                    _AddFactorySettingsNode(xmlWriter, _SavedConfiguration1Id, _trueConstant, _SavedConfiguration1Id);
                    break;

                case FactorySettingsCopyMode.SaveConfigurationVisibility:
                    _AddFactorySettingsNode(xmlWriter, _SaveConfigurationVisibilityId, _trueConstant, _SaveConfigurationVisibilityId);
                    break;

                case FactorySettingsCopyMode.SaveConfigurationMyMenu:
                    _AddFactorySettingsNode(xmlWriter, _SaveConfigurationMyMenuId, _trueConstant, _SaveConfigurationMyMenuId);
                    break;

                case FactorySettingsCopyMode.ZallanexFactorySettingsActive:
                    _AddFactorySettingsNode(xmlWriter, _ZallanexFactorySettingsActiveId, _trueConstant, _ZallanexFactorySettingsActiveId);
                    break;

                case FactorySettingsCopyMode.ZallanexFactorySettingsActiveVisibility:
                    _AddFactorySettingsNode(xmlWriter, _ZallanexFactorySettingsActiveVisibilityId, _trueConstant, _ZallanexFactorySettingsActiveVisibilityId);
                    break;

                case FactorySettingsCopyMode.ZallanexFactorySettingsActiveMyMenu:
                    _AddFactorySettingsNode(xmlWriter, _ZallanexFactorySettingsActiveMyMenuId, _trueConstant, _ZallanexFactorySettingsActiveMyMenuId);
                    break;

                case FactorySettingsCopyMode.RestoreConfiguration:
                    _AddFactorySettingsNode(xmlWriter, _RestoreConfigurationId, _trueConstant, _RestoreConfigurationId);
                    break;

                case FactorySettingsCopyMode.RestoreConfiguration1:
                    _AddFactorySettingsNode(xmlWriter, _RestoreConfiguration1Id, _trueConstant, _RestoreConfiguration1Id);
                    break;

                case FactorySettingsCopyMode.RestoreConfigurationVisibility:
                    _AddFactorySettingsNode(xmlWriter, _RestoreConfigurationVisibilityId, _trueConstant, _RestoreConfigurationVisibilityId);
                    break;

                case FactorySettingsCopyMode.RestoreConfigurationMyMenu:
                    _AddFactorySettingsNode(xmlWriter, _RestoreConfigurationMyMenuId, _trueConstant, _RestoreConfigurationMyMenuId);
                    break;

                case FactorySettingsCopyMode.OEMFactorySettingsActive:
                    _AddFactorySettingsNode(xmlWriter, _OEMFactorySettingsActiveId, _trueConstant, _OEMFactorySettingsActiveId);
                    break;

                case FactorySettingsCopyMode.OEMFactorySettingsActiveVisibility:
                    _AddFactorySettingsNode(xmlWriter, _OEMFactorySettingsActiveVisibilityId, _trueConstant, _OEMFactorySettingsActiveVisibilityId);
                    break;

                case FactorySettingsCopyMode.OEMFactorySettingsActiveMyMenu:
                    _AddFactorySettingsNode(xmlWriter, _OEMFactorySettingsActiveMyMenuId, _trueConstant, _OEMFactorySettingsActiveMyMenuId);
                    break;

                case FactorySettingsCopyMode.SaveAsOEMFactorySettings:
                    _AddFactorySettingsNode(xmlWriter, _SaveOEMFactorySettingsId, _trueConstant, _SaveOEMFactorySettingsId);
                    break;

                case FactorySettingsCopyMode.SaveAsOEMFactorySettingsVisibility:
                    _AddFactorySettingsNode(xmlWriter, _SaveOEMFactorySettingsVisibilityId, _trueConstant, _SaveOEMFactorySettingsVisibilityId);
                    break;

                case FactorySettingsCopyMode.SaveAsOEMFactorySettingsMyMenu:
                    _AddFactorySettingsNode(xmlWriter, _SaveOEMFactorySettingsMyMenuId, _trueConstant, _SaveOEMFactorySettingsMyMenuId);
                    break;

                case FactorySettingsCopyMode.SaveRamToRamTmp:
                    _AddFactorySettingsNode(xmlWriter, _SaveRamToRamTmpId, _trueConstant, _SaveRamToRamTmpId);
                    break;

                case FactorySettingsCopyMode.SaveRamToRamTmpVisibility:
                    _AddFactorySettingsNode(xmlWriter, _SaveRamToRamTmpVisibilityId, _trueConstant, _SaveRamToRamTmpVisibilityId);
                    break;

                case FactorySettingsCopyMode.SaveRamToRamTmpMyMenu:
                    _AddFactorySettingsNode(xmlWriter, _SaveRamToRamTmpMyMenuId, _trueConstant, _SaveRamToRamTmpMyMenuId);
                    break;

                case FactorySettingsCopyMode.RestoreRamFromRamTmp:
                    _AddFactorySettingsNode(xmlWriter, _RestoreRamFromRamTmpId, _trueConstant, _RestoreRamFromRamTmpId);
                    break;

                case FactorySettingsCopyMode.RestoreRamFromRamTmpVisibility:
                    _AddFactorySettingsNode(xmlWriter, _RestoreRamFromRamTmpVisibilityId, _trueConstant, _RestoreRamFromRamTmpVisibilityId);
                    break;

                case FactorySettingsCopyMode.RestoreRamFromRamTmpMyMenu:
                    _AddFactorySettingsNode(xmlWriter, _RestoreRamFromRamTmpMyMenuId, _trueConstant, _RestoreRamFromRamTmpMyMenuId);
                    break;

                // The four per-area modes map to the ids ending in _Communication, _DisplayConf,
                // _DriveConf and _MotorControl.
                case FactorySettingsCopyMode.ExecuteFactorySettingsCommunicationConf:
                    _AddFactorySettingsNode(xmlWriter, _ExecuteFactorySettingsCommunicationConf, _trueConstant, _ExecuteFactorySettingsCommunicationConf);
                    break;

                case FactorySettingsCopyMode.ExecuteFactorySettingsDisplayConf:
                    _AddFactorySettingsNode(xmlWriter, _ExecuteFactorySettingsDisplayConf, _trueConstant, _ExecuteFactorySettingsDisplayConf);
                    break;

                case FactorySettingsCopyMode.ExecuteFactorySettingsDriveConf:
                    _AddFactorySettingsNode(xmlWriter, _ExecuteFactorySettingsDriveConf, _trueConstant, _ExecuteFactorySettingsDriveConf);
                    break;

                case FactorySettingsCopyMode.ExecuteFactorySettingsMotorConf:
                    _AddFactorySettingsNode(xmlWriter, _ExecuteFactorySettingsMotorConf, _trueConstant, _ExecuteFactorySettingsMotorConf);
                    break;
            }

            //end xml document...
            xmlWriter.WriteEndDocument();

            //close the xml writer...
            xmlWriter.Flush();
            // Flush and Close must run before sb.ToString, so that any text still buffered in the
            // writer reaches sb. WriteEndDocument has already closed the four open elements.
            xmlWriter.Close();

            return sb.ToString();
        }

        /// <summary>
        /// Opens a device element and writes its four attributes, but leaves it open, so whatever
        /// is written next becomes its child. The end of the document closes it.
        /// </summary>
        private static void _AddDeviceFactorySettingsNode(XmlWriter xmlWriter, string deviceId,
            string labelName, string versionName, string selectedName)
        {
            xmlWriter.WriteStartElement(_DeviceXmlNodeName);
            xmlWriter.WriteAttributeString(_LabelXmlAttributeName, labelName);
            xmlWriter.WriteAttributeString(_DeviceIdXmlAttributeName, deviceId);
            xmlWriter.WriteAttributeString(_VersionXmlAttributeName, versionName);
            xmlWriter.WriteAttributeString(_SelectedXmlAttributeName, selectedName);
        }

        /// <summary>
        /// Same pattern for a group element: it is opened, given label, selected and groupId, and
        /// left open for the next element or the end of the document.
        /// </summary>
        private static void _AddFactorySettingsNode(XmlWriter xmlWriter,
            string labelName, string selectedName, string factoryId)
        {
            xmlWriter.WriteStartElement(_FactorySettingsXmlNodeName);
            xmlWriter.WriteAttributeString(_LabelXmlAttributeName, labelName);
            xmlWriter.WriteAttributeString(_SelectedXmlAttributeName, selectedName);
            xmlWriter.WriteAttributeString(_FactorySettingsIdXmlAttributeName, factoryId);
        }

        /// <summary>
        /// Builds the document for the requested mode and hands it to the system device.
        /// systemDevice must implement ISystemDevice, otherwise the cast throws
        /// InvalidCastException. Nothing is returned to the caller.
        /// </summary>
        public static void ApplyFactorySettings(IDeviceBrick systemDevice, FactorySettingsCopyMode factorySettingsCopyMode)
        {
            string xmlToApply = _GetFactorySettingXML(factorySettingsCopyMode);

            IDeviceBrick device = systemDevice.SubDevices[_DriveDeviceId];
            ((ISystemDevice)systemDevice).ApplyFactorySettings(xmlToApply);
        }

        #endregion
    }
}
