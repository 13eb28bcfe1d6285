using GUILibraryInterfaces.UIPresenter;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Reflection;
using System.Text;
using System.Windows.Forms;
using System.Xml;
using GUIManager.Common;
using GUIManager.Informations;
using GUIManager.Manager;
using GUIManager.Services;
using KernelInterfaces.Techno;
using UIMessagesLibrary.UISpecificMessages;
using ArchitectureLayer.Architecture;
using ArchitectureLayer.Architecture.Attributes;
using ArchitectureLayer.Services;
using CommonDomain.HelpManager.Architecture;
using DependenciesEngine;
using GUIManager.UIMessenger;
using GUILibraryInterfaces.Architecture;
using GUILibraryInterfaces.BaseClassContainer;
using ParametersManager.Architecture;
using ParametersManager.Valorizations.Attributes;
using Tools.Reflection;
using Tools.Xml;

namespace GUIManager.Architecture
{
    /// <summary>
    ///  <para>
    ///  This class is a port. his methods are in exec context.
    ///  Define the GUIManagerBrick in Kernel.dll.brick.xml if you want
    ///  the Kernel to use GUIManagerBrick assembly
    ///  </para><para>
    /// this image represents the interaction between classes
    /// </para>
    /// <img src="..\Images\DecorationGui.jpg" />
    /// </summary>
    public class GUIManagerBrick : Brick, IGUIProvider
    {
        #region dependencies Ids

        private const string _DependenciesEnginePortName = "DependenciesEngine";
        /// <summary>
        /// Dependencies engine : defines dependencies
        /// </summary>
        [ConsumedPort(_DependenciesEnginePortName,InitializationRequired.No)]
        public IDependenciesEngine dependenciesEngine = null;
        #endregion

        #region provided ports
        private const string GUI_CULTURE_PORT = "GUICulturePort";
        private const string GUI_MANAGER_PORT = "GUIManagerPort";
        private const string _HelpManagerPortName = "HelpManagerPort";

        /// <summary>
        /// this port allows us to get the culture to apply to the GUI
        /// </summary>
        [ProvidedPort(GUI_CULTURE_PORT)]
        public GUICulturePort guiCulturePort = null;

        #endregion

        #region consumed ports

        /// <summary>
        ///  Help manager port : provides the documentation help of the DTM
        /// </summary>
        public IHelpManagerPort helpManagerPort=null;

        private const string _EXCEPTION_PANEL_LOADING_FAILED = "GUIManagerPort : Loading of the panel from the assembly (%1) is failed. %2";
        private const string _EXCEPTION_XML_PANEL_INVALID = "GUIManagerPort : Loading of the panels : XML of panels (%1) is invalid. Message : %2";
        private const string _EXCEPTION_REFERENCED_PANEL_UNKNOWN = "GUIManagerPort : Loading is failed (%1) the referenced Panel unknown : panel owner:%1 / identifier:%2";
        #endregion

        #region private variables

        private GUIManager.Manager.GUIManager guiManager=null;
        /// <summary>
        /// this port gives a link beetween hmi porcess and DTM process : this port is a provided port
        /// </summary>
        [ProvidedPort(GUI_MANAGER_PORT)]
        public GUIManagerPort guiManagerPort=null;

        /// <summary>
        /// The Panels List to retrieve all panelsdescribed in GUIViews.xml file
        /// this list contains the maximum panel list for ALL processes of this DTM
        /// </summary>
        private Common.DictionnaryPanels panelsCollection=null;
        /// <summary>the view list
        /// KeYPair orker
        ///       1-OWNER (system id key)
        ///       2-VIEW  (view id)
        /// better to have the owner id to remove it.
        /// r  Common.ViewData
        ///       1-Id
        ///       2-ProcOrigin
        ///       3-ID_PC_BRIQUE
        ///       4-Device
        ///       5-GUIGraphicalService
        /// </summary>
        private Dictionary<string, Dictionary<string, Common.ViewData>> viewsCollection=null; 

        /// <summary>
        /// Control created on the UI thread, used to marshal calls to it
        /// </summary>
        private Control creationThreadControl = null;

        /// <summary>
        /// Messaging between the business part and the user interface
        /// </summary>
        private BusinessUIMessaging businessUiMessaging = null;

        private IHelpInfo helpInfo = null;

        /// <summary>
        /// returns a culture info to be used in the DTM HMI
        /// </summary>
        private CultureInfo currentCulture=new CultureInfo("en-US");
        #endregion

        #region private constants
        protected const string _FunctionNameLoadGraphicalViews = "LoadGraphicalViews";
        protected const string _ErrorMsgNotAValidBrickContext = "{0}-{1} : the context for this brick is not valid.";


        private const string _PANELS_XML_NODE_NAME = "Panels";
        private const string _PANEL_XML_NODE_NAME = "Panel";
        private const string _VIEWS_XML_NODE_NAME = "Views";
        private const string _VIEW_XML_NODE_NAME = "View";
        private const string _VIEWS_FILE_XML_ATTRIBUTE_NAME = "file";
        private readonly List<string> viewsFiles = new List<string>();
        public const string REFERENCED_PANEL_TAG = "#ReferencedPanel#";
        private bool isPanelsLoadingDisabled = false;
        #endregion

        #region Timing Feed

        private TimeSpan totalDuration;

        #endregion

        #region Identifiers for functionnal properties
        public const string GUIMANAGER_ROOT_NODE = "GUIMANAGER_ROOT_NODE";
        public const string _GUIManagerPanelContainerGuiPropertyId = "GUI_MANAGER";
        #endregion

        #region extra data parameters manager
        /// <summary>
        /// The extra data parameters manager
        /// </summary>
        private IParametersManagerPort extraDataParametersManager = null;
        #endregion
        private bool panelsEnabled = false;
        public const IArchitectureElement NO_USER_OWNER = null;

        private const string _ParametersManagerPortName = "ParametersManager";

        private const string _VIEWS_XML_VALIDATION_SCHEMA_NAME = ".\\data\\Schemas\\CommonFmk\\CommonDomain\\GUIManager\\CD.GUI.ViewsSchema.xsd";
        /// <summary>
        /// to get the paramters manager port use to get the housekeeper flag retentivity
        /// </summary>
        [ConsumedPort(_ParametersManagerPortName,InitializationRequired.No)]
        public IParametersManagerPort parametersManager = null;

        /// <summary>
        /// This information allow to set the border property of the dialog boxes.
        /// </summary>
        [ProvidedInformation]
        private PrivateDialogBorderStyleInfo privateDialogBorderStyleInfo;

        /// <summary>
        /// Creates the brick and registers the assembly resolution handler.
        /// </summary>
        public GUIManagerBrick()
        {
            AppDomain.CurrentDomain.AssemblyResolve += CurrentDomain_AssemblyResolve;
        }

        /// <summary>
        /// This method is called to load the brick and its children bricks.
        /// </summary>
        /// <param name="doc">The xml document containing the configuration of the brick.</param>
        // TRANSACTIONS [85] Configuration declaration, ports creation, children creation
        protected override void Loading(XmlDocument doc)
        {
            // The manager is created first because the messaging object below is built on it.
            guiManager = new GUIManager.Manager.GUIManager(this);
            guiManagerPort = new GUIManagerPort(this);
            guiCulturePort = new GUICulturePort(this);

            this.businessUiMessaging = new BusinessUIMessaging(guiManager);
            privateDialogBorderStyleInfo = new PrivateDialogBorderStyleInfo(this);

            // The views catalogs of the domain, named by the brick's configuration (relative to its data folder).
            foreach (XmlElement viewsElement in doc.GetElementsByTagName(_VIEWS_XML_NODE_NAME))
            {
                viewsFiles.Add(viewsElement.GetAttribute(_VIEWS_FILE_XML_ATTRIBUTE_NAME));
            }
        }


        /// <summary>
        /// This method is called to initialize the brick and its children bricks.
        /// </summary>
        /// <remarks>This method is called after all the ports are initialized. <br></br>
        /// The initialization role of the 'Initializing' method is to initialize references on other
        /// bricks' ports.</remarks>
        // TRANSACTIONS [92] Ports references initialization, children initialization
        protected override void Initializing()
        {
            // Both consumed ports are optional (InitializationRequired.No), so either may be absent.
            if (dependenciesEngine != null && parametersManager != null)
            {
                dependenciesEngine.RegisterAttributeProvider(parametersManager);
            }

            // The panel collection is owned by the GUIManager instance; this brick only holds a
            // reference to it.
            panelsCollection = guiManager.GetPanelsCollection();
            viewsCollection=new Dictionary<string, Dictionary<string, Common.ViewData>>();

            // The techno layer reaches the messaging through this internal service.
            if (!kernel.ServicesManager.SynchronousServiceRegistered(GetUIMessenger.ID, this))
            {
                kernel.ServicesManager.RegisterSynchronousService(new GetUIMessenger(this, businessUiMessaging));
            }

            // Each catalog registers its views (one graphical service each) for this brick as owner.
            foreach (string viewsFile in viewsFiles)
            {
                LoadGraphicalViews(Id, new OwnerUI(this, FullId), kernel.GetFullAbsoluteDataPath(this, viewsFile));
            }
        }


        /// <summary>
        /// <para>when called this method is uesed to Load brick and children bricks</para>
        /// <para></para>
        /// Allows the brick acquisition of a XML description. This XML description
        /// is the same than the one of the brick.xml. To tell the Kernel to spread
        /// such a description, the dataelement must be set to a non null value before
        /// the end of the Loading method.
        /// </summary>
        /// <param name="dataElement">The xml DOM node containing data needed to 
        /// restore a previous context.</param>
        // TRANSACTIONS [114] Restoration
        protected override void LoadingData(XmlElement dataElement)
        {
            // Nothing to do
        }

        /// <summary>
        /// This method is called to release unmanaged ressources of the brick and its children bricks.
        /// </summary>
        /// <remarks>This method is called just before the brick is unloaded.</remarks>
        // TRANSACTIONS [87] Ports releasing, children releasing, information providers releasing,
        // ports deletion (ports instance, ports tables), children deletion (children tables),
        // information providers deletion (information providers tables), brick clean
        protected override void Releasing()
        {
            // The help attribute handler added in SetExtraDataParametersManager is detached here
            // so the attribute no longer holds this brick.
            if (extraDataParametersManager != null)
            {
                IAttribute data = extraDataParametersManager.GetAttribute("MDL#Environment|CFG#States|CFG#ApplicativeStates|ATB#ShowDTMHelp");
                if (data != null)
                {
                    data.ValueChanged -= attribute_ValueChanged;
                }
            }
            if (dependenciesEngine != null&&parametersManager!=null)
            {
                 dependenciesEngine.UnregisterAttributeProvider(this.parametersManager);
            }
            List<OwnerUI> listOwnerUiToDelete = new List<OwnerUI>();
            // The owner ids are copied into a separate list first because UnLoadGraphicalViews
            // removes owners from panelsCollection, and removing while enumerating it would throw.
            foreach (KeyValuePair<String, Dictionary<String, Common.PanelData>> owner in panelsCollection.GetUIOwnersList())
            {
                listOwnerUiToDelete.Add(new OwnerUI(NO_USER_OWNER, owner.Key));
            }
            foreach (OwnerUI ownerUI in listOwnerUiToDelete)
            {
                UnLoadGraphicalViews(ownerUI);
            }
            // The collections are cleared only after every owner has been unloaded, since
            // UnLoadGraphicalViews reads them.
            panelsCollection = null;
            viewsCollection = null;
            guiManager = null;
            guiManagerPort = null;
            guiCulturePort = null;
            // Messaging is stopped last because UnLoadGraphicalViews sends a screen-removal
            // message through it for each owner.
            this.businessUiMessaging.Stop();

            // The handler added in the constructor is removed here; without this the AppDomain
            // would keep calling into a released brick.
            AppDomain.CurrentDomain.AssemblyResolve -= CurrentDomain_AssemblyResolve;
        }

        private Assembly CurrentDomain_AssemblyResolve(object sender, ResolveEventArgs args)
        {
            Assembly assembly = null;
            // Only the simple name, the text before the first comma of the full assembly name, is
            // used to build "<bin>/<name>.dll".
            if (base.kernel != null && !string.IsNullOrEmpty(args.Name) && args.Name.Split(',').Length != 0)
            {
                string assemblyPath = kernel.GetFullAbsoluteBinPath(args.Name.Split(',')[0]) + ".dll";
                if (File.Exists(assemblyPath))
                {
                    assembly = Assembly.LoadFrom(assemblyPath);
                    // An assembly whose signature check fails is not returned, so resolution falls
                    // through as unresolved even though the file was loaded.
                    if (!ArchitectureLayer.Architecture.Shared.CsUtils.CheckAssemblySignature(assembly))
                    {
                        return null;
                    }
                }
            }
            return assembly;
        }

        /// <summary>
        /// This method is called to save the configuration of the brick and its children bricks.
        /// </summary>
        /// <param name="savedDataElement">The xml element to save as the configuration file.</param>
        // TRANSACTIONS [100] Configuration saving
        protected override void Saving(XmlElement savedDataElement)
        {
            // Nothing to do
        }


        /// <summary>
        /// This method is called when a consumed port is released by another brick's consumedport.
        /// </summary>
        /// <param name="consumedPortId">The consumed port Id of the releasing port.</param>
        protected override void PortReleasing(string consumedPortId, IFunctionalPort releasingFunctionalPort)
        {
            if (dependenciesEngine != null && parametersManager != null)
            {
                dependenciesEngine.UnregisterAttributeProvider(parametersManager);
            }
            
        }


        /// <summary>
        /// This method is called on an end brick when the stop mode is the graceful stop.
        /// It gives to the brick a chance to be alive until the last middleware message is processed
        /// (those generated by the Releasing method).
        /// </summary>
        // TRANSACTIONS [93] Graceful stop
        public override void BeforeRelease()
        {
            // Nothing to do
        }



        /// <summary>
        /// This method is called to start the brick and its children bricks.
        /// </summary>
        /// <remarks>This method is called after all the brick have been initialized.</remarks>
        // TRANSACTIONS [95] Start
        public override void Start()
        {
            // Nothing to do
        }



        /// <summary>
        /// This method is called to stop (gracefully) the brick and its children bricks.
        /// </summary>
        /// <remarks>This method is called just before the release method.</remarks>
        // TRANSACTIONS [85] Configuration declaration, ports creation, children creation
        public override void Stop()
        {
            // Nothing to do
        }


        /// <summary>
        /// This method is called to offer to the element the possibility to load his context.
        /// </summary>
        /// <param name="elementContext">Element xml context, can be null.</param>
        protected override void OnLoadContext(XmlElement elementContext)
        {
            // Nothing to do
        }

        /// <summary>
        /// This method is called when a consumed port is initialized.
        /// </summary>
        /// <param name="consumedPortId">The consumed port Id of the initialized port.</param>
        protected override void PortInitialized(string consumedPortId, IFunctionalPort initializedFunctionalPort)
        {
            // Nothing to do
        }


        /// <summary>
        /// This method is called when domain informations list changed.
        /// </summary>
        /// <param name="domainId">The domain Id which has changed.</param>
        /// <param name="addedInformations">The added informations on the domain.</param>
        /// <param name="removedInformations">The removed informations on the domain.</param>
        protected override void DomainInformationsListChanged(string domainId, List<string> addedInformations, List<string> removedInformations)
        {
            // Nothing to do
        }


        /// <summary>
        /// This method is called when a remote domain has been added.
        /// </summary>
        /// <param name="addedRemoteDomainId">The added remote domain Id.</param>
        /// <param name="addedRemoteDomainInformationsList">The added remote domain informations.</param>
        protected override void RemoteDomainAdded(string addedRemoteDomainId, List<string> addedRemoteDomainInformationsList)
        {
            // Nothing to do
        }


        /// <summary>
        /// This method is called when a remote domain has been removed.
        /// </summary>
        /// <param name="removedRemoteDomainId">The removed remote domain Id.</param> 
        protected override void RemoteDomainRemoved(string removedRemoteDomainId)
        {
            // Nothing to do
        }

        #region old: interfaces methods and UI requests management

        /// <summary>
        /// This method is used to store in memory all graphical views available for the current DTM
        /// </summary>
        /// <param name="Owner">The structure containing owner information (belonging module, owner, ....)</param>
        /// <param name="xmlViewsBuffer">The xml DOM element describing the graphical views</param>
        /// <returns>True if User Interface loading is successfull</returns>
        public bool LoadGraphicalViews(OwnerUI uiOwner, string xmlViewsBuffer)
        {
            DateTime startTime = DateTime.Now;
            if (!isPanelsLoadingDisabled)
            {
                string[] otherSchemasFilesPath = new string[] 
                { 
                    kernel.GetFullAbsoluteDataPath(null, _VIEWS_XML_VALIDATION_SCHEMA_NAME)
                };
                ValidationEventHandlerState state = new ValidationEventHandlerState();
                state.UserMessage = string.Format(CultureInfo.InvariantCulture, _ErrorMsgNotAValidBrickContext, this.GetType().FullName, _FunctionNameLoadGraphicalViews);
                XmlReader xmlIhmReader = Reading.CreateXmlReader(xmlViewsBuffer, true, true, state.ValidationEventHandler, otherSchemasFilesPath);
                xmlIhmReader.Read();
                // The reader may start on an XML declaration or another node, so it moves forward
                // to the Panels element before reading the panel subtree.
                if (xmlIhmReader.Name != _PANELS_XML_NODE_NAME)     // unknown case
                {                
                    xmlIhmReader.ReadToFollowing(_PANELS_XML_NODE_NAME);        
                }
                this.LoadAndParsePanels(uiOwner, xmlIhmReader.ReadSubtree());
                // Views are searched after the Panels subtree has been consumed, so the Views
                // element must follow Panels in the document.
                xmlIhmReader.ReadToFollowing(_VIEWS_XML_NODE_NAME);
                this.LoadViews(uiOwner, xmlIhmReader.ReadSubtree());
            }
            // The elapsed time is added to totalDuration even when loading is disabled.
            TimeSpan duration = DateTime.Now - startTime;
            totalDuration += duration;
            return true;
        }

        public bool LoadGraphicalViews(string moduleId,OwnerUI uiOwner, String xmlViewsBufferFilePath)
        {
            if (!isPanelsLoadingDisabled)
            {
                string schemaPath = kernel.GetFullAbsoluteDataPath(null, _VIEWS_XML_VALIDATION_SCHEMA_NAME);
                string errorMessage = string.Format("Model file {0} is not valid against the schema {1}", xmlViewsBufferFilePath, schemaPath);
                string isolatedStorageFile = null;
                // This returns a validating reader; it may also give back a temporary
                // isolated-storage copy that must be deleted once reading ends, which the finally
                // block does even on failure.
                XmlReader xmlIhmReader = CheckAndUpdateModuleId(moduleId, xmlViewsBufferFilePath, schemaPath, errorMessage, out isolatedStorageFile);
                try
                {
                    xmlIhmReader.Read();
                    if (xmlIhmReader.Name != _PANELS_XML_NODE_NAME) // unknown case
                    {
                        xmlIhmReader.ReadToFollowing(_PANELS_XML_NODE_NAME);
                    }
                    this.LoadAndParsePanels(uiOwner, xmlIhmReader.ReadSubtree());
                    xmlIhmReader.ReadToFollowing(_VIEWS_XML_NODE_NAME);
                    this.LoadViews(uiOwner, xmlIhmReader.ReadSubtree());
                }
                finally
                {
                    if (xmlIhmReader != null)
                    {
                        xmlIhmReader.Close();
                    }
                    if (isolatedStorageFile != null)
                    {
                        base.DeleteIsolatedStorageFile(isolatedStorageFile);
                    }
                }
            }
            return true;
        }
        

        /// <summary>
        /// This method is used to release in memory all graphical views and panel loaded for the current DTM
        /// </summary>
        /// <param name="Owner">The structure containing owner information (belonging module, owner, ....)</param>
        /// <returns>True if the views loaded for uiOwnerId has been found </returns>
        public bool UnLoadGraphicalViews(OwnerUI uiOwner)
        {
            bool uiOwnerFound = false;
            // Panels are released before their owner entry is removed, and view services are
            // unregistered by view id, so another owner sharing a view id loses that service too.
            if (panelsCollection.ContainsKey(uiOwner.UIOwnerId))
            {
                uiOwnerFound = true;
                foreach (KeyValuePair<string, Common.PanelData> panel in panelsCollection.GetPanelsByUIOwner(uiOwner.UIOwnerId))
                {
                    panel.Value.Release();
                }
                panelsCollection.RemoveUIOwner(uiOwner.UIOwnerId);
            }
            if (viewsCollection.ContainsKey(uiOwner.UIOwnerId))
            {
                foreach (KeyValuePair<String, Common.ViewData> viewData in viewsCollection[uiOwner.UIOwnerId])
                {
                    this.kernel.ServicesManager.UnregisterGraphicalService(viewData.Key);
                }
                // Clearing the inner dictionary before removal also empties it for any code still
                // holding a reference to it.
                viewsCollection[uiOwner.UIOwnerId].Clear();
                viewsCollection.Remove(uiOwner.UIOwnerId);
            }
        #pragma warning disable 612, 618  
            RemoveScreenFromCollection(uiOwner.UIOwnerId);
        #pragma warning restore 612, 618
            return uiOwnerFound;
        }


        /// <summary>
        /// This method is calling main Windows of GUIManager to load and show the screen
        /// </summary>
        /// <param name="id">The identifier of the panel asked</param>
        /// <returns>True if the retrieving of the panel is ok</returns>
        public bool LoadGraphicalScreen(String id)
        {
            return this.RetrieveThePanel(id);
        }

        /// <summary>
        /// This method is calling main Windows of GUIManager to load the panel service requested and get the control property of the panel
        /// </summary>
        /// <param name="id">The identifier of the panel asked</param>
        /// <param name="controlSize">The control size of the asked panel</param>
        /// <returns>True if the retrieving of the panel is ok</returns>
        public bool LoadGraphicalScreen(String id, out Size controlSize)
        {
            return RetrieveThePanel(id, out controlSize);
        }

        #endregion

        #region IGUIProvider Membres

        /// <summary>
        /// We are calling the UI thread because the thread is required on the UI instance in the following usage :
        /// Any primitive in DTM business that is associated with the setview and setproperty need the UI thread instance
        /// </summary>
        [Obsolete("No more valid to access the HMI in DTM business, This method will be removed in future release")]
        public bool InvokeRequired
        {
            get
            {
                EnsureCreationThreadControl();
                return creationThreadControl.InvokeRequired;
            }
        }

        /// <summary>
        /// We are calling the UI thread because the thread is required on the UI instance in the following usage :
        /// Any primitive in DTM business that is associated with the setview and setproperty need the UI thread instance
        /// </summary>
        /// <param name="method">delegate to call in HMI process</param>
        /// <returns></returns>
        [Obsolete("No more valid to access the HMI in DTM business, This method will be removed in future release")]
        public object Invoke(Delegate method)
        {
            EnsureCreationThreadControl();
            return creationThreadControl.Invoke(method);
        }

        /// <summary>
        /// We are calling the UI thread because the thread is required on the UI instance in the following usage :
        /// Any primitive in DTM business that is associated with the setview and setproperty need the UI thread instance
        /// </summary>
        /// <param name="method">delegate to call in HMI process</param>
        /// <param name="args">arguments</param>
        /// <returns>null or called method callback</returns>
        [Obsolete("No more valid to access the HMI in DTM business, This method will be removed in future release")]
        public object Invoke(Delegate method, params object[] args)
        {
            EnsureCreationThreadControl();
            return creationThreadControl.Invoke(method, args);
        }

        private delegate IPanelContainer InvokeGetGraphicalScreen(string id);

        private delegate bool InvokeLoadGraphicalScreen(String id);

        /// <summary>
        /// Register the ViewToDisplay in the PanelDisplay.
        /// </summary>
        /// <param name="id">Identify the View to Display.</param>
        public bool RegisterViewToDisplay(string panelId)
        {
            return this.LoadGraphicalScreen(panelId);
        }

        /// <summary>
        /// Register the ViewToDisplay in the PanelDisplay.
        /// </summary>
        /// <param name="panelId">Identify the View to Display.</param>
        public bool RegisterViewToDisplay(string panelId, out Size controlSize)
        {
            return this.LoadGraphicalScreen(panelId, out controlSize);
        }

        /// <summary>
        /// Creat the control thread of the current brick.
        /// </summary>
        [Obsolete("No more valid to access the HMI in DTM business, This method will be removed in future release")]
        private void EnsureCreationThreadControl()
        {
            if (creationThreadControl == null)
            {
                // The control is created on the first calling thread, and Invoke marshals to that
                // thread, so the first caller decides which thread counts as the UI thread.
                creationThreadControl = new Control();
                creationThreadControl.CreateControl();
            }
        }

        /// <summary>
        /// Loads the presenter of the requested panel and gives its user data to it when it is a dialog box
        /// </summary>
        /// <param name="panelId">The identifier of the panel</param>
        /// <returns>Always true</returns>
        private bool RetrieveThePanel(string panelId)
        {
            PanelData panelData = LoadPanelData(panelId);
            if (panelData != null)
            {
                // User data is handed over only after the presenter exists, so a dialog presenter
                // created by LoadPanelData receives it at once.
                SetUserDataToDialogBox(panelId, panelData.UserData);
            }
            return true;
        }

        /// <summary>
        /// Loads the presenter of the requested panel, gives its user data to it when it is a dialog box and gets its control size
        /// </summary>
        /// <param name="panelId">The identifier of the panel</param>
        /// <param name="controlSize">The control size of the panel, 500:700 by default</param>
        /// <returns>Always true</returns>
        private bool RetrieveThePanel(string panelId, out Size controlSize)
        {
            // 500x700 is returned when the panel id is unknown.
            controlSize = new Size(500, 700);
            PanelData panelData = LoadPanelData(panelId);
            if (panelData != null)
            {
                controlSize = panelData.ControlSize;
                SetUserDataToDialogBox(panelId, panelData.UserData);
            }
            return true;
        }

        /// <summary>
        /// Disables the loading of panels and views
        /// </summary>
        public void DisablePanelsLoading()
        {
            isPanelsLoadingDisabled = true;
        }
        #endregion

        #region IGUIProvider Membres
        /// <summary>
        /// This method retrieves the IPanelContainer for providing data screen to main GUI Manager
        /// </summary>
        /// <param name="panelId">The identify of the panel to be retrieve</param>
        /// <returns>Always null</returns>
        [ObsoleteAttribute("No more valid in new architecture to get the panel from GuiManger", true)]
        public IPanelContainer GetGraphicalScreen(string panelId)
        {
           
            return null;
        }

        /// <summary>
        /// This method retrieves the PanelData for providing data screen to main GUI Manager
        /// </summary>
        /// <param name="panelId">The identify of the panel to be retrieve</param>
        /// <returns>The panel data, or null if the panel is unknown</returns>
        public PanelData GetPanelData(string panelId)
        {
            PanelData panelData = null;
            if (this.panelsCollection.GetPanelIdsList().ContainsKey(panelId))
            {
                panelData = this.panelsCollection.GetPanelIdsList()[panelId];
            }
            return panelData;
        }

        /// <summary>
        /// This method retrieves the provided help data of the device using the kernel help manager port
        /// </summary>
        /// <param name="deviceID">The device identifier</param>
        /// <returns>the provided help data or null if kernel help manager port is not initialized</returns>
        public object[] GetHelpData(string deviceID)
        {
            return helpManagerPort != null ? helpManagerPort.GetHelpData(deviceID) : null;
        }

        /// <summary>
        /// This method retrieves the provided extra data using the extra data parameters manager
        /// </summary>
        /// <param name="attributeFullPath">The target attribute full path</param>
        /// <returns>the provided parameter data or null if extra data parameters manager is not initialized</returns>
        public object GetFromExtraDataPM(string attributeFullPath)
        {
            // When the attribute path is unknown, AsObject is called on whatever GetAttribute
            // returns.
            return this.extraDataParametersManager != null ? this.extraDataParametersManager.GetAttribute(attributeFullPath).AsObject() : null;
        }

        public string GetHelpContextByPanelId(string panelId)
        {      
            // An unknown panel has no help context; a null context is returned as an empty string.
            return panelsCollection.GetPanelData(panelId)?.HelpContext ?? "";
        }

        [ObsoleteAttribute("No more valid in new architecture to get the panel from GuiManger")]
        public void GetReferencedPanel(string uiOwner, ReferencedPanelContainer referencedPanelContainer)
        {
           
        }

        /// <summary>
        /// This interface method can be used when we are retrieving a referenced panel in order to be able to release it when we
        /// dont need anymore of the referenced panel
        /// </summary>
        /// <param name="referencedPanelContainer">the referenced panel container to be released</param>
        [ObsoleteAttribute("No more valid in new architecture to get the panel from GuiManger")]
        public void ReleaseReferencedPanel(string uiOwner, ReferencedPanelContainer referencedPanelContainer)
        {
            
        }
        /// <summary>
        /// This internal class is used only for retrocompatibilty : GUIProvder interface was using in PrimitiveLibraryV3
        /// No more necessary because this primitive is valid only from V3.2.4
        /// </summary>
        [ObsoleteAttribute("No more valid in new architecture to get the panel from GuiManager, use HMIManager")]
        private class FunctionalPanelGUITool : GUILibraryInterfaces.FunctionalPanel.FunctionalPanel.IGUITool
        {
            private GUIManagerBrick guiManagerBrick=null;
            public FunctionalPanelGUITool(GUIManagerBrick myGuiManagerBrick)
            {
                this.guiManagerBrick = myGuiManagerBrick;
            }
            public void Unload()
            {
                this.guiManagerBrick = null;
            }

            public GUILibraryInterfaces.BaseClassContainer.IPanelContainer GetPanel(string thePanelId)
            {
                return guiManagerBrick.GetGraphicalScreen(thePanelId);  
            }
            public void GetReferencedPanel(string uiOwner, ReferencedPanelContainer referencedPanelContainer)
            {
                guiManagerBrick.GetReferencedPanel(uiOwner, referencedPanelContainer);
            }

            public void ReleaseReferencedPanel(string uiOwner, ReferencedPanelContainer referencedPanelContainer)
            {
                guiManagerBrick.ReleaseReferencedPanel(uiOwner, referencedPanelContainer);
            }

            public void ChangePanelVisibility(string panelId, bool visible)
            {
                guiManagerBrick.ChangePanelVisibility(panelId, visible);
            }
        }
        #endregion

        public bool IsDialogBox(string panelId)
        {
            bool isDialogBox = false;
            if (this.panelsCollection.GetPanelIdsList().ContainsKey(panelId))
            {
                isDialogBox = this.panelsCollection.GetPanelIdsList()[panelId].IsDialogBox;
            }
            return isDialogBox;
        }

        public void SetUserDataToDialogBox(string dialogBoxId, object[] userData)
        {
            if (this.IsDialogBox(dialogBoxId))
            {
                // The first user data is kept on the panel data and later calls do not replace it,
                // while the presenter always receives the latest user data.
                if (this.panelsCollection.GetPanelIdsList()[dialogBoxId].UserData == null)
                {
                    this.panelsCollection.GetPanelIdsList()[dialogBoxId].UserData = userData;
                }
                if (this.panelsCollection.GetPanelIdsList()[dialogBoxId].Presenter != null && typeof(PSDialogBoxGenericPresenter).IsAssignableFrom(this.panelsCollection.GetPanelIdsList()[dialogBoxId].Presenter.GetType()))
                {
                    ((PSDialogBoxGenericPresenter)this.panelsCollection.GetPanelIdsList()[dialogBoxId].Presenter).SetUserData(userData);
                }
            }
        }

        public object[] GetDialogBoxResult(string panelId)
        {
            object[] result = null;
            if (this.IsDialogBox(panelId))
            {
                PSDialogBoxGenericPresenter convertedPresenter = this.panelsCollection.GetPanelIdsList()[panelId].Presenter as PSDialogBoxGenericPresenter;
                if (convertedPresenter != null)
                {
                    result = convertedPresenter.Result;
                }
            }
            return result;
        }

        [Obsolete]
        public string GetDialogBoxTitle(string panelId)
        {
            return string.Empty;
        }

        /// <summary>
        /// Get the list of the name of the defined dialog boxes.
        /// </summary>
        /// <param name="uiOwner">The structure that contains all informations of the business owner</param>
        /// <returns>The list of the id of the defined dialog boxes</returns>
        public List<string> GetDialogBoxList(OwnerUI uiOwner)
        {
            List<string> dialogBoxList = new List<string>();
            if (this.panelsCollection.ContainsKey(uiOwner.UIOwnerId))
            {
                foreach (KeyValuePair<string, Common.PanelData> panelData in this.panelsCollection.GetPanelsByUIOwner(uiOwner.UIOwnerId))
                {
                    if (panelData.Value.IsDialogBox && !dialogBoxList.Contains(panelData.Key))
                    {
                        dialogBoxList.Add(panelData.Key);
                    }
                }
            }
            return dialogBoxList;
        }

        /// <summary>
        /// Set the functional property to the requested panel
        /// </summary>
        /// <param name="panelId">Identify requested panel</param>
        /// <param name="propertyName">Name of the functional property</param>
        /// <param name="propertyValue">Value of the functional property</param>
        public void SetFunctionalProperty(string panelId, string propertyName, object propertyValue)
        {
            PanelData panelData = this.panelsCollection.GetPanelData(panelId);
            if (panelData != null)
            {
                ApplyFunctionalProperty(false, panelData, propertyName, propertyValue);
            }
        }
        /// <summary>
        /// This method set a functional property to all panels.
        /// </summary>
        /// <param name="propertyName">Name of the functional property</param>
        /// <param name="propertyValue">Value of the functional property</param>
        public void SetFunctionalProperty(string propertyName, object propertyValue)
        {
            foreach (KeyValuePair<string, PanelData> panelData in this.panelsCollection)
            {
                ApplyFunctionalProperty(true, panelData.Value, propertyName, propertyValue);
            }
        }

        /// <summary>
        /// Set the functional property to the requested panel
        /// </summary>
        /// <param name="ownerUI">Owner information</param>
        /// <param name="panelId">Identify requested panel</param>
        /// <param name="propertyName">Name of the functional property</param>
        /// <param name="propertyValue">Value of the functional property</param>
        [Obsolete]
        public void SetFunctionalProperty(OwnerUI ownerUI, string panelId, string propertyName, object propertyValue)
        {
            PanelData panelData = this.panelsCollection.GetPanelData(ownerUI.UIOwnerId, panelId);
            if (panelData != null)
            {
                ApplyFunctionalProperty(false, panelData, propertyName, propertyValue);
            }
        }

        /// <summary>
        /// Set a functional property on a specified panel.
        /// </summary>
        /// <param name="checkIfPropertySupported">Must be true to check the property before to set it.</param>
        /// <param name="panelData">The panel to set functional property.</param>
        /// <param name="propertyName">Name of the functional property.</param>
        /// <param name="propertyValue">Value of the functional property.</param>
        private void ApplyFunctionalProperty(bool checkIfPropertySupported, PanelData panelData, string propertyName, object propertyValue)
        {
            FunctionalProperty functionalProperty = new FunctionalProperty(propertyName, propertyValue, checkIfPropertySupported);
            // A panel without a presenter cannot take the property yet, so it is stored;
            // SetFunctionnalProperties replays the stored list once LoadPresenter_Internal creates
            // the presenter.
            if (panelData.Presenter == null)
            {
                panelData.StoreFunctionnalProperty(functionalProperty);
            }
            else
            {
                panelData.SetFunctionnalProperty(functionalProperty);
                foreach (KeyValuePair<string, PanelData> panel in this.panelsCollection )
                {
                    // Referenced panels are keyed as the original id followed by
                    // REFERENCED_PANEL_TAG, so a substring match on "id#ReferencedPanel#" finds
                    // every copy of this panel and forwards the same property to it. For example,
                    // panel "Main" reaches "Main#ReferencedPanel#..." entries.
                    if (panel.Key.Contains(panelData.Id+ REFERENCED_PANEL_TAG))
                    {
                        panel.Value.SetFunctionnalProperty(functionalProperty);
                    }
                }
            }
        }

        /// <summary>
        /// This method is used to store in memory all graphical views for a specific Owner
        /// </summary>
        /// <param name="Owner">The structure containing owner information (belonging module, owner, ....)</param>
        /// <param name="xmlIhmReader">An XMLReader containing all panel data</param>
        private void LoadAndParsePanels(OwnerUI uiOwner, XmlReader xmlIhmReader)
        {
            string panelId = "";
            bool multiProcIsSupoted = false;
            string assemblyName = "";
            string fullNameType = "";
            string presenterAssemblyName = "";
            string presenterFullNameType = "";
            bool isDialogBox = false;
            string configuration = "";
            // by default we define a control size of 500:700
            Size controlSize = new Size(500, 700);
            string helpContext = "";
            xmlIhmReader.Read();
            while (xmlIhmReader.ReadToFollowing(_PANEL_XML_NODE_NAME))
            {
                ParseXMLDataOfPanel(xmlIhmReader, ref panelId, ref multiProcIsSupoted, ref assemblyName, ref fullNameType, ref presenterAssemblyName, ref presenterFullNameType, ref isDialogBox, ref configuration, ref controlSize, ref helpContext);
                // A panel id already present for any owner is not reloaded; the first definition
                // is kept and a critical error is notified instead.
                if (this.panelsCollection.GetPanelData(panelId) == null)
                {
                    try
                    {
                        PanelData panelData = new PanelData(kernel, uiOwner.UIOwnerId, panelId, multiProcIsSupoted, assemblyName, fullNameType, presenterAssemblyName, presenterFullNameType, isDialogBox, configuration, null, this.guiManager, controlSize, helpContext);
                        this.panelsCollection.Add(panelData.OwnerUIModule, panelData);
                        // Only dialog boxes get a graphical service per panel; other panels are
                        // reached through the views registered in LoadViews. The registration
                        // check avoids a second service when another owner already declared the
                        // same id.
                        if (isDialogBox && !this.kernel.ServicesManager.GraphicalServiceRegistered(panelId))
                        {
                            this.kernel.ServicesManager.RegisterGraphicalService(new GUIGraphicalService(this, panelId, uiOwner.OwnerOfViews, null));
                        }
                    }
                    catch (Exception exception)
                    {
                        // A loading failure is reported as a critical error but does not stop the
                        // loop, so the remaining panels of the same XML are still loaded.
                        string exceptionMessage;
                        if (exception.InnerException != null)
                        {
                            exceptionMessage = exception.Message + exception.InnerException;
                        }
                        else
                        {
                            exceptionMessage = exception.Message;
                        }
                        this.kernel.ServicesManager.NotifyError(ErrorLevel.FatalError, GUIManagerBrick._EXCEPTION_PANEL_LOADING_FAILED.Replace("%1", assemblyName + " " + fullNameType).Replace("%2", exceptionMessage));
                    }
                }
                else
                {
                    this.kernel.ServicesManager.NotifyError(ErrorLevel.FatalError, GUIManagerBrick._EXCEPTION_REFERENCED_PANEL_UNKNOWN.Replace("%1", panelId));
                }
            }
        }

        /// <summary>
        /// This method is used to load the service builder controlling the IHM Views 
        /// </summary>
        /// <param name="panelData">The mandatory panel data </param>
        public void LoadPresenter_Internal(PanelData panelData)
        {
            // A presenter is created once per panel; later calls reuse it and do not reapply the
            // fixed properties.
            if (panelData != null &&  panelData.Presenter == null)
            {
                IBusinessPresenter newPresenter = InitializeNewPresenter(panelData);
                if(newPresenter != null)
                {
                    panelData.Presenter = newPresenter;
                }
                //Configure views
                if (panelData.Presenter != null)
                {
                    SetFunctionnalProperties(panelData);
                    panelData.IsLinked = true;
                }
            }
        }

        /// <summary>
        /// This method creates a new business presenter regarding if it's a dialog box or not.
        /// </summary>
        /// <param name="panelData">The panelData.</param>
        private IBusinessPresenter InitializeNewPresenter(PanelData panelData)
        {
            IBusinessPresenter businessPresenter = null;

            // An explicit presenter type in the XML takes precedence; otherwise dialog boxes get
            // the default dialog presenter and other panels the generic one.
            if (!string.IsNullOrEmpty(panelData.PresenterAssembly) && !string.IsNullOrEmpty(panelData.PresenterFullTypeName))
            {
                businessPresenter = (IBusinessPresenter)Tools.Reflection.Load.InstanciateByReflection(GetAssemblyPath(panelData.PresenterAssembly), panelData.PresenterFullTypeName);
            }
            else if (panelData.IsDialogBox)
            {
                businessPresenter = new PSDialogBoxGenericDefaultPresenter();
            }
            else
            {
                businessPresenter = new BusinessPresenterGeneric();
            }

            return businessPresenter;

        }

        #region View Panel Loading
        /// <summary>
        /// This method is used to store in memory all graphical views for a specific Owner
        /// </summary>
        /// <param name="xmlIhmReader">An XMLReader containing all panel data</param>
        private void LoadViews(OwnerUI uiOwner, XmlReader xmlIhmReader)
        {
            string viewId = "";
            string panelId = "";
            while (xmlIhmReader.ReadToFollowing(_VIEW_XML_NODE_NAME))
            {
                ParseXMLView(xmlIhmReader, ref viewId, ref panelId);
                // A view id already registered by another owner keeps its existing service; the
                // view entry below still points at that shared service.
                if (!this.kernel.ServicesManager.GraphicalServiceRegistered(viewId))
                {
                    this.kernel.ServicesManager.RegisterGraphicalService(new GUIGraphicalService(this, viewId, uiOwner.OwnerOfViews, panelId));
                }
                if (!this.viewsCollection.ContainsKey(uiOwner.UIOwnerId))
                {
                    this.viewsCollection.Add(uiOwner.UIOwnerId, new Dictionary<string, Common.ViewData>());
                }
                Common.ViewData viewData = new Common.ViewData(viewId, (GUIGraphicalService)this.kernel.ServicesManager.GetRegisterGraphicalService(viewId));
                // Dictionary.Add throws if the same view id appears twice for one owner, which
                // stops loading of the remaining views.
                this.viewsCollection[uiOwner.UIOwnerId].Add(viewId, viewData);
            }
        }

        /// <summary>
        /// This method retrieves panel data in the GUIViews.XML file
        /// </summary>
        /// <param name="inputReader">The XML DOM component containing the graphical view description</param>
        private void ParseXMLDataOfPanel(XmlReader inputReader, ref string panelId, ref bool multiProcIsSupored, ref string assemblyName, ref string fullNameType, ref string presenterAssemblyName, ref string presenterFullNameType, ref bool isDialogBox, ref string configuration, ref Size controlSize, ref string helpContext)
        {
            // These values are reset for each panel because the ref variables are shared across
            // the loop in LoadAndParsePanels; without the reset a panel with no size or
            // Configuration would inherit the previous panel's values.
            controlSize = new Size(500, 700);
            configuration = "";
            panelId = inputReader.GetAttribute("id");
            // A missing or unreadable isMultiProcPanel gives false, whereas isDialogBox below uses
            // bool.Parse and throws when the attribute is absent or not "true"/"false".
            bool.TryParse(inputReader.GetAttribute("isMultiProcPanel"), out multiProcIsSupored);
            assemblyName = inputReader.GetAttribute("assembly");
            fullNameType = inputReader.GetAttribute("className");
            presenterAssemblyName = inputReader.GetAttribute("presenterAssemblyName");
            presenterFullNameType = inputReader.GetAttribute("presenterClassName");
            isDialogBox = bool.Parse(inputReader.GetAttribute("isDialogBox"));

            string size = inputReader.GetAttribute("size");
            if (!string.IsNullOrEmpty(size))
            {
                // The size is "width:height", for example "640:480" gives 640 wide and 480 high;
                // any other form keeps the 500x700 default.
                string[] splitSize = size.Split(':');
                int width;
                int height;
                if (splitSize.Length == 2 && int.TryParse(splitSize[0].Trim(), out width) && int.TryParse(splitSize[1].Trim(), out height))
                {
                    controlSize = new Size(width, height);
                }
            }
            helpContext = inputReader.GetAttribute("helpContext");
            // ReadToDescendant moves the reader inside the panel; ReadOuterXml then returns the
            // whole Configuration element as text for the PanelData.
            if (inputReader.ReadToDescendant("Configuration"))
            {
                configuration = inputReader.ReadOuterXml();
            }
        }

        /// <summary>
        /// This method retrieves XML View in the GUIViews.XML file
        /// </summary>
        /// <param name="inputReader">An XMLReader containing all panel data</param>
        private void ParseXMLView(XmlReader inputReader, ref string viewId, ref string panelId)
        {
            viewId = inputReader.GetAttribute("id");
            panelId = inputReader.GetAttribute("panelId");
        }

        #endregion

        /// <summary>
        /// This method is used to convert an assemblyName into files path
        /// </summary>
        /// <param name="assembly">Dll of the View </param>
        /// <returns>A string containing the full path of the assembly</returns>
        private String GetAssemblyPath(String assembly)
        {
            // The assembly name is appended to the bin path without a separator, so the bin path
            // is expected to end with one.
            StringBuilder assemblyPath = new StringBuilder(this.Kernel.GetFullAbsoluteBinPath(""));
            assemblyPath.Append(assembly);
            return assemblyPath.ToString();
        }

        /// <summary>
        /// This method is looking for the controls to start loading
        /// </summary>
        /// <param name="panelId">The panel identifier</param>
        private PanelData LoadPanelData(string panelId)
        {
            PanelData panelData = this.panelsCollection.GetPanelData(panelId);
            LoadPresenter_Internal(panelData);
            return panelData;
        }

        /// <summary>
        /// Remove all views presenters from the collection
        /// </summary>
        /// <param name="uiOwner">The user interface owner of the view presenters to remove</param>
        private void RemoveScreenFromCollection(string uiOwner)
        {
            // Screen removal is done on the UI side: the owner id is sent as a message rather than
            // touching presenters directly from this context.
            this.businessUiMessaging.NotifyDtmEventOccured(new HMILocaleEventMessage(null, "RemoveScreenCollectionFromUIOwner", uiOwner));
        }

        /// <summary>
        /// Suspend the user interface
        /// </summary>
        public void SupendUI()
        {
            this.businessUiMessaging.NotifyDtmEventOccured(new HMILocaleEventMessage(null, "suspendUIEvent"));
        }
        /// <summary>
        /// resume the user interface
        /// </summary>
        public void ResumeUI()
        {
            this.businessUiMessaging.NotifyDtmEventOccured(new HMILocaleEventMessage(null, "resumeUIEvent"));
        }

        public void ChangeUICulture(CultureInfo newCulture)
        {
            // CultureInfo has no == overload, so this compares references: a fresh CultureInfo for
            // the same culture still counts as a change and re-notifies the UI. Only the calling
            // thread's UI culture is switched here; the UI side learns of the change through the
            // LCID carried by the event.
            if (this.currentCulture != newCulture)
            {
                System.Threading.Thread.CurrentThread.CurrentUICulture = newCulture;
                this.businessUiMessaging.NotifyDtmEventOccured(new HMILocaleEventMessage(null, "changeUICultureEvent", newCulture.LCID));
                this.currentCulture = newCulture;
            }
        }

        /// <summary>
        /// Set generic properties to the business presenter of a specified panel.
        /// </summary>
        /// <param name="panelData">The panel to set properties.</param>
        private void SetFunctionnalProperties(PanelData panelData)
        {
            panelData.Presenter.SetKernel(this.kernel);

            panelData.SetFunctionnalProperty(new FunctionalProperty("KERNEL", this.kernel, false));
            panelData.SetFunctionnalProperty(new FunctionalProperty("GUI_MANAGER_PROPERTY", guiManagerPort, false));
            panelData.SetFunctionnalProperty(new FunctionalProperty("UI_OWNER_ID_NAME_PROPERTY", panelData.OwnerUIModule, false));

            // The fixed KERNEL, GUI_MANAGER_PROPERTY and owner properties are applied first, then
            // properties stored before the presenter existed, then those of the original panel, so
            // a later entry with the same name wins over an earlier one.
            foreach (KeyValuePair<string, List<FunctionalProperty>> functionnalPropList in panelData.GetFunctionnalProperties())
            {
                panelData.SetFunctionnalProperty(functionnalPropList.Value);
            }
            if (panelData.OriginalPanel != null)
            {
                foreach (KeyValuePair<string, List<FunctionalProperty>> functionnalPropList in panelData.OriginalPanel.GetFunctionnalProperties())
                {
                    panelData.SetFunctionnalProperty(functionnalPropList.Value);
                }
            }
        }

        /// <summary>
        /// Change the panel visibility as soon as the parameter is true or hide the panel is the parameter is false
        /// </summary>
        /// <param name="panelId">The id of the panel</param>
        /// <param name="visible">True meaning that the panel should be visible at the end of the function and false otherwise</param>
        public void ChangePanelVisibility(string panelId, bool visible)
        {
            PanelData panelData = this.GetPanelData(panelId);
            if (panelData != null)
            {
                panelData.Visible = visible;
                if (panelData.Presenter != null)
                {
                    panelData.Presenter.NotifyHMIEventOccured(new HMIEventMessage(panelId, "Visible", visible));
                }
            }
        }

        /// <summary>
        /// Apply the enabled state on a specified panel.
        /// </summary>
        /// <param name="panelData">The panel to disabled.</param>
        /// <param name="enable">true or false.</param>
        private void ApplyPanelEnabledState(PanelData panelData, bool enable)
        {
            if (panelData != null)
            {
                panelData.IsEnabled = enable;
                if (panelData.Presenter != null)
                {
                    panelData.Presenter.NotifyHMIEventOccured(new HMIEventMessage(panelData.Id, "Enabled", panelData.IsEnabled));
                }
            }
        }

        /// <summary>
        /// Change the panel enable state as soon as the parameter is true or disable the panel as soon as the parameter is false.
        /// </summary>
        /// <param name="panelId">The id of the panel.</param>
        /// <param name="enable">True meaning that the panel should be enabled at the end of the function and false otherwise</param>
        public void ChangePanelEnableState(string panelId, bool enable)
        {
            if (this.panelsCollection.GetPanelIdsList().ContainsKey(panelId))
            {
                PanelData panelData = this.panelsCollection.GetPanelIdsList()[panelId];
                this.ApplyPanelEnabledState(panelData, enable);
            }
        }

        /// <summary>
        /// This method is used to change the enable state of all panels.
        /// </summary>
        /// <param name="enable">True meaning that the panel should be enabled at the end of the function and false otherwise</param>
        public void ChangeAllPanelsState(bool enable)
        {
            panelsEnabled = enable;
            // panelsEnabled records the last global state; panels loaded later are not updated by
            // this call.
            foreach (PanelData panelData in this.panelsCollection.GetPanelIdsList().Values)
            {
                this.ApplyPanelEnabledState(panelData, enable);
            }
        }
        /// <summary>
        /// This method is used to change the visibility of the system menu on the top right of the panel
        /// Thus giving the the possibility to make the panel uncloseable 
        /// </summary>
        /// <param name="panelId">The id of the panel</param>
        /// <param name="canBeClosed">True meaning that the panel should have cross menu and false otherwise</param>
        public void ChangeCanBeClosedStatus(string panelId, bool canBeClosed)
        {
            PanelData panelData = this.GetPanelData(panelId);
            if (panelData != null)
            {
                panelData.CanBeClosed = canBeClosed;
                if (panelData.Presenter != null)
                {
                    panelData.Presenter.NotifyHMIEventOccured(new HMIEventMessage(panelId, "CanBeClosed", canBeClosed));
                }
            }
        }
        /// <summary>
        /// This method is used to see what is the current status of the window closing possibility
        /// </summary>
        /// <param name="panelId">The id of the panel</param>
        /// <returns>True if the user can close the window and false otherwise</returns>
        public bool GetCanBeClosedStatus(string panelId)
        {
            bool canBeClosed = false;
            PanelData panelData = this.GetPanelData(panelId);
            if (panelData != null)
            {
                canBeClosed = panelData.CanBeClosed;
            }
            return canBeClosed;
        }

        /// <summary>
        /// This method is used to change the status of the ask to the user for closing the window or not upon closing action
        /// </summary>
        /// <param name="panelId">The id of the panel</param>
        /// <param name="displayWarningBeforeClosing">True if the warning should be displayed, false otherwise</param>
        public void ChangeDisplayWarningBeforeClosingStatus(string panelId, bool displayWarningBeforeClosing)
        {
            PanelData panelData = this.GetPanelData(panelId);
            if (panelData != null)
            {
                panelData.DisplayWarningBeforeClosing = displayWarningBeforeClosing;
                if (panelData.Presenter != null)
                {
                    panelData.Presenter.NotifyHMIEventOccured(new HMIEventMessage(panelId, "DisplayWarningBeforeClosing", displayWarningBeforeClosing));
                }
            }
        }

        /// <summary>
        /// This method is used to get the status of the ask to the user for closing the window or not upon closing action
        /// </summary>
        /// <param name="panelId">The id of the panel</param>
        /// <returns>True if the warning should be displayed, false otherwise</returns>
        public bool GetDisplayWarningBeforeClosingStatus(string panelId)
        {
            bool displayWarningBeforeClosing = false;
            PanelData panelData = this.GetPanelData(panelId);
            if (panelData != null)
            {
                displayWarningBeforeClosing = panelData.DisplayWarningBeforeClosing;
            }
            return displayWarningBeforeClosing;
        }
        /// <summary>
        /// Initialize the help manager kernel port
        /// </summary>
        /// <param name="helpManagerPort">the kernel help manager port that we want to save for future use</param>
        public void SetHelpManagerPort(IHelpManagerPort helpManagerPort)
        {
            this.helpManagerPort = helpManagerPort;
        }

        /// <summary>
        /// Initialize the extra data parameters manager
        /// </summary>
        /// <param name="extraDataPM">the extra data parameters manager that we want to use</param>
        public void SetExtraDataParametersManager(IParametersManagerPort extraDataPM)
        {
            this.extraDataParametersManager = extraDataPM;

            if (this.extraDataParametersManager != null)
            {
                IAttribute objAttribut = null;
                objAttribut = this.extraDataParametersManager.GetAttribute("MDL#Environment|CFG#States|CFG#ApplicativeStates|ATB#ShowDTMHelp");
                if (objAttribut != null)
                {
                    // The handler is attached before the current value is read, so the help flag
                    // follows later changes as well as the initial value.
                    objAttribut.ValueChanged += attribute_ValueChanged;
                    bool showHelp = objAttribut.AsBoolean();
                    guiManager.SetShowHelp(showHelp);
                }
            }
        }
        /// <summary>This function is the event ValueChanged from the Show Help Attribut .
        /// When an attribut value's changed, this Fonction is called to discover the new value and
        /// then call the concerened function to take this new value into account.
        /// </summary>
        /// <param name="attribute">The attribut</param>
        private void attribute_ValueChanged(object sender, IAttribute attribute)
        {
            bool showHelp = attribute.AsBoolean();
            guiManager.SetShowHelp(showHelp);
        }

        public IAKUIMessaging GetBusinessUiMessaging()
        {
            return this.businessUiMessaging;
        }
    }
}
