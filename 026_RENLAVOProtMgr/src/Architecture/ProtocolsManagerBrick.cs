using System;
using System.Collections.Generic;
using System.Xml;
using System.Xml.Schema;
using ArchitectureLayer.Architecture;
using ArchitectureLayer.Architecture.Shared;
using ArchitectureLayer.Architecture.Attributes;
using RENLAVO.ProtMgr.Communication;
using System.IO;
using System.Reflection;
using Tools.Xml;
using System.Text;

namespace RENLAVO.ProtMgr.Architecture
{
    /// <summary>
    /// Protocols brick.
    /// </summary>
    public class ProtocolsManagerBrick : Brick
    {
        #region Private Members

        uint i;

        /// <summary>
        /// Templated value for assembly have throw an exception.
        /// </summary>
        internal const string _EXCEPTION_ASSEMBLYGETTYPES = "Exception while trying to get types from assembly '%1' from file '%2' (%3)";

        /// <summary>
        /// Prefix used for data saving
        /// </summary>
        private const string SAVE_PREFIX = "protocol_";

        #endregion

        #region Public members

        /// <summary>
        /// Port to publish protocolsManagerBrick functionality.
        /// </summary>
        [ProvidedPort("ProtocolsManager")]
        public ProtocolsManagerPort protocolsManagerPort;

        #endregion

        #region Private fields

        /// <summary>
        /// Available physcial protocols.
        /// </summary>
        private readonly Dictionary<string, PhysicalProtocol> physicalProtocols;

        /// <summary>
        /// Available protocols.
        /// </summary>
        private readonly Dictionary<string, Protocol> protocols;

        /// <summary>
        /// active physical protocol
        /// </summary>
        private PhysicalProtocol workingPhysicalProtocol;

        /// <summary>
        /// active parent protocol
        /// </summary>
        private Protocol activeParentProtocol;

        /// <summary>
        /// The folder from wich protocols can be loaded.
        /// </summary>
        private string loadProtocolsFolder;

        /// <summary>
        /// Available protocols chains.
        /// </summary>
        private readonly Dictionary<string, ProtocolsChainModel> protocolsChains;

        /// <summary>
        /// lock counter.
        /// </summary>
        private uint protocolLockCpt;

        /// <summary>
        /// a flag used to ask for protocol release.
        /// </summary>
        private bool protocolReleaseRequest;

        /// <summary>
        /// last protocols error code.
        /// </summary>
        private string lastErrorCode;

        /// <summary>
        /// last protocols error.
        /// </summary>
        private string lastError;

        /// <summary>
        /// last protocols error description.
        /// </summary>
        private string lastErrorDescription;

        #endregion

        #region Constructor / Destructor

        /// <summary>
        /// Initializes a new instance of the <see cref="ProtocolsManagerBrick"/> class.
        /// </summary>
        public ProtocolsManagerBrick()
        {
            // The dictionaries are created empty here and are filled only in Initializing and by
            // chain changes.
            physicalProtocols = new Dictionary<string, PhysicalProtocol>();
            protocols = new Dictionary<string, Protocol>();
            protocolsChains = new Dictionary<string, ProtocolsChainModel>();
            loadProtocolsFolder = null;
            LastErrorCode = null;
            LastErrorDescription = string.Empty;
            timeoutOccured = false;
        }

        private bool timeoutOccured;
        public bool IsInTimeout { get { return timeoutOccured; } set { timeoutOccured = value;  } }
        #endregion

        #region Public Properties

        /// <summary>
        /// get or sets last protocols error code.
        /// </summary>
        public string LastErrorCode
        {
            get
            {
                return lastErrorCode;
            }
            set
            {
                lastErrorCode = value;
            }
        }

        /// <summary>
        /// get or sets last protocols error.
        /// </summary>
        public string LastError
        {
            get
            {
                return lastError;
            }
            set
            {
                lastError = value;
            }
        }

        /// <summary>
        /// get or sets last protocols error description.
        /// </summary>
        public string LastErrorDescription
        {
            get
            {
                return lastErrorDescription;
            }
            set
            {
                lastErrorDescription = value;
            }
        }

        /// <summary>
        /// Protocols load folder.
        /// </summary>
        public string LoadProtocolsFolder
        {
            get
            {
                return loadProtocolsFolder;
            }
        }

        #endregion

        #region Methods

        /// <summary>
        /// Gets the protocols from folder.
        /// </summary>
        /// <returns></returns>
        private IList<Protocol> GetProtocolsFromFolder()
        {
            List<Protocol> protocols = new List<Protocol>();

            if (Directory.Exists(loadProtocolsFolder))
            {
                DirectoryInfo dir = new DirectoryInfo(loadProtocolsFolder);

                foreach (FileInfo fi in dir.GetFiles("*.dll"))
                {
                    string f = String.Concat(fi.FullName);

                    //try to find assembly in appdomain
                    Assembly a = null;
                    foreach (var assembly in AppDomain.CurrentDomain.GetAssemblies())
                    {
                        string aLoc = "";
                        try
                        {
                            aLoc = assembly.Location;
                        }
                        catch (NotSupportedException) { }
                        if (aLoc.Equals(f))
                        {
                            a = assembly;
                            break;
                        }
                    }
                    //else load assembly
                    if (a == null)
                    {
                        // The signature is only checked for assemblies loaded here, not for ones
                        // found already in the domain.
                        a = Assembly.LoadFrom(f);
                        //verify assembly signature
                        if (CsUtils.CheckAssemblySignature(a) == false)
                        {
                            // A failed signature check ends the whole scan: files after this one
                            // are not examined, but protocols found in earlier files are still
                            // returned.
                            return protocols;
                        }
                    }
                    //try to find protocols
                    Type[] types;
                    try
                    {
                        types = a.GetTypes();
                    }
                    catch (ReflectionTypeLoadException e)
                    {
                        // The message is built by replacing %1, %2 and %3 in the template with the
                        // assembly name, the file path and the loader message; one bad assembly
                        // aborts the whole load.
                        throw new TypeLoadException(_EXCEPTION_ASSEMBLYGETTYPES.Replace("%1", a.ToString()).Replace("%2", f).Replace("%3", e.Message));
                    }
                    foreach (Type type in types)
                    {
                        // Both Protocol and PhysicalProtocol types are instantiated here, and the
                        // cast below treats every instance as a Protocol.
                        if ((typeof(Protocol).IsAssignableFrom(type)) || typeof(PhysicalProtocol).IsAssignableFrom(type))
                        {
                            if (!type.IsAbstract)
                            {
                                // Every concrete protocol type must have a constructor taking the
                                // kernel and this brick, in that order.
                                object[] ctorParams = new object[2];
                                ctorParams[0] = kernel;
                                ctorParams[1] = this;
                                object instance = a.CreateInstance(type.FullName, false, BindingFlags.Default, null, ctorParams, null, null);
                                protocols.Add(((Protocol)instance));
                            }
                        }
                    }
                }
            }

            return protocols;
        }

        /// <summary>
        /// Loads the protocols.
        /// </summary>
        private void LoadProtocols()
        {
            string lowerCaseId;

            foreach (Protocol oneProtocol in GetProtocolsFromFolder())
            {
                lowerCaseId = oneProtocol.Id.ToLower();
                // Ids are compared lowercased; when two protocols share an id regardless of case,
                // the first one found is kept and later ones are dropped.
                if (this.protocols.ContainsKey(lowerCaseId) == false)
                {
                    this.protocols.Add(lowerCaseId, oneProtocol);
                }
            }
        }

        /// <summary>
        /// add protocols chain(s).
        /// </summary>
        /// <param name="xmlProtocolsChains">xml data describing protocols chains to add</param>
        public void AddProtocolChains(string xmlProtocolsChains)
        {
            XmlReaderSettings itemXmlReaderSettings = null;
            // The schema path is resolved through kernel before the null test below, so the test
            // only guards the settings build.
            string xsdFile = kernel.GetFullAbsoluteDataPath(null, ".\\data\\Schemas\\DtmFmk\\DeviceDomain\\ProtocolsManager\\ProtocolsChains.xsd");

            if (kernel != null)
            {
                itemXmlReaderSettings = kernel.FilesManager.BuildXmlReaderSettings(xsdFile);
            }
            XmlReader xmlReader = XmlReader.Create(new StringReader(xmlProtocolsChains), itemXmlReaderSettings);

            List<string> chain = null;

            xmlReader.ReadToFollowing("Chains");
            // Each Chain element becomes one ordered list of protocol ids, read in document order.
            while (xmlReader.ReadToFollowing("Chain"))
            {
                chain = new List<string>();
                // ReadSubtree limits the Protocol search to the current Chain, so ids from the
                // next chain are not pulled into this one.
                XmlReader subReader = xmlReader.ReadSubtree();
                while (subReader.ReadToFollowing("Protocol"))
                {
                    string id = subReader.GetAttribute("id");
                    chain.Add(id);
                }
                AddOneProtocolsChain(chain);
            }
        }

        /// <summary>
        /// add one protocols chain.
        /// </summary>
        /// <param name="chain">descriptor of the protocols chain to add</param>
        private void AddOneProtocolsChain(IEnumerable<string> chain)
        {
            // The chain's physical protocol id must already be a key in protocols, so chains can
            // only be added after LoadProtocols.
            ProtocolsChainModel protChainModel = new ProtocolsChainModel(chain);
            PhysicalProtocol newPhysicalProt = (PhysicalProtocol)protocols[protChainModel.PhysicalProtocol];
            // Both dictionaries are keyed by the lowercased physical protocol id; adding a second
            // chain with the same physical protocol throws because Add rejects duplicate keys.
            physicalProtocols.Add(newPhysicalProt.Id.ToLower(), newPhysicalProt);
            protocolsChains.Add(newPhysicalProt.Id.ToLower(), protChainModel);
        }

        /// <summary>
        /// remove protocols chain(s).
        /// </summary>
        /// <param name="xmlProtocolsChains">xml data describing protocols chains to remove</param>
        public void RemoveProtocolChains(string xmlProtocolsChains)
        {
            string xsdFile = kernel.GetFullAbsoluteDataPath(null, ".\\data\\Schemas\\DtmFmk\\DeviceDomain\\ProtocolsManager\\ChainsToRemove.xsd");
            XmlReaderSettings itemXmlReaderSettings = kernel.FilesManager.BuildXmlReaderSettings(xsdFile);
            XmlReader xmlReader = XmlReader.Create(new StringReader(xmlProtocolsChains), itemXmlReaderSettings);

            xmlReader.ReadToFollowing("ChainsToRemove");
            while (xmlReader.ReadToFollowing("Chain"))
            {
                // Chains are removed by their physical protocol id only, the same key
                // AddOneProtocolsChain used.
                string lastProtocol = xmlReader.GetAttribute("physProtocolId");
                RemoveOneProtocolChain(lastProtocol);
            }
        }

        /// <summary>
        /// remove one protocols chain.
        /// </summary>
        /// <param name="lastProtocol">last protocol of the chain to be removed</param>
        private void RemoveOneProtocolChain(string lastProtocol)
        {
            // Lowercased to match the keys written by AddOneProtocolsChain; removing an unknown id
            // does nothing.
            lastProtocol = lastProtocol.ToLower();
            physicalProtocols.Remove(lastProtocol);
            protocolsChains.Remove(lastProtocol);
        }

        /// <summary>
        /// Gets the active physical protocol.
        /// </summary>
        /// <returns>working physical protocol name</returns>
        public string GetWorkingPhysicalProtocol()
        {
            if (workingPhysicalProtocol != null)
            {
                return workingPhysicalProtocol.Id;
            }
            return null;
        }

        /// <summary>
        /// get physical protocols list.
        /// </summary>
        /// <returns>physical protocols names list</returns>
        public ICollection<string> GetPhysicalProtocolsList()
        {
            return physicalProtocols.Keys;
        }

        /// <summary>
        /// Sets the working physical protocol.
        /// </summary>
        /// <param name="physicalProtocolId">working physical protocol name</param>
        /// <returns>state of the operation</returns>
        public bool SetWorkingPhysicalProtocol(string physicalProtocolId)
        {
            bool ok = false;
            // When the active parent and the physical protocol differ, the default connection of
            // the current physical protocol is closed before switching.
            if (activeParentProtocol != workingPhysicalProtocol)
            {
                workingPhysicalProtocol.CloseDefaultConnection();
            }

            // A null or empty id deselects everything, after which Connect, Disconnect and Abort
            // have no active protocol to use.
            if ((physicalProtocolId == null) || (physicalProtocolId == string.Empty))
            {
                activeParentProtocol = null;
                workingPhysicalProtocol = null;
                ok = true;
            }
            else
            {
                physicalProtocolId = physicalProtocolId.ToLower();
                if (physicalProtocols.ContainsKey(physicalProtocolId))
                {
                    ok = true;
                }
                else
                {
                    return false;
                }
                // Switching protocols clears any pending release request so that LockProtocol
                // succeeds again.
                protocolReleaseRequest = false;
                ProtocolsChainModel protChainModel = protocolsChains[physicalProtocolId];
                // The chain is linked against the full protocols dictionary each time it is
                // selected, so the top protocol forwards to the right sub protocols.
                protChainModel.LinkProtocols(protocols);
                workingPhysicalProtocol = physicalProtocols[physicalProtocolId];
                // The active parent is the top protocol of the chain, while the working physical
                // protocol is the bottom link; requests enter at the top.
                activeParentProtocol = protocols[protChainModel.TopProtocol];
            }

            return ok;
        }

        /// <summary>
        /// Gets the active protocol.
        /// </summary>
        /// <returns></returns>
        public string GetActiveProtocol()
        {
            if (activeParentProtocol != null)
            {
                return activeParentProtocol.Id;
            }
            return null;
        }

        /// <summary>
        /// Executes the communication service.
        /// </summary>
        /// <param name="serviceId">The service id.</param>
        /// <param name="arguments">The arguments.</param>
        /// <returns></returns>
        public object[] ExecuteCommunicationService(string serviceId, params object[] arguments)
        {
            i++;
            object[] retValues = null;
            if (activeParentProtocol != null)
            {
                // A refused lock, after a release request was accepted, makes this return null
                // without calling the protocol.
                if (LockProtocol())
                {
                    try
                    {
                        retValues = activeParentProtocol.ExecuteCommunicationRequest(serviceId, arguments);
                    }
                    finally
                    {
                        // Released in finally so a throwing request does not leave the counter
                        // raised, which would keep RequestToReleaseProtocol refusing for good.
                        ReleaseProtocolLock();
                    }
                }
            }
            return retValues;
        }

        /// <summary>
        /// Executes the physical request.
        /// </summary>
        /// <param name="serviceId">The service id.</param>
        /// <param name="arguments">The arguments.</param>
        /// <returns></returns>
        public object[] ExecutePhysicalRequest(string serviceId, params object[] arguments)
        {
            // Goes straight to the physical link without taking the protocol lock.
            return workingPhysicalProtocol.ExecuteCommunicationRequest(serviceId, arguments);
        }

        /// <summary>
        /// Connects the specified for physical request.
        /// </summary>
        /// <param name="isPhysicalRequest">if set to <c>true</c> [is physical request].</param>
        /// <param name="arguments">The arguments.</param>
        /// <returns></returns>
        public object[] Connect(bool isPhysicalRequest, params object[] arguments)
        {
            // All connection operations and the lock counter synchronise on this instance, so a
            // connect and a lock change never interleave.
            lock (this)
            {
                object[] retValues = null;
                // While the timeout flag is set, connect attempts are skipped and null is
                // returned; only SetTimeoutFlag clears it.
                if (!this.IsInTimeout)
                {
                    if (isPhysicalRequest)
                    {
                        // A physical request connects only the last sub protocol of the active
                        // chain, not the whole chain.
                        retValues = activeParentProtocol.GetLastSubProtocol().Connect(arguments);
                    }
                    else
                    {
                        retValues = activeParentProtocol.Connect(arguments);
                    }

                }
                return retValues;
            }
        }

        /// <summary>
        /// Connect the protocol using the specified arguments.
        /// </summary>
        /// <param name="arguments">The arguments.</param>
        /// <returns></returns>
        public object[] Connect(params object[] arguments)
        {
            lock (this)
            {
                object[] retValues = null;
                if (!this.IsInTimeout)
                {
                    retValues = activeParentProtocol.Connect(arguments);
                }
                return retValues;
            }
        }

        /// <summary>
        /// Disconnect specified for physical request.
        /// </summary>
        /// <param name="isPhysicalRequest">if set to <c>true</c> [is physical request].</param>
        /// <param name="arguments">The arguments.</param>
        /// <returns></returns>
        public object[] Disconnect(bool isPhysicalRequest, params object[] arguments)
        {
            lock (this)
            {
                object[] retValues = null;
                // Disconnect is not gated by the timeout flag, so a link can still be closed
                // during a timeout.
                if (isPhysicalRequest)
                {
                    retValues = activeParentProtocol.GetLastSubProtocol().Disconnect(arguments);
                }
                else
                {
                    retValues = activeParentProtocol.Disconnect(arguments);
                }
                return retValues;
            }
        }

        /// <summary>
        /// Disconnect the protocol with the specified disconnection arguments.
        /// </summary>
        /// <param name="arguments">The arguments.</param>
        /// <returns></returns>
        public object[] Disconnect(params object[] arguments)
        {
            lock (this)
            {
                return activeParentProtocol.Disconnect(arguments);
            }
        }

        /// <summary>
        /// abort all the pending operations for the working protocol instance.
        /// </summary>
        /// <param name="arguments">The arguments.</param>
        public void Abort(params object[] arguments)
        {
            lock (this)
            {
                activeParentProtocol.Abort(arguments);
            }
        }

        /// <summary>
        /// See ProtocolManager design for more details.
        /// </summary>
        /// <param name="architectureElementConfiguration">table containing the Brick configuration.</param>
        protected override void Loading(XmlDocument architectureElementConfiguration)
        {
            string configFilePath = ".\\data\\Schemas\\DtmFmk\\DeviceDomain\\ProtocolsManager\\ProtocolsManagerConfig.xsd";

            string schemaModulesConfigPath = ".\\data\\Schemas\\CommonFmk\\ArchitectureLayer\\modules.config.xsd";
            string BrickDefinitionTag = "BrickDefinition";
            string LoadProtocolFolderTag = "LoadProtocolFolder";
            string foldeNodeName = "folder";

            //Port creation
            protocolsManagerPort = new ProtocolsManagerPort(this);

            //Schema Validation
            if (!Kernel.FilesManager.DataFolderZipped)
            {
                // Validation is skipped when the data folder is zipped, so the configuration is
                // then loaded without a schema check.
                architectureElementConfiguration.Schemas.Add(null, Kernel.GetFullAbsoluteDataPath(null, schemaModulesConfigPath));
                architectureElementConfiguration.Schemas.Add(null, Kernel.GetFullAbsoluteDataPath(null, configFilePath));
                // The handler throws, so the first validation error aborts loading.
                architectureElementConfiguration.Validate(new ValidationEventHandler(_OnSchemaValidationFailed));
            }

            //Element Load
            foreach (XmlNode node in architectureElementConfiguration.ChildNodes)
            {
                if (node.Name == BrickDefinitionTag)
                {
                    foreach (XmlNode subNode in node.ChildNodes)
                    {
                        if (subNode.Name == LoadProtocolFolderTag)
                        {
                            // Only the first LoadProtocolFolder element of the first
                            // BrickDefinition is read; if none is found the folder stays null and
                            // no protocols are loaded.
                            string protocolsFolder = subNode.Attributes[foldeNodeName].Value;

                            //Set the exe path as the loadProtocolsFolder if only relative path is given.
                            loadProtocolsFolder = kernel.GetFullAbsoluteBinPath(protocolsFolder);
                            return;
                        }
                    }
                    return;
                }
            }
        }

        /// <summary>
        /// See ProtocolManager design for more details.
        /// </summary>
        protected override void Initializing()
        {
            //load protocols
            LoadProtocols();
            string protocolsChains = LoadProtocolChainsFromDB();
            //load protocols chains
            AddProtocolChains(protocolsChains);
            //the first chain's physical protocol is the working one
            foreach (string physicalProtocolId in physicalProtocols.Keys)
            {
                SetWorkingPhysicalProtocol(physicalProtocolId);
                break;
            }
            ApplyLoadedData();
            // Tells LoadingData that saved data arriving from now on can be applied immediately.
            initialised = true;
        }

        /// <summary>
        /// Applies the loaded data.
        /// </summary>
        private void ApplyLoadedData()
        {
            int prefixLength = SAVE_PREFIX.Length;
            if (loadedData != null)
            {
                foreach (XmlElement oneElmt in loadedData.ChildNodes)
                {
                    string saveKey = oneElmt.Name;
                    if (saveKey.StartsWith(SAVE_PREFIX))
                    {
                        // Substring keeps only the part after SAVE_PREFIX: with the 9-character
                        // prefix, "protocol_serial" becomes "serial", which must match the
                        // lowercase key in protocols for the data to be applied.
                        saveKey = saveKey.Substring(prefixLength, saveKey.Length - prefixLength).ToLower();
                        // Saved entries whose protocol is no longer loaded are skipped without
                        // error.
                        if(protocols.ContainsKey(saveKey))
                        {
                            protocols[saveKey].LoadSavedData(oneElmt.InnerText);
                        }
                    }
                }
                // Cleared so the same saved data is not applied a second time when Initializing
                // and LoadingData both run.
                loadedData = null;
            }
        }

        /// <summary>
        /// Loads the protocols chains from the database.
        /// </summary>
        /// <returns></returns>
        private string LoadProtocolChainsFromDB()
        {
            return this.kernel.ReadPS3DBValue("Protocols\\Chains");
        }

        /// <summary>
        /// loaded data.
        /// </summary>
        private XmlElement loadedData;

        /// <summary>
        /// True if Initializing has been called
        /// </summary>
        private bool initialised;

        /// <summary>
        /// See ProtocolManager design for more details.
        /// </summary>
        /// <param name="dataElement">table of saved data.</param>
        protected override void LoadingData(XmlElement dataElement)
        {
            // Stays null when no "ProtocolManager" element exists, which makes ApplyLoadedData a
            // no-op.
            XmlElement internalData = null;

            //Looking for data saved by the protocol manager
            foreach (XmlElement oneSubElmt in dataElement.ChildNodes)
            {
                //element found
                if (oneSubElmt.Name == "ProtocolManager")
                {
                    internalData = oneSubElmt;
                    break;
                }
            }

            // Kept even before initialisation, because the protocols it targets only exist after
            // Initializing has loaded them; ApplyLoadedData then consumes it.
            loadedData = internalData;
            // If Initializing already ran, the protocols are present and the data is applied at
            // once; otherwise Initializing applies it later.
            if (initialised)
            {
                ApplyLoadedData();
            }
        }

        /// <summary>
        /// See ProtocolManager design for more details.
        /// </summary>
        protected override void Releasing()
        {
        }

        /// <summary>
        /// See ProtocolManager design for more details.
        /// </summary>
        /// <param name="savedDataElement">table of saved data.</param>
        protected override void Saving(XmlElement savedDataElement)
        {
            string dataToSave;

            XmlDocument xmlDoc = savedDataElement.OwnerDocument;
            XmlElement parentXmlElement = xmlDoc.CreateElement("ProtocolManager");
            // A single "ProtocolManager" element holds one child per loaded protocol, which is the
            // element LoadingData looks for on reload.
            savedDataElement.AppendChild(parentXmlElement); ;

            foreach (Protocol protocol in protocols.Values)
            {
                dataToSave = protocol.GetDataToSave();

                // The element name is SAVE_PREFIX plus the protocol id as written, not lowercased;
                // ApplyLoadedData strips the prefix and looks the rest up in the lowercase-keyed
                // dictionary.
                XmlElement xmlElmt = xmlDoc.CreateElement(SAVE_PREFIX + protocol.Id);
                xmlElmt.InnerText = dataToSave;
                parentXmlElement.AppendChild(xmlElmt);
            }

        }

        /// <summary>
        /// See ProtocolManager design for more details.
        /// </summary>
        /// <param name="consumedPortId">The consumed port id.</param>
        /// <param name="releasingFunctionalPort">The releasing functional port.</param>
        protected override void PortReleasing(string consumedPortId, IFunctionalPort releasingFunctionalPort)
        {
        }

        /// <summary>
        /// See ProtocolManager design for more details.
        /// </summary>
        /// <param name="domainId">The domain id.</param>
        /// <param name="addedInformations">The added informations.</param>
        /// <param name="removedInformations">The removed informations.</param>
        protected override void DomainInformationsListChanged(string domainId, List<string> addedInformations, List<string> removedInformations)
        {
        }

        /// <summary>
        /// See ProtocolManager design for more details.
        /// </summary>
        /// <param name="addedRemoteDomainId">The added remote domain id.</param>
        /// <param name="addedRemoteDomainInformationsList">The added remote domain informations list.</param>
        protected override void RemoteDomainAdded(string addedRemoteDomainId, List<string> addedRemoteDomainInformationsList)
        {
        }

        /// <summary>
        /// See ProtocolManager design for more details.
        /// </summary>
        /// <param name="removedRemoteDomainId">The removed remote domain id.</param>
        protected override void RemoteDomainRemoved(string removedRemoteDomainId)
        {
        }

        /// <summary>
        /// See ProtocolManager design for more details.
        /// </summary>
        public override void BeforeRelease()
        {
        }

        /// <summary>
        /// See ProtocolManager design for more details.
        /// </summary>
        public override void Start()
        {
        }

        /// <summary>
        /// See ProtocolManager design for more details.
        /// </summary>
        public override void Stop()
        {
        }

        /// <summary>
        /// See ProtocolManager design for more details.
        /// </summary>
        /// <param name="architectureElementConfiguration">The architecture element configuration.</param>
        protected override void OnLoadContext(XmlElement architectureElementConfiguration)
        {
        }

        /// <summary>
        /// See ProtocolManager design for more details.
        /// </summary>
        /// <param name="consumedPortId">The consumed port id.</param>
        /// <param name="initializedFunctionalPort">The initialized functional port.</param>
        protected override void PortInitialized(string consumedPortId, IFunctionalPort initializedFunctionalPort)
        {
        }

        /// <summary>
        /// Manages code errors on parsing failed.
        /// </summary>
        /// <param name="sender">The object sender.</param>
        /// <param name="e">The XML validation exceptions.</param>
        private static void _OnSchemaValidationFailed(object sender, ValidationEventArgs e)
        {
            // Throwing from the handler turns any validation warning or error into a load failure.
            throw new XmlSchemaValidationException("Error occurred while parsing XML buffer : " + e.Exception);
        }

        #region Protocol utilities (lock and releasing)

        /// <summary>
        /// tries to lock the active protocol.
        /// </summary>
        /// <returns>the state of the lock</returns>
        public bool LockProtocol()
        {
            bool locked;
            lock (this)
            {
                // Once a release request has been accepted, no new lock is granted until
                // SetWorkingPhysicalProtocol clears the request.
                if (!protocolReleaseRequest)
                {
                    protocolLockCpt++;
                }

                locked = !protocolReleaseRequest;
            }
            return locked;
        }

        /// <summary>
        /// Releases the protocol lock.
        /// </summary>
        public void ReleaseProtocolLock()
        {
            lock (this)
            {
                // The counter never goes below zero, so an extra release does nothing.
                if (protocolLockCpt > 0)
                {
                    protocolLockCpt--;
                }
            }
        }

        /// <summary>
        /// request to release the active protocol.
        /// </summary>
        /// <returns>the state of the request</returns>
        public bool RequestToReleaseProtocol()
        {
            bool releasable;
            lock (this)
            {
                // A release is granted only when no lock is held; while any request is in flight,
                // the caller is refused and must retry.
                if (protocolLockCpt == 0)
                {
                    protocolReleaseRequest = true;
                    releasable = true;
                }
                else
                {
                    releasable = false;
                }
            }
            return releasable;
        }

        #endregion

        #region Get last error methods

        /// <summary>
        /// Gets the last error code.
        /// </summary>
        /// <returns>
        /// protocols last error code
        /// </returns>
        public string GetLastErrorCode()
        {
            return lastErrorCode;
        }

        /// <summary>
        /// Gets the last error.
        /// </summary>
        /// <returns></returns>
        public string GetLastError()
        {
            return lastError;
        }

        /// <summary>
        /// Gets the last error description.
        /// </summary>
        /// <returns>
        /// protocols last error description
        /// </returns>
        public string GetLastErrorDescription()
        {
            return lastErrorDescription;
        }

        #endregion

        #region Get or set structured connection info

        /// <summary>
        /// sets the user structured connection information.
        /// </summary>
        /// <param name="connectionInfoBuffer">all the protocol manager connection information.</param>
        public void SetUserConnectionInfo(string connectionInfoBuffer)
        {
            // The buffer's first element must carry a protocolId attribute; it is lowercased to
            // match the physicalProtocols keys, and an unknown id throws KeyNotFoundException.
            XmlReader reader = Reading.CreateXmlReader(connectionInfoBuffer, true, true, true, new string[0]);
            reader.Read();
            string protocolId = reader.GetAttribute("protocolId");
            protocolId = protocolId.ToLower();
            // Returns from the attribute to the element so the protocol reads the whole element.
            reader.MoveToElement();
            physicalProtocols[protocolId].SetUserConnectionInfo(reader);
        }

        /// <summary>
        /// Retrieves the user connection information.
        /// </summary>
        /// <returns>
        /// all the protocol manager connection information.
        /// </returns>
        public string GetUserConnectionInfoAsString()
        {
            StringBuilder buffer = new StringBuilder();
            XmlWriter xmlWriter = Writing.CreateXmlWriter(true, true, buffer);
            Writing.StartBuffer(xmlWriter, "UserConnectionInfo", null, new KeyValuePair<string, string>[0]);
            string internalBuffer = null;

            foreach (PhysicalProtocol protocol in physicalProtocols.Values)
            {
                internalBuffer = protocol.GetUserConnectionInfoAsXml();
                xmlWriter.WriteStartElement("Protocol");
                xmlWriter.WriteAttributeString("id", protocol.Id);
                // Each protocol's XML is written raw inside its Protocol element, so it must
                // already be well-formed XML.
                xmlWriter.WriteRaw(internalBuffer);
                xmlWriter.WriteEndElement();
            }

            Writing.CloseBuffer(xmlWriter);
            return buffer.ToString();
        }
        /// <summary>
        /// Retrieves the user connection information.
        /// </summary>
        /// <returns>
        /// all the working physical protocol manager connection information.
        /// </returns>
        public object[] GetUserConnectionInfoAsObjects()
        {
            // Reports only the working physical protocol, unlike the string form which covers
            // every physical protocol.
            return workingPhysicalProtocol.GetUserConnectionInfoAsObjects();
        }
        #endregion

        #endregion
    }
}
