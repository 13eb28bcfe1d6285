/*
 * Acts as the architecture kernel: it builds the module, service and information managers, loads
 * the module topology from kernel.config and kernel.context, and exposes those managers plus path
 * and product-database helpers to the rest of the layer. The constructor starts the message
 * executor and subscribes to the states manager. Every public operation first asks the states
 * manager whether it may run and raises a matching condition around its work. The
 * StartingArchitecture and StoppingArchitecture callbacks start or stop the modules and toggle
 * notifications. PrepareToRelease unloads the modules, releases the managers and ends with
 * Dispose, after which the instance holds no managers.
 */
using System;
using System.Reflection;   
using System.Xml;
using System.Windows.Forms;
using System.IO;
using System.Collections.Generic;//Dictionnary class
using System.Text;

using KernelInterfaces;
using KernelInterfaces.Architecture;
using ArchitectureLayer.Architecture.States;
using ArchitectureLayer.Services;
using CyberSecurityCodeSignVerifier;
using ArchitectureLayer.Informations;
using KernelInterfaces.Techno;
using CommonTools.IO;
using ArchitectureLayer.Architecture.ElementsProvider;
using ArchitectureLayer.Messages;
using ArchitectureLayer.Languages;
using ProductDatabaseAccess;

namespace ArchitectureLayer.Architecture
{
    /// <summary>
    /// Expected call order is construction, Initialize or InitializeFromData, then any saves or
    /// loads, then PrepareToRelease; the manager fields stay null outside the span between
    /// DoInitialize and release.
    /// </summary>
    sealed public class Kernel : IKernel, IArchiLayer, IDisposable
    {
        public string DomainId
        {
            // Reads modulesManager.Id, so it needs a successful DoInitialize and fails once
            // release has nulled modulesManager.
            get { return modulesManager.Id; }
        }

        // --- Thread safe objects ---
        public readonly ElementsProvider.ElementsProvider elementsProvider = new ElementsProvider.ElementsProvider();

        // --- Managers ---
        private StatesManager               statesManager;
        private ServicesManager             servicesManager;
        private InformationsManager         informationsManager;
        private CyberSecuritySignVerifier   _cyberSecuritySignVerifier;
        private ModulesManager              modulesManager;
        private FilesManager                _filesManager;
        private MessageExecutor             kernelMessagesExecutor;
        private ProductDataBaseAccess       ps3DataBase;
        private string                      applicationId;

        /// <summary>
        /// Adds up the wall-clock time of every DoInitialize call, including failed ones, since the
        /// addition runs after the try/catch.
        /// </summary>
        private TimeSpan totalDuration = TimeSpan.Zero;

        // --- Internal Constants ---
        private const string _KERNEL_CONFIGURATION_FILE_ID = "kernel.config";
        private const string _KERNEL_CONTEXT_FILE_ID = "kernel.context";

        // --- Exception messages ---
        private const string SaveRequest = "SaveRequest";
        private const string _EXCEPTION_INITIALIZING = "Kernel error while initializing : %1";
        private const string _EXCEPTION_PREPARINGTORELEASE = "Kernel error while preparing to release : %1";
        private const string _EXCEPTION_SAVING = "Kernel error while saving : %1";

        /// <summary>
        /// Stays empty until SetSystemTag is called; the setter stores whatever it gets, null
        /// included.
        /// </summary>
        private string systemTag = string.Empty;

        public string SystemTag
        {
            get { return systemTag; }
        }

        /// <summary>
        /// Stays null unless kernel.config's StaticTopology node carries a non-empty
        /// moduleIdUpdateRequired attribute, so callers can tell "not configured" from an explicit
        /// false.
        /// </summary>
        private bool? moduleIdUpdateRequired = null;
        public bool? ModuleIdUpdateRequired
        {
            get { return moduleIdUpdateRequired; }
        }

        public UserLevel UserLevel
        {
            get;
            set;
        }

        public IMessageExecutor MessageExecutor
        {
            get { return this.kernelMessagesExecutor; }
        }

        public ElementsProvider.ElementsProvider ElementsProvider
        {
            get { return this.elementsProvider; }
        }

        /// <summary>
        /// The message executor starts here, before any initialization, which is why a failed
        /// InitializeFromData and PrepareToRelease must both stop it. The state events are hooked
        /// now so the start and stop callbacks fire for any later state change.
        /// </summary>
        public Kernel()
        {
            this.ps3DataBase = new ProductDataBaseAccess();
            this.statesManager = new StatesManager();

            this.kernelMessagesExecutor = new MessageExecutor();
            this.kernelMessagesExecutor.Start();

            this.statesManager.StartingArchitecture += new IStartingHandler(StatesManager_StartingArchitecture);
            this.statesManager.StoppingArchitecture += new IStoppingHandler(StatesManager_StoppingArchitecture);
        }

        /// <summary>
        /// Attached only while the architecture is started; the exception is turned into an
        /// inner-to-outer message chain and reported as a fatal error through the services manager.
        /// </summary>
        private void CurrentDomain_UnhandledException(object sender, UnhandledExceptionEventArgs e)
        {
            servicesManager.NotifyError(ErrorLevel.FatalError, GetExceptionMessage((Exception)e.ExceptionObject));
        }

        #region IKernel Members

        CyberSecurityCodeSignVerifier.ICyberSecuritySignVerifier IKernel.CyberSecuritySignVerifier
        {
            get { return _cyberSecuritySignVerifier; }
        }

        /// <summary>
        /// The INITIALIZATION_REQUESTED condition brackets DoInitialize. Translations and the
        /// predefined topology are handled even when DoInitialize returned false. Exceptions from
        /// lowering the condition or from loading the predefined topology are swallowed, so the
        /// returned value reflects DoInitialize alone.
        /// </summary>
        bool IArchiLayer.Initialize(ITechnoLayer technoLayer, IRemoteInformationProvider remoteInfoProvider, string appId, IFilesManager filesManager)
        {
            bool result = false;
            
            if (this.statesManager.FunctionCanBeLaunched(Functions.ArchiLayer_Initialize))
            {
                this.statesManager.ChangeCondition(Conditions.INITIALIZATION_REQUESTED, true);

                result = DoInitialize(technoLayer, remoteInfoProvider, null, appId, filesManager);

                ActivateTranslations();

                try
                {
                    this.statesManager.ChangeCondition(Conditions.INITIALIZATION_REQUESTED, false);

                    LoadPredefinedTopology();
                }
                catch (Exception)
                {
                }
            }

            return result;
        }

        /// <summary>
        /// Unlike Initialize, the stored data is passed to DoInitialize, and the follow-up steps
        /// run only on success. On failure the INITIALIZATION_REQUESTED condition is left raised.
        /// </summary>
        bool IArchiLayer.InitializeFromData(ITechnoLayer technoLayer, IRemoteInformationProvider remoteInfoProvider, string storedData, string appId, IFilesManager filesManager)
        {
            bool result = false;

             if (this.statesManager.FunctionCanBeLaunched(Functions.ArchiLayer_Initialize))
            {
                this.statesManager.ChangeCondition(Conditions.INITIALIZATION_REQUESTED, true);

                result = DoInitialize(technoLayer, remoteInfoProvider, storedData, appId, filesManager);

                if (result)
                {
                    ActivateTranslations();

                    this.statesManager.ChangeCondition(Conditions.INITIALIZATION_REQUESTED, false);

                    LoadPredefinedTopology();
                }
                else
                {
                    // A kernel whose saved data did not load can't be released (PrepareToRelease isn't allowed while
                    // its initialization is requested): its message executor's thread stops here, or it would keep the
                    // host's process alive.
                    this.kernelMessagesExecutor.Stop();
                }
            }

            return result;
        }

        /// <summary>
        /// Activates translations only when exactly one ILanguagesManager is registered; with none
        /// or several, no manager is activated.
        /// </summary>
        private void ActivateTranslations()
        {
            IList<ILanguagesManager> languagesManagers = this.elementsProvider.GetElements<ILanguagesManager>();

            if (languagesManagers.Count == 1)
            {
                languagesManagers[0].Activate();
            }
        }

        /// <summary>
        /// The executor stops first so no message is handled during teardown. RELEASE_REQUESTED is
        /// raised while DoPrepareToRelease runs and lowered afterward. Dispose then drops every
        /// reference, so the kernel cannot be initialized again.
        /// </summary>
        void IArchiLayer.PrepareToRelease()
        {
            if (this.statesManager.FunctionCanBeLaunched(Functions.ArchiLayer_PrepareToRelease))
            {
                this.kernelMessagesExecutor.Stop();

                this.statesManager.ChangeCondition(Conditions.RELEASE_REQUESTED, true);

                //See DoPrepareToRelease for the behaviors on Release & not Managers release.

                DoPrepareToRelease();

                this.statesManager.ChangeCondition(Conditions.RELEASE_REQUESTED, false);

                Dispose();
            }
        }

        string IArchiLayer.GetDataToSave()
        {
            string result = string.Empty;

            if (this.statesManager.FunctionCanBeLaunched(Functions.ArchiLayer_GetDataToSave))
            {
                // Saving requires CheckOperationAllowed to answer with a first element of true; any
                // other answer (null, empty, or the not-supported result of a missing service)
                // returns an empty string and the save state is never entered.
                object[] saveAllowedAnswer = servicesManager.ExecuteInternalService("CheckOperationAllowed", SaveRequest);

                if ((saveAllowedAnswer != null) && (saveAllowedAnswer.Length > 0) && (saveAllowedAnswer[0] is bool) && ((bool)saveAllowedAnswer[0]))
                {
                    // DoSave catches its own exceptions, so the condition is always lowered again
                    // after a save attempt.
                    this.statesManager.ChangeCondition(Conditions.SAVE_REQUESTED, true);

                    result = DoSave();

                    this.statesManager.ChangeCondition(Conditions.SAVE_REQUESTED, false);
                }
                else
                {
                    result = "";
                }
            }

            return result;
        }

        /// <summary>
        /// Any exception from parsing or loading the XML is reported as a fatal error using the
        /// initializing message, and the method then returns false.
        /// </summary>
        bool IArchiLayer.SetDataToLoad(string dataToLoad)
        {
            bool result = false;

            if (this.statesManager.FunctionCanBeLaunched(Functions.ArchiLayer_SetDataToLoad))
            {
                try
                {
                    result = LoadTopology(dataToLoad);
                }
                catch (Exception e)
                {
                    servicesManager.NotifyError(ErrorLevel.FatalError, _EXCEPTION_INITIALIZING.Replace("%1", GetExceptionMessage(e)));
                }
            }

            return result;
        }

        void IArchiLayer.SetSystemTag(string systemTag)
        {
            this.systemTag = systemTag;
        }

        /// <summary>
        /// Returns null when the states manager refuses the call, for example before
        /// initialization.
        /// </summary>
        IInformationsProvider IArchiLayer.GetInformationProvider()
        {
            IInformationsProvider result = null;

            if (this.statesManager.FunctionCanBeLaunched(Functions.ArchiLayer_GetInformationProvider))
            {
                result = informationsManager;
            }

            return result;
        }

        /// <summary>
        /// Like the information provider, this returns null whenever the states manager refuses the
        /// call.
        /// </summary>
        IInternalServicesProvider IArchiLayer.GetServiceProvider()
        {
            IInternalServicesProvider result = null;

            if (this.statesManager.FunctionCanBeLaunched(Functions.ArchiLayer_GetServiceProvider))
            {
                result = servicesManager;
            }

            return result;
        }

        /// <summary>
        /// The GetUIMessenger service is expected to answer with a success flag followed by the
        /// messenger. An answer with fewer than two elements, or with a false flag, yields null.
        /// </summary>
        IAKUIMessaging IArchiLayer.GetUIMessengerProvider()
        {
            IAKUIMessaging result = null;

            if (this.statesManager.FunctionCanBeLaunched(Functions.ArchiLayer_GetServiceProvider))
            {
                object[] messengerAnswer = servicesManager.ExecuteInternalService("GetUIMessenger");

                if ((messengerAnswer != null) && (messengerAnswer.Length > 1) && ((bool)messengerAnswer[0]))
                {
                    result = (IAKUIMessaging)messengerAnswer[1];
                }
            }

            return result;
        }

        IModulesManager IKernel.ModulesManager
        {
            get { return modulesManager; }
        }

        IInformationsManager IKernel.InformationsManager
        {
            get { return informationsManager; }
        }

        IServicesManager IKernel.ServicesManager
        {
            get { return servicesManager; }
        }

        IStatesManager IKernel.StatesManager
        {
            get { return statesManager; }
        }

        IFilesManager IKernel.FilesManager
        {
            get { return _filesManager; }
        }

        /// <summary>
        /// With no element, the path is relative to the data folder; otherwise the element's own
        /// data folder is inserted. For example, data folder D, element folder E and relative path
        /// f.xml give D\E\f.xml.
        /// </summary>
        string IKernel.GetFullAbsoluteDataPath(IArchitectureElement archiElement, string dataRelativePath)
        {
            string result = null;

            if (archiElement == null)
            {
                result = Path.Combine(this._filesManager.DataFolderAbsolutePath, dataRelativePath);
            }
            else
            {
                result = Path.Combine(this._filesManager.DataFolderAbsolutePath, archiElement.DataFolderRelativePath);
                result = Path.Combine(result, dataRelativePath);
            }

            return result;
        }

        /// <summary>
        /// A null relative path returns the bitmaps folder itself. Otherwise the separator is
        /// concatenated rather than combined, so a rooted relative path is still appended.
        /// </summary>
        string IKernel.GetFullAbsoluteBitmapsPath(string bitmapRelativePath)
        {
            string result = null;
            if (bitmapRelativePath != null)
            {
                result = this._filesManager.BitmapsFolderAbsolutePath + Path.DirectorySeparatorChar + bitmapRelativePath;
            }
            else
            {
                result = this._filesManager.BitmapsFolderAbsolutePath;
            }

            return result;
        }

        string IKernel.GetFullAbsoluteBinPath(string binRelativePath)
        {
            return this._filesManager.BinFolderAbsolutePath + Path.DirectorySeparatorChar + binRelativePath;
        }

        /// <summary>
        /// Returns null when the database cannot read the property. The empty initial value is only
        /// the ref buffer ReadPropertyValue fills.
        /// </summary>
        public string ReadPS3DBValue(string relativePath)
        {
            string value = "";
            string path = CreatePathInPs3Db(relativePath);
            if (!ps3DataBase.ReadPropertyValue(path, ref value))
            {
                value = null;
            }
            return value;
        }

        /// <summary>
        /// Same as ReadPS3DBValue, but the path is used exactly as given, with no application
        /// prefix.
        /// </summary>
        public string ReadPS3DBValueFromRoot(string path)
        {
            string value = "";
            if (!ps3DataBase.ReadPropertyValue(path, ref value))
            {
                value = null;
            }
            return value;
        }

        public bool WritePS3DBValue(string relativePath, string propertyValue)
        {
            string path = CreatePathInPs3Db(relativePath);
            return ps3DataBase.WritePropertyValue(path, propertyValue);
        }

        public Dictionary<string, string> GetPS3DBSubProperties(string propertyName)
        {
            string path = CreatePathInPs3Db(propertyName);
            return ps3DataBase.GetSubProperties(path);
        }

        public List<string> GetPS3DBSubPropertiesKeys(string propertyName)
        {
            string path = CreatePathInPs3Db(propertyName);
            return ps3DataBase.GetSubPropertiesKeys(path);
        }

        /// <summary>
        /// Prefixes every relative database path with the application's node. For example,
        /// applicationId "App1" and relative path "Lang" give "Components\Dtms\App1\Lang". Before
        /// initialization applicationId is null, and StringBuilder appends nothing for it.
        /// </summary>
        private string CreatePathInPs3Db(string relativePath)
        {
            StringBuilder path = new StringBuilder();

            path.Append("Components\\Dtms\\");

            path.Append(applicationId);
            path.Append("\\");
            path.Append(relativePath);

            return path.ToString();
        }

        #endregion

        /// <summary>
        /// Creates all managers before initializing any, because each takes the kernel in its
        /// constructor. It then loads the static topology and context, optional debug modules and
        /// stored data. Any exception makes the method report one fatal error and return false, but
        /// the managers are still registered.
        /// </summary>
        private bool DoInitialize(ITechnoLayer technoLayer, IRemoteInformationProvider remoteInfoProvider, string storedData, string appId, IFilesManager filesManager)
        {
            DateTime oldTime = DateTime.Now;
            bool result = true;
            try
            {
                // The cast yields null for any IFilesManager that is not a FilesManager, in which
                // case kernel.config is not loaded.
                this._filesManager = filesManager as FilesManager;

                //Services are needed for topology controlling
                modulesManager = new ModulesManager(this);
                servicesManager = new ServicesManager(this, technoLayer);
                informationsManager = new InformationsManager(this, remoteInfoProvider);
                _cyberSecuritySignVerifier = new CyberSecuritySignVerifier();

                modulesManager.Initialize();
                servicesManager.Initialize();
                informationsManager.Initialize();

                // Notifications stay off until StatesManager_StartingArchitecture turns them back
                // on.
                this.informationsManager.AllowNotifications(false);

                XmlDocument xmlConfigDoc = new XmlDocument();
                if (_filesManager != null)
                {
                    xmlConfigDoc.Load(this._filesManager.BinFolderAbsolutePath + Path.DirectorySeparatorChar + _KERNEL_CONFIGURATION_FILE_ID);
                }
                XmlNode topologyNode = xmlConfigDoc.SelectSingleNode("StaticTopology");

                // Let's replace applicationId by the value in the kernel.config file
                applicationId = topologyNode.GetNamespaceOfPrefix("appId");
                if (String.IsNullOrEmpty(applicationId))
                {
                    applicationId = appId;
                }
                
                if (topologyNode.Attributes != null)
                {
                    XmlAttribute domainIdUpdateAttribute = topologyNode.Attributes["moduleIdUpdateRequired"];
                    if (domainIdUpdateAttribute != null && !string.IsNullOrEmpty(domainIdUpdateAttribute.Value))
                    {
                        bool domainIdUpdate = true;
                        // TryParse sets its out value to false when parsing fails, so an
                        // unparsable attribute value ends as false, not true.
                        bool.TryParse(domainIdUpdateAttribute.Value, out domainIdUpdate);
                        this.moduleIdUpdateRequired = domainIdUpdate;
                    }
                }


                // The topology comes from kernel.config and is loaded before the context from
                // kernel.context, so the context applies to modules that already exist.
                modulesManager.LoadModulesTopology(xmlConfigDoc);

                XmlDocument xmlContextDoc = new XmlDocument();
                xmlContextDoc.Load(this._filesManager.BinFolderAbsolutePath + Path.DirectorySeparatorChar + _KERNEL_CONTEXT_FILE_ID);
                modulesManager.LoadModulesContext(xmlContextDoc);

                if (result)
                {
                    // --- Dynamic config : add modules which are within the site.zip archive ---
                    string debugConfigPath = Path.Combine(_filesManager.DataFolderAbsolutePath, "data\\DebugModule\\debug.config");
                    string debugContextPath = Path.Combine(_filesManager.DataFolderAbsolutePath, "data\\DebugModule\\debug.context");

                    bool useDynamicConfig = false;
                    // A zipped data folder can only be probed through the files manager, while an
                    // unzipped one is checked on disk. Both debug files must exist for the dynamic
                    // modules to load.
                    if (_filesManager.DataFolderZipped)
                    {
                        useDynamicConfig = _filesManager.IsFileExist(debugConfigPath) && _filesManager.IsFileExist(debugContextPath);
                    }
                    else
                    {
                        useDynamicConfig = File.Exists(debugConfigPath) && File.Exists(debugContextPath);
                    }

                    if (useDynamicConfig)
                    {
                        string configContent  = _filesManager.BuildStringReader(debugConfigPath);
                        string context = _filesManager.BuildStringReader(debugContextPath);
                        // Every {DomainId} placeholder in the debug context is replaced with the
                        // modules manager's Id before loading.
                        context = context.Replace("{DomainId}", DomainId); 
                        
                        modulesManager.LoadDynamicModulesTopology(configContent, context, true);
                    }

                    // Initializes the elements after both the static and dynamic topologies are
                    // loaded. When stored data is present, LoadTopology initializes the elements a
                    // second time after loading it.
                    modulesManager.InitializeLoadedArchitectureElements();

                    if (!string.IsNullOrEmpty(storedData))
                    {
                        LoadTopology(storedData);
                    }
                }
            }
            catch (Exception)
            {
                // Every failure in this block, whatever its cause, is reported with the same
                // invalid-file-format resource text.
                servicesManager.NotifyError(ErrorLevel.FatalError, Properties.Resources.CYBERSECURITY_INVALIDFILEFORMATEXCEPTION);
                result = false;
            }

            // Runs whether or not initialization succeeded, so the two managers can be found
            // through elementsProvider. UnregisterManagers undoes this during release.
            RegisterManagers();

            TimeSpan duration = (DateTime.Now - oldTime);
            totalDuration += duration;

            return result;
        }

        /// <summary>
        /// A null storedData skips loading and returns false, but still initializes the loaded
        /// elements. Malformed XML makes LoadXml throw, and the exception propagates to the caller.
        /// </summary>
        private bool LoadTopology(string storedData)
        {
            bool check = false;

            if (storedData != null)
            {
                XmlDocument data = new XmlDocument();
                data.LoadXml(storedData);
                check = modulesManager.LoadModulesData(data);
            }

            modulesManager.InitializeLoadedArchitectureElements();
            return check;
        }

        private void LoadPredefinedTopology()
        {
            // The element id is the modules manager Id followed by a fixed suffix. When no such
            // element is registered, nothing is loaded.
            object sys_device = this.elementsProvider.GetElement(this.modulesManager.Id + "#SystemDeviceModule#SystemDeviceModule.DD.SystemDevice");
            if (sys_device != null)
            {
                // The method is called by reflection under the name exactly as written.
                // DeclaredOnly means it must be declared on the element's runtime type itself, not
                // inherited. If it is absent, InvokeMember throws, and the Initialize callers
                // swallow that exception.
                sys_device.GetType().InvokeMember("LoadPredefinedTopolgy", BindingFlags.InvokeMethod | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.DeclaredOnly, null, sys_device, null);
            }
        }
        
        /// <summary>
        /// Recurses to put the innermost message first, each message preceded by a newline. For
        /// example, outer "A" with inner "B" gives newline B newline A.
        /// </summary>
        private string GetExceptionMessage(Exception exception)
        {
            string message = string.Empty;

            if (exception != null)
            {
                if (exception.InnerException != null)
                {
                    message += GetExceptionMessage(exception.InnerException);
                }

                message += Environment.NewLine + exception.Message;
            }

            return message;
        }

        #region elements manipulation

        /// <summary>
        /// The keys "ServiceManager" and "InformationsManager" must match those used by
        /// UnregisterManagers.
        /// </summary>
        private void RegisterManagers()
        {
            this.elementsProvider.RegisterElement("ServiceManager", servicesManager);
            this.elementsProvider.RegisterElement("InformationsManager", informationsManager);
        }

        private void UnregisterManagers()
        {
            this.elementsProvider.UnregisterElement("ServiceManager");
            this.elementsProvider.UnregisterElement("InformationsManager");
        }

        #endregion

        private void DoPrepareToRelease()
        {
            try
            {
                if (this.statesManager.WaitForState(States.States.RELEASING))
                {
                    // Modules are unloaded only if the RELEASING state is reached. The managers
                    // below are released either way.
                    modulesManager.UnloadModules();
                }

                //Messages may arrive only from Architecture elements, you have to break link between elements at unloading to stop messages.
                //Exceptions can be sent as well a Messages so keep them after modules unloading.

                servicesManager.Release();
                informationsManager.Release();
                modulesManager.Release();

                UnregisterManagers();

                // Nulling the managers makes later use fail. The catch below reports through
                // servicesManager only when the failure happened before this point.
                servicesManager = null;
                informationsManager = null;
                modulesManager = null;
                _filesManager = null;

            }
            catch (Exception exception)
            {
                servicesManager.NotifyError(ErrorLevel.FatalError, _EXCEPTION_PREPARINGTORELEASE.Replace("%1", GetExceptionMessage(exception)));
            }

        }

        /// <summary>
        /// Returns an empty string when the SAVING state is not reached or when saving throws; the
        /// error is reported in the latter case.
        /// </summary>
        private string DoSave()
        {
            string savedData = string.Empty;

            try
            {
                // The saved data is the InnerXml of the document the modules manager builds, which
                // LoadTopology can later parse with LoadXml.
                if (this.statesManager.WaitForState(States.States.SAVING))
                {
                    savedData = modulesManager.SaveModulesData().InnerXml;
                }
            }
            catch (Exception exception)
            {
                servicesManager.NotifyError(ErrorLevel.FatalError, _EXCEPTION_SAVING.Replace("%1", GetExceptionMessage(exception)));
            }

            return savedData;
        }

        #region Internal states callbacks

        /// <summary>
        /// Reverses the start order. Notifications and exchanges are cut before the modules stop,
        /// and the unhandled-exception handler is detached last.
        /// </summary>
        private void StatesManager_StoppingArchitecture()
        {
            this.informationsManager.AllowNotifications(false);
            this.servicesManager.AllowTKExchanges(false);

            modulesManager.StopAllModules();

            AppDomain.CurrentDomain.UnhandledException -= new UnhandledExceptionEventHandler(CurrentDomain_UnhandledException);
        }

        public event ArchitectureUpdatedHandler ArchitectureUpdated;

        private void StatesManager_StartingArchitecture()
        {
            // The handler is attached before the modules start, so unhandled exceptions raised
            // while they start are already reported.
            AppDomain.CurrentDomain.UnhandledException += new UnhandledExceptionEventHandler(CurrentDomain_UnhandledException);

            modulesManager.StartAllModules();
            this.informationsManager.AllowNotifications(true);
            this.servicesManager.AllowTKExchanges(true);
        }

        /// <summary>
        /// Does nothing when no one subscribes to ArchitectureUpdated.
        /// </summary>
        public void NotifyArchitectureUpdated()
        {
            if (ArchitectureUpdated != null)
                ArchitectureUpdated();
        }

        #endregion

        /// <summary>
        /// Only the first call releases the states manager and unhooks events, because a later call
        /// finds statesManager null. Removing a freshly created delegate works because delegates
        /// compare equal by target and method. Dispose only drops the message executor reference;
        /// stopping it is left to PrepareToRelease.
        /// </summary>
        public void Dispose()
        {
            if (this.statesManager != null)
            {
                this.statesManager.Release();

                AppDomain.CurrentDomain.UnhandledException -= new UnhandledExceptionEventHandler(CurrentDomain_UnhandledException);

                this.statesManager.StartingArchitecture -= new IStartingHandler(this.StatesManager_StartingArchitecture);
                this.statesManager.StoppingArchitecture -= new IStoppingHandler(this.StatesManager_StoppingArchitecture);
            }

            this.statesManager = null;
            this.servicesManager = null;
            this.informationsManager = null;
            this.modulesManager = null;
            this._filesManager = null;
            this.kernelMessagesExecutor = null;
            this.ps3DataBase = null;
        }
    }
}
