/*
 * Serves an operator panel that shows three editable lists of device parameters (monitoring,
 * setting and I/O rows) plus a list of safety parameters. The panel sends requests to
 * TreatCurrentRequest, which dispatches them by message type to the get-info, set-info and
 * perform-action handlers; each handler then switches on a string id. The "Initialize" request
 * must come first. It resolves the parameter manager brick, the device brick and the device model,
 * and subscribes to the synchronized, timestamp, active-tab and forced-local attributes. The
 * panel-init requests then fill three ParameterControlInfo dictionaries, which also record which
 * rows are shown and subscribed. Attribute ValueChanged events arrive at paramValue_ValueChanged,
 * which refreshes the matching row and pushes it to the panel through SendInfoToHMI. Adding or
 * removing rows raises "OnParameterChanged" and marks the data-set state as modified.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Windows.Forms;
using KernelInterfaces.Techno;
using GUILibraryInterfaces.UIPresenter;
using UIMessagesLibrary.UISpecificMessages;
using System.Globalization;
using ParametersManager.Architecture;
using ParametersManager.Valorizations.Attributes;
using ParametersManager.Valorizations;
using ParametersManager.Valorizations.Groups;
using ParametersManager.Valorizations.Model;
using ParametersManager.Valorizations.Configurations;
using ParametersManager.Valorizations.Attributes.Enum;
using ParametersManager.Valorizations.Attributes.Ranges;
using ParametersManager.Valorizations.Attributes.Mixed;
using ParametersManager.Valorizations.Parameters;
using ParametersManager.Services;
using ParametersManager.Descriptors.DataTypes;
using Ps2ParametersManager;
using ArchitectureLayer.Services;
using RENLAVO.SysDev.Architecture;
using GUIDeviceLibrary.SafetyPopup;
using ATV71OperateCommonUtilities;


namespace ATV71OperatePanelBusinessPresenter
{
    /// <summary>
    /// Works only through the FunctionalBusinessPresenter overrides below; kernel and panelId are
    /// inherited members, and every response and event this class builds is stamped with panelId.
    /// </summary>
    class ATV71OperateBusinessPresenter : FunctionalBusinessPresenter
    {
        #region constants

        /// <summary>
        /// Name of the attribute that holds each parameter's value; it is read, written and
        /// subscribed to on every row type.
        /// </summary>
        private const string ValueAttributeName = "Value";
        /// <summary>
        /// Attribute set to true while a setting value is being edited in the panel and back to
        /// false when the edit is validated or escaped.
        /// </summary>
        private const string EditingAttributeName = "editing";

        /// <summary>
        /// Id of the internal service used for reads, writes, one-step changes and value
        /// conversions; the first argument passed to it is always a PMServicesType that picks the
        /// operation.
        /// </summary>
        private const string ParametersManagersServicesId = "ParametersManagerServices";
        private const string WriteParameterServiceId = "WriteSynchronizedParameter";

        /// <summary>
        /// LongLabel, UnitLabel and readonly are copied into each row's ParameterControlInfo when
        /// the row is built.
        /// </summary>
        private const string LongLabelAttributeName = "LongLabel";
        private const string MaxValueAttributeName = "MaxValue";
        private const string MinValueAttributeName = "MinValue";

        private const string DecimalNumberAttributeName = "DecimalNb";
        private const string readOnlyAttributeName = "readonly";
        /// <summary>
        /// RangeChanged is subscribed on setting rows so that a range change refreshes the row,
        /// including the combobox item list of enum values.
        /// </summary>
        private const string RangeChangedAttributeName = "RangeChanged";
        private const string UnitIdAttributeName = "UnitLabel";
        private const string OperateVisibleAttributeName = "OperateVisible";
        private const string MnemoAttributeName = "Mnemo";
        private const string RegisterBitAttributeName = "RegisterBit";

        /// <summary>
        /// Group that stores the monitoring rows currently shown: GetMonitoringParameterInfo adds
        /// to it and UnRegisterMonitoringParametersEvents removes from it, so the content carries
        /// over to the next visit.
        /// </summary>
        private const string OperateMonitoringParametersGroup = "OperateMonitoringParameters";
        /// <summary>
        /// Seed list of monitoring rows, used only while the operate-visited flag is still false.
        /// </summary>
        private const string OperateMonitoringDefaultParametersGroup = "OperateMonitoringDefaultParameters";

        /// <summary>
        /// Its parameters are what "GetSupportedSettingParameters" offers for selection;
        /// UnRegisterSettingParametersEvents looks row ids up in this group.
        /// </summary>
        private const string OperateSettingParametersGroup = "OperateSettingParameters";
        /// <summary>
        /// Group that stores the setting rows currently shown; GetSettingParameterInfo adds to it
        /// and UnRegisterSettingParametersEvents removes from it.
        /// </summary>
        private const string OperateSettingSupportParametersGroup = "OperateSettingSupportedParameters";
        /// <summary>
        /// Seed list of setting rows, used only before the operate-visited flag has been set.
        /// </summary>
        private const string OperateSettingSupportDefaultParametersGroup = "OperateSettingSupportedDafaultParameters";

        /// <summary>
        /// Group whose parameters become I/O rows; GetIOParameterInfo adds to it and may also
        /// remove unassigned parameters from it.
        /// </summary>
        private const string OperateIOParametersGroup = "OperateIOSupportedParameters";
        private const string OperateSafetyGroup = "OperateSafetyParameters";
        /// <summary>
        /// Full list of parameters offered for monitoring selection through
        /// "GetSupportedMonitoringParameters".
        /// </summary>
        private const string MonitoringGroupName = "OperateMonitoringSupportedParameters";
        /// <summary>
        /// The three I/O register-bit groups hold parameters that carry Mnemo and RegisterBit
        /// attributes; their Mnemo values decide which group an I/O parameter's active state is
        /// read from.
        /// </summary>
        private const string IO_LIGroup = "OperateIOLIParameters";
        private const string IO_OutputGroup = "OperateIOOutputParameters";
        private const string IO_AnalogGroup = "OperateAnalogParameters";
        private const string _ParamSelectDialogId = "ATV71ParamSelectDialog";
        private const string SynchronizedYes = "YES";
        private const string observerUserLevel = "observer";
        private const string deviceModelName = "DeviceParameters";
        private const string enumTypeName = "Enum";
        /// <summary>
        /// Prefixes for ParameterControlInfo.Id, so parameter "P1" becomes "Monitoring_P1",
        /// "Setting_P1" or "IOTerminal_P1" depending on the panel.
        /// </summary>
        private const string MonitoringID = "Monitoring_";
        private const string SettingID = "Setting_";
        private const string IOTerminalID = "IOTerminal_";
        /// <summary>
        /// Value changes on these two parameter ids send the active-state refresh to the LI group
        /// and the output group; any other bit register goes to the analog group.
        /// </summary>
        private const string IL1RParameterId = "IL1R";
        private const string OL1RParameterId = "OL1R";
        /// <summary>
        /// Configuration used for one-step increments and for resolving parameters picked in the
        /// tree view; GetActiveConfID also maps RAMCONF to this name.
        /// </summary>
        private const string RAMConfigurationName = "RAM";
        /// <summary>
        /// ActiveTab value meaning the operate tab is shown; the monitoring service starts or
        /// resumes only when this matches and the device is synchronized.
        /// </summary>
        private const string OperateTabName = "OperateTab";
        /// <summary>
        /// Group of register parameters whose Value changes drive the active/inactive state of I/O
        /// rows rather than adding rows of their own.
        /// </summary>
        private const string OperateIOBitGroupID = "OperateIOBitParameters";

        /// <summary>
        /// Synchronous device service that starts monitoring; pause and resume go through the
        /// kernel services manager under the name "OperateMonitoringService" instead.
        /// </summary>
        private const string OperateMonitoringServiceLauncher = "OperateMonitoringServiceManager";

        /// <summary>
        /// Formatted with kernel.DomainId to get an element path, so a domain id "D" gives
        /// "D#DEV#Drive#DeviceModule.DD.Device".
        /// </summary>
        private const string BRICK_PATH = "{0}#DEV#Drive#DeviceModule.DD.Device";   //To be more generic
        /// <summary>
        /// Environment attribute paths are built as kernel.DomainId + this segment + one of the
        /// "|MDL#Environment..." suffixes below.
        /// </summary>
        private const string _ExtraDataPath = "#SystemDeviceModule#SystemDeviceModule.CD.ExtraData.ParameterModel";
        private const string USER_LEVEL_ATT_PATH = "|MDL#Environment|CFG#ProjectInformation|PRM#UserInformation|ATB#UserLevel";
        private const string OPERATE_VISITED_PATH = "|MDL#Environment|CFG#Operate|PRM#OperateVisited|ATB#value";
        private const string cParameterManagerBrickPath = "{0}#DEV#Drive#DeviceModule.CD.ParameterModel";    //To be more generic
        private const string MODEL_PATH = "{0}#DEV#Drive#DeviceModule.CD.ParameterModel";   //To be more generic
        private const string _FunctionManagerBrickPath = "{0}#FunctionModule#FunctionModule.DD.UserFunctions"; //To be more generic

        private const string DEVICE_PM_BRICK_PATH = "ATV71#DEV#Drive#DeviceModule.CD.ParameterModel";   //To be more generic
        private const string ATTRIBUTE_IL1RBit_PATH = "ATV71#DEV#Drive#DeviceModule.CD.ParameterModel|MDL#DeviceParameters|CFG#RAM|PRM#IL1R|ATB#Value|BIT#Bit{0}";    //To be more generic
        private const string ATTRIBUTE_OL1RBit_PATH = "ATV71#DEV#Drive#DeviceModule.CD.ParameterModel|MDL#DeviceParameters|CFG#RAM|PRM#OL1R|ATB#Value|BIT#Bit{0}";    //To be more generic
        private const string WRITE_PARAM_SERVICE_ID = "WriteSynchronizedParameter";
        /// <summary>
        /// Synchronized attribute whose string value "YES" (SynchronizedYes) means the device is in
        /// sync; any other value is treated as not synchronized.
        /// </summary>
        private const string SynchronizedParameterPath = "|MDL#Environment|CFG#States|CFG#ApplicativeStates|PRM#Synchronized|ATB#value";
        private const string TimeStampParameterPath = "|MDL#Environment|CFG#Consistency|PRM#TimeStamp|ATB#TimeStampValue";
        private const string _ForcedLocalPath = "|MDL#Environment|CFG#DeviceStates|PRM#ForcedLocal|ATB#value";
        private const string _ACTIVE_TAB_ATTR_PATH = "|MDL#Environment|CFG#States|CFG#ApplicativeStates|ATB#ActiveTab";
        /// <summary>
        /// Data-set state attribute that NotifyToFDTOnParameterChanged sets to VALID_MODIFIED after
        /// rows are added or removed.
        /// </summary>
        private const string datasetStateAttributePath = "|MDL#Environment|CFG#States|CFG#ApplicativeStates|PRM#DeviceConfigurationStatus|ATB#DataSetState.Value"; //To be more generic

        /// <summary>
        /// Fixed payload sent with every "OnParameterChanged" kernel event.
        /// </summary>
        private const string OnParameterChangedRoot = "<OnParameterChanged/>";
        private const string ValidModified = "VALID_MODIFIED";
        #endregion

        #region fields

        /// <summary>
        /// Monitoring service flags: started is set only when the launcher returns true, and paused
        /// is set by Pause and cleared by a fresh start or a Continue.
        /// </summary>
        bool IsOperateServiceStarted = false;
        bool IsOperateServicePaused = false;

        /// <summary>
        /// Cached environment attributes; the active-tab and synchronized values together decide
        /// whether monitoring runs and whether I/O rows can show as active.
        /// </summary>
        IAttribute activeTabAttribute;
        IAttribute forcedLocalAttribute;
        IAttribute datasetStateAttribute;

        /// <summary>
        /// The Ps2 parameter manager brick
        /// </summary>
        Ps2ParametersManagerBrick pmBrick;

        /// <summary>
        /// Generic brick used only to fetch deviceModel; it is resolved once and then reused.
        /// </summary>
        ParametersManagerBrick provider;

        /// <summary>
        /// Obtained with an "as" cast, so it stays null if the attribute has another type; every
        /// reader then treats the device as not synchronized.
        /// </summary>
        UInt32EnumAttribute synchronizedAttribute;

        /// <summary>
        /// TimeStamp Attribute
        /// </summary>
        IAttribute timestampAttribute;
        /// <summary>
        /// Resolved once; its string value decides userIsObserver in
        /// InitializeDefaultGroupParameters.
        /// </summary>
        IAttribute userLevelInfoAtt;
        /// <summary>
        /// Operate-visited flag: false makes the panels seed rows from the default groups, and
        /// InitializeSettingPanel sets it to true.
        /// </summary>
        IAttribute opearateVisitedAtt;

        IDeviceBrick deviceBrick;

        /// <summary>
        /// Device model that all group, configuration and parameter lookups go through; most
        /// lookups return empty or null while it is null.
        /// </summary>
        IModel deviceModel;
        /// <summary>
        /// Set to true in InitializeDefaultGroupParameters when the user level is "observer", and
        /// returned as the value of the "Initialize" request.
        /// </summary>
        private bool userIsObserver;

        /// <summary>
        /// Rows keyed by parameter id; a key's presence means the row is shown and its attributes
        /// are subscribed. The stored objects are what the panel receives, and updates change them
        /// in place before resending them.
        /// </summary>
        Dictionary<string, ParameterControlInfo> MonitoringParamInfoDict = new Dictionary<string, ParameterControlInfo>();
        Dictionary<string, ParameterControlInfo> SettingParamInfoDict = new Dictionary<string, ParameterControlInfo>();
        Dictionary<string, ParameterControlInfo> IOParamInfoDict = new Dictionary<string, ParameterControlInfo>();
        Dictionary<string, IParameter> SafetyParamDict = new Dictionary<string, IParameter>();
        /// <summary>
        /// Mnemo lists filled by InitializeIOPanel; GetIOParamAssignedBitStatus checks a parameter
        /// id against them to pick the register-bit group.
        /// </summary>
        List<string> IO_LIParamsID;
        List<string> IO_OutputParamsID;
        List<string> IO_AnalogParamsID;
        IGroup MonitoringGroup;
        IGroup existingMonitoringGroup;
        IGroup existingMonitoringDefaultGroup;
        IGroup existingSettingGroup;
        IGroup existingIOGroup;
        IGroup safetyParamGroup;
        IGroup operateSettingCurrentGroup;
        IGroup operateSettingDefaultGroup;
        List<IParameter> existingMonitoringParamList;
        List<IParameter> existingMonitoringDefaultParamList;
        List<IParameter> MonitoringParamList;
        List<IParameter> existingIOParamList;
        List<IParameter> existingSettingParamList;
        List<IParameter> safetyParamList;
        /// <summary>
        /// Register parameters of OperateIOBitParameters, filled by InitializeIOPanel; the
        /// synchronized handler and paramValue_ValueChanged enumerate or search it.
        /// </summary>
        List<IParameter> IOBitParamList;
        List<IParameter> operateSettingDefaultParamList;
        /// <summary>
        /// Safety messages keyed by parameter id, filled from the device model during Initialize;
        /// they are used for the confirmation popup and for "GetSafetyMessage".
        /// </summary>
        SafetyMessages m_safetyMsgs = new SafetyMessages();
        List<string> parameterList = new List<string>();
        List<string> safetyParamsNamesList;
        #endregion fields

        #region public methods


        /// <summary>
        /// Dispatches on the runtime message type; any request that is not a set-info, get-info or
        /// perform-action message gets a null response.
        /// </summary>
        public override KernelInterfaces.Techno.UiResponseMessage TreatCurrentRequest(UiRequestMessage request)
        {
            UiResponseMessage response = null;

            //user set some value
            if (request is SetInfoRqst)
            {
                response = SetInfoIdValue(((SetInfoRqst)request).InfoId, ((SetInfoRqst)request).Value);
            }
            //user ask for some info
            else if (request is GetInfoRqst)
            {
                response = GetInfoIdValue(((GetInfoRqst)request).InfoId);
            }
            //user asked for an action (ex: Open a dialog)
            else if (request is PerformActionRqst)
            {
                response = PerformAction(((PerformActionRqst)request).ActionId, ((PerformActionRqst)request).Arguments);
            }

            return response;
        }

        public override bool InitializePresenter(string panelId)
        {
            // Only stores the panel id; bricks, model and subscriptions are resolved later, when
            // the panel sends "Initialize".
            this.panelId = panelId;

            return true;
        }

        public override bool ReleasePresenter()
        {
            // Handlers attached in InitializeDefaultGroupParameters are detached here, as are those
            // of the monitoring and setting rows. All the rows are dropped with them (the groups keep
            // them), so the next initialization builds them and attaches their handlers again.
            UnRegisterIOParametersEvents();
            foreach (string paramID in MonitoringParamInfoDict.Keys)
            {
                IParameter currentParam = existingMonitoringGroup.GetParameter(paramID);
                // The same two attributes GetMonitoringParameterInfo subscribed, looked up on the
                // saved monitoring group where that method placed the parameter.
                foreach (string attributeName in new string[] { ValueAttributeName, UnitIdAttributeName })
                {
                    IAttribute attribute = GetAttributeOfParameter(currentParam, attributeName);
                    if (attribute != null)
                    {
                        attribute.ValueChanged -= new IAttributeValueChangedHandler(paramValue_ValueChanged);
                    }
                }
            }
            foreach (string paramID in SettingParamInfoDict.Keys)
            {
                IParameter currentParam = operateSettingCurrentGroup.GetParameter(paramID);
                // The four attributes GetSettingParameterInfo subscribed for each setting row.
                foreach (string attributeName in new string[] { ValueAttributeName, DecimalNumberAttributeName, readOnlyAttributeName, RangeChangedAttributeName })
                {
                    IAttribute attribute = GetAttributeOfParameter(currentParam, attributeName);
                    if (attribute != null)
                    {
                        attribute.ValueChanged -= new IAttributeValueChangedHandler(paramValue_ValueChanged);
                    }
                }
            }
            // The dictionaries are cleared only after the loops above, because those loops
            // enumerate their keys to find what to unsubscribe.
            MonitoringParamInfoDict.Clear();
            SettingParamInfoDict.Clear();
            IOParamInfoDict.Clear();

            if (synchronizedAttribute != null)
            {
                synchronizedAttribute.ValueChanged -= new IAttributeValueChangedHandler(synchronizedAttribute_ValueChanged);
            }
            if (timestampAttribute != null)
            {
                timestampAttribute.ValueChanged -= new IAttributeValueChangedHandler(timestampAttribute_ValueChanged);
            }

            if (activeTabAttribute != null)
            {
                activeTabAttribute.ValueChanged -= new IAttributeValueChangedHandler(activeTabAttribute_ValueChanged);
            }
            if (forcedLocalAttribute != null)
            {
                forcedLocalAttribute.ValueChanged -= new IAttributeValueChangedHandler(forcedLocalAttribute_ValueChanged);
            }
            return true;
        }

        #endregion public methods

        #region HMI request processing

        /// <summary>
        /// Get the value of an Attribute through its Info Id 
        /// </summary>
        /// <param name="infoId">Id of the Attribute to read</param>
        /// <returns>Value of the Atttribute in the Brick Architecture</returns>
        private UiResponseMessage GetInfoIdValue(string infoId)
        {
            // The response echoes the InfoId so the panel can match it; an unknown id returns a
            // response with no value set.
            GetInfoRsp infoResponse = new GetInfoRsp(this.panelId);

            infoResponse.InfoId = infoId;
            switch (infoId)
            {
                // Must be the first request, because the panel-init cases below need deviceModel
                // and pmBrick, which are resolved here.
                case "Initialize":
                    Initialize();
                    infoResponse.Value = userIsObserver;
                    break;

                case "InitializeMonitoringPanel":
                    // Returns the live dictionary object, so later in-place row updates change the
                    // same entries the panel received.
                    InitializeMonitoringPanel();

                    infoResponse.Value = MonitoringParamInfoDict;
                    break;

                case "InitializeSettingPanel":
                    InitializeSettingPanel();

                    infoResponse.Value = SettingParamInfoDict;
                    break;

                case "InitializeIOPanel":
                    InitializeIOPanel();

                    infoResponse.Value = IOParamInfoDict;
                    break;

                case "GetSafetyParamData":
                    // Rebuilds the list of safety parameter ids on every call from the
                    // OperateSafetyParameters group.
                    GetSafetyParamData();
                    if (safetyParamsNamesList != null)
                    {
                        infoResponse.Value = safetyParamsNamesList;
                    }
                    break;

                case "GetSupportedMonitoringParameters":                    
                    // Uses MonitoringParamList as filled by the last "InitializeMonitoringPanel";
                    // each entry is formatted as "Id : ShortLabel".
                    infoResponse.Value = GenerateParametersList(MonitoringParamList);
                    break;

                case "GetCurrentMonitoringParameters":
                    // The ids of the current rows are resolved again in the active configuration;
                    // an id missing there is left out of the list.
                    infoResponse.Value = GenerateParametersList(MonitoringParamInfoDict);
                    break;

                case "GetSupportedSettingParameters":
                    // Lists the OperateSettingParameters group as loaded by
                    // "InitializeSettingPanel".
                    infoResponse.Value = GenerateParametersList(existingSettingParamList);
                    break;

                case "GetCurrentSettingParameters":
                    infoResponse.Value = GenerateParametersList(SettingParamInfoDict);
                    break;
            }

            return infoResponse;
        }

        /// <summary>
        /// Set the value of an Attribute with the given Info id 
        /// </summary>
        /// <param name="infoId">Id of the attribute to set</param>
        /// <param name="newValue">The value of the attribute</param>
        /// <returns>Service execution result</returns>
        UiResponseMessage SetInfoIdValue(string infoId, Object newValue)
        {
            object[] arguments;
            SetInfoRsp responseMessage = new SetInfoRsp(panelId);
            responseMessage.InfoId = infoId;

            switch (infoId)
            {
                case "settingParamControl_ControlValidatedChanged":                    
                    arguments = newValue as object[];
                    // Expects [parameter code, bool validated]; any other shape, or a non-bool
                    // second item, is ignored and still answered with an empty response.
                    if (arguments != null && arguments.Length == 2)
                    {
                        if (arguments[1] is bool)
                        {
                            settingParamControl_ControlValidatedChanged(arguments[0].ToString(), (Boolean)arguments[1]);
                        }
                    }
                    break;

                case "esc_keydown":
                    object[] IncDecEditModearguments = newValue as object[];
                    // Escape in edit mode: only the parameter name in the first slot is used, to
                    // clear that parameter's editing flag.
                    if (IncDecEditModearguments != null && IncDecEditModearguments.Length == 2)
                    {
                        settingEditmode_Validated(IncDecEditModearguments);
                    }
                    break;
            }

            return responseMessage;
        }

        /// <summary>
        /// Perform an action path Action Id (ex: OpenDialogBox)
        /// </summary>
        /// <param name="actionId">Id of the action to perform</param>
        /// <param name="arguments">Additional information to perform the service</param>
        /// <returns>Service execution result</returns>
        UiResponseMessage PerformAction(string actionId, object arguments)
        {            
            ATV71OperateCommonUtilities.PerformActionRspExt performActionRspExt = new ATV71OperateCommonUtilities.PerformActionRspExt(panelId);
            // Success stays false on every path here; the panel reads the outcome from Result.
            performActionRspExt.Success = false;
            switch (actionId)
            {
                case "UnRegisterMonitoringParametersEvents":
                    // The argument is the bare parameter id of the row being closed.
                    string paramID = arguments as string;
                    UnRegisterMonitoringParametersEvents(paramID);
                    break;

                case "UnRegisterSettingParametersEvents":
                    string settingParamID = arguments as string;
                    UnRegisterSettingParametersEvents(settingParamID);
                    break;

                case "UnRegisterIOParametersEvents":
                    UnRegisterIOParametersEvents();
                    break;

                case "MonitoringAddButtonClick":
                    {                    
                        // The argument is the list of ids picked in the tree view; the result is
                        // the whole monitoring dictionary after the additions.
                        MonitoringAddButtonClick(arguments as List<string>);
                        performActionRspExt.Result = MonitoringParamInfoDict;                    
                    }
                    break;

                case "SettingAddButtonClick":
                    {
                        SettingAddButtonClick(arguments as List<string>);
                        performActionRspExt.Result = SettingParamInfoDict;
                    }
                    break;

                case "numUpDown_OnIncrement":
                    // Arguments are [parameter name, displayed text with unit]; the result is the
                    // next value one step up (or down below), or null.
                    performActionRspExt.Result = OnIncrementDecrementEditModeValue(arguments as object[], true);                    
                    break;

                case "numUpDown_OnDecrement":
                    performActionRspExt.Result = OnIncrementDecrementEditModeValue(arguments as object[], false);
                    break;

                case "settingParamControl_Validated":
                    // Arguments are [parameter name, new value, apply-anywhere bool]; the result
                    // is the value read back after the write.
                    performActionRspExt.Result = settingParamControl_Validated(arguments as object[]);
                    break;

                case "settingParamControl_ShowSafety":
                    // Result false means a safety popup was shown and not confirmed, so the edit
                    // should not go on.
                    performActionRspExt.Result = settingParamControl_ShowSafety(arguments as string);
                    break;

                case "GetSafetyMessage":
                    string paramId = arguments as string;
                    performActionRspExt.Result = GetSafetyMessage(paramId);
                    break;
            }

            return performActionRspExt;
        }

        #endregion HMI request processing

        #region HMI Control Event handling

        /// <summary>
        /// This methods generates a list of parameters having NAME & LABEL
        /// </summary>
        /// <param name="parameters">List of parameters</param>
        /// <returns>Parameters List</returns>
        public IList<string> GenerateParametersList(IList<IParameter> parameters)
        {
            // Produces one label per parameter in list order, for example "P1 : Speed", or just
            // "P1" when there is no short label.
            List<string> paramsList = new List<string>(parameters.Count);
            foreach (IParameter param in parameters)
            {
                paramsList.Add(GetParameterShortLabelString(param));
            }

            return paramsList;
        }

        /// <summary>
        /// This methods generates a list of parameters having NAME & LABEL
        /// </summary>
        /// <param name="parameters">List of parameters</param>
        /// <returns>Parameters List</returns>
        public IList<string> GenerateParametersList(Dictionary<string, ParameterControlInfo> parameters)
        {
            List<string> paramsList = new List<string>(parameters.Count);
            // Each row id is resolved in the active configuration so the label comes from that
            // configuration's parameter.
            string cutomisationPath = GetActiveConfID();

            foreach (string paramName in parameters.Keys)
            {
                IParameter param = GetParameter(cutomisationPath, paramName);
                if (param != null)
                {
                    paramsList.Add(GetParameterShortLabelString(param));
                }
            }

            return paramsList;
        }        

        /// <summary>
        /// Appended a parametr Id to it short label 
        /// </summary>
        /// <param name="parameter">Parameter</param>
        /// <returns></returns>
        private static string GetParameterShortLabelString(IParameter parameter)
        {
            string paramLabel;
            IExtendedAttribute paramLabelAttribute = parameter.GetAttribute("ShortLabel");
            // A missing or empty ShortLabel falls back to the bare id, so id "P1" gives "P1" and
            // with ShortLabel "Speed" gives "P1 : Speed".
            if (paramLabelAttribute != null && !string.IsNullOrEmpty(paramLabelAttribute.AsString()))
            {
                paramLabel = string.Format(CultureInfo.InvariantCulture, "{0} : {1}", parameter.Id, paramLabelAttribute.AsString());
            }
            else
            {
                paramLabel = parameter.Id;
            }
            return paramLabel;
        }

        /// <summary>
        /// This method extracts only value without unit from numeric string.   
        /// </summary>
        /// <param name="numericText">Numeric string with unit</param>
        /// <returns>Only numeric value string</returns>
        public static string GetValueWithoutUnit(string numericText)
        {
            // Keeps the text before the first space: "12.5 Hz" gives "12.5" and "12.5" stays as it
            // is; text starting with a space gives an empty string.
            if (string.IsNullOrEmpty(numericText)) return string.Empty;
            string paramValueArg = string.Empty;
            string[] paramValues = numericText.Split(new char[] { ' ' });
            if (paramValues.Length > 0)
            {
                paramValueArg = paramValues[0];
            }
            return paramValueArg;
        }

        private object OnIncrementDecrementEditModeValue(object[] arguments, bool increment)
        {
            string paramName = arguments[0].ToString();
            // The panel sends the displayed text with its unit, so the unit is stripped before the
            // step service parses the old value.
            string presentValue = GetValueWithoutUnit(arguments[1].ToString());

            // An empty value after stripping returns null, leaving the panel's value unchanged.
            if (!string.IsNullOrEmpty(presentValue))
            {
                return GetEditModeDecIncValue(paramName, increment, presentValue);
            }
            
            return null;
        }

        private bool settingParamControl_ShowSafety(string paramID)
        {
            // Defaults to true, so a parameter with no safety entry proceeds without any popup.
            bool showWarningMessage = true;

            if (m_safetyMsgs.SafetyParameters.ContainsKey(paramID))
            {
                SafetyPopupWindow NewSafetyPopupWindow = new SafetyPopupWindow(m_safetyMsgs.SafetyParameters[paramID], DD.FM.Architecture.SafetyParams.ePopupButtonType.OK_CANCEL);
                // ShowDialog blocks this call until the user closes the modal popup; Cancel or
                // closing the window returns false.
                System.Windows.Forms.DialogResult dialogResult = NewSafetyPopupWindow.ShowDialog();

                if (dialogResult != DialogResult.OK)
                {
                    showWarningMessage = false;
                }
            }
            return showWarningMessage;
        }

        private void settingParamControl_ControlValidatedChanged(string paramCode, bool controlValidated)
        {            
            // The editing flag is set to the inverse of the validated state in the active
            // configuration: not validated means editing is true. An empty code does nothing.
            if (!string.IsNullOrEmpty(paramCode))
            {                
                String confID = GetActiveConfID();
                IAttribute editAtt = GetAttributeOfParameter(paramCode, EditingAttributeName, confID);
                if (editAtt != null)
                {
                    editAtt.ChangeFrom(this, (!controlValidated));
                }
            }
        }

        private void settingEditmode_Validated(object[] arguments)
        {
            string paramName = arguments[0].ToString();                                        
            string confID = GetActiveConfID();
            // The editing flag is looked up in the active configuration and cleared, the same as
            // after a validated edit.
            IAttribute editAtt = GetAttributeOfParameter(paramName, EditingAttributeName, confID);
            if (editAtt != null)
            {
                editAtt.ChangeFrom(this, false);
            }
        }
        private object settingParamControl_Validated(object[] arguments)
        {         
            // Argument slots are [0] parameter name, [1] new value and [2] apply-anywhere flag;
            // the new value is also turned into invariant-culture text for the comparisons below.
            string paramName = arguments[0].ToString();
            String paramNewValue = Convert.ToString(arguments[1], CultureInfo.InvariantCulture);
            bool applyAnyWhere = (bool)arguments[2];
            
            object[] retValue;
            string deviceValue = string.Empty;            
            string confID = GetActiveConfID();
            // Value and editing attributes both come from the active configuration, so the write
            // lands in the configuration the user is viewing.
            IAttribute valueAttr = GetAttributeOfParameter(paramName, ValueAttributeName, confID);

            //Change Editing Atrribute of respective parameter
            IAttribute editAtt = GetAttributeOfParameter(paramName, EditingAttributeName, confID);
            if (editAtt != null)
            {
                // Editing goes to false and then to true so the attribute passes through a change
                // into the editing state whatever it held before; it is reset to false after the
                // write.
                editAtt.ChangeFrom(this, false);
                editAtt.ChangeFrom(this, true);
            }

            // Enum types are recognized by a base type name starting with "Enum" and are written
            // from the displayed label directly, skipping the device comparison and clamping.
            if (valueAttr.DataType.GetType().BaseType.Name.StartsWith(enumTypeName))
            {
                IExtendedAttribute attribute = valueAttr as IExtendedAttribute;
                attribute.ChangeFromDisplayedString(this, arguments[1].ToString());
            }
            else
            {                
                //Get Device Value
                retValue = kernel.ServicesManager.ExecuteInternalService(ParametersManagersServicesId,
                    new object[] { PMServicesType.ReadDeviceValueById, valueAttr });
                // The device value stays empty when the read service returns nothing, which forces
                // the check-and-change path below.
                if (retValue != null && retValue.Length > 0)
                {
                    if (retValue[0] != null)
                    {
                        deviceValue = retValue[0].ToString();
                    }
                }

                //Check if device value is same as HMI Read Attribute Value, If Yes then write the synchronized parameter
                if (!String.IsNullOrEmpty(deviceValue) && applyAnyWhere != false && String.Equals(deviceValue, paramNewValue)
                    && deviceBrick.SynchronousServiceExists(WRITE_PARAM_SERVICE_ID))
                {
                    retValue = kernel.ServicesManager.ExecuteInternalService(WRITE_PARAM_SERVICE_ID,
                        deviceBrick, new object[] { valueAttr.Parent as IParameter });
                }
                else
                {
                    retValue = kernel.ServicesManager.ExecuteInternalService(ParametersManagersServicesId,
                            new object[] { PMServicesType.CheckAndChangeFromAttribute, valueAttr, paramNewValue });
                }

                // boolResult holds the service's answer, so the clamping below runs when the
                // service rejected the value (False) or answered with something other than True.
                bool boolResult;
                // A result that is not parseable as a boolean leaves boolResult false, so only a
                // literal "True" result skips the clamping below.
                Boolean.TryParse(Convert.ToString(retValue[0], CultureInfo.CurrentCulture), out boolResult);
                if (retValue != null && retValue.Length > 0)
                {
                    if (retValue[0] != null && !boolResult)
                    {
                        // The bounds are raw codes from GetMinMaxRawValue; an empty bound there
                        // disables clamping entirely.
                        string maxRawValue = GetMinMaxRawValue(paramName, false);
                        string minRawValue = GetMinMaxRawValue(paramName, true);

                        retValue = kernel.ServicesManager.ExecuteInternalService(ParametersManagersServicesId,
                            new object[] { PMServicesType.GetRawValueFromDisplayedValue, valueAttr, paramNewValue });

                        // Clamping needs both bounds. With min 0 and max 100, "-5" writes "0" and
                        // "150" writes "100"; "50" inside the range writes nothing here.
                        if (!string.IsNullOrEmpty(minRawValue) && !string.IsNullOrEmpty(maxRawValue))
                        {
                            decimal decimalResult;
                            // The first parse allows only a sign and a decimal point, so text such
                            // as "1,000" or "abc" takes the else branch and writes the minimum.
                            if (decimal.TryParse(paramNewValue, NumberStyles.AllowLeadingSign | NumberStyles.AllowDecimalPoint, CultureInfo.CurrentCulture, out decimalResult))
                            {
                                decimal maxValue;
                                decimal minValue;
                                decimal paramNewValueAsDecimal;
                                // The second parse uses default number styles with the current
                                // culture; if any of the three parses fails, nothing is written.
                                if (Decimal.TryParse(maxRawValue, out maxValue) && Decimal.TryParse(minRawValue, out minValue)
                                && Decimal.TryParse(paramNewValue, out paramNewValueAsDecimal))
                                {
                                    if (paramNewValueAsDecimal < minValue)
                                        boolResult = valueAttr.ChangeFrom(this, minRawValue);
                                    else if (paramNewValueAsDecimal > maxValue)
                                        boolResult = valueAttr.ChangeFrom(this, maxRawValue);
                                }
                            }
                            else
                            {
                                // Text that is not numeric falls back to the minimum raw value,
                                // e.g. "abc" with min 0 writes "0".
                                boolResult = valueAttr.ChangeFrom(this, minRawValue);
                            }
                        }
                    }
                }                
            }

            if (editAtt != null)
            {
                // The editing flag is cleared whether or not the write succeeded.
                editAtt.ChangeFrom(this, false);
            }

            // Reads the stored displayed value back so the panel shows what was actually kept
            // after a rejection or a clamp, not what was typed.
            retValue = kernel.ServicesManager.ExecuteInternalService(ParametersManagersServicesId,
                new object[] { PMServicesType.ReadValue, valueAttr });
            if (retValue != null && retValue.Length > 0)
            {
                if (retValue[0] != null)
                    return retValue[0];
                else return null;
            }           

            return null;
        }

        /// <summary>
        /// This methods gets incremented or decremented edit attribut value
        /// </summary>
        /// <param name="parameterName">Parameter Name</param>
        /// <param name="increment">Increment or decremnt Flag</param>
        /// <param name="oldValue">old value</param>
        /// <returns>Edited Attrribut value</returns>
        private object GetEditModeDecIncValue(string parameterName, bool increment, string oldValue)
        {
            object newAttributeValue = null;

            if (!string.IsNullOrEmpty(parameterName))
            { 
                // Steps always use the RAM configuration, whatever configuration is active.
                IAttribute paramValueAttribute = GetAttributeOfParameter(parameterName, ValueAttributeName, RAMConfigurationName);

                if (paramValueAttribute != null)
                {                    
                    // The service computes one step from the old value text, for example up from
                    // "10" by the parameter's step; a null result tells the panel to keep its
                    // value.
                    PMServicesType PMServiceType = increment ? PMServicesType.IncreaseOneStepAttributeFromOldValue
                        : PMServicesType.DecreaseOneStepAttributeFromOldValue;

                    object[] retValue = kernel.ServicesManager.ExecuteInternalService(ParametersManagersServicesId,                        
                        new object[] { PMServiceType, paramValueAttribute, oldValue });
                    if (retValue != null && retValue.Length > 0)
                    {
                        if (retValue[0] != null)
                            newAttributeValue = retValue[0];
                    }
                }
            }
            return newAttributeValue;
        }

        #endregion HMI Control Event handling

        #region private member      
        private string GetActiveConfID()
        {
            // Falls back to "Conf0" when pmBrick is not resolved yet or ActiveGP.ConfId is not one
            // of the four mapped values.
            string activeConfID = "Conf0";
            if (pmBrick != null)
            {
                Ps2ParametersManagerBrick.eConfId activeConfigurationID = pmBrick.ActiveGP.ConfId;

                switch (pmBrick.ActiveGP.ConfId)
                {
                    case Ps2ParametersManagerBrick.eConfId.CONF2: activeConfID = "Conf2"; break;
                    case Ps2ParametersManagerBrick.eConfId.RAMCONF: activeConfID = RAMConfigurationName; break;
                    case Ps2ParametersManagerBrick.eConfId.CONF0: activeConfID = "Conf0"; break;
                    case Ps2ParametersManagerBrick.eConfId.CONF1: activeConfID = "Conf1"; break;
                }
            }
            return activeConfID;
        }

        /// <summary>
        /// This method is triggered when user get the Monitoring Init Info.
        /// </summary>
        private void Initialize()
        {
            // Order matters: the bricks are resolved first, then the attributes and deviceModel,
            // and only then can the safety dictionaries be filled from deviceModel.
            RetrievePM();
            RetrieveDeviceBrick();
            InitializeDefaultGroupParameters();
            m_safetyMsgs.FillSafetyDictionaries(deviceModel);
        }

        /// <summary>
        /// Get Device Brick
        /// </summary>
        private void RetrieveDeviceBrick()
        {          
            // The device brick is resolved once and cached; the cast throws InvalidCastException
            // if the element at the path has another type.
            if (deviceBrick == null)
            {
                deviceBrick = (IDeviceBrick)kernel.ElementsProvider.GetElement(string.Format(BRICK_PATH, kernel.DomainId));
            }
        }

        /// <summary>
        /// Get parameter manager bricj
        /// </summary>
        private void RetrievePM()
        {
            // The parameter manager brick is resolved once; it provides the active configuration
            // id and the displayed-value conversion for mixed attributes.
            if (pmBrick == null)
            {
                pmBrick = (Ps2ParametersManagerBrick)kernel.ElementsProvider.GetElement(string.Format(cParameterManagerBrickPath, kernel.DomainId));
            }
        }

        private void StartOperateMonitoringService()
        {
            if (deviceBrick != null)
            {
                // The first start launches the device service, and both flags change only if it
                // returns true. A later call while paused takes the else branch and resumes
                // instead.
                if (deviceBrick.SynchronousServiceExists(OperateMonitoringServiceLauncher) && IsOperateServiceStarted == false)
                {
                    object[] retValue = deviceBrick.ExecuteSynchronousDeviceService(OperateMonitoringServiceLauncher, new object[0]);
                    if (retValue[0] is bool && (bool)retValue[0])
                    {
                        IsOperateServiceStarted = true;
                        IsOperateServicePaused = false;
                        return;
                    }
                }
                else if (deviceBrick.SynchronousServiceExists(OperateMonitoringServiceLauncher) && IsOperateServicePaused == true)
                {
                    // Resuming goes through the kernel services manager under the service name,
                    // not through the device launcher.
                    System.Threading.ManualResetEvent MREvent = new System.Threading.ManualResetEvent(false);
                    kernel.ServicesManager.Continue("OperateMonitoringService", MREvent);
                    IsOperateServicePaused = false;
                }
            }
        }

        private void PauseOperateMonitoringService()
        {
            // Pauses only a started, running service, so repeated calls on another tab are no-ops.
            if (deviceBrick != null && deviceBrick.SynchronousServiceExists(OperateMonitoringServiceLauncher) &&
                IsOperateServiceStarted == true && IsOperateServicePaused == false)
            {
                System.Threading.ManualResetEvent MREvent = new System.Threading.ManualResetEvent(false);
                kernel.ServicesManager.Pause("OperateMonitoringService", MREvent);
                IsOperateServicePaused = true;
            }
        }

        private void StopOperateMonitoringService()
        {
            // Ends the device service and clears the started flag; the paused flag is not touched
            // here.
            if (deviceBrick != null && deviceBrick.SynchronousServiceExists(OperateMonitoringServiceLauncher))
            {
                deviceBrick.EndSynchronousDeviceService(OperateMonitoringServiceLauncher, new object[0]);
                IsOperateServiceStarted = false;
            }
        }
        

        void activeTabAttribute_ValueChanged(object sender, IAttribute attribute)
        {
            // Synchronized on the operate tab: push the timestamp, show synchronized and start or
            // resume monitoring. Synchronized on another tab: pause. Not synchronized: only show
            // the not-synchronized status.
            bool IsSynchonized = (synchronizedAttribute != null &&
                string.Equals(synchronizedAttribute.AsString(), SynchronizedYes));
            
            if (IsSynchonized && activeTabAttribute != null && activeTabAttribute.AsString().Equals(OperateTabName))
            {
                if (timestampAttribute != null && !string.IsNullOrEmpty(timestampAttribute.AsString()))
                {
                    UpdateRefreshTimeStamp("RefreshAttibute", timestampAttribute.AsString());
                }
                this.UpdateOperatePanelMessageStatus("Synchronized", true);
                StartOperateMonitoringService();
            }
            else if (IsSynchonized)
            {
                PauseOperateMonitoringService();                
            }
            else if (!IsSynchonized)
            {
                this.UpdateOperatePanelMessageStatus("Synchronized", false);
            }
        }

        /// <summary>
        /// This method initialize Initialize Operate Monitoring parameters
        /// </summary>
        private void InitializeDefaultGroupParameters()
        {            
            // Every environment path is the domain id plus the extra-data segment plus a suffix,
            // e.g. domain "D" gives
            // "D#SystemDeviceModule#...ParameterModel|MDL#Environment|...|ATB#value".
            string synchronizedAttPath = kernel.DomainId + _ExtraDataPath + SynchronizedParameterPath;
            string timestampAttPath = kernel.DomainId + _ExtraDataPath + TimeStampParameterPath;
            this.synchronizedAttribute = ElementPath.GetAttribute(synchronizedAttPath, kernel) as UInt32EnumAttribute;
            this.timestampAttribute = ElementPath.GetAttribute(timestampAttPath, kernel);

            if (this.timestampAttribute != null)
            {
                this.timestampAttribute.ValueChanged += new IAttributeValueChangedHandler(timestampAttribute_ValueChanged);
            }
            
            if (this.synchronizedAttribute != null)
            {    
                this.synchronizedAttribute.ValueChanged += new IAttributeValueChangedHandler(synchronizedAttribute_ValueChanged);
            }

            string activeTabAttPath = kernel.DomainId + _ExtraDataPath + _ACTIVE_TAB_ATTR_PATH;
            this.activeTabAttribute = ElementPath.GetAttribute(activeTabAttPath, kernel);
            // Subscribes and then calls the handler once, so the panel receives the current
            // synchronized and tab state right away instead of waiting for the next change.
            this.activeTabAttribute.ValueChanged += new IAttributeValueChangedHandler(activeTabAttribute_ValueChanged);
            activeTabAttribute_ValueChanged(this, this.activeTabAttribute);

            string userLevelInfoAttPath = kernel.DomainId + _ExtraDataPath + USER_LEVEL_ATT_PATH;
            if (userLevelInfoAtt == null)
            {
                userLevelInfoAtt = ElementPath.GetAttribute(userLevelInfoAttPath, kernel);
            }
            
            // Compares the user level by exact string; any other level leaves userIsObserver
            // unchanged.
            if (userLevelInfoAtt.AsString() == observerUserLevel)
            {
                userIsObserver = true;
            }

            string operateVisitedAttPath = this.kernel.DomainId + _ExtraDataPath + OPERATE_VISITED_PATH;
            if (opearateVisitedAtt == null)
            {
                this.opearateVisitedAtt = ElementPath.GetAttribute(operateVisitedAttPath, this.kernel);
            }
                        
            string forcedLocalPath = kernel.DomainId + _ExtraDataPath + _ForcedLocalPath;
            this.forcedLocalAttribute = ElementPath.GetAttribute(forcedLocalPath, kernel);
            if (this.forcedLocalAttribute != null)
            {
                this.forcedLocalAttribute.ValueChanged += new IAttributeValueChangedHandler(forcedLocalAttribute_ValueChanged);
            }

            // The provider brick is cached, but deviceModel is fetched again from it on each
            // Initialize.
            if (provider == null)
            { 
                provider = kernel.ElementsProvider.GetElement<ParametersManagerBrick>(string.Format(MODEL_PATH, kernel.DomainId));
            }
            if (provider != null)
            {                
                 deviceModel = provider.GetModel(deviceModelName);
            }

            string datasetStatePath = kernel.DomainId + _ExtraDataPath + datasetStateAttributePath;
            // May resolve to null; NotifyToFDTOnParameterChanged checks for that before writing.
            datasetStateAttribute = ElementPath.GetAttribute(datasetStatePath, kernel);
        }
        
        private void timestampAttribute_ValueChanged(object sender, IAttribute attribute)
        {
            // An empty timestamp is not sent, so the panel keeps its last refresh time.
            if(!string.IsNullOrEmpty(attribute.AsString()))
            { 
                UpdateRefreshTimeStamp("RefreshAttibute", attribute.AsString());
            }
        }

        private void forcedLocalAttribute_ValueChanged(object sender, IAttribute attribute)
        {
            // Forced local true disables the setting panel and false enables it; the info id sent
            // is the Id of the attribute's parent parameter.
            if (attribute.AsBoolean())
            {
                UpdateSettingPanelEnabledStatus(attribute.Parent.Id, false);
            }
            else
            {
                UpdateSettingPanelEnabledStatus(attribute.Parent.Id, true);
            }
        }

        /// <summary>
        /// The three update helpers only choose the info id; all of them send the event through
        /// SendInfoToHMI.
        /// </summary>
        private void UpdateSettingPanelEnabledStatus(string attributeID, bool enabledStatus)
        {
            SendInfoToHMI(attributeID, enabledStatus);
        }

        private void UpdateOperatePanelMessageStatus(string attributeID, bool enabledStatus)
        {
            SendInfoToHMI(attributeID, enabledStatus);
        }
        
        /// <summary>
        /// The second argument carries the timestamp text despite its name.
        /// </summary>
        private void UpdateRefreshTimeStamp(string attributeID, string enabledStatus)
        {
            SendInfoToHMI(attributeID, enabledStatus);
        }        

        void synchronizedAttribute_ValueChanged(object sender, IAttribute attribute)
        {
            // Uses the changed attribute itself; a null or non-"YES" value takes the else branch
            // and reports not synchronized.
            bool IsSynchonized = (attribute != null && string.Equals(attribute.AsString(), SynchronizedYes));
            if (IsSynchonized && activeTabAttribute != null && activeTabAttribute.AsString().Equals(OperateTabName))
            {                
                this.UpdateOperatePanelMessageStatus("Synchronized", true);
                if (timestampAttribute != null && !string.IsNullOrEmpty(timestampAttribute.AsString()))
                {
                    UpdateRefreshTimeStamp("RefreshAttibute", timestampAttribute.AsString());
                }
            }
            else
            {
                this.UpdateOperatePanelMessageStatus("Synchronized", false);
            }

            // Rechecks every register-bit parameter after a sync change, so I/O rows turn inactive
            // when sync is lost and are recomputed when it returns.
            foreach (IParameter param in IOBitParamList)
            {
                IAttribute paramValue = param.GetAttribute(ValueAttributeName);
                UpdateIOParameterActiveStatusInPanel(paramValue);
            }
        }

        /// <summary>
        /// This method initialize Operate Monitoring Panel
        /// </summary>
        private void InitializeMonitoringPanel()
        {
            // The supported list is replaced on every call and stays empty if the model or group
            // is missing.
            MonitoringParamList = new List<IParameter>();
            parameterList.Clear();
           
            if (deviceModel != null)
            {                
                existingMonitoringGroup = deviceModel.GetGroup(OperateMonitoringParametersGroup);
                existingMonitoringDefaultGroup = deviceModel.GetGroup(OperateMonitoringDefaultParametersGroup);
                
                // The supported-parameters group is looked up once and cached; the saved and
                // default groups are fetched again each time.
                if (MonitoringGroup == null)
                {
                    MonitoringGroup = deviceModel.GetGroup(MonitoringGroupName);                    
                }
                if (MonitoringGroup != null)
                {
                    MonitoringParamList = MonitoringGroup.GetParameters() as List<IParameter>;
                }
         
                    // Once operate has been visited, the saved group is shown again; on the first
                    // visit the default group seeds the panel. InitializeSettingPanel sets the
                    // flag, so the monitoring init must run first to see the first-visit state.
                    if (GetOperateVisitedAttributeValue())
                    {
                        existingMonitoringDefaultParamList = existingMonitoringGroup.GetParameters() as List<IParameter>;
                    }
                    else if (existingMonitoringDefaultGroup != null && existingMonitoringGroup != null)
                    {
                        existingMonitoringDefaultParamList = existingMonitoringDefaultGroup.GetParameters() as List<IParameter>;
                    }
                    if (existingMonitoringDefaultParamList != null)
                    {
                        foreach (IParameter param in existingMonitoringDefaultParamList)
                        {
                            // Each parameter passes the dictionary check in
                            // GetMonitoringParameterInfo, so ids already shown are not added or
                            // subscribed a second time.
                            GetMonitoringParameterInfo(param, true);
                        }
                    }
            }
        }               

        /// <summary>
        /// This method initialize Operate I/O Panel
        /// </summary>
        private void InitializeIOPanel()
        {
            // The mnemo lists are reset and refilled on every call; they must be filled before
            // GetIOParameterInfo, which classifies parameters by them.
            IO_LIParamsID = new List<string>();
            IO_OutputParamsID = new List<string>();
            IO_AnalogParamsID = new List<string>();

            if (deviceModel != null)
            {
                // Register-bit parameters are loaded first so GetIOParameterInfo can exclude them
                // from the I/O rows.
                IOBitParamList = GetGroupParameters(OperateIOBitGroupID);
                IO_LIParamsID = GetGroupParametersMnemo(IO_LIGroup);
                IO_OutputParamsID = GetGroupParametersMnemo(IO_OutputGroup);
                IO_AnalogParamsID = GetGroupParametersMnemo(IO_AnalogGroup);
                
                if (existingIOGroup == null)
                {
                    existingIOGroup = deviceModel.GetGroup(OperateIOParametersGroup);
                }
                if (existingIOGroup != null)
                {
                    // The cached I/O group is enumerated, and GetIOParameterInfo may add to it or
                    // remove from it.
                    existingIOParamList = existingIOGroup.GetParameters() as List<IParameter>;
                }
                if (existingIOParamList != null)
                {
                    foreach (IParameter param in existingIOParamList)
                    {
                        GetIOParameterInfo(param);
                    }
                }
            }
        }

        private List<string> GetGroupIDs(string groupName)
        {
            List<string> paramIDs = new List<string>();

            if (deviceModel != null)
            {
                IGroup group = deviceModel.GetGroup(groupName);
                if (group != null)
                {
                    List<IParameter> groupParams = group.GetParameters() as List<IParameter>;
                    if (groupParams != null)
                    {
                        foreach (IParameter param in groupParams)
                        {
                            paramIDs.Add(param.Id);
                        }
                    }
                }
            }
            return paramIDs;
        }

        private List<string> GetGroupParametersMnemo(string groupName)
        {
            // Parameters without a Mnemo attribute are skipped; a missing model or group gives an
            // empty list.
            List<string> paramMnemoList = new List<string>();

            if (deviceModel != null)
            {
                IGroup group = deviceModel.GetGroup(groupName);
                if (group != null)
                {
                    List<IParameter> groupParams = group.GetParameters() as List<IParameter>;
                    if (groupParams != null)
                    {
                        foreach (IParameter param in groupParams)
                        {
                            IAttribute mnemoAttribute = param.GetAttribute(MnemoAttributeName);
                            if (mnemoAttribute != null)
                            {
                                paramMnemoList.Add(mnemoAttribute.AsString());
                            }
                        }
                    }
                }
            }
            return paramMnemoList;
        }

        /// <summary>
        /// This methods creates and return list of parameters containing in the given Group.
        /// </summary>
        /// <param name="groupName">Name of the Group</param>
        /// <returns>List of parameters</returns>
        private List<IParameter> GetGroupParameters(string groupName)
        {
            // Returns an empty list when the model or group is missing; otherwise it holds the
            // group's parameters as returned through the cast.
            List<IParameter> paramList = new List<IParameter>();
            if (deviceModel != null)
            {
                IGroup group = deviceModel.GetGroup(groupName);
                if (group != null)
                {
                    paramList = group.GetParameters() as List<IParameter>;                    
                }
            }
            return paramList;
        }

        /// <summary>
        /// This method initialize Operate Setting Panel
        /// </summary>
        private void InitializeSettingPanel()        
        {            
            // The three setting groups are cached after the first successful lookup; the row lists
            // are re-read on each call.
            if (deviceModel != null)
            {
                if (existingSettingGroup == null)
                {
                    existingSettingGroup = deviceModel.GetGroup(OperateSettingParametersGroup);
                }
                if (operateSettingCurrentGroup == null)
                {
                    operateSettingCurrentGroup = deviceModel.GetGroup(OperateSettingSupportParametersGroup);
                }
               
                if (operateSettingDefaultGroup == null)
                {
                    operateSettingDefaultGroup = deviceModel.GetGroup(OperateSettingSupportDefaultParametersGroup);
                }
                if (existingSettingGroup != null)
                {
                    existingSettingParamList = existingSettingGroup.GetParameters() as List<IParameter>;
                }

                // Same first-visit rule as the monitoring panel: saved rows once visited, default
                // rows before.
                if (GetOperateVisitedAttributeValue())
                {
                    operateSettingDefaultParamList = operateSettingCurrentGroup.GetParameters() as List<IParameter>;
                }
                else if (operateSettingDefaultGroup != null && operateSettingCurrentGroup != null)
                {
                    operateSettingDefaultParamList = operateSettingDefaultGroup.GetParameters() as List<IParameter>;
                }
                if (operateSettingDefaultParamList != null)
                {
                    foreach (IParameter param in operateSettingDefaultParamList)
                    {
                        GetSettingParameterInfo(param);
                    }
                }

                // Marks operate as visited after the rows are built, so any later initialization
                // reads the saved groups.
                UpdateOperateVisitedAttribute();
            }
        }

        private object GetSafetyMessage(string parameterId)
        {
            SafetyMessages.SafetyParameter parameter;
            // Returns null for an empty or unknown id; otherwise an object[4] holding Mnemo,
            // avoidance text, hazard text and a nested [consequence, title, category type text].
            if (!String.IsNullOrEmpty(parameterId) && m_safetyMsgs.SafetyParameters.TryGetValue(parameterId, out parameter))
            {
                object[] messageObj = new object[4];
                messageObj[0] = parameter.Mnemo;
                messageObj[1] = parameter.StatementOfAvoidance;
                messageObj[2] = parameter.StatementOfHazard;
                messageObj[3] = new object[3] { parameter.Category.StatementOfConsequence, parameter.Category.Title, parameter.Category.Type.ToString() };
                return messageObj;
            }

            return null;
        }

        /// <summary>
        /// This method get concern safety parameters name and label for bottom safety panel.
        /// </summary>
        private void GetSafetyParamData()
        {
            // A fresh list on every call; it stays empty when the model or safety group is
            // missing.
            safetyParamsNamesList = new List<string>();
            
            if (deviceModel != null)
            {
                if (safetyParamGroup == null)
                {
                    safetyParamGroup = deviceModel.GetGroup(OperateSafetyGroup);
                }
                if (safetyParamGroup != null)
                {
                    safetyParamList = safetyParamGroup.GetParameters() as List<IParameter>;
                }

                if (safetyParamList != null)
                {
                    foreach (IParameter param in safetyParamList)
                    {
                        safetyParamsNamesList.Add(param.Id);
                    }
                }
            }
        }

        /// <summary>
        /// This methods take a parameter and add that parameter 
        /// information(Parameter Name, MinValue etc) to dictionary for IO panel.
        /// </summary>
        /// <param name="param"></param>
        private void GetIOParameterInfo(IParameter param)
        {
            IAttribute valueAttribute = param.GetAttribute(ValueAttributeName);            
            ParameterControlInfo controlInfo = new ParameterControlInfo();
            // Builds the row for an I/O parameter; its assignment details come from
            // GetIOAssignedParameterInfo.
            controlInfo.Id = IOTerminalID + param.Id;
            controlInfo.paramCodeText = param.Id;
            
            IAttribute paramLongLabel = GetAttributeOfParameter(param, LongLabelAttributeName);
            if (paramLongLabel != null)
            {
                controlInfo.paramLongLabelText = paramLongLabel.AsString();
            }

            // Only a non-empty value is evaluated for assignment; an empty value leaves the row's
            // assignment fields at their defaults.
            string assigneValue = valueAttribute.AsString();
            if (!string.IsNullOrEmpty(assigneValue))
            {
                object[] assignedValues = GetIOAssignedParameterInfo(param);
                if (assignedValues != null)
                {
                    // Slot 0 non-null means assigned, slot 1 is the displayed assignment label,
                    // and slot 2 is the bool active state from the register bit.
                    if (assignedValues[0] != null)           //Assigned
                    {
                        controlInfo.paramAssignmentRemoved = false;
                        if (assignedValues[1] != null)
                        {
                            controlInfo.paramAssignment = assignedValues[1].ToString(); ;
                        }
                        if (assignedValues[2] != null && (assignedValues[2] is bool))
                        {
                            if (Convert.ToBoolean(assignedValues[2]))
                            {
                                controlInfo.paramAssignmentState = Properties.Resources.ACTIVE_STATE;
                            }
                            else
                            {
                                controlInfo.paramAssignmentState = Properties.Resources.INACTIVE_STATE;
                            }
                        }
                    }
                    else
                    {//Not Assigned
                        controlInfo.paramAssignmentRemoved = true; //to disable description closing
                        // An unassigned parameter is taken out of the saved I/O group, and the row
                        // is flagged as removed.
                        existingIOGroup.RemoveParameter(param.Id);
                    }
                }
            }

            // The first time an id is seen, the Value attribute is subscribed even for
            // register-bit parameters; those get no row, and their changes drive the active states
            // through paramValue_ValueChanged.
            if (!IOParamInfoDict.ContainsKey(param.Id))
            {
                if (!IOBitParamList.Contains(param))
                {
                    existingIOGroup.AddParameter(param, param.Id);
                    IOParamInfoDict.Add(param.Id, controlInfo);
                }
                if (valueAttribute != null)
                {
                    valueAttribute.ValueChanged += new IAttributeValueChangedHandler(paramValue_ValueChanged);
                }
            }
        }

        /// <summary>
        /// This methods add is use to assigned parameter or not to get its related information.
        /// Adds to the list based on condition.
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        private object[] GetIOAssignedParameterInfo(IParameter param)
        {
            // Returns three slots that stay null when the value is missing or empty; slot 0 holds
            // the string "True", not a bool.
            object[] paramValues = new object[3];
            string assigneValue = string.Empty;

            IAttribute valueAttribute = GetAttributeOfParameter(param, ValueAttributeName);
            if (valueAttribute != null)
            {
                assigneValue = valueAttribute.AsString();
                if (!string.IsNullOrEmpty(assigneValue))
                {
                    IEnumerableAttribute enumValueAttribute = valueAttribute as IEnumerableAttribute;
                    if (enumValueAttribute != null)
                    {
                        // The code is converted to its label and back to a code, and only a result
                        // equal to "NO" (ignoring case) counts as unassigned.
                        string valueLabel = enumValueAttribute.GetDisplayedValueFromCode(assigneValue);
                        string paramValue = enumValueAttribute.GetCodeValueFromDisplayedValue(valueLabel);

                        if (string.Compare(paramValue, "NO", true) != 0)
                        {
                            paramValues[0] = bool.TrueString;
                            paramValues[1] = enumValueAttribute.GetDisplayedValueFromCode(assigneValue);
                        }
                        else
                        {
                            paramValues[0] = null;
                            paramValues[1] = null;
                        }
                    }
                    // Slot 2 is filled for any non-empty value, but a non-enum attribute leaves
                    // slot 0 null, so such a parameter is treated as unassigned.
                    paramValues[2] = GetIOParamAssignedBitStatus(param);
                }
            }           
            return paramValues;
        }

        /// <summary>
        /// This method is use to get the bit status (active or inactive)
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        private bool GetIOParamAssignedBitStatus(IParameter param)
        {
            bool isParamactive = false;
            IGroup group = null;
            
            // The group is chosen by which mnemo list contains the parameter id; an id in none of
            // them is reported inactive.
            if (IO_LIParamsID.Contains(param.Id))
            {
                group = deviceModel.GetGroup(IO_LIGroup);
            }
            else if (IO_OutputParamsID.Contains(param.Id))
            {
                group = deviceModel.GetGroup(IO_OutputGroup);
            }
            else if (IO_AnalogParamsID.Contains(param.Id))
            {
                group = deviceModel.GetGroup(IO_AnalogGroup);
            }
            
            if (group != null)
            {
                // Reads the group parameter whose id is the I/O parameter id followed by ":00"; if
                // it is missing, the result is inactive.
                IParameter assignedParam = group.GetParameter(param.Id + ":00");

                if (assignedParam != null)
                {
                    IAttribute paramRegisterBit = assignedParam.GetAttribute(RegisterBitAttributeName);

                    if (paramRegisterBit != null)
                    {
                        // A boolean RegisterBit is active when true; any other type is active when
                        // its text parses as a ushort above zero, so "3" is active and "0", "" or
                        // non-numeric text is inactive.
                        if (paramRegisterBit is BooleanAttribute)
                        {
                            if (paramRegisterBit.AsBoolean())
                            {
                                isParamactive = true;
                            }
                        }
                        else
                        {
                            ushort paramRegisterBitValue = 0;                            
                            UInt16.TryParse(paramRegisterBit.AsString(), out paramRegisterBitValue);

                            if (paramRegisterBitValue > 0)
                            {
                                isParamactive = true;
                            }
                        }
                    }
                }
                return isParamactive;
            }
            return isParamactive;
        }

        /// <summary>
        /// This methods take a parameter and add that parameter 
        /// information(Parameter Name, MinValue etc) to dictionary for setting panel.
        /// </summary>
        /// <param name="param">Parameter that have to need to add2 dictionary</param>
        private void GetSettingParameterInfo(IParameter param)
        {
            IAttribute valueAttribute = GetAttributeOfParameter(param, ValueAttributeName);
            IAttribute decNbAttribute = GetAttributeOfParameter(param, DecimalNumberAttributeName);
            IAttribute readonlyAttribute = GetAttributeOfParameter(param, readOnlyAttributeName);
            IAttribute rangeChangeAttribute = GetAttributeOfParameter(param, RangeChangedAttributeName);
            ParameterControlInfo controlInfo = new ParameterControlInfo();
            // Builds the setting row: labels, unit and read-only flag from attributes, then the
            // value and the control type from the Value data type.
            controlInfo.Id = SettingID + param.Id;
            controlInfo.paramCodeText = param.Id;

            IAttribute paramLongLabel = GetAttributeOfParameter(param, LongLabelAttributeName);
            if (paramLongLabel != null)
            {
                controlInfo.paramLongLabelText = paramLongLabel.AsString();                
            }

            IAttribute unitIdAttribute = GetAttributeOfParameter(param, UnitIdAttributeName);
            string parameterUnit = string.Empty;
            if (unitIdAttribute != null)
            {
                parameterUnit = unitIdAttribute.AsString();
            }

            if (readonlyAttribute != null)
            {
                controlInfo.paramReadOnly = readonlyAttribute.AsBoolean();
            }
            controlInfo.paramUnit = parameterUnit;
            
            if (valueAttribute != null)
            {
                IDataType dataType = valueAttribute.DataType;

                if (dataType != null)
                {
                    // Enum types become a combobox filled with the allowed displayed values; every
                    // other type becomes a numeric up-down. Both read the current displayed value
                    // through ReadValue.
                    if (dataType.GetType().BaseType.Name.StartsWith(enumTypeName))
                    {
                        List<string> enumValues = GetPossibleValuesOfEditionAttribute(valueAttribute);
                        controlInfo.EnumItems = new Collection<string>(enumValues);
                        object[] retValue = kernel.ServicesManager.ExecuteInternalService(ParametersManagersServicesId,
                            new object[] { PMServicesType.ReadValue, valueAttribute });
                        if (retValue != null && retValue.Length > 0)
                        {
                            if (retValue[0] != null)
                                controlInfo.paramValue = string.Empty + retValue[0];
                        }
                        controlInfo.ValueControlType = ValueControlType.Combobox;
                    }
                    else
                    {
                        if (valueAttribute != null)
                        {
                            object[] retValue = kernel.ServicesManager.ExecuteInternalService(ParametersManagersServicesId,
                                new object[] { PMServicesType.ReadValue, valueAttribute });
                            if (retValue != null && retValue.Length > 0)
                            {
                                if (retValue[0] != null)
                                    controlInfo.paramValue = string.Empty + retValue[0];
                            }
                        }
                        controlInfo.ValueControlType = ValueControlType.NumericUpDown;
                    }
                }
            }

            // Only the first add of an id places it in the saved group, creates the row and
            // subscribes its four attributes; a repeated id from the tree view changes nothing.
            if (!SettingParamInfoDict.ContainsKey(param.Id))
            {
                operateSettingCurrentGroup.AddParameter(param, param.Id);
                SettingParamInfoDict.Add(param.Id, controlInfo);
                if (valueAttribute != null)
                {
                    valueAttribute.ValueChanged += new IAttributeValueChangedHandler(paramValue_ValueChanged);
                }

                if (decNbAttribute != null)
                {
                    decNbAttribute.ValueChanged += new IAttributeValueChangedHandler(paramValue_ValueChanged);
                }

                if (readonlyAttribute != null)
                {
                    readonlyAttribute.ValueChanged += new IAttributeValueChangedHandler(paramValue_ValueChanged);
                }

                if (rangeChangeAttribute != null)
                {
                    rangeChangeAttribute.ValueChanged += new IAttributeValueChangedHandler(paramValue_ValueChanged);
                }
            }
        }

        /// <summary>
        /// This methods take a parameter and add that parameter
        /// information(Parameter Name, MinValue etc) to dictionary for monitoring panel.
        /// </summary>
        /// <param name="param"></param>
        private void GetMonitoringParameterInfo(IParameter param, bool isInitialize)
        {
            ParameterControlInfo controlInfo = new ParameterControlInfo();
            controlInfo.Id = MonitoringID + param.Id;
            controlInfo.paramCodeText = param.Id;
           
            IAttribute paramLongLabel = GetAttributeOfParameter(param, LongLabelAttributeName);
            if (paramLongLabel != null)
            {
                controlInfo.paramLongLabelText = paramLongLabel.AsString();
            }
                        
            IAttribute unitIdAttribute = GetAttributeOfParameter(param, UnitIdAttributeName);
            string parameterUnit = string.Empty;
            if (unitIdAttribute != null)
            {
                parameterUnit = unitIdAttribute.AsString();
            }

            IAttribute paramValueAttribute = GetAttributeOfParameter(param, ValueAttributeName);
            if (paramValueAttribute != null)
            {
                // Mixed attributes are converted by pmBrick and get the unit appended after a
                // space: "12" with unit "A" gives "12 A", and an empty unit leaves "12 ". Other
                // types use ReadValue with no unit appended.
                if (paramValueAttribute is UInt16MixedAttribute)
                {
                    string paramValue = pmBrick.TransformRealValueToDisplayedValue(paramValueAttribute,
                        paramValueAttribute.AsObject().ToString());

                    string monitoringParamValue = paramValue + " " + parameterUnit;
                    controlInfo.paramValue = monitoringParamValue.ToString();
                }
                else
                {
                    object[] retValue = kernel.ServicesManager.ExecuteInternalService(ParametersManagersServicesId,
                        new object[] { PMServicesType.ReadValue, paramValueAttribute });
                    if (retValue != null && retValue.Length > 0)
                    {
                        if (retValue[0] != null)
                            controlInfo.paramValue = string.Empty + retValue[0];
                    }
                }
            }

            if (!MonitoringParamInfoDict.ContainsKey(param.Id))
            {
                MonitoringParamInfoDict.Add(param.Id, controlInfo);
                // Monitoring parameters are added to the saved group and subscribed only once while
                // shown. Duplicates coming from the tree view are ignored.
                existingMonitoringGroup.AddParameter(param, param.Id);
                if (paramValueAttribute != null)
                {
                    paramValueAttribute.ValueChanged += new IAttributeValueChangedHandler(paramValue_ValueChanged);
                }
                if (unitIdAttribute != null)
                {
                    unitIdAttribute.ValueChanged += new IAttributeValueChangedHandler(paramValue_ValueChanged);
                }
            }
        }

        /// <summary>
        /// Sending info to HMI class in form of event.
        /// </summary>
        /// <param name="paramId">Info id of the event</param>
        /// <param name="newValue">Event value</param>
        private void SendInfoToHMI(string paramId, object newValue)
        {
            //Create event for the other panel
            EventInfo infoEvt = new EventInfo(panelId);
            // The info id routes the event in the panel: row updates use the parameter id with the
            // row object as value, and status updates use names such as "Synchronized".
            infoEvt.InfoId = paramId;
            infoEvt.Value = newValue;
            //execute event
            NotifyHMIEventOccured(infoEvt);
        }

        /// <summary>
        ///  Update operate visited attribute to true when user visits the HMI for the first time.
        /// </summary>
        private void UpdateOperateVisitedAttribute()
        {
            // Does nothing if the attribute could not be resolved, so the first-visit defaults are
            // used again on the next initialization.
            if (opearateVisitedAtt != null)
            {
                opearateVisitedAtt.ChangeFrom(this, true);
            }
        }

        /// <summary>
        /// To get the Operate Visited Attribute value.
        /// </summary>
        /// <returns></returns>
        private bool GetOperateVisitedAttributeValue()
        {
            // Reads false when the attribute is missing, which selects the default groups.
            bool operateVisited = false;
            if (opearateVisitedAtt != null)
            {
                operateVisited = opearateVisitedAtt.AsBoolean();
            }
            return operateVisited;
        }

        /// <summary>
        /// This methods update I/O Panel control info
        /// based on new value of Value attribute.
        /// </summary>
        /// <param name="attribute">Value attribute</param>
        private void UpdateIOParameterControlInfo(IAttribute attribute)
        {
            // Only rows already in the I/O dictionary are refreshed; the assignment is recomputed
            // and the whole row is resent.
            if (IOParamInfoDict.ContainsKey(attribute.Parent.Id))
            {
                ParameterControlInfo controlInfo = IOParamInfoDict[attribute.Parent.Id];

                IParameter param = attribute.Parent as IParameter;
                IAttribute valueAttribute = param.GetAttribute(ValueAttributeName);

                object[] assignedValues = GetIOAssignedParameterInfo(attribute.Parent as IParameter);
                if (assignedValues[0] != null)           //Assigned
                {
                    controlInfo.paramAssignmentRemoved = false;
                    if (assignedValues[1] != null)
                    {
                        controlInfo.paramAssignment = assignedValues[1].ToString(); ;
                    }
                    if ((assignedValues[2] is bool))
                    {
                        if (Convert.ToBoolean(assignedValues[2]))
                        {
                            controlInfo.paramAssignmentState = Properties.Resources.ACTIVE_STATE; ;
                        }
                        else
                        {
                            controlInfo.paramAssignmentState = Properties.Resources.INACTIVE_STATE; ;
                        }
                    }
                }
                else
                {//Not Assigned
                    // On an update, an unassigned parameter is only flagged as removed and stays
                    // in the group, unlike the initial build.
                    controlInfo.paramAssignmentRemoved = true; //to disable description closing
                }
                SendInfoToHMI(attribute.Parent.Id, controlInfo);                
            }
        }

        /// <summary>
        /// This methods update Setting Panel control info
        /// based on reandonly attribute.
        /// </summary>
        /// <param name="attribute">Value attribute</param>
        private void UpdateSettingParameterGatingControlInfo(IAttribute attribute)
        {
            if (SettingParamInfoDict.ContainsKey(attribute.Parent.Id))
            {
                IParameter param = (attribute.Parent as IParameter);
                IAttribute valueAttribute = param.GetAttribute(ValueAttributeName);

                ParameterControlInfo controlInfo = SettingParamInfoDict[attribute.Parent.Id];
                controlInfo.paramReadOnly = attribute.AsBoolean();
                
                SendInfoToHMI(attribute.Parent.Id, controlInfo);   
            }
        }
        
        /// <summary>
        /// This methods update Setting Panel control info
        /// based on new value of Value attribute.
        /// </summary>        
        /// <param name="attribute">Value attribute</param>
        private void UpdateSettingParameterControlInfo(IAttribute attribute)
        {            
            // Ignores parameters without a setting row. It re-reads the value, and for a combobox
            // also the allowed items, since a range change can alter them; then it resends the
            // row.
            if (SettingParamInfoDict.ContainsKey(attribute.Parent.Id))
            {                
                ParameterControlInfo controlInfo = SettingParamInfoDict[attribute.Parent.Id];                
                
                IParameter param = attribute.Parent as IParameter;
                IAttribute unitIdAttribute = param.GetAttribute(UnitIdAttributeName);
                IAttribute valueAttribute = param.GetAttribute(ValueAttributeName);
                IAttribute readonlyAttribute = param.GetAttribute(readOnlyAttributeName);

                // The control type fixed when the row was built decides the refresh path, so a row
                // never switches between combobox and up-down.
                if (controlInfo.ValueControlType == ValueControlType.Combobox)
                {
                    List<string> enumValues = GetPossibleValuesOfEditionAttribute(valueAttribute);
                    controlInfo.EnumItems = new Collection<string>(enumValues);
                    object[] retValue = kernel.ServicesManager.ExecuteInternalService(ParametersManagersServicesId,
                        new object[] { PMServicesType.ReadValue, valueAttribute });
                    if (retValue != null && retValue.Length > 0)
                    {
                        if (retValue[0] != null)
                            controlInfo.paramValue = string.Empty + retValue[0];
                    }
                }
                else if (controlInfo.ValueControlType == ValueControlType.NumericUpDown)
                {
                    object[] retValue = kernel.ServicesManager.ExecuteInternalService(ParametersManagersServicesId,
                        new object[] { PMServicesType.ReadValue, valueAttribute });
                    if (retValue != null && retValue.Length > 0)
                    {
                        if (retValue[0] != null)
                            controlInfo.paramValue = string.Empty + retValue[0];
                    }
                }

                if (readonlyAttribute != null)
                {
                    controlInfo.paramReadOnly = readonlyAttribute.AsBoolean();
                }
                
                SendInfoToHMI(attribute.Parent.Id, controlInfo);
            }
        }

        /// <summary>
        /// This methods update Monitoring Panel control info
        /// based on new value of Value attribute.
        /// </summary>        
        /// <param name="attribute">Value attribute</param>
        private void UpdateMonitoringParameterControlInfo(IAttribute attribute)
        {
            // Refreshes the monitoring row with the same formatting as GetMonitoringParameterInfo,
            // except that the unit is appended only when the unit attribute exists.
            if (MonitoringParamInfoDict.ContainsKey(attribute.Parent.Id))
            {
                ParameterControlInfo controlInfo = MonitoringParamInfoDict[attribute.Parent.Id];
                
                IParameter param = attribute.Parent as IParameter;   
                IAttribute unitIdAttribute = param.GetAttribute(UnitIdAttributeName);
                IAttribute valueAttribute = param.GetAttribute(ValueAttributeName);

                if (valueAttribute != null)
                {
                    if (valueAttribute is UInt16MixedAttribute)
                    {
                        string paramValue = pmBrick.TransformRealValueToDisplayedValue(valueAttribute, valueAttribute.AsObject().ToString());

                        if (unitIdAttribute != null)
                        {
                            paramValue = paramValue + " " + unitIdAttribute.AsString();
                        }
                        controlInfo.paramValue = paramValue.ToString();
                    }
                    else
                    {
                        object[] retValue = kernel.ServicesManager.ExecuteInternalService(ParametersManagersServicesId,
                            new object[] { PMServicesType.ReadValue, valueAttribute });
                        if (retValue != null && retValue.Length > 0)
                        {
                            if (retValue[0] != null)
                                controlInfo.paramValue = string.Empty + retValue[0];
                        }
                    }
                }
                SendInfoToHMI(attribute.Parent.Id, controlInfo);
            }
        }      
        
        /// <summary>
        /// UnRegister the IO parameter Events
        /// </summary>
        private void UnRegisterIOParametersEvents()
        {
            if (deviceModel != null)
            {
                // Unsubscribes the Value attribute of each parameter that is in the saved I/O
                // group at the moment of the call.
                List<IParameter> IOParams = GetGroupParameters(OperateIOParametersGroup);

                if (IOParams != null)
                {
                    foreach (IParameter param in IOParams)
                    {
                        IAttribute paramValue = param.GetAttribute(ValueAttributeName);
                        paramValue.ValueChanged -= new IAttributeValueChangedHandler(paramValue_ValueChanged);
                    }
                }
            }
        }
        
        /// <summary>
        /// UnRegister the Monitoring parameter Events
        /// </summary>
        private void UnRegisterMonitoringParametersEvents(string paramID)
        {
            // Closing a monitoring row: set OperateVisible to false, detach both handlers, drop
            // the row from the saved group and the dictionary, then raise the change notification.
            IParameter currentParam = existingMonitoringGroup.GetParameter(paramID);

            IAttribute paramValue = currentParam.GetAttribute(ValueAttributeName);
            IAttribute paramUnit = currentParam.GetAttribute(UnitIdAttributeName);
            IAttribute paramVisible = currentParam.GetAttribute(OperateVisibleAttributeName);
            if (paramVisible != null)
            {
                paramVisible.ChangeFrom(this, false);
            }
            if (paramValue != null)
            {
                paramValue.ValueChanged -= new IAttributeValueChangedHandler(paramValue_ValueChanged);
            }
            if (paramUnit != null)
            {
                paramUnit.ValueChanged -= new IAttributeValueChangedHandler(paramValue_ValueChanged);
            }
            existingMonitoringGroup.RemoveParameter(paramID);
            // Removing the dictionary key also stops paramValue_ValueChanged from routing later
            // events to this row.
            MonitoringParamInfoDict.Remove(paramID);
            NotifyToFDTOnParameterChanged();            
        }

        /// <summary>
        /// UnRegister the Setting parameter Events
        /// </summary>
        private void UnRegisterSettingParametersEvents(string paramID)
        {
            // Counterpart of GetSettingParameterInfo: it detaches the same four handlers and
            // removes the row from the current group and the dictionary.
            IParameter currentParam = existingSettingGroup.GetParameter(paramID);

            IAttribute paramValue = currentParam.GetAttribute(ValueAttributeName);
            IAttribute paramDecNb = currentParam.GetAttribute(DecimalNumberAttributeName);
            IAttribute paramReadonly = currentParam.GetAttribute(readOnlyAttributeName);
            IAttribute paramVisible = currentParam.GetAttribute(OperateVisibleAttributeName);
            IAttribute paramRangeChange = currentParam.GetAttribute(RangeChangedAttributeName);
            if (paramVisible != null)
            {
                paramVisible.ChangeFrom(this, false);
            }
            if (paramValue != null)
            {
                paramValue.ValueChanged -= new IAttributeValueChangedHandler(paramValue_ValueChanged);
            }
            if (paramDecNb != null)
            {
                paramDecNb.ValueChanged -= new IAttributeValueChangedHandler(paramValue_ValueChanged);
            }
            if (paramReadonly != null)
            {
                paramReadonly.ValueChanged -= new IAttributeValueChangedHandler(paramValue_ValueChanged);
            }
            if (paramRangeChange != null)
            {
                paramRangeChange.ValueChanged -= new IAttributeValueChangedHandler(paramValue_ValueChanged);
            }
            operateSettingCurrentGroup.RemoveParameter(paramID);
            SettingParamInfoDict.Remove(paramID);
            NotifyToFDTOnParameterChanged();
        }

        /// <summary>
        /// This event handler method update the grid view based on parameter value change event.
        /// This behavior is only for currently selected parameters.
        /// </summary>
        /// <param name="sender">Sender Object</param>
        /// <param name="attribute">Object having reference of changed attribute</param>
        protected virtual void paramValue_ValueChanged(object sender, IAttribute attribute)
        {
            // Update monitoring panel on paramter Value changed
            if (attribute.Id == DecimalNumberAttributeName)
            {
                IParameter currentParam = attribute.Parent as IParameter;
                IAttribute valueAttribute = currentParam.GetAttribute(ValueAttributeName);
                if (valueAttribute != null)
                {
                    UpdateSettingParameterControlInfo(valueAttribute);
                }
            }else if (attribute.Id == readOnlyAttributeName)
            {
                if (attribute != null)
                {
                    IParameter curentAttributeParam = attribute.Parent as IParameter;
                    IAttribute valueAttribute = curentAttributeParam.GetAttribute(ValueAttributeName);
                    if (valueAttribute != null)
                    {
                        UpdateSettingParameterControlInfo(valueAttribute);
                    }
                }
            }
            else
            {
                if (MonitoringParamInfoDict.ContainsKey(attribute.Parent.Id))
                {
                    UpdateMonitoringParameterControlInfo(attribute);
                }
                if (SettingParamInfoDict.ContainsKey(attribute.Parent.Id))
                {
                    UpdateSettingParameterControlInfo(attribute);
                }
                // A parent with an I/O row refreshes that row; otherwise, if the parent is a
                // register-bit parameter, the active states of the matching group are recomputed.
                if (IOParamInfoDict.ContainsKey(attribute.Parent.Id))
                {
                    UpdateIOParameterControlInfo(attribute);
                }                
                else
                {
                    if (IOBitParamList.Contains(attribute.Parent as IParameter))
                    {
                        UpdateIOParameterActiveStatusInPanel(attribute);
                    }
                }
            }            
        }

        /// <summary>
        /// Update Atribute to active / inactive to HMI Panel
        /// </summary>
        /// <param name="attribute">Atribute to active / inactive</param>
        void UpdateIOParameterActiveStatusInPanel(IAttribute attribute)
        {
            //ATTENTION
            //THE IL1R/OL1R REGISTER/INDEX 2100/0414 MAY CHANGE FROM DEVICE TO DEVICE WITH FIRMWARE EVOLUTION
            //THIS IS CAUSED BY ADDIN OR REMOVING BIT TO THIS 2 REGISTERS

            if(attribute.Parent.Id == IL1RParameterId)
            {
                UpdateIOParameterActiveState(attribute, IO_LIGroup);
            }
            else if (attribute.Parent.Id == OL1RParameterId)
            {
                UpdateIOParameterActiveState(attribute, IO_OutputGroup);
            }
            else
            {
                // Any bit register other than the two named ids is matched to the analog group.
                UpdateIOParameterActiveState(attribute, IO_AnalogGroup);
            }
        }

        /// <summary>
        /// Update Atribute to active / inactive to HMI Panel
        /// </summary>
        /// <param name="attribute">Atribute to active / inactive</param>
        /// <param name="groupName">group Name</param>

        void UpdateIOParameterActiveState(IAttribute attribute, string groupName)
        {
            // Read once per call. When not synchronized, every matching row is set to INACTIVE
            // regardless of its register bit.
            bool IsSynchonized =(synchronizedAttribute != null && string.Equals(synchronizedAttribute.AsString(), SynchronizedYes));

            IGroup group = deviceModel.GetGroup(groupName);
            if (group != null)
            {
                List<IParameter> groupParams = group.GetParameters() as List<IParameter>;

                // Each group parameter with a RegisterBit maps through its Mnemo to an I/O row
                // key; parameters whose Mnemo has no row are skipped, and each matching row sends
                // one event.
                foreach (IParameter param in groupParams)
                {
                    IAttribute bitAttribute = param.GetAttribute(RegisterBitAttributeName);

                    if (bitAttribute != null)
                    {
                        string mnemo = string.Empty;
                        IAttribute mnemoAttribute = param.GetAttribute(MnemoAttributeName);
                        if (mnemoAttribute != null)
                        {
                            mnemo = mnemoAttribute.AsString();
                        }

                        bool IsParamActive = false;
                        // Same active rule as GetIOParamAssignedBitStatus: a boolean bit must be
                        // true, and other types must parse as a ushort greater than zero.
                        if (bitAttribute is BooleanAttribute)
                        {
                            if (bitAttribute.AsBoolean())
                            {
                                IsParamActive = true;
                            }
                        }
                        else
                        {
                            ushort paramRegisterBitValue = 0;
                            
                            UInt16.TryParse(bitAttribute.AsString(), out paramRegisterBitValue);
                            if (paramRegisterBitValue > 0)
                            {
                                IsParamActive = true;
                            }
                        }
                        
                        if (IsSynchonized && IsParamActive != false)
                        {
                            string ioRelatedParam = mnemo;
                            if (IOParamInfoDict.ContainsKey(ioRelatedParam))
                            {
                                ParameterControlInfo currentRegisterBitControlInfo = IOParamInfoDict[ioRelatedParam];
                                currentRegisterBitControlInfo.paramAssignmentState = Properties.Resources.ACTIVE_STATE;
                                SendInfoToHMI(ioRelatedParam, currentRegisterBitControlInfo);
                            }
                        }
                        else
                        {
                            string ioRelatedParam = mnemo;
                            if (IOParamInfoDict.ContainsKey(ioRelatedParam))
                            {
                                ParameterControlInfo currentRegisterBitControlInfo = IOParamInfoDict[ioRelatedParam];
                                currentRegisterBitControlInfo.paramAssignmentState = Properties.Resources.INACTIVE_STATE;
                                SendInfoToHMI(ioRelatedParam, currentRegisterBitControlInfo);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// This method triggers when user click on add button on monitoring panel.
        /// </summary>
        private void MonitoringAddButtonClick(List<string> selectedparamListFromTreeView)
        {
            // A null list does nothing. Ids are resolved in the RAM configuration, already-shown
            // ids are skipped by the dictionary check, and one notification is raised per click.
            if (selectedparamListFromTreeView != null)
            {
                foreach (string paramID in selectedparamListFromTreeView)                
                {
                    IParameter currentParam = deviceModel.GetConfiguration(RAMConfigurationName).GetParameter(paramID);
                    GetMonitoringParameterInfo(currentParam, false);
                }
                NotifyToFDTOnParameterChanged();
            }
        }
        
        /// <summary>
        /// This method triggers when user click on add button on setting panel.
        /// </summary>
        private void SettingAddButtonClick(List<string> selectedparamListFromTreeView)
        {
            // Same flow as the monitoring add: RAM-configuration lookup, duplicate ids ignored,
            // one notification for the whole batch.
            if (selectedparamListFromTreeView != null)
            {
                foreach (string paramID in selectedparamListFromTreeView)                
                {
                    IParameter currentParam = deviceModel.GetConfiguration(RAMConfigurationName).GetParameter(paramID);
                    GetSettingParameterInfo(currentParam);
                }
                NotifyToFDTOnParameterChanged();
            }
        }

        /// <summary>
        /// This methods extracts possible values from Edit attribute.
        /// </summary>
        /// <param name="editAttribute">Edit attribute</param>        
        /// <returns>List of possible enumerable values</returns>
        private static List<string> GetPossibleValuesOfEditionAttribute(IAttribute editAttribute)
        {
            // Returns an empty list when the attribute or its Range is missing.
            List<string> allowedValues = new List<string>();
            if (editAttribute != null && editAttribute.Range != null)                                               
            {
                // Only set ranges contribute values; other range kinds are skipped. Values are
                // compared as invariant strings, so allowed {0,1,2} with forbidden {1} leaves "0"
                // and "2".
                foreach (IValueRange range in editAttribute.Range.AllowedValues)
                {
                    ISetRange set = range as ISetRange;
                    if (set != null)
                    {
                        foreach (object allowedValue in set.Values)
                        {
                            allowedValues.Add(Convert.ToString(allowedValue, CultureInfo.InvariantCulture));
                        }
                    }
                }

                foreach (IValueRange range in editAttribute.Range.ForbiddenValues)
                {
                    ISetRange set = range as ISetRange;
                    if (set != null)
                    {
                        foreach (object forbiddenValue in set.Values)
                        {
                            // List.Remove drops only the first matching entry, so a value listed
                            // twice as allowed keeps one copy.
                            allowedValues.Remove(Convert.ToString(forbiddenValue, CultureInfo.InvariantCulture));
                        }
                    }
                }

                //In case of enumerable attribute, the displayed value must be returned.
                IEnumerableAttribute enumerableAttribute = editAttribute as IEnumerableAttribute;
                // Enum codes are mapped to their displayed labels in the same order, because the
                // combobox shows labels and writes go through ChangeFromDisplayedString.
                if (enumerableAttribute != null)
                {
                    List<string> values = allowedValues;
                    allowedValues = new List<string>(values.Count);
                    foreach (string code in values)
                    {
                        allowedValues.Add(enumerableAttribute.GetDisplayedValueFromCode(code));
                    }
                }
            }

            return allowedValues;
        }

        /// <summary>
        /// This method return Attribute value having attribute name
        /// and parameter name
        /// </summary>
        /// <param name="parameterName">Parameter name</param>
        /// <param name="attributeName">Attribute name</param>
        /// <param name="confName">Configration name</param>
        /// <returns>Attribute</returns>
        IAttribute GetAttributeOfParameter(string parameterName, string attributeName, string confName)
        {
            // Returns null as soon as the model, the configuration, the parameter or the attribute
            // is missing.
            if (deviceModel != null)
            {
                IConfiguration currentConfiguration = deviceModel.GetConfiguration(confName);
                if (currentConfiguration != null)
                {
                    IParameter parameter = currentConfiguration.GetParameter(parameterName);
                    if (parameter != null)
                    {
                        IAttribute attribute = parameter.GetAttribute(attributeName);
                        if (attribute != null)
                        {
                            return attribute;
                        }
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// This method returns the attribute base on attribute name and  parameter.
        /// </summary>
        /// <param name="parameter">Parameter</param>
        /// <param name="attributeName">Attribute Name</param>
        /// <returns>IAttribute</returns>
        IAttribute GetAttributeOfParameter(IParameter parameter, string attributeName)
        {
            if (parameter != null)
            {
                IAttribute attribute = parameter.GetAttribute(attributeName);
                if (attribute != null)
                {
                    return attribute;
                }
            }
            return null;
        }

        /// <summary>
        /// This method return parameter object for config ID.
        /// </summary>
        /// <param name="confID">Active Config Id</param>
        /// <param name="parameterName">Parameter Name</param>
        /// <returns></returns>
        IParameter GetParameter(string confID, string parameterName)
        {
            // Returns null when the model, the configuration or the parameter is missing.
            if (deviceModel != null)
            {
                IConfiguration currentConfiguration = deviceModel.GetConfiguration(confID);
                if (currentConfiguration != null)
                {
                    IParameter parameter = currentConfiguration.GetParameter(parameterName);
                    if (parameter != null)
                    {
                        return parameter;
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// This method gets Minimum or Maximum Raw value from Minimum Max Attribute name
        /// </summary>
        /// <param name="parameterName"></param>
        /// <param name="minimum"></param>
        /// <returns></returns>
        private string GetMinMaxRawValue(string parameterName, bool minimum)
        {
            // Reads the displayed min or max in the active configuration, then converts it back to
            // a code; the result is empty if either service step returns nothing.
            string minMaxAttName = minimum ? MinValueAttributeName : MaxValueAttributeName;
            String confID = GetActiveConfID();
            IParameter parameter = GetParameter(confID, parameterName);            
            IExtendedAttribute rawValue = parameter.GetAttribute(minMaxAttName) ;            
            string paramMnMaxValue = string.Empty;

            //Get device Value                                     
            object[] retValue = kernel.ServicesManager.ExecuteInternalService(ParametersManagersServicesId,
                        new object[] { PMServicesType.ReadValue, rawValue });
            if (retValue != null && retValue.Length > 0)
            {
                if (retValue[0] != null)
                {
                    // The displayed text is passed in current-culture form, matching how
                    // settingParamControl_Validated parses the bound afterwards.
                    retValue = kernel.ServicesManager.ExecuteInternalService(ParametersManagersServicesId,
                        new object[] { PMServicesType.GetCodeFromDisplayedValue, rawValue, 
                        Convert.ToString(retValue[0], CultureInfo.CurrentCulture) });
                    if (retValue != null && retValue.Length > 0)
                    {
                        if (retValue[0] != null)
                        {
                            paramMnMaxValue = Convert.ToString(retValue[0], CultureInfo.CurrentCulture);
                        }
                    }
                }
            }

            return paramMnMaxValue;
        }

        private void NotifyToFDTOnParameterChanged()
        {
            // Raises the kernel "OnParameterChanged" event with the fixed payload, then marks the
            // data-set state VALID_MODIFIED if that attribute was resolved.
            kernel.ServicesManager.NotifyEvent("OnParameterChanged", OnParameterChangedRoot);
            if (datasetStateAttribute != null)
            {
                datasetStateAttribute.ChangeFromString(this, ValidModified);
            }
        }
        #endregion
    }
}
