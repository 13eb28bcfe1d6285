using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Xml;
using ArchitectureLayer.Architecture;
using ArchitectureLayer.Architecture.Attributes;
using ArchitectureLayer.Services;
using GUILibraryInterfaces.DialogBox;
using GUIManager.Architecture;
using KernelInterfaces.Architecture;

namespace DD.FM.Architecture
{
    /// <summary>
    /// The functions manager brick ("UserFunctions" of the function module). It opens dialog boxes
    /// by panel id through the GUI manager, shows message and file dialog boxes, and runs the
    /// functions of its function model: each function id of its configuration
    /// (&lt;Function id="..." class="..." owner="..."/&gt;) names the FunctionService that runs it
    /// and the element that owns that service.
    /// </summary>
    public class FunctionsManagerBrick : Brick, IAsynchronousServiceLauncher
    {
        #region Constants
        private const string _FUNCTION_ELEMENT = "Function";
        private const string _ID_ATTRIBUTE = "id";
        private const string _CLASS_ATTRIBUTE = "class";
        private const string _OWNER_ATTRIBUTE = "owner";
        private const string _FILE_DIALOG_ID = "PSFileDialog";
        private const string _FUNCTION_STATE_CHANGED_EVENT = "FunctionStateChanged";
        private const string _FUNCTIONS_MANAGER_PROPERTY_ID = "FUNCTIONS_MANAGER";
        #endregion

        #region Enums
        /// <summary>
        /// The button that closed a dialog box, as slot 0 of its result gives it.
        /// </summary>
        public enum eSelectedButton
        {
            YES = 1
        }
        #endregion

        #region Ports
        [ProvidedPort("FunctionManager")]
        public IFunctionsProvider functionsProvider;

        [ConsumedPort("GuiManager", InitializationRequired.No)]
        public IGUIManagerPort guiManager;
        #endregion

        #region Fields
        private readonly Dictionary<string, KeyValuePair<string, string>> functionModel = new Dictionary<string, KeyValuePair<string, string>>();
        private readonly Dictionary<string, AsynchronousService> functionServices = new Dictionary<string, AsynchronousService>();
        private readonly List<string> disabledFunctions = new List<string>();
        private readonly Dictionary<string, int> functionsDisabledWhileRunning = new Dictionary<string, int>();
        private readonly List<KeyValuePair<string, string>> functionsToDisable = new List<KeyValuePair<string, string>>();
        private readonly Dictionary<string, IAsynchronousServiceLauncher> runningFunctions = new Dictionary<string, IAsynchronousServiceLauncher>();
        private readonly Dictionary<string, string> functionStates = new Dictionary<string, string>();
        private bool notificationsEnabled = true;
        #endregion

        #region Brick
        protected override void Loading(XmlDocument architectureElementConfiguration)
        {
            functionsProvider = new FunctionsProvider(this);
            foreach (XmlElement function in architectureElementConfiguration.GetElementsByTagName(_FUNCTION_ELEMENT))
            {
                functionModel[function.GetAttribute(_ID_ATTRIBUTE)] = new KeyValuePair<string, string>(function.GetAttribute(_CLASS_ATTRIBUTE), function.GetAttribute(_OWNER_ATTRIBUTE));
            }
        }

        protected override void OnPostInitialize()
        {
            base.OnPostInitialize();
            // The function services are built once every brick is initialized, with the element
            // that owns them.
            foreach (KeyValuePair<string, KeyValuePair<string, string>> function in functionModel)
            {
                try
                {
                    Type serviceType = Type.GetType(function.Value.Key, true);
                    object owner = Kernel.ElementsProvider.GetElement(function.Value.Value);
                    AsynchronousService service = (AsynchronousService)Activator.CreateInstance(serviceType, owner);
                    Kernel.ServicesManager.RegisterAsynchronousService(service);
                    functionServices[function.Key] = service;
                }
                catch (Exception ex)
                {
                    Kernel.ServicesManager.NotifyError(ErrorLevel.Warning, "Function '" + function.Key + "' not loaded : " + (ex.InnerException ?? ex).Message);
                }
            }
        }

        /// <summary>
        /// Hands this functions manager's port to the views ("FUNCTIONS_MANAGER" property).
        /// </summary>
        public override void Start()
        {
            base.Start();
            if (guiManager != null)
            {
                guiManager.SetFunctionalProperty(_FUNCTIONS_MANAGER_PROPERTY_ID, functionsProvider);
            }
        }

        protected override void Releasing()
        {
            foreach (AsynchronousService service in functionServices.Values)
            {
                Kernel.ServicesManager.UnregisterAsynchronousService(service.Id, service.Owner);
            }
            functionServices.Clear();
        }
        #endregion

        #region Dialog boxes
        /// <summary>
        /// Opens the dialog box registered under this panel id, modal, with its user data, and
        /// returns its result (null when the panel is not a dialog box).
        /// </summary>
        public object[] DisplayComplexDialogBox(string dialogBoxId, params object[] userData)
        {
            object[] result = null;
            if (guiManager != null && guiManager.IsDialogBox(dialogBoxId))
            {
                guiManager.SetUserDataToDialogBox(dialogBoxId, userData);
                if (((IInternalServicesProvider)Kernel.ServicesManager).GetGraphicalServiceScreen(dialogBoxId))
                {
                    result = guiManager.GetDialogBoxResult(dialogBoxId);
                }
            }
            else
            {
                Kernel.ServicesManager.NotifyError(ErrorLevel.Warning, "Dialog box '" + dialogBoxId + "' not found");
            }
            return result;
        }

        /// <summary>
        /// Opens the dialog box as DisplayComplexDialogBox does.
        /// </summary>
        public object[] DisplayComplexDialogBoxNoBorder(string dialogBoxId, params object[] userData)
        {
            return DisplayComplexDialogBox(dialogBoxId, userData);
        }

        /// <summary>
        /// Shows the lines in a message box and returns the button that closed it.
        /// </summary>
        public MsgBt DisplayMessageDialogBox(MsgConf settings, List<string> messages)
        {
            string text = messages == null ? string.Empty : string.Join(Environment.NewLine, messages.ToArray());
            return MsgConf.ToMsgBt(MessageBox.Show(text, settings.title, settings.GetButtons(), settings.GetIcon(), settings.GetDefaultButton()));
        }

        /// <summary>
        /// Opens the file dialog with these settings. Slot 0 of the result holds the button
        /// clicked, slot 1 the settings with the selection.
        /// </summary>
        public object[] DisplayFileDialogBox(FileDialogSettings fileDialogSettings)
        {
            return DisplayComplexDialogBox(_FILE_DIALOG_ID, fileDialogSettings);
        }
        #endregion

        #region Functions
        /// <summary>
        /// Starts the function service of this function id, unless the function is disabled.
        /// The functions linked to it are disabled until it has finished.
        /// </summary>
        public bool ExecuteFunctionId(string functionId, IAsynchronousServiceLauncher launcher)
        {
            bool started = false;
            AsynchronousService service;
            if (!IsFunctionDisabled(functionId) && functionServices.TryGetValue(functionId, out service))
            {
                lock (runningFunctions)
                {
                    runningFunctions[service.Id] = launcher;
                }
                ChangeLinkedFunctions(functionId, 1);
                started = Kernel.ServicesManager.Start(service.Id, service.Owner, this);
                if (!started)
                {
                    EndFunction(service.Id);
                }
            }
            return started;
        }

        public void NotifyAsynchronousServiceExecutionFinished(string serviceId, IServiceOwner owner, object[] result)
        {
            IAsynchronousServiceLauncher launcher = EndFunction(serviceId);
            if (launcher != null)
            {
                launcher.NotifyAsynchronousServiceExecutionFinished(serviceId, owner, result);
            }
        }

        private IAsynchronousServiceLauncher EndFunction(string serviceId)
        {
            IAsynchronousServiceLauncher launcher = null;
            lock (runningFunctions)
            {
                if (runningFunctions.TryGetValue(serviceId, out launcher))
                {
                    runningFunctions.Remove(serviceId);
                }
            }
            foreach (KeyValuePair<string, AsynchronousService> function in functionServices)
            {
                if (function.Value.Id == serviceId)
                {
                    ChangeLinkedFunctions(function.Key, -1);
                }
            }
            return launcher;
        }

        private void ChangeLinkedFunctions(string runningFunctionId, int change)
        {
            lock (functionsDisabledWhileRunning)
            {
                foreach (KeyValuePair<string, string> link in functionsToDisable)
                {
                    if (link.Value == runningFunctionId)
                    {
                        int count;
                        functionsDisabledWhileRunning.TryGetValue(link.Key, out count);
                        functionsDisabledWhileRunning[link.Key] = Math.Max(0, count + change);
                    }
                }
            }
        }

        /// <summary>
        /// While the function runningFunctionId runs, the function functionId cannot be run.
        /// </summary>
        public void AddFunctionToDisable(string functionId, string runningFunctionId)
        {
            lock (functionsDisabledWhileRunning)
            {
                functionsToDisable.Add(new KeyValuePair<string, string>(functionId, runningFunctionId));
            }
        }

        public void RemoveFunctionToDisable(string functionId, string runningFunctionId)
        {
            lock (functionsDisabledWhileRunning)
            {
                functionsToDisable.Remove(new KeyValuePair<string, string>(functionId, runningFunctionId));
            }
        }

        private bool IsFunctionDisabled(string functionId)
        {
            int count;
            lock (functionsDisabledWhileRunning)
            {
                functionsDisabledWhileRunning.TryGetValue(functionId, out count);
            }
            lock (disabledFunctions)
            {
                return count > 0 || disabledFunctions.Contains(functionId);
            }
        }

        public void EnableFunctions(params string[] functionIds)
        {
            lock (disabledFunctions)
            {
                foreach (string functionId in functionIds)
                {
                    disabledFunctions.Remove(functionId);
                }
            }
        }

        public void DisableFunctions(params string[] functionIds)
        {
            lock (disabledFunctions)
            {
                foreach (string functionId in functionIds)
                {
                    if (!disabledFunctions.Contains(functionId))
                    {
                        disabledFunctions.Add(functionId);
                    }
                }
            }
        }

        /// <summary>
        /// Sets an attribute ("enabled", "checked", ...) of a function of a function model, and
        /// tells the frame when notifications are on.
        /// </summary>
        public void ChangeFunctionState(string functionModelId, string serviceId, string attributePath, string value)
        {
            lock (functionStates)
            {
                functionStates[functionModelId + "|" + serviceId + "|" + attributePath] = value;
            }
            if (notificationsEnabled)
            {
                XmlDocument doc = new XmlDocument();
                XmlElement function = doc.CreateElement(_FUNCTION_ELEMENT);
                function.SetAttribute("model", functionModelId);
                function.SetAttribute("service", serviceId);
                function.SetAttribute("attribute", attributePath);
                function.SetAttribute("value", value);
                doc.AppendChild(function);
                Kernel.ServicesManager.NotifyEvent(_FUNCTION_STATE_CHANGED_EVENT, doc.OuterXml);
            }
        }

        /// <summary>
        /// The attribute as a boolean when it reads as one (false when it was never set), else as
        /// its text.
        /// </summary>
        public object GetFunctionState(string functionModelId, string serviceId, string attributePath)
        {
            string value;
            lock (functionStates)
            {
                functionStates.TryGetValue(functionModelId + "|" + serviceId + "|" + attributePath, out value);
            }
            bool state;
            if (value == null || bool.TryParse(value, out state))
            {
                return value != null && bool.Parse(value);
            }
            return value;
        }

        public void EnableNotifications(bool enable)
        {
            notificationsEnabled = enable;
        }
        #endregion
    }
}
