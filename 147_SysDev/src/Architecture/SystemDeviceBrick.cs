using System.Collections.Generic;
using System.Xml;
using ParametersManager.Valorizations.Attributes;
using ParametersManager.Valorizations.Configurations;
using ParametersManager.Valorizations.Model;
using ParametersManager.Valorizations.Parameters;
using RENLAVO.SysDev.SystemTools;

namespace RENLAVO.SysDev.Architecture
{
    /// <summary>
    /// The system device of a domain: the root device, to which the devices of the domain belong.
    /// It gathers the factory settings groups of its devices and applies the ones selected.
    /// </summary>
    public class SystemDeviceBrick : DeviceBrick, ISystemDevice
    {
        #region Constants
        private const string _SYNCHRONIZED_PATH = "MDL#Environment|CFG#States|CFG#ApplicativeStates|PRM#Synchronized|ATB#value";
        private const string _DEVICE_NODE = "DeviceGroupHierarchy";
        private const string _GROUP_NODE = "Group";
        private const string _DEVICE_ID_ATTRIBUTE = "deviceId";
        private const string _GROUP_ID_ATTRIBUTE = "groupId";
        private const string _LABEL_ATTRIBUTE = "label";
        private const string _VERSION_ATTRIBUTE = "version";
        private const string _SELECTED_ATTRIBUTE = "selected";
        private const string _SYNCHRONIZED_YES = "YES";
        private const string _SYSTEM_DEVICE_PROPERTY_ID = "SYSTEM_DEVICE";
        private const string _IS_PS3_FDT_PATH = "MDL#Environment|CFG#States|CFG#ApplicativeStates|ATB#IsPS3Fdt";
        private const string _TOPOLOGY_MODEL = "Topology";
        private const string _CURRENT_TOPOLOGY = "System_Current";
        private const string _EDITED_TOPOLOGY = "System_Temp";
        private const string _CURRENT_SUFFIX = "_Current";
        private const string _EDITED_SUFFIX = "_Temp";
        private const string _GET_DEVICES_MODULES_SERVICE_ID = "GetDevicesModulesToLoad";
        #endregion

        #region Properties
        /// <summary>
        /// True while the extra data tells that the system is synchronized with the devices.
        /// </summary>
        public bool IsInSynchroMode
        {
            get
            {
                IAttribute synchronized = ExtraDataParametersManager == null ? null : ExtraDataParametersManager.GetAttribute(_SYNCHRONIZED_PATH);
                return synchronized != null && synchronized.AsString() == _SYNCHRONIZED_YES;
            }
        }
        #endregion

        #region Brick
        /// <summary>
        /// Hands this device to the views ("SYSTEM_DEVICE" property), which work on the system.
        /// </summary>
        public override void Start()
        {
            base.Start();
            if (guiManager != null)
            {
                guiManager.SetFunctionalProperty(_SYSTEM_DEVICE_PROPERTY_ID, this);
                // The device view's command panel takes its device as the owner of its views.
                guiManager.SetFunctionalProperty("DeviceView.CommandPanel", "ARCHITECTURE_ELEMENT_OWNER", this);
            }
        }
        #endregion

        #region Topology
        /// <summary>
        /// Called by the kernel once started. The devices of the kernel configuration are already
        /// loaded and have made themselves known to this device.
        /// </summary>
        public void LoadPredefinedTopolgy()
        {
        }

        /// <summary>
        /// Opens the topology for editing: the edited topology (System_Temp of the Topology model)
        /// starts again from the current one (System_Current) when asked.
        /// </summary>
        public void PrepareForEditTopology(bool resetEditedTopology)
        {
            IModel topology = ParametersManager.GetModel(_TOPOLOGY_MODEL);
            if (resetEditedTopology && topology != null)
            {
                CopyConfiguration(topology.GetConfiguration(_CURRENT_TOPOLOGY), topology.GetConfiguration(_EDITED_TOPOLOGY), _CURRENT_SUFFIX, _EDITED_SUFFIX);
            }
        }

        /// <summary>
        /// Makes the edited topology the current one, after choosing the modules of its devices
        /// (service "GetDevicesModulesToLoad") when asked.
        /// </summary>
        public void ApplyTopology(bool chooseDevicesModules)
        {
            IModel topology = ParametersManager.GetModel(_TOPOLOGY_MODEL);
            if (chooseDevicesModules)
            {
                ExecuteSynchronousDeviceService(_GET_DEVICES_MODULES_SERVICE_ID);
            }
            if (topology != null)
            {
                CopyConfiguration(topology.GetConfiguration(_EDITED_TOPOLOGY), topology.GetConfiguration(_CURRENT_TOPOLOGY), _EDITED_SUFFIX, _CURRENT_SUFFIX);
            }
        }

        /// <summary>
        /// True when the host is the FDT frame, as the environment data tells.
        /// </summary>
        public bool IsPS3FDT()
        {
            IAttribute isPS3Fdt = ExtraDataParametersManager == null ? null : ExtraDataParametersManager.GetAttribute(_IS_PS3_FDT_PATH);
            return isPS3Fdt != null && isPS3Fdt.AsBoolean();
        }
        #endregion

        #region Factory settings
        /// <summary>
        /// The factory settings hierarchy of the system: this device and each device under it that
        /// has factory settings groups, none selected. The devices are added to the collector.
        /// </summary>
        public string GetFactorySettings(HierarchyDataProvidersCollectorDefault hierarchyDataProvidersCollector)
        {
            XmlDocument document = new XmlDocument();
            document.AppendChild(BuildDeviceNode(document, this, hierarchyDataProvidersCollector));
            return document.OuterXml;
        }

        private XmlElement BuildDeviceNode(XmlDocument document, DeviceBrick device, HierarchyDataProvidersCollectorDefault collector)
        {
            string id = device == this ? DeviceId : device.FullId;
            XmlElement deviceNode = document.CreateElement(_DEVICE_NODE);
            deviceNode.SetAttribute(_LABEL_ATTRIBUTE, device.FactorySettings != null ? device.FactorySettings.GetAttribute(_LABEL_ATTRIBUTE) : id);
            deviceNode.SetAttribute(_DEVICE_ID_ATTRIBUTE, id);
            deviceNode.SetAttribute(_VERSION_ATTRIBUTE, device.FactorySettings != null ? device.FactorySettings.GetAttribute(_VERSION_ATTRIBUTE) : string.Empty);
            deviceNode.SetAttribute(_SELECTED_ATTRIBUTE, "false");
            collector.AddDeviceDataProvider(id, device);
            if (device.FactorySettings != null)
            {
                foreach (XmlElement group in device.FactorySettings.SelectNodes(_GROUP_NODE))
                {
                    deviceNode.AppendChild(BuildGroupNode(document, group));
                }
            }
            foreach (IDeviceBrick subDevice in device.SubDevices.Values)
            {
                deviceNode.AppendChild(BuildDeviceNode(document, (DeviceBrick)subDevice, collector));
            }
            return deviceNode;
        }

        private static XmlElement BuildGroupNode(XmlDocument document, XmlElement group)
        {
            XmlElement groupNode = document.CreateElement(_GROUP_NODE);
            groupNode.SetAttribute(_LABEL_ATTRIBUTE, group.GetAttribute(_LABEL_ATTRIBUTE));
            groupNode.SetAttribute(_SELECTED_ATTRIBUTE, "false");
            groupNode.SetAttribute(_GROUP_ID_ATTRIBUTE, group.GetAttribute(_GROUP_ID_ATTRIBUTE));
            foreach (XmlElement subGroup in group.SelectNodes(_GROUP_NODE))
            {
                groupNode.AppendChild(BuildGroupNode(document, subGroup));
            }
            return groupNode;
        }

        /// <summary>
        /// Runs each selected group of each device of the hierarchy: the group copies the values of
        /// a configuration of a model of the device into another one.
        /// </summary>
        public void ApplyFactorySettings(string factorySettingsXml)
        {
            XmlDocument document = new XmlDocument();
            document.XmlResolver = null;
            document.LoadXml(factorySettingsXml);
            foreach (XmlElement deviceNode in document.GetElementsByTagName(_DEVICE_NODE))
            {
                string id = deviceNode.GetAttribute(_DEVICE_ID_ATTRIBUTE);
                DeviceBrick device = id == DeviceId ? this : Kernel.ElementsProvider.GetElement(id) as DeviceBrick;
                if (device != null && device.FactorySettings != null)
                {
                    ApplySelectedGroups(device, deviceNode);
                }
            }
        }

        /// <summary>
        /// The groups of a device node, not those of the device nodes it holds.
        /// </summary>
        private void ApplySelectedGroups(DeviceBrick device, XmlElement node)
        {
            foreach (XmlNode child in node.ChildNodes)
            {
                XmlElement groupNode = child as XmlElement;
                if (groupNode != null && groupNode.Name == _GROUP_NODE)
                {
                    if (groupNode.GetAttribute(_SELECTED_ATTRIBUTE) == "true")
                    {
                        ApplyFactorySettingsGroup(device, groupNode.GetAttribute(_GROUP_ID_ATTRIBUTE));
                    }
                    ApplySelectedGroups(device, groupNode);
                }
            }
        }

        private void ApplyFactorySettingsGroup(DeviceBrick device, string groupId)
        {
            foreach (XmlElement group in device.FactorySettings.SelectNodes(".//" + _GROUP_NODE))
            {
                if (group.GetAttribute(_GROUP_ID_ATTRIBUTE) == groupId && group.HasAttribute("model"))
                {
                    IModel model = device.ParametersManager.GetModel(group.GetAttribute("model"));
                    IConfiguration source = model.GetConfiguration(group.GetAttribute("source"));
                    IConfiguration target = model.GetConfiguration(group.GetAttribute("target"));
                    CopyConfiguration(source, target, string.Empty, string.Empty);
                }
            }
        }

        /// <summary>
        /// Copies the values of the attributes of a configuration, of its parameters and of its
        /// sub-configurations into another one; a sub-configuration goes to the one whose id has
        /// the target suffix instead of the source suffix.
        /// </summary>
        private void CopyConfiguration(IConfiguration source, IConfiguration target, string sourceSuffix, string targetSuffix)
        {
            if (source == null || target == null)
            {
                return;
            }
            CopyAttributes(source.GetAttributes(), target.GetAttributes());
            foreach (IParameter parameter in source.GetParameters())
            {
                IParameter targetParameter = target.GetParameter(parameter.Id);
                if (targetParameter != null)
                {
                    CopyAttributes(parameter.GetAttributes(), targetParameter.GetAttributes());
                }
            }
            foreach (IConfiguration subConfiguration in source.GetSubConfigurations())
            {
                string targetId = string.IsNullOrEmpty(sourceSuffix) ? subConfiguration.Id : subConfiguration.Id.Replace(sourceSuffix, targetSuffix);
                CopyConfiguration(subConfiguration, target.GetSubConfiguration(targetId), sourceSuffix, targetSuffix);
            }
        }

        private void CopyAttributes(Dictionary<string, IExtendedAttribute> source, Dictionary<string, IExtendedAttribute> target)
        {
            if (source == null || target == null)
            {
                return;
            }
            foreach (KeyValuePair<string, IExtendedAttribute> attribute in source)
            {
                IExtendedAttribute targetAttribute;
                if (target.TryGetValue(attribute.Key, out targetAttribute) && targetAttribute != null && attribute.Value != null)
                {
                    targetAttribute.ChangeFrom(this, attribute.Value.AsObject());
                }
            }
        }
        #endregion
    }
}
