/*
 * Gives each loaded element its identity, its owner module and the kernel, finds its ports by
 * reflection, and turns the kernel's life calls into protected hooks. Load must come first: it
 * stores the owner, kernel and id, runs Loading, then scans the fields. Provided ports made in
 * Loading are published to the owner, and consumed port fields are remembered by published id.
 * SetConsumedPort later writes a connected port into the remembered field and follows the port's
 * Initialized and Releasing events. PrepareToRelease undoes what Load and RegisterElement set up,
 * and Save and CheckDataCompatibility pair a version attribute with the element's data.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Xml;
using ArchitectureLayer.Architecture.Attributes;
using ArchitectureLayer.Architecture.Constants;

namespace ArchitectureLayer.Architecture
{
    /// <summary>
    /// Base of the elements a module loads. The element publishes the fields marked ProvidedPort
    /// and receives in the fields marked ConsumedPort the ports the modules manager connects; the
    /// life steps of the kernel come to the protected hooks.
    /// </summary>
    public abstract class ArchitectureElement : IArchitectureElement
    {
        /// <summary>
        /// Node and attribute names of the element's saved data. Module.LoadData looks for the same
        /// Element name and id attribute when it hands the data back.
        /// </summary>
        private const string _DATA_ELEMENT_NAME = "Element";
        private const string _DATA_ID_ATTRIBUTE = "id";
        private const string _DATA_VERSION_ATTRIBUTE = "version";

        /// <summary>
        /// Set by Load. Every member that uses it (RegisterElement, PrepareToRelease, the Brick
        /// helpers) needs Load to have run first.
        /// </summary>
        protected IKernel kernel;
        private IArchitectureElementOwner architectureOwner;
        private string id;
        private string dataFolderRelativePath;
        /// <summary>
        /// Consumed port fields by published port id, filled by Load. SetConsumedPort writes into
        /// these fields.
        /// </summary>
        private readonly Dictionary<string, FieldInfo> consumedPorts = new Dictionary<string, FieldInfo>();
        /// <summary>
        /// Provided ports by published id, filled by Load. Initialize and PrepareToRelease run over
        /// these ports.
        /// </summary>
        private readonly Dictionary<string, IFunctionalPort> providedPorts = new Dictionary<string, IFunctionalPort>();

        public IKernel Kernel
        {
            get { return kernel; }
        }

        public string Id
        {
            get { return id; }
        }

        public string FullId
        {
            // With an owner, this is the owner's FullId, the separator and this id. For an element
            // of a Module, the owner's FullId is the manager id plus the module id, so a brick's
            // full id chains the domain, module and brick ids.
            get { return architectureOwner == null ? id : architectureOwner.FullId + Strings._FULLIDENTIFIER_SEPARATOR + id; }
        }

        public IArchitectureElementOwner ArchitectureOwner
        {
            get { return architectureOwner; }
        }

        public string DataFolderRelativePath
        {
            get { return dataFolderRelativePath; }
        }

        public virtual Version ElementVersion
        {
            // The assembly version of the concrete element type, not of this base assembly.
            get { return GetType().Assembly.GetName().Version; }
        }

        public virtual Version DataCompatibilityVersion
        {
            // Defaults to the element version, so by default CheckDataCompatibility refuses data
            // saved by any older build of the element.
            get { return ElementVersion; }
        }

        /// <summary>
        /// Ports published by the element, by their published id.
        /// </summary>
        internal IDictionary<string, IFunctionalPort> ProvidedPorts
        {
            get { return providedPorts; }
        }

        /// <summary>
        /// Consumed ports marked InitializationRequired.Yes: their provider is initialized first.
        /// </summary>
        internal IEnumerable<string> RequiredPorts
        {
            get
            {
                foreach (KeyValuePair<string, FieldInfo> consumedPort in consumedPorts)
                {
                    // The attribute is never null here, since Load adds a field to consumedPorts
                    // only when it carries ConsumedPort.
                    ConsumedPort attribute = (ConsumedPort)Attribute.GetCustomAttribute(consumedPort.Value, typeof(ConsumedPort));
                    if (attribute.InitializationIsRequired)
                    {
                        yield return consumedPort.Key;
                    }
                }
            }
        }

        #region architecture element management function

        public void Load(IArchitectureElementOwner architectureElementOwner, IKernel kernelInstance, string architectureElementId, XmlDocument architectureElementConfiguration, string dtFolderRelativePath)
        {
            // Stored before Loading, so the hook can already use the kernel, the id and the owner.
            this.architectureOwner = architectureElementOwner;
            this.kernel = kernelInstance;
            this.id = architectureElementId;
            this.dataFolderRelativePath = dtFolderRelativePath;

            Loading(architectureElementConfiguration);

            // The ports are read after Loading, where the element creates its provided ports.
            for (Type type = GetType(); type != null; type = type.BaseType)
            {
                // The lookup uses DeclaredOnly on each type of the chain, from the concrete type
                // up. A search on the derived type alone does not return the private fields of
                // base classes; walking the chain reaches them too.
                foreach (FieldInfo field in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    ProvidedPort provided = (ProvidedPort)Attribute.GetCustomAttribute(field, typeof(ProvidedPort));
                    // A marked field that is still null after Loading fails the is test and is not
                    // published.
                    if (provided != null && field.GetValue(this) is IFunctionalPort)
                    {
                        IFunctionalPort port = (IFunctionalPort)field.GetValue(this);
                        port.Id = provided.PublishedPortId;
                        // When the same published id is seen twice, the later field (the one
                        // declared in the more basic type) replaces the earlier, both here and in
                        // the owner.
                        providedPorts[provided.PublishedPortId] = port;
                        architectureOwner.RegisterProvidedPort(id, provided.PublishedPortId, port);
                    }
                    ConsumedPort consumed = (ConsumedPort)Attribute.GetCustomAttribute(field, typeof(ConsumedPort));
                    // For consumed ports the first field found wins, which is that of the most
                    // derived type. Later duplicates are neither stored nor registered.
                    if (consumed != null && !consumedPorts.ContainsKey(consumed.PublishedPortId))
                    {
                        consumedPorts.Add(consumed.PublishedPortId, field);
                        // The field type is registered so that the modules manager matches a
                        // provider only if it is an instance of that type.
                        architectureOwner.RegisterConsumedPort(id, consumed.PublishedPortId, field.FieldType);
                    }
                }
            }
        }

        public virtual void BeforeRelease()
        {
        }

        public void Initialize()
        {
            // The element's own hook runs before its provided ports are initialized, so the ports
            // may rely on state the hook sets up.
            Initializing();
            foreach (IFunctionalPort port in providedPorts.Values)
            {
                port.Initialize();
            }
        }

        public void PostInitialize()
        {
            OnPostInitialize();
        }

        public void LoadData(XmlElement elementData)
        {
            LoadingData(elementData);
        }

        public virtual void PostLoadData()
        {
        }

        public void LoadContext(XmlElement elementContext)
        {
            OnLoadContext(elementContext);
        }

        /// <summary>
        /// Makes the element known to the elements provider under its full id.
        /// </summary>
        public virtual void RegisterElement(XmlNode elementContext)
        {
            // elementContext is null when no context node matched; this base does not use it.
            kernel.ElementsProvider.RegisterElement(FullId, this);
        }

        public virtual void PrepareToInitialize()
        {
        }

        public void PrepareToRelease()
        {
            // Mirror of Initialize: first the hook, then every provided port is released.
            Releasing();
            foreach (IFunctionalPort port in providedPorts.Values)
            {
                port.Release();
            }
            // Unregistered only when the provider still maps the full id to this element, so
            // another element registered under the same full id is left in place.
            if (kernel.ElementsProvider.GetElement(FullId) == this)
            {
                kernel.ElementsProvider.UnregisterElement(FullId);
            }
            // The owner's port tables lose this element's entries; the element's own dictionaries
            // keep theirs.
            architectureOwner.UnregisterProvidedPorts(id);
            architectureOwner.UnregisterConsumedPorts(id);
        }

        /// <summary>
        /// Adds under parentData an Element node holding the element's id, version and data.
        /// </summary>
        public void Save(XmlElement parentData)
        {
            // The node is created from the parent's owner document, so parentData must belong to a
            // document.
            XmlElement elementData = parentData.OwnerDocument.CreateElement(_DATA_ELEMENT_NAME);
            elementData.SetAttribute(_DATA_ID_ATTRIBUTE, id);
            // Written as DataCompatibilityVersion, the value CheckDataCompatibility later compares
            // against.
            elementData.SetAttribute(_DATA_VERSION_ATTRIBUTE, DataCompatibilityVersion.ToString());
            parentData.AppendChild(elementData);
            // The hook receives the node already appended, so it can reach the node's parents.
            Saving(elementData);
        }

        public void SetConsumedPort(string consumedPortId, IFunctionalPort functionalPort)
        {
            FieldInfo field;
            // An id this element never declared is ignored, and no handler is attached.
            if (consumedPorts.TryGetValue(consumedPortId, out field))
            {
                field.SetValue(this, functionalPort);
                // Handlers are added on every call, so connecting the same port again adds them
                // again.
                functionalPort.Initialized += delegate(IFunctionalPort port) { PortInitialized(consumedPortId, port); };
                functionalPort.Releasing += delegate(IFunctionalPort port)
                {
                    PortReleasing(consumedPortId, port);
                    // The field is cleared only if it still holds the releasing port, so a port
                    // set since then stays.
                    if (field.GetValue(this) == port)
                    {
                        field.SetValue(this, null);
                    }
                };
            }
        }

        public virtual void Start()
        {
        }

        public virtual void Stop()
        {
        }

        public void NotifyDomainInformationsListChanged(string domainId, List<string> addedInformations, List<string> removedInformations)
        {
            DomainInformationsListChanged(domainId, addedInformations, removedInformations);
        }

        public void NotifyDomainAdded(string addedRemoteDomainId, List<string> addedRemoteDomainInformationsList)
        {
            RemoteDomainAdded(addedRemoteDomainId, addedRemoteDomainInformationsList);
        }

        public void NotifyDomainRemoved(string removedRemoteDomainId)
        {
            RemoteDomainRemoved(removedRemoteDomainId);
        }

        /// <summary>
        /// Data saved by an element version older than DataCompatibilityVersion are refused.
        /// </summary>
        public virtual bool CheckDataCompatibility(XmlElement dataToCheck)
        {
            Version savedVersion;
            return Version.TryParse(dataToCheck.GetAttribute(_DATA_VERSION_ATTRIBUTE), out savedVersion) && savedVersion >= DataCompatibilityVersion;
        }

        #endregion

        #region hooks of the derived elements

        /// <summary>
        /// Provided port fields must be set here, because Load scans them right after this hook
        /// returns.
        /// </summary>
        protected virtual void Loading(XmlDocument architectureElementConfiguration)
        {
        }

        protected virtual void Initializing()
        {
        }

        protected virtual void OnPostInitialize()
        {
        }

        protected virtual void LoadingData(XmlElement dataElement)
        {
        }

        protected virtual void Releasing()
        {
        }

        protected virtual void Saving(XmlElement savedDataElement)
        {
        }

        /// <summary>
        /// Called before the field is cleared, so during the hook the consumed field still holds
        /// the port.
        /// </summary>
        protected virtual void PortReleasing(string consumedPortId, IFunctionalPort releasingFunctionalPort)
        {
        }

        protected virtual void PortInitialized(string consumedPortId, IFunctionalPort initializedFunctionalPort)
        {
        }

        protected virtual void DomainInformationsListChanged(string domainId, List<string> addedInformations, List<string> removedInformations)
        {
        }

        protected virtual void RemoteDomainAdded(string addedRemoteDomainId, List<string> addedRemoteDomainInformationsList)
        {
        }

        protected virtual void RemoteDomainRemoved(string removedRemoteDomainId)
        {
        }

        protected virtual void OnLoadContext(XmlElement elementContext)
        {
        }

        #endregion
    }

    /// <summary>
    /// Element of a module: the unit the kernel configuration names by its type.
    /// </summary>
    public abstract class Brick : ArchitectureElement
    {
        /// <summary>
        /// A reader of one of the brick's XML files (read through the files manager), checked against
        /// the schema: a validation error throws errorMessage with its cause. The file is read where it
        /// is, so no isolated-storage copy is made and isolatedStorageFile is null.
        /// </summary>
        protected System.Xml.XmlReader CheckAndUpdateModuleId(string moduleId, string filePath, string schemaPath, string errorMessage, out string isolatedStorageFile)
        {
            isolatedStorageFile = null;
            System.Xml.Schema.ValidationEventHandler onError = delegate(object sender, System.Xml.Schema.ValidationEventArgs e)
            {
                // Throwing inside the handler stops the read at the first validation error, with
                // the caller's message placed before the cause.
                throw new XmlException(errorMessage + " : " + e.Message);
            };
            // The file's content is read through the files manager and validated against the
            // single schema given.
            return Tools.Xml.Reading.CreateXmlReader(kernel.FilesManager.BuildStringReader(filePath), true, true, onError, new string[] { schemaPath });
        }

        protected void DeleteIsolatedStorageFile(string isolatedStorageFile)
        {
            kernel.FilesManager.DeleteIsolatedStorageFile(isolatedStorageFile);
        }
    }
}
