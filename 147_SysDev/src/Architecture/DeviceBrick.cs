using System;
using System.Collections.Generic;
using System.Reflection;
using System.Threading;
using System.Xml;
using ArchitectureLayer.Architecture;
using ArchitectureLayer.Architecture.Attributes;
using ArchitectureLayer.Services;
using DD.FM.Architecture;
using GUILibraryInterfaces.BaseClassContainer;
using GUIManager.Architecture;
using GUIManager.Common;
using ParametersManager.Architecture;
using ParametersManager.Valorizations.Groups;
using ParametersManager.Valorizations.Model;
using RENLAVO.ProtMgr.Architecture;

namespace RENLAVO.SysDev.Architecture
{
    /// <summary>
    /// A device brick. At initialization it creates its default services: the [DefaultService]
    /// classes of the namespaces its configuration names (&lt;Services namespace="..."/&gt;) that
    /// are built with a device as owner. A default service that derives from another one replaces
    /// it, when the other one allows it. The services its configuration names by id and class
    /// (&lt;Service id="..." class="..."/&gt;) are built with that id and this device as owner. The
    /// services are run by id with this device as owner.
    /// </summary>
    public class DeviceBrick : Brick, IDeviceBrick
    {
        #region Constants
        private const string _SERVICES_ELEMENT = "Services";
        private const string _NAMESPACE_ATTRIBUTE = "namespace";
        private const string _DEVICE_ID_ATTRIBUTE = "deviceId";
        private const string _SLOT_ID_ATTRIBUTE = "slotId";
        private const string _FACTORY_SETTINGS_ELEMENT = "FactorySettings";
        private const string _VIEWS_ELEMENT = "Views";
        private const string _FILE_ATTRIBUTE = "file";
        private const string _SERVICE_ELEMENT = "Service";
        private const string _ID_ATTRIBUTE = "id";
        private const string _CLASS_ATTRIBUTE = "class";
        #endregion

        #region Ports
        [ProvidedPort("SystemDevice")]
        public ISystemDevicePort systemDevicePort;

        [ConsumedPort("ParentDevice", InitializationRequired.No)]
        public ISystemDevicePort parentDevicePort;

        [ConsumedPort("ParametersManager", InitializationRequired.No)]
        public IParametersManagerPort parametersManager;

        [ConsumedPort("ExtraDataParametersManager", InitializationRequired.No)]
        public IParametersManagerPort extraDataParametersManager;

        [ConsumedPort("ProtocolsManager", InitializationRequired.No)]
        public IProtocolsManagerPort protocolsManager;

        [ConsumedPort("FunctionManager", InitializationRequired.No)]
        public IFunctionsProvider functionManager;

        [ConsumedPort("GuiManager", InitializationRequired.No)]
        public IGUIManagerPort guiManager;
        #endregion

        #region Fields
        private readonly List<string> servicesNamespaces = new List<string>();
        private readonly List<XmlElement> namedServices = new List<XmlElement>();
        private readonly Dictionary<string, IDeviceBrick> subDevices = new Dictionary<string, IDeviceBrick>();
        private readonly List<string> synchronizedParameterExclusionList = new List<string>();
        private readonly List<string> viewsFiles = new List<string>();
        private string deviceId;
        private string slotId = string.Empty;
        private XmlElement factorySettings;
        private OwnerUI ownerUI;
        #endregion

        #region Properties
        public string DeviceId
        {
            get { return deviceId; }
        }

        public string SlotId
        {
            get { return slotId; }
        }

        public IDeviceBrick ParentDevice
        {
            get { return parentDevicePort == null ? this : (IDeviceBrick)parentDevicePort.Owner; }
        }

        public Dictionary<string, IDeviceBrick> SubDevices
        {
            get { return subDevices; }
        }

        public IParametersManagerPort ParametersManager
        {
            get { return parametersManager; }
        }

        public IParametersManagerPort ExtraDataParametersManager
        {
            get { return extraDataParametersManager; }
        }

        public IProtocolsManagerPort ProtocolsManager
        {
            get { return protocolsManager; }
        }

        public IFunctionsProvider FunctionManager
        {
            get { return functionManager; }
        }

        public List<string> SynchronizedParameterExclusionList
        {
            get { return synchronizedParameterExclusionList; }
        }

        /// <summary>
        /// The factory settings groups of the device (&lt;FactorySettings label="..."&gt; holding
        /// &lt;Group groupId="..." label="..." [model="..." source="..." target="..."]&gt;), null when
        /// it has none.
        /// </summary>
        internal XmlElement FactorySettings
        {
            get { return factorySettings; }
        }

        /// <summary>
        /// The owner under which this device's views are loaded: the device's module, whose id its
        /// panels get as their owner (UI_OWNER_ID_NAME_PROPERTY).
        /// </summary>
        public OwnerUI OwnerUI
        {
            get
            {
                if (ownerUI == null)
                {
                    ownerUI = new OwnerUI(this, ArchitectureOwner.Id);
                }
                return ownerUI;
            }
        }
        #endregion

        #region Brick
        protected override void Loading(XmlDocument architectureElementConfiguration)
        {
            systemDevicePort = new SystemDevicePort(this);
            XmlElement root = architectureElementConfiguration.DocumentElement;
            deviceId = root != null && root.HasAttribute(_DEVICE_ID_ATTRIBUTE) ? root.GetAttribute(_DEVICE_ID_ATTRIBUTE) : Id;
            slotId = root != null ? root.GetAttribute(_SLOT_ID_ATTRIBUTE) : string.Empty;
            foreach (XmlElement services in architectureElementConfiguration.GetElementsByTagName(_SERVICES_ELEMENT))
            {
                servicesNamespaces.Add(services.GetAttribute(_NAMESPACE_ATTRIBUTE));
            }
            factorySettings = (XmlElement)architectureElementConfiguration.GetElementsByTagName(_FACTORY_SETTINGS_ELEMENT).Item(0);
            foreach (XmlElement views in architectureElementConfiguration.GetElementsByTagName(_VIEWS_ELEMENT))
            {
                viewsFiles.Add(views.GetAttribute(_FILE_ATTRIBUTE));
            }
            foreach (XmlElement namedService in architectureElementConfiguration.GetElementsByTagName(_SERVICE_ELEMENT))
            {
                namedServices.Add(namedService);
            }
        }

        protected override void Initializing()
        {
            CreateDefaultServices();
        }

        protected override void OnPostInitialize()
        {
            base.OnPostInitialize();
            // A sub-device makes itself known to the device it belongs to.
            if (parentDevicePort != null)
            {
                ParentDevice.SubDevices[DeviceId] = this;
            }
            // The device's module loads its own views (<Views file="..."/>, in the module's data
            // folder): their panels belong to this module.
            foreach (string viewsFile in viewsFiles)
            {
                guiManager.LoadGraphicalViews(ArchitectureOwner.Id, OwnerUI, Kernel.GetFullAbsoluteDataPath(this, viewsFile));
            }
            RegisterViewsClient();
        }

        protected override void Releasing()
        {
            if (parentDevicePort != null)
            {
                ParentDevice.SubDevices.Remove(DeviceId);
            }
            Kernel.ServicesManager.UnregisterServices(this);
        }

        /// <summary>
        /// When the architecture stops, the device's running asynchronous services are stopped and waited for,
        /// so that none ends after the bricks it uses (in this module or another) are unloaded.
        /// </summary>
        public override void Stop()
        {
            foreach (string serviceId in asynchronousServiceIds)
            {
                ManualResetEvent stopped = new ManualResetEvent(false);
                if (Kernel.ServicesManager.Stop(serviceId, this, stopped))
                {
                    stopped.WaitOne(10000);
                }
            }
        }
        #endregion

        #region Device view
        /// <summary>
        /// The device view's tree screens, with the root group of their trees.
        /// </summary>
        private static readonly string[,] _TREE_SCREENS =
        {
            { "DeviceView.TabsPanel.MonitoringPanel", "Monitoring" },
            { "DeviceView.TabsPanel.ParametersListPanel", "ParametersList" },
            { "DeviceView.TabsPanel.FaultPanel", "Fault" }
        };

        private const string _TABS_PANEL = "DeviceView.TabsPanel";

        /// <summary>
        /// The device's module is a client of the device view's tree screens (REGISTER_CLIENT: its module
        /// id, its extra data parameters manager, whose groups "&lt;root&gt;.&lt;tree&gt;.&lt;node&gt;" are the
        /// trees, and its panels). A node whose "PanelId" attribute names a catalog panel gets that panel,
        /// showing the data set "&lt;root&gt;DataSources.&lt;tree&gt;.&lt;node&gt;" of the device's parameters.
        /// </summary>
        private void RegisterViewsClient()
        {
            if (guiManager == null || extraDataParametersManager == null || parametersManager == null)
            {
                return;
            }
            string ownerId = ArchitectureOwner.Id;
            for (int screen = 0; screen < _TREE_SCREENS.GetLength(0); screen++)
            {
                List<IPanelContainer> panels = new List<IPanelContainer>();
                foreach (IModel model in extraDataParametersManager.GetModels())
                {
                    IGroup root = model.GetGroup(_TREE_SCREENS[screen, 1]);
                    if (root != null)
                    {
                        AddNodePanels(root, _TREE_SCREENS[screen, 1], panels);
                    }
                }
                guiManager.SetFunctionalProperty(_TREE_SCREENS[screen, 0], "REGISTER_CLIENT#" + ownerId, new object[] { ownerId, extraDataParametersManager, panels });
            }
            foreach (IModel model in extraDataParametersManager.GetModels())
            {
                IGroup tabPages = model.GetGroup(_TABS_PANEL);
                if (tabPages != null)
                {
                    guiManager.SetFunctionalProperty(_TABS_PANEL, "REGISTER_CLIENT#" + ownerId, new object[] { ownerId, extraDataParametersManager, null, TabPageDescriptionList(model, tabPages) });
                }
            }
        }

        /// <summary>
        /// The device's pages of the device view's tabs panel: the subgroups of the group "DeviceView.TabsPanel" of its
        /// extra data, each showing the panel its "PanelId" attribute names, titled by its "Label" attribute.
        /// </summary>
        private string TabPageDescriptionList(IModel model, IGroup tabPages)
        {
            XmlDocument document = new XmlDocument();
            XmlElement list = (XmlElement)document.AppendChild(document.CreateElement("TabPageDescriptionList"));
            foreach (IGroup tabPage in tabPages.GetSubgroups())
            {
                XmlElement description = (XmlElement)list.AppendChild(document.CreateElement("TabPageDescription"));
                description.SetAttribute("tabPageId", tabPage.Id.Substring(_TABS_PANEL.Length + 1));
                description.SetAttribute("titleAttributeFullPath", extraDataParametersManager.PMId + "|MDL#" + model.Id + "|GRP#" + tabPage.Id + "|ATB#Label");
                description.SetAttribute("panelId", tabPage.GetAttribute("PanelId").AsString());
            }
            return document.OuterXml;
        }

        private void AddNodePanels(IGroup group, string rootId, List<IPanelContainer> panels)
        {
            foreach (IGroup node in group.GetSubgroups())
            {
                PanelData panelData = node.GetAttribute("PanelId") != null ? ((GUIManagerBrick)guiManager.Owner).GetPanelData(node.GetAttribute("PanelId").AsString()) : null;
                if (panelData != null)
                {
                    PanelContainer panel = (PanelContainer)Tools.Reflection.Load.InstanciateByReflection(Kernel.GetFullAbsoluteBinPath(panelData.Assembly), panelData.FullTypeName);
                    panel.PanelId = panelData.Id;
                    panel.SetKernel(Kernel);
                    panel.SetPropertyValue("KERNEL", Kernel);
                    panel.SetConfiguration(panelData.Configuration);
                    panel.SetPropertyValue("DATA_SOURCE_PMPORT_MODELID", new KeyValuePair<IParametersManagerPort, string>(parametersManager, "DeviceParameters"));
                    panel.SetPropertyValue("DATA_SOURCE_DATASET", rootId + "DataSources" + node.Id.Substring(rootId.Length));
                    panels.Add(panel);
                }
                AddNodePanels(node, rootId, panels);
            }
        }
        #endregion

        #region Default services
        /// <summary>
        /// Builds and registers the default services of this device.
        /// </summary>
        private readonly List<string> asynchronousServiceIds = new List<string>();

        private void CreateDefaultServices()
        {
            // In the order of the namespaces in the configuration: where two default services of
            // the device have one id, the one of the namespace listed first is kept.
            List<Type> serviceTypes = new List<Type>();
            foreach (string servicesNamespace in servicesNamespaces)
            {
                foreach (Type type in GetType().Assembly.GetTypes())
                {
                    if (!serviceTypes.Contains(type) && IsInNamespace(type, servicesNamespace) && IsDefaultServiceOf(type))
                    {
                        serviceTypes.Add(type);
                    }
                }
            }
            foreach (Type serviceType in serviceTypes.ToArray())
            {
                // A default service that derives from another one replaces it.
                for (Type baseType = serviceType.BaseType; baseType != null; baseType = baseType.BaseType)
                {
                    if (serviceTypes.Contains(baseType))
                    {
                        DefaultServiceAttribute baseAttribute = (DefaultServiceAttribute)Attribute.GetCustomAttribute(baseType, typeof(DefaultServiceAttribute), true);
                        serviceTypes.Remove(baseAttribute.CanBeOverriden() ? baseType : serviceType);
                    }
                }
            }
            List<KeyValuePair<Type, object[]>> services = serviceTypes.ConvertAll(serviceType => new KeyValuePair<Type, object[]>(serviceType, new object[] { this }));
            // A service named by the configuration (<Service id="..." class="..."/>) is built under that id.
            foreach (XmlElement namedService in namedServices)
            {
                services.Add(new KeyValuePair<Type, object[]>(GetType().Assembly.GetType(namedService.GetAttribute(_CLASS_ATTRIBUTE), true), new object[] { namedService.GetAttribute(_ID_ATTRIBUTE), this }));
            }
            foreach (KeyValuePair<Type, object[]> serviceType in services)
            {
                try
                {
                    Service service = (Service)Activator.CreateInstance(serviceType.Key, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, serviceType.Value, null);
                    if (service is SynchronousService)
                    {
                        if (!SynchronousServiceExists(service.Id))
                        {
                            Kernel.ServicesManager.RegisterSynchronousService((SynchronousService)service);
                        }
                    }
                    else if (service is AsynchronousService)
                    {
                        Kernel.ServicesManager.RegisterAsynchronousService((AsynchronousService)service);
                        asynchronousServiceIds.Add(service.Id);
                    }
                    else if (service is GraphicalService)
                    {
                        Kernel.ServicesManager.RegisterGraphicalService((GraphicalService)service);
                    }
                }
                catch (Exception ex)
                {
                    Kernel.ServicesManager.NotifyError(ErrorLevel.Warning, "Default service '" + serviceType.Key.FullName + "' not created : " + (ex.InnerException ?? ex).Message);
                }
            }
        }

        /// <summary>
        /// A default service of this device: a [DefaultService] class of one of its namespaces,
        /// built with one argument that this device can be.
        /// </summary>
        private bool IsDefaultServiceOf(Type type)
        {
            bool isDefaultService = false;
            if (!type.IsAbstract && typeof(Service).IsAssignableFrom(type) && type.Namespace != null
                && Attribute.IsDefined(type, typeof(DefaultServiceAttribute), true))
            {
                foreach (string servicesNamespace in servicesNamespaces)
                {
                    if (IsInNamespace(type, servicesNamespace))
                    {
                        foreach (ConstructorInfo constructor in type.GetConstructors(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic))
                        {
                            ParameterInfo[] parameters = constructor.GetParameters();
                            isDefaultService |= parameters.Length == 1 && parameters[0].ParameterType.IsAssignableFrom(GetType());
                        }
                    }
                }
            }
            return isDefaultService;
        }

        private static bool IsInNamespace(Type type, string servicesNamespace)
        {
            return type.Namespace != null && (type.Namespace == servicesNamespace || type.Namespace.StartsWith(servicesNamespace + "."));
        }
        #endregion

        #region Device services
        public bool SynchronousServiceExists(string serviceId)
        {
            return Kernel.ServicesManager.SynchronousServiceRegistered(serviceId, this);
        }

        public bool AsynchronousServiceExists(string serviceId)
        {
            return Kernel.ServicesManager.AsynchronousServiceRegistered(serviceId, this);
        }

        public bool InitSynchronousDeviceService(string serviceId, params object[] arguments)
        {
            return SynchronousServiceExists(serviceId) && Kernel.ServicesManager.InitInternalService(serviceId, this, arguments);
        }

        /// <summary>
        /// Runs this device's synchronous service; null when the device has no such service.
        /// </summary>
        public object[] ExecuteSynchronousDeviceService(string serviceId, params object[] arguments)
        {
            object[] result = null;
            if (SynchronousServiceExists(serviceId))
            {
                result = Kernel.ServicesManager.ExecuteInternalService(serviceId, this, arguments);
            }
            return result;
        }

        public void EndSynchronousDeviceService(string serviceId, params object[] arguments)
        {
            if (SynchronousServiceExists(serviceId))
            {
                Kernel.ServicesManager.EndInternalService(serviceId, this, arguments);
            }
        }

        /// <summary>
        /// Starts this device's asynchronous service; the launcher is told when it ends.
        /// </summary>
        public bool ExecuteAsynchronousDeviceService(string serviceId, IAsynchronousServiceLauncher launcher, params object[] arguments)
        {
            return AsynchronousServiceExists(serviceId) && Kernel.ServicesManager.Start(serviceId, this, launcher, arguments);
        }

        public bool StopAsynchronousDeviceService(string serviceId)
        {
            return AsynchronousServiceExists(serviceId) && Kernel.ServicesManager.Stop(serviceId, this);
        }
        #endregion
    }
}
