/*
 * Hosts an architecture layer loaded from a DLL and stands in for its technology-side callbacks.
 * StartArchi reads kernel.config from the given folder, registers application folders, builds a
 * FilesManager over the folder's zip archives, and loads ArchitectureLayer.dll by reflection. It
 * then initializes that layer with this object as both techno layer and remote information
 * provider, either from saved data or from scratch, and then sends a fixed SetUserInfo request.
 * Information queries, events and asynchronous service completions coming back from the layer are
 * logged to the IDemoFrame passed to StartArchi, and external service calls are forwarded to it.
 * UI messaging calls go to the layer's messenger provider, so StartArchi has to run before any of
 * these members.
 */
namespace AKLoaderTechnoLayer
{
    using System;
    using System.Collections.Generic;
    using System.Collections;
    using KernelInterfaces.Techno;
    using System.IO;
    using CommonTools.IO;
    using CommonTools.Application;
    using KernelInterfaces.Architecture;
    using System.Reflection;
    using System.Windows.Forms;
    using System.Xml;

    public partial class AKLoaderTL : MarshalByRefObject, ITechnoLayer,IRemoteInformationProvider,IAKLoaderTL,IAKUIMessaging, INoComUIMessaging
    {
        #region Types for pass parameters 'by value'
        internal delegate string GetDataToSave();
        internal delegate bool InitializeDel(ITechnoLayer technoLayer, IRemoteInformationProvider remoteInfoProvider, string pathToArchitecture);
        internal delegate bool InitFromDataDel(ITechnoLayer technoLayer, IRemoteInformationProvider remoteInfoProvider, string storedData, string pathToArchitecture);
        internal delegate void PrepareToReleaseDel();
        internal delegate KernelInterfaces.Architecture.IInformationsProvider GetInformationProviderDel();
        internal delegate KernelInterfaces.Architecture.IInternalServicesProvider GetServiceProviderDel();
        internal delegate IScreen GetGraphicalScreenDel(string serviceId);

        /// <summary>
        /// Host callback surface supplied to StartArchi: the log sink for every notification this
        /// class receives, and the target that ExecuteExternalService forwards to.
        /// </summary>
        public interface IDemoFrame
        {
            void LogMessage(string messageGroup, string s);
            string ExecuteExternalService(string serviceId, string arguments);
        }

        #endregion

        #region IAKLoaderTL Members

        /// <summary>
        /// Assigned only in StartArchi; every logging member dereferences it, so those members need
        /// StartArchi to have run first.
        /// </summary>
        private IDemoFrame demoFrame;
        /// <summary>
        /// Keys under which StartArchi registers the binary, data and temporary folders with
        /// ApplicationInformation.
        /// </summary>
        private const string _APP_BIN_KEY = "Bin";
        private const string _APP_DATA_KEY = "Data";
        private const string _APP_TEMP_KEY = "Temp";

        private const string _DEFAULT_VENDOR_NAME = "Zallanex Electric";
        /// <summary>
        /// Only stored and returned through IsMultiProc; nothing in this class branches on it.
        /// </summary>
        private bool _isMultiProc;
        private string archiFolder;
        private IArchiLayer archiLayer;
        /// <summary>
        /// Built over the top-level zip archives of the architecture folder and handed to the
        /// architecture layer during initialization.
        /// </summary>
        private FilesManager filesManager;
        private IMessageExecutor messageExecutor;
        /// <summary>
        /// When non-null at StartArchi, the layer is restored through InitializeFromData instead of
        /// Initialize.
        /// </summary>
        private string savedData;
        private IInternalServicesProvider servicesProvider;

        /// <summary>
        /// Fixed SetUserInfoArgs XML sent to the SetUserInfo service once the architecture layer
        /// initializes successfully; projectName is left empty and the administrator flag is set.
        /// </summary>
        const string userInfoBuffer =
            "<SetUserInfoArgs " +
            " projectName=\"\"" +
            " userName=\"administrator\"" +
            " userLevel=\"planningEngineer\"" +
            " administrator=\"1\"" +
            " loginLocation=\"workstation01.example\"" +
            "/>";

        /// <summary>
        /// Relative path, so it resolves against the process working directory, to the XSD
        /// describing SetUserInfoArgs.
        /// </summary>
        private const string _SERVICE_SCHEMA_FILE = ".\\data\\Schemas\\DtmFmk\\Interface_DD_TL\\DDTechnoInt\\Services\\Internal\\App\\SetUserInfoArgs.xsd";

        #region Internal services Attributes
        /// <summary>
        /// XPath selectors for attributes of a SetUserInfoArgs root element; loginTime and
        /// oemService do not appear in userInfoBuffer.
        /// </summary>
        private const string _SetUserInfoArgsLoginTimeAttribute = "./SetUserInfoArgs/@loginTime";
        private const string _SetUserInfoArgsAdministratorAttribute = "./SetUserInfoArgs/@administrator";
        private const string _SetUserInfoArgsProjectNameAttribute = "./SetUserInfoArgs/@projectName";
        private const string _SetUserInfoArgsUserNameAttribute = "./SetUserInfoArgs/@userName";
        private const string _SetUserInfoArgsUserLevelAttribute = "./SetUserInfoArgs/@userLevel";
        private const string _SetUserInfoArgsOemServiceAttribute = "./SetUserInfoArgs/@oemService";
        private const string _SetUserInfoArgsLoginLocationAttribute = "./SetUserInfoArgs/@loginLocation";
        #endregion 

        /// <summary>
        /// Logs the request and answers with an empty string for any domain and id, so callers
        /// always see no information.
        /// </summary>
        public string GetRemoteInformation(string domainId, string infoId)
        {
            demoFrame.LogMessage("Information", "GetRemoteInformation with " + domainId + " / " + infoId);
            return "";
        }

        public string GetRemoteInformationList(string domainId)
        {
            demoFrame.LogMessage("Information", "GetRemoteInformationList with " + domainId);
            return "";
        }

        public void NotifyInformationChanged(string infoId, string newValue)
        {
            demoFrame.LogMessage("NotifyInformationChanged", "NotifyInformationChanged with " + infoId + " / " + newValue);
        }

        public void NotifyInformationListChanged(string newValue)
        {
            demoFrame.LogMessage("NotifyInformationListChanged", newValue);
        }

        /// <summary>
        /// Logs the subscription and reports success for any domain and id; no subscription is
        /// recorded, and the unsubscribe counterpart behaves the same way.
        /// </summary>
        public bool SubscribeToRemoteInformationChange(string domainId, string infoId)
        {
            demoFrame.LogMessage("InformationSubscribe", "SubscribeToRemoteInformationChange with " + domainId + " / " + infoId);
            return true;
        }

        public bool UnsubscribeToRemoteInformationChange(string domainId, string infoId)
        {
            demoFrame.LogMessage("InformationSubscribe", "UnsubscribeToRemoteInformationChange with " + domainId + " / " + infoId);
            return true;
        }

        public string ExecuteExternalService(string serviceId, string arguments)
        {
            return demoFrame.ExecuteExternalService(serviceId, arguments);
        }

        /// <summary>
        /// Classifies the event for logging: XML args carrying non-empty ErrorOccuredArgs level and
        /// message attributes are logged as Error, other well-formed XML is logged raw as Event,
        /// args that fail to parse are logged as an unknown event under Error, and null or empty
        /// args log only the event id.
        /// </summary>
        public void OnEvent(string eventId, string eventsArgs)
        {
            if (!string.IsNullOrEmpty(eventsArgs))
            {
                try
                {
                    XmlDocument doc = new XmlDocument();
                    // A null resolver stops the parser from fetching external resources the event
                    // XML might reference.
                    doc.XmlResolver = null;
                    doc.LoadXml(eventsArgs);
                    XmlAttribute levelNode = doc.SelectSingleNode("/ErrorOccuredArgs/@level") as XmlAttribute;
                    XmlAttribute messageNode = doc.SelectSingleNode("/ErrorOccuredArgs/@message") as XmlAttribute;
                    // Both attributes must exist and be non-empty; for example level="2"
                    // message="x" logs "Error level 2 : x", while eventId "evt" with args
                    // "<Other/>" logs "evt : <Other/>".
                    if (levelNode != null && levelNode.Value != "" && messageNode != null && messageNode.Value != "")
                        demoFrame.LogMessage("Error", string.Format("Error level {0} : {1}", levelNode.Value, messageNode.Value));
                    else
                        demoFrame.LogMessage("Event", string.Format("{0} : {1}", eventId, eventsArgs));
                }
                catch (Exception)
                {
                    demoFrame.LogMessage("Error", string.Format("Unknown event : {0} : {1}", eventId, eventsArgs));
                }
            }
            else
            {
                demoFrame.LogMessage("Event", string.Format("{0}", eventId));
            }

        }


        public bool StartArchi(IDemoFrame demFrame, string archiFolder, string savdData)
        {
            bool retVal = true;
            this.savedData = savdData;
            this.demoFrame = demFrame;
            this.archiFolder = archiFolder;

            XmlDocument archiConfig = new XmlDocument();
            archiConfig.XmlResolver = null;
            // Load throws if the file is missing, and a config without StaticTopology/@name makes
            // the next line throw NullReferenceException; neither is caught here.
            archiConfig.Load(Path.Combine(archiFolder, "kernel.config"));
            string architectureName = ((archiConfig.SelectSingleNode("StaticTopology/@name") as XmlAttribute).Value);
            
            // Bin and Data both resolve to archiFolder (combining with an empty string leaves it
            // unchanged), while Temp gets a fresh random name under the system temp path on each
            // call.
            ApplicationInformation.SetAppInfomation(_DEFAULT_VENDOR_NAME, architectureName, _APP_BIN_KEY, archiFolder);
            ApplicationInformation.SetAppInfomation(_DEFAULT_VENDOR_NAME, architectureName, _APP_DATA_KEY, Path.Combine(archiFolder, ""));
            ApplicationInformation.SetAppInfomation(_DEFAULT_VENDOR_NAME, architectureName, _APP_TEMP_KEY, Path.Combine(Path.GetTempPath(), Path.GetRandomFileName()));
            // GetFiles without a SearchOption only looks in the top directory, so zips in
            // subfolders are not handed to FilesManager.
            string[] archiveFiles = Directory.GetFiles(archiFolder, "*.zip");
            this.filesManager = new FilesManager(architectureName, archiveFiles);
            string path = Path.Combine(archiFolder, "ArchitectureLayer.dll");

            if (File.Exists(path))
            {
                // Takes the first non-abstract type in the DLL that implements IArchiLayer.
                this.archiLayer = _InstanciateByReflection(path, typeof(IArchiLayer)) as IArchiLayer;
                this.messageExecutor = this.archiLayer.MessageExecutor;
                if (savedData != null)
                    retVal = this.archiLayer.InitializeFromData(this, this,this.savedData, architectureName, filesManager);
                else
                    retVal = this.archiLayer.Initialize(this, this, architectureName, filesManager);
                // SetUserInfo runs only after successful initialization, and its result is only
                // logged, so it never changes the return value.
                if (retVal)
                {
                    string result = ExecuteInternalService("SetUserInfo", AKLoaderTL.userInfoBuffer);
                    demoFrame.LogMessage("Information", "SetUserInfo Service result= " + result);
                }
            }
            else
            {
                demoFrame.LogMessage("Error", "Archilayer not loaded");
                retVal = false;
            }

            return retVal;
        }

        /// <summary>
        /// The messaging members below need archiLayer loaded by StartArchi and fetch the messenger
        /// provider anew on each call.
        /// </summary>
        public IAKUIMessaging GetUIMessagingProvider()
        {
            return this.archiLayer.GetUIMessengerProvider();
        }

        public IAsyncResult BeginSendMessages(UiRequestMessage[] requests, Delegate callback, object asyncState)
        {
            return this.archiLayer.GetUIMessengerProvider().BeginSendMessages(requests, callback, asyncState);
        }

        public void CancelSendMessages(IAsyncResult asyncResult)
        {
            this.archiLayer.GetUIMessengerProvider().CancelSendMessages(asyncResult);
        }

        public UiResponseMessage[] EndSendMessages(IAsyncResult asyncResult)
        {
            return this.archiLayer.GetUIMessengerProvider().EndSendMessages(asyncResult);
        }

        public event DtmEventOccuredEventHandler DtmSpecificEventOccured;

        public bool IsMultiProc
        {
            get { return _isMultiProc; }
            set { _isMultiProc = value; }
        }


        #endregion

        #region IAKLoaderTL Members

        /// <summary>
        /// Reuses an already loaded assembly whose Location equals the path by exact string
        /// comparison, so a differently written path to the same file falls through to LoadFrom. It
        /// then instantiates the first non-abstract type implementing the interface through its
        /// parameterless constructor, and returns null if no type qualifies.
        /// </summary>
        public static object _InstanciateByReflection(string assemblyPath, Type typeToLoad)
        {
            Assembly objAssembly = null;
            Assembly[] loadedAssemblies = AppDomain.CurrentDomain.GetAssemblies();
            if (typeToLoad == null || assemblyPath == null)
            {
                throw new ArgumentNullException("typeToLoad");
            }
            if (!File.Exists(assemblyPath))
            {
                throw new FileNotFoundException("Unable to find the assembly to load.");
            }
            foreach (Assembly loadedAssemblie in loadedAssemblies)
            {
                // Location throws for dynamic assemblies; the exception is swallowed so the scan
                // moves on to the next assembly.
                try
                {
                    if (loadedAssemblie.Location.Equals(assemblyPath))
                    {
                        objAssembly = loadedAssemblie;
                        break;
                    }
                }
                catch
                {
                }
            }
            if (objAssembly == null)
            {
                objAssembly = Assembly.LoadFrom(assemblyPath);
            }

            Type[] listOfType = objAssembly.GetTypes();
            object returnObj = null;
            foreach (Type typeInDll in listOfType)
            {
                // The interface is looked up on the candidate type by its full name.
                if (typeInDll.GetInterface(typeToLoad.FullName) != null)
                {
                    if (!typeInDll.IsAbstract)
                    {
                        returnObj = objAssembly.CreateInstance(typeInDll.FullName);
                        break;
                    }
                }
            }
            return returnObj;
        }

        /// <summary>
        /// Releases the layer only if one was loaded, and returns true either way; archiLayer
        /// itself is kept, so the UI messaging members still reach it afterwards.
        /// </summary>
        public bool StopArchi()
        {
            if (this.archiLayer != null)
            {
                this.archiLayer.PrepareToRelease();
                this.messageExecutor = null;
            }
            return true;
        }

        #endregion


        #region ITechnoLayer Members

        public void NotifyAsynchronousServiceExecutionFinished(string serviceId, object serviceOwner, object[] result)
        {
            demoFrame.LogMessage("Service", "Asynchronous service " + serviceId + " finished with result : " + PrintArray(result));
            Print("Asynchronous service " + serviceId + " finished with result : " + PrintArray(result));
        }

        private void Print(object objectToPrint)
        {
            if (typeof(IEnumerable).IsInstanceOfType(objectToPrint))
            {
            }
        }

        /// <summary>
        /// Recursively formats any enumerable as bracketed, semicolon-separated items, and a null
        /// input gives "". Strings are enumerable too, so they are spelled out per character: {1,
        /// null, "ab"} gives "[1;null;[a;b]]". A separator is added once the text is longer than
        /// the opening "[".
        /// </summary>
        private string PrintArray(IEnumerable arrayToPrint)
        {
            string retour = "";

            if (arrayToPrint != null)
            {
                retour += "[";
                foreach (var item in arrayToPrint)
                {
                    if (retour.Length > 1) retour += ";";
                    if (typeof(IEnumerable).IsInstanceOfType(item)) retour += PrintArray((IEnumerable)item);
                    else
                        retour += (item == null) ? "null" : item.ToString();
                }
                retour += "]";
            }
            return retour;
        }


        public string GetDtmID()
        {
            throw new NotImplementedException();
        }

        #endregion

        #region INoComUIMessaging Members

        /// <summary>
        /// Passes no callback or state, so completion has to be collected through
        /// EndSendNoComMessages.
        /// </summary>
        public IAsyncResult BeginSendNoComMessages(UiRequestMessage[] requests)
        {
            return this.archiLayer.GetUIMessengerProvider().BeginSendMessages(requests, null, null);
        }

        public UiResponseMessage[] EndSendNoComMessages(IAsyncResult asyncResult)
        {
            return this.archiLayer.GetUIMessengerProvider().EndSendMessages(asyncResult);
        }

        public void RegisterNoComUICallbackMessaging(INoComUICallBackMessaging noComUICallBackMessaging)
        {
            throw new NotImplementedException();
        }

        public void UnregisterNoComUICallbackMessaging(INoComUICallBackMessaging noComUICallBackMessaging)
        {
            throw new NotImplementedException();
        }


        #endregion
    }
}
