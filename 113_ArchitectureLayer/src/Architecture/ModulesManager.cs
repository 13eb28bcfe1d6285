/*
 * Keeps the topology state that its passes share: the loaded modules, the Brick node of each
 * element (for its Connect children), the elements still to initialize and to post-initialize, the
 * registered initialization dependencies, and the ports already connected per element. The
 * expected order is LoadModulesTopology, then LoadModulesContext (which reads only elements not
 * yet initialized), then InitializeLoadedArchitectureElements, then data loading and start.
 * UpdateDynamicModules reruns the load and initialize passes for added modules and leaves their
 * post-initialization to PostInitializeDynamicModules. Unloading walks modules and elements in
 * reverse load order and drops every table entry of each element.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Xml;
using ArchitectureLayer.Architecture.Constants;
using ArchitectureLayer.Architecture.ElementsProvider;
using ArchitectureLayer.Architecture.Shared;
using ArchitectureLayer.Architecture.States;

namespace ArchitectureLayer.Architecture
{
    /// <summary>
    /// Loads the modules of kernel.config and their bricks, hands them their kernel.context,
    /// connects the consumed ports to the provided ones, and drives the bricks through their
    /// initialization, start, stop, save, load and release.
    /// kernel.config:
    ///   StaticTopology name="domain"
    ///     Module id="moduleId" dataFolder="relative data folder"
    ///       Brick id="brickId" type="full type name" [assembly="bin relative dll"] [configuration="data relative xml file"]
    ///         Configuration: its child element is the brick configuration (instead of the file)
    ///         Connect consumedPort="portId" element="moduleId#brickId" providedPort="portId"
    /// kernel.context:
    ///   Context
    ///     Element id="domain#moduleId#brickId": handed to LoadContext and RegisterElement
    /// A consumed port with no Connect is connected to the port published under the same id, with
    /// a matching type, in the same module first, then in the whole domain.
    /// </summary>
    internal class ModulesManager : IModulesManager, IAccessible
    {
        /// <summary>
        /// Node names of kernel.config, kernel.context and the saved data. Module serves both the
        /// topology and the saved data.
        /// </summary>
        private const string _TOPOLOGY_NODE = "StaticTopology";
        private const string _MODULE_NODE = "Module";
        private const string _BRICK_NODE = "Brick";
        private const string _CONFIGURATION_NODE = "Configuration";
        private const string _CONNECT_NODE = "Connect";
        private const string _CONTEXT_ELEMENT_NODE = "Element";
        private const string _MODULES_DATA_NODE = "ModulesData";
        /// <summary>
        /// Message templates whose two placeholders are replaced by the brick id and then by the
        /// assembly path or type name.
        /// </summary>
        private const string _EXCEPTION_UNKNOWN_TYPE = "Brick %1 : type %2 not found";
        private const string _EXCEPTION_NOT_SIGNED = "Brick %1 : assembly %2 is not signed with the project key";

        private readonly IKernel kernel;
        /// <summary>
        /// Empty until LoadModulesTopology reads the topology. Module.FullId, and through it the
        /// elements' full ids, include this value.
        /// </summary>
        private string id = string.Empty;
        private readonly List<Module> modules = new List<Module>();
        /// <summary>
        /// The Brick node of each loaded element, which GetConnect reads for its Connect children.
        /// An entry stays until its element is unloaded.
        /// </summary>
        private readonly Dictionary<ArchitectureElement, XmlElement> connections = new Dictionary<ArchitectureElement, XmlElement>();
        /// <summary>
        /// Elements loaded but not yet initialized. LoadModulesContext and InitializeElements both
        /// work from this list.
        /// </summary>
        private readonly List<ArchitectureElement> notInitialized = new List<ArchitectureElement>();
        /// <summary>
        /// Elements initialized but not yet post-initialized; PostInitializeDynamicModules empties
        /// it.
        /// </summary>
        private readonly List<ArchitectureElement> notPostInitialized = new List<ArchitectureElement>();
        private readonly Dictionary<IArchitectureElement, List<IArchitectureElement>> initializationDependencies = new Dictionary<IArchitectureElement, List<IArchitectureElement>>();
        /// <summary>
        /// Consumed port ids already connected for each element, so that ConnectPorts does not
        /// connect them twice.
        /// </summary>
        private readonly Dictionary<ArchitectureElement, HashSet<string>> connectedPorts = new Dictionary<ArchitectureElement, HashSet<string>>();

        public ModulesManager(IKernel kernelInstance)
        {
            this.kernel = kernelInstance;
        }

        /// <summary>
        /// The domain id: StaticTopology/@domainId, else StaticTopology/@name.
        /// </summary>
        public string Id
        {
            get { return id; }
        }

        public IKernel Kernel
        {
            get { return kernel; }
        }

        public void Initialize()
        {
        }

        public void Release()
        {
            // Only the manager's tables are emptied here; no element hook runs, unlike in
            // UnloadModules.
            modules.Clear();
            connections.Clear();
            notInitialized.Clear();
            notPostInitialized.Clear();
            initializationDependencies.Clear();
            connectedPorts.Clear();
        }

        #region topology loading

        public void LoadModulesTopology(XmlDocument configuration)
        {
            // The path is evaluated from the document node, so the document element itself must be
            // StaticTopology.
            XmlElement topology = (XmlElement)configuration.SelectSingleNode(_TOPOLOGY_NODE);
            // A domainId attribute wins even when it is empty; otherwise the name attribute is
            // read through the safe accessor.
            id = topology.HasAttribute("domainId") ? topology.GetAttribute("domainId") : XmlUtils.GetSafeAttribute(topology, "name");
            LoadModules(topology);
        }

        /// <summary>
        /// Every loaded element is registered in the elements provider, with its context when
        /// kernel.context holds one.
        /// </summary>
        public void LoadModulesContext(XmlDocument context)
        {
            // It covers only the elements not yet initialized, so it must run before
            // InitializeLoadedArchitectureElements empties that list.
            LoadContext(context, new List<ArchitectureElement>(notInitialized));
        }

        public void LoadDynamicModulesTopology(string configuration, string context, bool register)
        {
            XmlDocument configurationDocument = CreateDocument();
            configurationDocument.LoadXml(configuration);
            // The root element of the string takes the place of StaticTopology: only its Module
            // children are read, whatever the root is named.
            List<ArchitectureElement> loaded = LoadModules(configurationDocument.DocumentElement);
            XmlDocument contextDocument = CreateDocument();
            // A null or empty context leaves a document without a root, so the new elements are
            // registered with no context.
            if (!string.IsNullOrEmpty(context))
            {
                contextDocument.LoadXml(context);
            }
            // With register false, the new elements get neither a context nor registration in the
            // elements provider, but they still wait in notInitialized.
            if (register)
            {
                LoadContext(contextDocument, loaded);
            }
        }

        private List<ArchitectureElement> LoadModules(XmlElement topology)
        {
            List<ArchitectureElement> loaded = new List<ArchitectureElement>();
            foreach (XmlElement moduleNode in topology.SelectNodes(_MODULE_NODE))
            {
                // A Module node without a dataFolder attribute gets an empty relative folder.
                Module module = new Module(this, XmlUtils.GetSafeAttribute(moduleNode, "id"), moduleNode.GetAttribute("dataFolder"));
                modules.Add(module);
                foreach (XmlElement brickNode in moduleNode.SelectNodes(_BRICK_NODE))
                {
                    ArchitectureElement element = CreateElement(brickNode);
                    // Kept for the connection pass, which reads this node's Connect children.
                    connections[element] = brickNode;
                    // Load runs before the element joins the module's list, yet its ports are
                    // already registered in the module through the owner calls.
                    element.Load(module, kernel, XmlUtils.GetSafeAttribute(brickNode, "id"), ReadConfiguration(brickNode), module.DataFolderRelativePath);
                    module.Elements.Add(element);
                    // Each new element waits in notInitialized until the next InitializeElements
                    // pass. The loaded list lets dynamic loading register only this batch.
                    notInitialized.Add(element);
                    loaded.Add(element);
                }
            }
            return loaded;
        }

        private ArchitectureElement CreateElement(XmlElement brickNode)
        {
            string typeName = XmlUtils.GetSafeAttribute(brickNode, "type");
            // Without an assembly attribute, the type is looked up in this library's own assembly.
            Assembly assembly = typeof(ModulesManager).Assembly;
            if (brickNode.HasAttribute("assembly"))
            {
                string assemblyPath = kernel.GetFullAbsoluteBinPath(brickNode.GetAttribute("assembly"));
                assembly = Assembly.LoadFrom(assemblyPath);
                // An assembly that fails the signature check stops loading with an
                // InvalidOperationException before any type is read from it.
                if (!CsUtils.CheckAssemblySignature(assembly))
                {
                    throw new InvalidOperationException(_EXCEPTION_NOT_SIGNED.Replace(ConstantMessages._MESSAGE_ARG1, brickNode.GetAttribute("id")).Replace(ConstantMessages._MESSAGE_ARG2, assemblyPath));
                }
            }
            Type type = assembly.GetType(typeName);
            // A missing type and a type not derived from ArchitectureElement both raise the same
            // TypeLoadException.
            if (type == null || !typeof(ArchitectureElement).IsAssignableFrom(type))
            {
                throw new TypeLoadException(_EXCEPTION_UNKNOWN_TYPE.Replace(ConstantMessages._MESSAGE_ARG1, brickNode.GetAttribute("id")).Replace(ConstantMessages._MESSAGE_ARG2, typeName));
            }
            // The true flag lets a brick have a non-public parameterless constructor.
            return (ArchitectureElement)Activator.CreateInstance(type, true);
        }

        /// <summary>
        /// The Configuration child element, else the data file named by the configuration attribute,
        /// else an empty document.
        /// </summary>
        private XmlDocument ReadConfiguration(XmlElement brickNode)
        {
            XmlDocument configuration = CreateDocument();
            // Selects the first element child of the first Configuration node, if there is one;
            // any further children are ignored.
            XmlNode inline = brickNode.SelectSingleNode(_CONFIGURATION_NODE + "/*");
            if (inline != null)
            {
                // Imported deep, so the brick gets a document of its own whose root is that child.
                configuration.AppendChild(configuration.ImportNode(inline, true));
            }
            else if (brickNode.HasAttribute("configuration"))
            {
                // The path is resolved through the kernel's data path, and the file is read as
                // text through the files manager.
                string path = kernel.GetFullAbsoluteDataPath(null, brickNode.GetAttribute("configuration"));
                configuration.LoadXml(kernel.FilesManager.BuildStringReader(path));
            }
            // With neither source the document stays empty, and Loading receives a document with
            // no root.
            return configuration;
        }

        private void LoadContext(XmlDocument context, List<ArchitectureElement> elements)
        {
            foreach (ArchitectureElement element in elements)
            {
                XmlElement elementContext = null;
                // A context document without a root matches nothing.
                if (context.DocumentElement != null)
                {
                    foreach (XmlElement candidate in context.DocumentElement.SelectNodes(_CONTEXT_ELEMENT_NODE))
                    {
                        // Compared with the element's full id; when several nodes match, the last
                        // one is used.
                        if (candidate.GetAttribute("id") == element.FullId)
                        {
                            elementContext = candidate;
                        }
                    }
                }
                if (elementContext != null)
                {
                    element.LoadContext(elementContext);
                }
                // Registration happens for every element, matched or not; RegisterElement receives
                // null when no node matched.
                element.RegisterElement(elementContext);
            }
        }

        private static XmlDocument CreateDocument()
        {
            XmlDocument document = new XmlDocument();
            // No resolver is set, so DTDs and external entities named by the parsed XML are not
            // fetched.
            document.XmlResolver = null;
            return document;
        }

        #endregion

        #region initialization

        /// <summary>
        /// Connects the ports, then initializes the elements not initialized yet (an element after
        /// the providers of its required ports and its registered dependencies) and post-initializes
        /// them.
        /// </summary>
        public void InitializeLoadedArchitectureElements()
        {
            InitializeElements();
            PostInitializeDynamicModules();
        }

        private void InitializeElements()
        {
            // Ports are connected first, so every element has its consumed fields set before any
            // Initialize runs.
            ConnectPorts();
            List<ArchitectureElement> toInitialize = new List<ArchitectureElement>(notInitialized);
            // The list is emptied before the pass, so elements loaded during an Initialize call
            // wait for the next pass.
            notInitialized.Clear();
            foreach (ArchitectureElement element in toInitialize)
            {
                // Every element of the batch is prepared before the first one is initialized.
                element.PrepareToInitialize();
            }
            List<ArchitectureElement> initialized = new List<ArchitectureElement>();
            while (toInitialize.Count > 0)
            {
                // Takes the first element none of whose dependencies or required providers is
                // still pending. Example: with [A, B] and A requiring a port of B, A is skipped, B
                // is initialized, then A. If every element waits on another (a cycle), the first
                // one is taken anyway, so the loop always ends.
                ArchitectureElement next = toInitialize.Find(e => !HasPendingDependency(e, toInitialize)) ?? toInitialize[0];
                toInitialize.Remove(next);
                next.Initialize();
                initialized.Add(next);
            }
            // Kept in initialization order, which post-initialization follows.
            notPostInitialized.AddRange(initialized);
        }

        private bool HasPendingDependency(ArchitectureElement element, List<ArchitectureElement> pending)
        {
            List<IArchitectureElement> dependencies;
            // Only dependencies within this batch block. An element already initialized, one that
            // is not an ArchitectureElement, or the element itself does not block.
            if (initializationDependencies.TryGetValue(element, out dependencies) && dependencies.Exists(d => d != element && pending.Contains(d as ArchitectureElement)))
            {
                return true;
            }
            foreach (string portId in element.RequiredPorts)
            {
                // The port is found the same way ConnectPorts finds it, so the ordering follows
                // the actual connections.
                IFunctionalPort port = FindConnectedPort(element, portId);
                if (port != null && port.Owner != element && pending.Contains(port.Owner as ArchitectureElement))
                {
                    return true;
                }
            }
            return false;
        }

        private IFunctionalPort FindConnectedPort(ArchitectureElement element, string portId)
        {
            IFunctionalPort port = null;
            // An explicit Connect wins over the search by id and type. If its target is not found,
            // no search is made.
            XmlElement connect = GetConnect(element, portId);
            if (connect != null)
            {
                port = FindProvidedPort(connect.GetAttribute("element"), connect.GetAttribute("providedPort"));
            }
            else
            {
                Module module = (Module)element.ArchitectureOwner;
                Type portType;
                // Without a registered type for the port, no implicit search is done.
                if (module.ConsumedPorts.ContainsKey(element.Id) && module.ConsumedPorts[element.Id].TryGetValue(portId, out portType))
                {
                    // The element's own module is moved to the front, and the other modules keep
                    // load order.
                    List<Module> searched = new List<Module>(modules);
                    searched.Remove(module);
                    searched.Insert(0, module);
                    foreach (Module candidate in searched)
                    {
                        foreach (KeyValuePair<string, Dictionary<string, IFunctionalPort>> provider in candidate.ProvidedPorts)
                        {
                            IFunctionalPort provided;
                            // The first match is kept. A provider whose element id equals the
                            // consumer's id is skipped in every module, and the port must be an
                            // instance of the consumed field type. Example: a consumer declared as
                            // IFoo takes port log from its own module only if that instance
                            // implements IFoo; otherwise the other modules are tried.
                            if (port == null && provider.Key != element.Id && provider.Value.TryGetValue(portId, out provided) && portType.IsInstanceOfType(provided))
                            {
                                port = provided;
                            }
                        }
                    }
                }
            }
            return port;
        }

        private XmlElement GetConnect(ArchitectureElement element, string portId)
        {
            XmlElement brickNode;
            if (connections.TryGetValue(element, out brickNode))
            {
                foreach (XmlElement connect in brickNode.SelectNodes(_CONNECT_NODE))
                {
                    // The first Connect that names this consumed port is used.
                    if (connect.GetAttribute("consumedPort") == portId)
                    {
                        return connect;
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// elementId is "moduleId#brickId" within the domain.
        /// </summary>
        private IFunctionalPort FindProvidedPort(string elementId, string portId)
        {
            foreach (Module module in modules)
            {
                foreach (KeyValuePair<string, Dictionary<string, IFunctionalPort>> provider in module.ProvidedPorts)
                {
                    IFunctionalPort port;
                    // The Connect's element attribute is matched against the module id, the
                    // separator and the brick id. The first module in load order that holds the
                    // port wins, and the result is null if none does.
                    if (module.Id + Strings._FULLIDENTIFIER_SEPARATOR + provider.Key == elementId && provider.Value.TryGetValue(portId, out port))
                    {
                        return port;
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// Connects every consumed port not connected yet whose provider is loaded.
        /// </summary>
        private void ConnectPorts()
        {
            foreach (Module module in modules)
            {
                foreach (ArchitectureElement element in module.Elements)
                {
                    // Elements that declare no consumed port are skipped.
                    if (!module.ConsumedPorts.ContainsKey(element.Id))
                    {
                        continue;
                    }
                    HashSet<string> connected;
                    if (!connectedPorts.TryGetValue(element, out connected))
                    {
                        connected = new HashSet<string>();
                        connectedPorts.Add(element, connected);
                    }
                    foreach (string portId in new List<string>(module.ConsumedPorts[element.Id].Keys))
                    {
                        // Ports already connected are skipped. An unresolved port stays
                        // unconnected and is tried again on the next pass, for example after
                        // dynamic modules are loaded.
                        IFunctionalPort port = connected.Contains(portId) ? null : FindConnectedPort(element, portId);
                        if (port != null)
                        {
                            element.SetConsumedPort(portId, port);
                            connected.Add(portId);
                            // When the provider releases, the id leaves the connected set, so a
                            // later pass can connect a new provider.
                            port.Releasing += delegate(IFunctionalPort released) { connected.Remove(portId); };
                        }
                    }
                }
            }
        }

        #endregion

        #region IModulesManager

        public void RegisterInitializationDependencies(IArchitectureElement architectureElement, List<IArchitectureElement> requiredInitializedElements)
        {
            // Copied, so later changes to the caller's list do not change the ordering; a new call
            // replaces the earlier list.
            initializationDependencies[architectureElement] = new List<IArchitectureElement>(requiredInitializedElements);
        }

        public void UnregisterInitializationDependencies(IArchitectureElement architectureElement)
        {
            initializationDependencies.Remove(architectureElement);
        }

        /// <summary>
        /// Releases the modules named, loads and initializes the new ones; PostInitializeDynamicModules
        /// then post-initializes them.
        /// </summary>
        public bool UpdateDynamicModules(List<string> modulesToUnload, string modulesToLoad, string modulesContext)
        {
            bool updated = false;
            // When the states manager refuses the function, nothing happens and false is returned.
            if (kernel.StatesManager.FunctionCanBeLaunched(Functions.ArchiLayer_UpdateDynamicModules))
            {
                // The condition is raised for the duration of the change and lowered in finally,
                // even when loading throws.
                kernel.StatesManager.ChangeCondition(Conditions.TOPOLOGY_CHANGE_REQUESTED, true);
                try
                {
                    if (modulesToUnload != null)
                    {
                        // Ids with no loaded module are ignored; updated becomes true only when a
                        // module is actually unloaded.
                        foreach (Module module in modules.FindAll(m => modulesToUnload.Contains(m.Id)))
                        {
                            UnloadModule(module);
                            updated = true;
                        }
                    }
                    if (!string.IsNullOrEmpty(modulesToLoad))
                    {
                        LoadDynamicModulesTopology(modulesToLoad, modulesContext, true);
                        // New elements are connected and initialized here, but they stay in
                        // notPostInitialized until PostInitializeDynamicModules runs.
                        InitializeElements();
                        updated = true;
                    }
                }
                finally
                {
                    kernel.StatesManager.ChangeCondition(Conditions.TOPOLOGY_CHANGE_REQUESTED, false);
                }
                if (updated)
                {
                    // Listeners are told only when a module was unloaded or loaded, and only after
                    // the condition is lowered.
                    kernel.NotifyArchitectureUpdated();
                }
            }
            return updated;
        }

        public void PostInitializeDynamicModules()
        {
            // The list is emptied before the calls, so elements added during a PostInitialize wait
            // for the next call.
            List<ArchitectureElement> toPostInitialize = new List<ArchitectureElement>(notPostInitialized);
            notPostInitialized.Clear();
            foreach (ArchitectureElement element in toPostInitialize)
            {
                element.PostInitialize();
            }
        }

        public void NotifyDomainInformationsListChanged(string domainId, List<string> addedInformations, List<string> removedInformations)
        {
            // Forwarded to every element of every module, in load order; the next two
            // notifications do the same.
            ForEachElement(e => e.NotifyDomainInformationsListChanged(domainId, addedInformations, removedInformations));
        }

        public void NotifyDomainAdded(string addedRemoteDomainId, List<string> addedRemoteDomainInformationsList)
        {
            ForEachElement(e => e.NotifyDomainAdded(addedRemoteDomainId, addedRemoteDomainInformationsList));
        }

        public void NotifyDomainRemoved(string removedRemoteDomainId)
        {
            ForEachElement(e => e.NotifyDomainRemoved(removedRemoteDomainId));
        }

        /// <summary>
        /// ModulesData / Module id / Element id version: each element's own data.
        /// </summary>
        public XmlDocument SaveModulesData()
        {
            XmlDocument data = CreateDocument();
            // LoadModulesData checks for this ModulesData root before it reads anything.
            XmlElement root = data.CreateElement(_MODULES_DATA_NODE);
            data.AppendChild(root);
            foreach (Module module in modules)
            {
                module.Save(root);
            }
            return data;
        }

        /// <summary>
        /// True once the data of every saved module found here is loaded.
        /// </summary>
        public bool LoadModulesData(XmlDocument modulesData)
        {
            XmlElement root = modulesData.DocumentElement;
            // Data without a ModulesData root is refused, and nothing is loaded.
            if (root == null || root.Name != _MODULES_DATA_NODE)
            {
                return false;
            }
            foreach (XmlElement moduleData in root.SelectNodes(_MODULE_NODE))
            {
                // A saved module that is no longer loaded is skipped, and a loaded module absent
                // from the data gets nothing.
                Module module = modules.Find(m => m.Id == moduleData.GetAttribute("id"));
                if (module != null)
                {
                    module.LoadData(moduleData);
                }
            }
            // PostLoadData runs for every element, including those that received no data.
            ForEachElement(e => e.PostLoadData());
            return true;
        }

        #endregion

        #region start, stop, release

        public void StartAllModules()
        {
            // Started in load order; StopAllModules uses the same order, not the reverse.
            ForEachElement(e => e.Start());
        }

        public void StopAllModules()
        {
            ForEachElement(e => e.Stop());
        }

        public void UnloadModules()
        {
            List<Module> toUnload = new List<Module>(modules);
            // The last loaded module is unloaded first.
            toUnload.Reverse();
            foreach (Module module in toUnload)
            {
                UnloadModule(module);
            }
        }

        private void UnloadModule(Module module)
        {
            List<ArchitectureElement> elements = new List<ArchitectureElement>(module.Elements);
            // Within a module, the last loaded element goes first.
            elements.Reverse();
            foreach (ArchitectureElement element in elements)
            {
                // Every element of the module gets BeforeRelease before any of them releases, so
                // no ports of the module have been released yet while these hooks run.
                element.BeforeRelease();
            }
            foreach (ArchitectureElement element in elements)
            {
                // Then each element releases, and its services and every entry of the manager's
                // tables keyed by it are removed.
                element.PrepareToRelease();
                kernel.ServicesManager.UnregisterServices(element);
                initializationDependencies.Remove(element);
                connections.Remove(element);
                connectedPorts.Remove(element);
                notInitialized.Remove(element);
                notPostInitialized.Remove(element);
            }
            module.Elements.Clear();
            modules.Remove(module);
        }

        private void ForEachElement(Action<ArchitectureElement> action)
        {
            // Both lists are copied, so an action that loads or unloads modules does not break the
            // iteration.
            foreach (Module module in new List<Module>(modules))
            {
                foreach (ArchitectureElement element in new List<ArchitectureElement>(module.Elements))
                {
                    action(element);
                }
            }
        }

        #endregion
    }
}
