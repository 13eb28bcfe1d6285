/*
 * Starts a scope acquisition on one drive device. BeforeExecute loads RAM register attributes and
 * three lookup tables from the device parameter model. DoExecute then checks the scope
 * configuration it is given and, for the fast scope, writes the channel, capture, time base,
 * trigger and command registers in one batch. Each check method returns an empty string on success
 * or a resource message on failure, and DoExecute turns that into an object array of a success
 * flag and a message. The tables and register attributes are filled only by
 * InitializeBeforeExecute, so BeforeExecute must run before DoExecute.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Text;
using System.Linq;
using System.Globalization;
using ParametersManager.Valorizations.Attributes;
using ParametersManager.Valorizations;
using ParametersManager.Valorizations.Configurations;
using ParametersManager.Valorizations.Model;
using ParametersManager.Architecture;
using ParametersManager.Valorizations.Groups;
using ParametersManager.Valorizations.Parameters;
using ArchitectureLayer.Services;
using ArchitectureLayer.Architecture;
using RENLAVO.SysDev.Architecture;
using RENLAVO.SysDev.Scope.ScopeInterface;

namespace ATH2xxDriveV1DeviceServices.Scope
{
    /// <summary>
    /// Service that starts acquisition.
    /// </summary>
    [ArchitectureLayer.Architecture.Attributes.DefaultService(true)]
    public class DeviceStartAcquisitionV1 : SynchronousService
    {
        /// <summary>
        /// Service id passed to the base class, then the id of the internal service that writes the
        /// collected scope parameters to the drive in one call.
        /// </summary>
        protected const string SERVICE_ID = "DeviceStartAcquisition";
        protected const string WRITE_PARAM_SERVICE_ID = "WriteSynchronizedParameter";
        public const string PARAMETERS_MANAGER_SERVICES_ID = "ParametersManagerServices";

        /// <summary>
        /// Number of channel logical address registers written. Only the first four resolved
        /// channel parameters reach the drive, even though up to ten channel slots are scanned.
        /// </summary>
        protected const int NUMBER_OF_CHANNELS = 4;
        /// <summary>
        /// Number of capture-data logical address registers. Capture parameters beyond the first
        /// three are ignored.
        /// </summary>
        protected const int NUMBER_OF_TRIGGER_INSTANT_VARIABLES = 3;
        /// <summary>
        /// Stays null when the owner is a SystemDeviceBrick or not a DeviceBrick. BeforeExecute
        /// then returns false and nothing is initialized.
        /// </summary>
        protected readonly DeviceBrick deviceBrick;
        /// <summary>
        /// Taken from the first DoExecute argument and reused by every later call on this instance.
        /// </summary>
        ScopeInterfaceAttributes scopeInterfaceAttrs;
        protected bool bInitialized;
        /// <summary>
        /// Channel and capture parameters of this device, rebuilt on each fast-scope configuration
        /// from the selected scope's channel and capture-data settings.
        /// </summary>
        IList<IParameter> channelPrms;
        IList<IParameter> captureDataPrms;

        IAttribute fScopeCommandAttr;
        IAttribute fScopeLogicalAdrAttr;
        IAttribute fScopeTimeBaseAttr;
        IAttribute fScopeTriggerAttr;
        IAttribute fScopeTriggerDelayAttr;
        IAttribute fScopeTriggerFilterTimeAttr;
        IAttribute fScopeTriggerMask1Attr;
        IAttribute fScopeTriggerMask2Attr;
        IAttribute fScopeTriggerTypeAttr;
        IAttribute fScopeTriggerValue1Attr;
        IAttribute fScopeTriggerValue2Attr;
        /// <summary>
        /// Tables from a shown value to a raw drive code for sampling rate, pre-trigger delay and
        /// trigger filter. They are never cleared, and ContainsKey checks keep the first code seen
        /// for each key.
        /// </summary>
        Dictionary<double, int> samplingRateValues = new Dictionary<double, int>();
        Dictionary<double, int> samplingDelayValues = new Dictionary<double, int>();
        Dictionary<double, int> samplingFilterValues = new Dictionary<double, int>();
        /// <summary>
        /// RAM address attributes for the four channels and the three capture-data slots, in index
        /// order. Written positionally by ConfigureFastScopeInDrive.
        /// </summary>
        IList<IAttribute> logicalAdresses;
        IList<IAttribute> logicalAdressesForCaptureDataSupportedPrms;
        /// <summary>
        /// Every register parameter changed in one execution, handed to the write service as a
        /// single batch. Cleared at the start of DoExecute.
        /// </summary>
        IList<IParameter> scopeParameterList;
        /// <summary>
        /// Attribute in the system device's extra-data manager that is set to ExecutionSucceeded
        /// after a successful fast-scope start. Null when the parent is not a SystemDeviceBrick.
        /// </summary>
        private IAttribute startAcquisitionServiceLauncher;

        private const string WARNINGLABEL_PATH = "MDL#Environment|CFG#DTMStatusBar|PRM#WarningMessage_Area|ATB#label.Text";
        /// <summary>
        /// Status bar labels, looked up only through a SystemDeviceBrick parent. They are kept as
        /// null when the lookup does not yield a StringAttribute.
        /// </summary>
        StringAttribute warningLabelAttribute;

        private const string CURRENTOPERATION_LABEL = "MDL#Environment|CFG#DTMStatusBar|PRM#CurrentOperation_Area|ATB#label.Text";
        StringAttribute currentOperationLabelAttribute;

        private const string DEVICE_SCOPE_STATE_PATH = "MDL#Environment|CFG#DeviceStates|PRM#DeviceScopeState|ATB#IsScopeTriggeredViaSoMove";
        /// <summary>
        /// Set to true after a fast-scope start succeeds.
        /// </summary>
        private IAttribute isScopeTriggeredViaSoMoveAttr;

        public ScopeInterfaceAttributes ScopeInterfaceAttrs
        {
            get { return scopeInterfaceAttrs; }
        }

        private const string MODEL_PATH = "ATH2xx#DEV#Drive#DeviceModule.CD.ParameterModel";
        /// <summary>
        /// Source of the enum code to numeric value conversion used for enum-typed trigger
        /// parameters.
        /// </summary>
        ATH2xxParametersManager.ATH2xxParametersManagerBrick ATH2xxParametersManagerBrick;
        /// <summary>
        /// The RAM configuration of the DeviceParameters model. Scope registers and the base
        /// parameters of suffixed channel ids are read from it.
        /// </summary>
        IConfiguration ramConfiguration;
        
        /// <summary>
        /// Parse scratch shared by the three table-loading loops; each loop resets the strings per
        /// subgroup.
        /// </summary>
        double value;
        int rawValue;
        string valueString;
        string rawValueString;

        /// <summary>
        /// Constructor of <see cref="DeviceStartAcquisitionV1">DeviceStartAcquisitionV1</see> class.
        /// </summary>
        /// <param name="serviceOwner">Service owner.</param>
        public DeviceStartAcquisitionV1(IDeviceBrick serviceOwner)
            : base(SERVICE_ID, serviceOwner)
        {
            // A system-level owner gets no device brick, so this service never initializes for it.
            if (serviceOwner is SystemDeviceBrick)
            {
                return;
            }

            // An owner of any other type also leaves deviceBrick null.
            DeviceBrick tmpDeviceBrick = serviceOwner as DeviceBrick;
            if (tmpDeviceBrick != null)
            {
                deviceBrick = tmpDeviceBrick;
            }
        }

        /// <summary>
        /// Initialize required options before calling execute 
        /// </summary>
        private void InitializeBeforeExecute()
        {
            Stopwatch stopwatchInit = new Stopwatch();
            stopwatchInit.Start();

            // Fresh lists on every BeforeExecute, so nothing from a previous run remains in them.
            channelPrms = new List<IParameter>();
            captureDataPrms = new List<IParameter>();

            logicalAdresses = new List<IAttribute>();
            scopeParameterList = new List<IParameter>();
            logicalAdressesForCaptureDataSupportedPrms = new List<IAttribute>();
            // Every scope register attribute below comes from the RAM configuration of this model.
            // A missing child yields null through the as cast.
            IModel RAMModel = deviceBrick.ParametersManager.GetModel("DeviceParameters");

            ramConfiguration = RAMModel.GetConfiguration("RAM");
            fScopeCommandAttr = ramConfiguration.GetChild("PRM#FCMD|ATB#Value") as IAttribute;

            logicalAdresses.Clear();
            // Attribute names are built from indices 1 to 4 with the invariant culture, so digit
            // formatting does not depend on the machine culture.
            for (int i = 1; i <= NUMBER_OF_CHANNELS; i++)
            {
                fScopeLogicalAdrAttr = ramConfiguration.GetChild("PRM#FC" + i.ToString(CultureInfo.InvariantCulture) + "L|ATB#Value") as IAttribute;
                logicalAdresses.Add(fScopeLogicalAdrAttr);
            }
            // Same pattern for the three capture-data slots, indices 1 to 3.
            for (int j = 1; j <= NUMBER_OF_TRIGGER_INSTANT_VARIABLES; j++)
            {
                fScopeLogicalAdrAttr = ramConfiguration.GetChild("PRM#FV" + j.ToString(CultureInfo.InvariantCulture) + "L|ATB#Value") as IAttribute;
                logicalAdressesForCaptureDataSupportedPrms.Add(fScopeLogicalAdrAttr);
            }
            fScopeTimeBaseAttr = ramConfiguration.GetChild("PRM#FTBA|ATB#Value") as IAttribute;
            fScopeTriggerTypeAttr = ramConfiguration.GetChild("PRM#FOPT|ATB#Value") as IAttribute;
            fScopeTriggerDelayAttr = ramConfiguration.GetChild("PRM#FTDY|ATB#Value") as IAttribute;
            fScopeTriggerAttr = ramConfiguration.GetChild("PRM#FCTL|ATB#Value") as IAttribute;
            fScopeTriggerMask1Attr = ramConfiguration.GetChild("PRM#FMS1|ATB#Value") as IAttribute;
            fScopeTriggerMask2Attr = ramConfiguration.GetChild("PRM#FMS2|ATB#Value") as IAttribute;
            fScopeTriggerValue1Attr = ramConfiguration.GetChild("PRM#FVL1|ATB#Value") as IAttribute;
            fScopeTriggerValue2Attr = ramConfiguration.GetChild("PRM#FVL2|ATB#Value") as IAttribute;
            fScopeTriggerFilterTimeAttr = ramConfiguration.GetChild("PRM#FTFL|ATB#Value") as IAttribute;

            // The launcher, status labels and scope-state flag all live in the system device's
            // extra-data manager. When the parent is of another type they stay null, and the later
            // null checks skip them.
            SystemDeviceBrick systemDevice = deviceBrick.ParentDevice as SystemDeviceBrick;
            if (systemDevice != null)
            {
                IParametersManagerPort tmpParamsManagerPort = systemDevice.ExtraDataParametersManager;
                startAcquisitionServiceLauncher = tmpParamsManagerPort.GetAttribute("MDL#ExtraDataPM|CFG#ScopeServices|ATB#SystemStartAcquisition");

                IDeviceBrick tmpRootDevice = GetRootDevice(deviceBrick);

                StringAttribute tmpCurrentoperationAttr = tmpParamsManagerPort.GetAttribute(CURRENTOPERATION_LABEL) as StringAttribute;
                if (tmpCurrentoperationAttr != null)
                {
                    currentOperationLabelAttribute = tmpCurrentoperationAttr;
                }

                StringAttribute tmpWarningLabelAttr = tmpParamsManagerPort.GetAttribute(WARNINGLABEL_PATH) as StringAttribute;

                if (tmpWarningLabelAttr != null)
                {
                    warningLabelAttribute = tmpWarningLabelAttr;
                }

                isScopeTriggeredViaSoMoveAttr = tmpParamsManagerPort.GetAttribute(DEVICE_SCOPE_STATE_PATH);
            }
            
            // Resolved through the kernel's element provider by a fixed model path. The as cast
            // leaves the field null if the element has another type.
            ATH2xxParametersManager.ATH2xxParametersManagerBrick parametersManagerBrick2 =
                deviceBrick.Kernel.ElementsProvider.GetElement<ParametersManagerBrick>(MODEL_PATH) as ATH2xxParametersManager.ATH2xxParametersManagerBrick;
            ATH2xxParametersManagerBrick = parametersManagerBrick2;

            // Get all sammpling rates values.
            IGroup fastratesConf = RAMModel.GetGroup("FastRates");
            // Each subgroup gives one pair: the shown rate as the key and the drive's raw code as
            // the value. Parsing uses the invariant culture, so the model text uses a period as the
            // decimal separator on every machine.
            foreach (IGroup cGroup in fastratesConf.GetSubgroups())
            {
                // Resetting both strings per subgroup makes a pair count only when both attributes
                // appear in that same subgroup.
                valueString = null;
                rawValueString = null;
                Dictionary<string, IExtendedAttribute> attrs = cGroup.GetAttributes();
                if (attrs != null)
                {
                    foreach (KeyValuePair<string, IExtendedAttribute> attr in attrs)
                    {
                        if (attr.Key.Equals("ScopeValue"))
                        {
                            valueString = attr.Value.AsString();
                            value = Double.Parse(valueString, CultureInfo.InvariantCulture);
                        }
                        if (attr.Key.Equals("ScopeRawValue"))
                        {
                            rawValueString = attr.Value.AsString();
                            rawValue = Int32.Parse(rawValueString);
                        }
                        // Checked after every attribute, so the pair is added as soon as both are
                        // read. For example, a subgroup with ScopeValue "0.5" and ScopeRawValue
                        // "3" adds key 0.5 with code 3.
                        if (valueString != null && rawValueString != null)
                        {
                            if (!samplingRateValues.ContainsKey(value))
                            {
                                samplingRateValues.Add(value, rawValue);
                            }
                        }
                    }
                }
            }

            // Get all pre-trigger delay values.
            IGroup sampleDelayConf = RAMModel.GetGroup("FastTriggerDelay");
            // Delay text is parsed as an integer and then stored as a double key, so it matches
            // the double SelectedDelayAttr value read later.
            foreach (IGroup cGroup in sampleDelayConf.GetSubgroups())
            {
                valueString = null;
                rawValueString = null;
                Dictionary<string, IExtendedAttribute> attrs = cGroup.GetAttributes();
                if (attrs != null)
                {
                    foreach (KeyValuePair<string, IExtendedAttribute> attr in attrs)
                    {
                        if (attr.Key.Equals("ScopeValue"))
                        {
                            valueString = attr.Value.AsString();
                            value = int.Parse(valueString);
                        }
                        if (attr.Key.Equals("ScopeRawValue"))
                        {
                            rawValueString = attr.Value.AsString();
                            rawValue = int.Parse(rawValueString);
                        }
                        if (valueString != null && rawValueString != null)
                        {
                            if (!samplingDelayValues.ContainsKey(value))
                            {
                                samplingDelayValues.Add(value, rawValue);
                            }
                        }
                    }
                }
            }

            // Get all trigger filter values.
            IGroup filterTimeConf = RAMModel.GetGroup("FastTriggerFilter");
            // Filter keys are looked up later with a value cut to a whole number, so only
            // whole-number keys here can match.
            foreach (IGroup cGroup in filterTimeConf.GetSubgroups())
            {
                valueString = null;
                rawValueString = null;

                Dictionary<string, IExtendedAttribute> attrs = cGroup.GetAttributes();
                if (attrs != null)
                {
                    foreach (KeyValuePair<string, IExtendedAttribute> attr in attrs)
                    {
                        if (attr.Key.Equals("ScopeValue"))
                        {
                            valueString = attr.Value.AsString();
                            value = Double.Parse(valueString, CultureInfo.InvariantCulture);
                        }
                        if (attr.Key.Equals("ScopeRawValue"))
                        {
                            rawValueString = attr.Value.AsString();
                            rawValue = Int32.Parse(rawValueString);
                        }
                        if (valueString != null && rawValueString != null)
                        {
                            if (!samplingFilterValues.ContainsKey(value))
                            {
                                samplingFilterValues.Add(value, rawValue);
                            }
                        }
                    }
                }
            }

            // The elapsed time is measured but not read anywhere.
            stopwatchInit.Stop();
        }

        /// <summary>
        /// This method is to get the scope root device.
        /// </summary>
        /// <param name="deviceBrick_m">Input deviceBrick.</param>
        /// <returns>Returns the scope root device.</returns>
        protected IDeviceBrick GetRootDevice(IDeviceBrick deviceBrick_m)
        {
            // Climbs ParentDevice links until a device has no parent or is its own parent, which
            // ends the loop on a self-reference. A device with no parent is returned unchanged.
            IDeviceBrick tmpTopDevice = deviceBrick_m;
            while (tmpTopDevice.ParentDevice != null && tmpTopDevice.ParentDevice != tmpTopDevice)
            {
                tmpTopDevice = tmpTopDevice.ParentDevice;
            }           

            return tmpTopDevice;
        }

        /// <summary>
        /// Initializes the service before execution.
        /// </summary>
        public override bool BeforeExecute()
        {
            // Returns false without touching any state when no DeviceBrick was given at
            // construction, so DoExecute cannot rely on initialized fields in that case.
            if (deviceBrick != null)
            {
                InitializeBeforeExecute();
                return true;
            }

            return false;
        }

        /// <summary>
        /// Method is to start scope acquisition
        /// </summary>
        /// <param name="arguments">Scope interface attributes as argument.</param>
        /// <returns>return true if service execution succeeds.</returns>
        protected override object[] DoExecute(params object[] arguments)
        {
            Stopwatch serviceDoExecuteStatusWatch = Stopwatch.StartNew();

            // Throws if BeforeExecute has not run, because the list is created only there.
            scopeParameterList.Clear();

            string str = "";
            // Only the first call reads arguments. Later calls keep the stored attributes and
            // ignore new arguments.
            if (!bInitialized)
            {
                scopeInterfaceAttrs = arguments[0] as ScopeInterfaceAttributes;
                bInitialized = true;
            }

            // A first argument that is not ScopeInterfaceAttributes yields null instead of a
            // result array.
            if (scopeInterfaceAttrs == null)
            {
                return null;
            }

            // SlowScope gets the rate/duration check first. The channel and trigger check runs for
            // every scope type. Only FastScope writes to the drive; any other type returns success
            // after the checks.
            string scopeType = scopeInterfaceAttrs.ScopeConfig.SelectedScopeAttr.AsString();
            if (scopeType.Equals("SlowScope"))
            {
                str = CheckForRateDurationCompatibility();
                if (!string.IsNullOrEmpty(str))
                {
                    // Failure result: false plus the message. Success at the end is true plus an
                    // empty string.
                    return new object[] { false, str };
                }
            }
            str = CheckForChannelsAndTriggerParameter();
            if (!string.IsNullOrEmpty(str))
            {
                return new object[] { false, str };
            }
            if (scopeType.Equals("FastScope"))
            {
                // The status shows configuring before the write. Later status changes are not made
                // in this method.
                scopeInterfaceAttrs.ScopeAcquisition.StatusAttr.ChangeFrom(this, Properties.Resources.SCOPE_CONFIGURING);
                str = ConfigureFastScopeInDrive();

                if (!string.IsNullOrEmpty(str))
                {
                    return new object[] { false, str };
                }
                // Notified only after the batch write succeeds; an error message returns before
                // this point.
                if (startAcquisitionServiceLauncher != null)
                {
                    startAcquisitionServiceLauncher.ChangeFrom(this, ScopeServiceStates.ExecutionSucceeded);
                }

                if (isScopeTriggeredViaSoMoveAttr != null)
                {
                    isScopeTriggeredViaSoMoveAttr.ChangeFrom(this, true);
                }
            }

            serviceDoExecuteStatusWatch.Stop();

            return new object[] { true, string.Empty };
        }

        /// <summary>
        /// method to configure fast scope
        /// </summary>
        /// <returns>Returns a string as error message</returns>
        private string ConfigureFastScopeInDrive()
        {
            // The Stopwatch is started and stopped but its time is not read.
            Stopwatch funcExecuteTimeWatch = Stopwatch.StartNew();

            StringBuilder representedText = new StringBuilder();

            object[] resultLaunchService = null;

            // The command register is set to 0 and its parameter is put first in the batch, ahead
            // of every other scope register. Its final value is set and added again at the end.
            fScopeCommandAttr.ChangeFrom(this, 0);
            scopeParameterList.Add((IParameter)fScopeCommandAttr.Parent);

            channelPrms.Clear();
            string selectedScopeName = ScopeInterfaceAttrs.ScopeConfig.SelectedScopeAttr.AsString();
            ScopeSubConfigAttributes scopeSubConfigAttr = null;
            // The selected scope name picks the sub-configuration, and its selected display name
            // picks the trigger sub-configuration. Channels are collected only when both lookups
            // succeed.
            bool bRes1 = ScopeInterfaceAttrs.ScopeConfig.ScopeSubConfigDic.TryGetValue(selectedScopeName, out scopeSubConfigAttr);
            ScopeTriggersSubConfigAttributes scopeTriggerSubConfigAttr = null;

            if (bRes1)
            {
                string selectedTriggerName = scopeSubConfigAttr.TriggersConfig.SelectedDisplayAttr.AsString();
                if (scopeSubConfigAttr.TriggersConfig.TriggersSubConfigDic.TryGetValue(selectedTriggerName, out scopeTriggerSubConfigAttr))
                {
                    // Scans ten channel slots and keeps only those whose device name equals this
                    // device's id and whose path resolves to a parameter. For example, slots for
                    // another device are skipped, so the channel order here follows slot order for
                    // this device alone.
                    for (int j = 0; j < 10; j++)
                    {
                        ChannelAttributes ChannelAttribute = scopeSubConfigAttr.ChannelsConfig.ChannelsArray[j];
                        string parameterDeviceName = ChannelAttribute.ParameterDeviceName.AsString();

                        if (parameterDeviceName.Equals(this.deviceBrick.DeviceId))
                        {
                            string parameterPath = ChannelAttribute.ParameterPath.AsString();

                            IParameter tmpParameter = deviceBrick.ParametersManager.GetElement(parameterPath) as IParameter;
                            if (tmpParameter != null)
                            {
                                channelPrms.Add(tmpParameter);
                            }
                        }
                    }
                }
            }

            captureDataPrms.Clear();
            if (scopeSubConfigAttr.CaptureDataEnabledAttr.Value)
            {
                IList<string> capDevNameList = scopeSubConfigAttr.CaptureDataDeviceNamesAttr.Value;
                IList<string> capPathList = scopeSubConfigAttr.CaptureDataPathsAttr.Value;

                // Device names and paths are paired by position. When the two counts differ, no
                // capture parameters are used.
                if (capDevNameList.Count == capPathList.Count)
                {
                    int iParamInd = 0;
                    foreach (string devName in capDevNameList)
                    {
                        if (devName.Equals(deviceBrick.DeviceId))
                        {
                            IParameter tmpCapDataParameter = deviceBrick.ParametersManager.GetElement(capPathList[iParamInd]) as IParameter;
                            if (tmpCapDataParameter != null)
                            {
                                captureDataPrms.Add(tmpCapDataParameter);
                            }
                        }

                        // The index advances for every name, including other devices, so it stays
                        // aligned with the path list.
                        iParamInd++;
                    }
                }
            }

            ATH2xxScopeUtils utils = new ATH2xxScopeUtils();
            for (int i = 0; i < NUMBER_OF_CHANNELS; i++)
            {
                // A channel slot with no parameter, or with no mbAddress attribute, writes address
                // 0.
                ushort paramRAMAdd = 0;
                if (channelPrms.Count > i)
                {
                    IParameter tmpAxisParam = channelPrms[i];
                    // An id with a colon suffix is replaced by the RAM parameter named by the text
                    // before the last colon. For example, "ABC:1" looks up "ABC", so the base
                    // parameter's address is used.
                    if (tmpAxisParam.Id.Contains(":"))
                    {
                        int index = tmpAxisParam.Id.LastIndexOf(':');
                        string tmpId = tmpAxisParam.Id.Substring(0, index);
                        tmpAxisParam = ramConfiguration.GetParameter(tmpId);
                    }

                    UInt16Attribute uShortAttr = tmpAxisParam.GetAttribute("mbAddress") as UInt16Attribute;
                    if (uShortAttr != null)
                    {
                        paramRAMAdd = uShortAttr.Value;
                    }
                }
                // Each of the four registers is written on every run, which clears addresses left
                // from a previous configuration.
                logicalAdresses[i].ChangeFrom(this, paramRAMAdd);
                scopeParameterList.Add((IParameter)logicalAdresses[i].Parent);
            }
            for (int i = 0; i < NUMBER_OF_TRIGGER_INSTANT_VARIABLES; i++)
            {
                // Unused capture slots also get address 0.
                ushort paramRAMAdd = 0;
                if (captureDataPrms.Count > i)
                {
                    if (captureDataPrms[i] != null)
                    {
                        UInt16Attribute uShortAttr = captureDataPrms[i].GetAttribute("mbAddress") as UInt16Attribute;
                        if (uShortAttr != null)
                        {
                            paramRAMAdd = uShortAttr.Value;
                        }
                    }
                }
                logicalAdressesForCaptureDataSupportedPrms[i].ChangeFrom(this, paramRAMAdd);
                scopeParameterList.Add((IParameter)logicalAdressesForCaptureDataSupportedPrms[i].Parent);
            }



            double fScopeSampleTime = 0;
            // Looks up the raw code for the selected rate. A rate missing from the FastRates table
            // writes 0 to the time base register.
            double nFastSamplingRate = scopeSubConfigAttr.SelectedRateAttr.Value;
            if (samplingRateValues.ContainsKey(nFastSamplingRate))
            {
                fScopeSampleTime = samplingRateValues[nFastSamplingRate];
            }
            fScopeTimeBaseAttr.ChangeFrom(this, fScopeSampleTime);
            scopeParameterList.Add((IParameter)fScopeTimeBaseAttr.Parent);

            // Defaults used when no trigger condition is selected or resolved: type 0, masks and
            // values 0, trigger address 0, filter 0.
            UInt32 fScopeTriggerType = 0;
            short fScopeTriggerMask1 = 0;
            short fScopeTriggerMask2 = 0;
            short fScopeTriggerValue1 = 0;
            short fScopeTriggerValue2 = 0;
            UInt32 fScopeTriggerAbsoluteLogicalAdd = 0;
            UInt32 fScopeFilterTime = 0;

            TriggerConditionAttributes triggerBlockConditionAttr = null;
            if (scopeTriggerSubConfigAttr != null)
            {
                // Only the first condition of the first trigger block configures the fast-scope
                // trigger.
                triggerBlockConditionAttr = scopeTriggerSubConfigAttr.ScopeTriggersArray[0].TriggerConditionsArray[0];
            }
            IParameter triggerParameter = null;

            if (triggerBlockConditionAttr != null)
            {
                if (triggerBlockConditionAttr.SelectedAttr.Value)
                {
                    short tmpVal = 0;
                    short tmpVal2 = 0;
                    ushort tmpRawVal = 0;
                    // The cast to UInt32 drops any fraction, so a filter value of 2.7 is looked up
                    // as key 2.
                    fScopeFilterTime = (UInt32)scopeTriggerSubConfigAttr.ScopeTriggersArray[0].SelectedFilterAttr.Value;
                    triggerParameter = deviceBrick.ParametersManager.GetElement(triggerBlockConditionAttr.ParameterPath.Value) as IParameter;
                    if (triggerParameter != null)
                    {
                        IAttribute fScopeTriggerAbsoluteLogicalAddressAttr = triggerParameter.GetAttribute("mbAddress");
                        if (fScopeTriggerAbsoluteLogicalAddressAttr != null)
                        {
                            // The trigger parameter's mbAddress is written to the trigger
                            // register.
                            fScopeTriggerAbsoluteLogicalAdd = (fScopeTriggerAbsoluteLogicalAddressAttr as UInt16Attribute).Value;
                            IAttribute triggerAttribute = triggerParameter.GetAttribute("Value");
                            if (triggerAttribute != null)
                            {
                                ParametersManager.Descriptors.DataTypes.IDataType paramDataType = triggerAttribute.DataType;
                                // For enum-typed parameters the first value is converted from its
                                // enum code to a number, and both temporaries take that number.
                                if (paramDataType is ParametersManager.Descriptors.DataTypes.Enums.EnumType<UInt16> ||
                                    paramDataType is ParametersManager.Descriptors.DataTypes.Enums.EnumType<Int16>)
                                {
                                    var val1 = triggerBlockConditionAttr.Value1Attr.Value;
                                    var val2 = triggerBlockConditionAttr.Value2Attr.Value;

                                    tmpVal = (short)ATH2xxParametersManagerBrick.GetNumericValueForEnumCode(val1, triggerParameter);
                                    tmpVal2 = tmpVal;
                                }
                                else
                                {
                                    if (triggerBlockConditionAttr.Value1Attr != null)
                                    {
                                        // A value from 32768 to 65535 (a full 16-bit mask such
                                        // as "65535") keeps its bits in the 16-bit register. Text
                                        // that parses as neither Int16 nor UInt16 leaves the
                                        // temporary at 0, so out-of-range text such as "70000"
                                        // writes 0.
                                        if (!Int16.TryParse(triggerBlockConditionAttr.Value1Attr.Value, out tmpVal) && UInt16.TryParse(triggerBlockConditionAttr.Value1Attr.Value, out tmpRawVal))
                                        {
                                            tmpVal = (short)tmpRawVal;
                                        }
                                    }
                                    if (triggerBlockConditionAttr.Value2Attr != null)
                                    {
                                        if (!Int16.TryParse(triggerBlockConditionAttr.Value2Attr.Value, out tmpVal2) && UInt16.TryParse(triggerBlockConditionAttr.Value2Attr.Value, out tmpRawVal))
                                        {
                                            tmpVal2 = (short)tmpRawVal;
                                        }
                                    }
                                }

                                // Maps the condition type to a type code and picks which
                                // temporaries fill the value and mask registers. The three edge
                                // types use only the first value; the two window types use both
                                // values; the binary types fill one mask. An unknown type leaves
                                // type 0 with every value and mask at 0.
                                switch (triggerBlockConditionAttr.TypeAttr.Value)
                                {
                                    case "GrowingEdge":
                                        fScopeTriggerType = 0;

                                        fScopeTriggerValue1 = tmpVal;
                                        fScopeTriggerValue2 = 0;
                                        fScopeTriggerMask1 = 0;
                                        fScopeTriggerMask2 = 0;

                                        break;
                                    case "FallingEdge":
                                        fScopeTriggerType = 1;

                                        fScopeTriggerValue1 = tmpVal;
                                        fScopeTriggerValue2 = 0;
                                        fScopeTriggerMask1 = 0;
                                        fScopeTriggerMask2 = 0;

                                        break;
                                    case "FallingGrowingEdge":
                                        fScopeTriggerType = 2;

                                        fScopeTriggerValue1 = tmpVal;
                                        fScopeTriggerValue2 = 0;
                                        fScopeTriggerMask1 = 0;
                                        fScopeTriggerMask2 = 0;

                                        break;
                                    case "BinaryAnd":
                                        fScopeTriggerType = 5;

                                        fScopeTriggerValue1 = 0;
                                        fScopeTriggerValue2 = 0;
                                        fScopeTriggerMask1 = tmpVal;
                                        fScopeTriggerMask2 = 0;

                                        break;
                                    case "BinaryOr":
                                        fScopeTriggerType = 5;

                                        fScopeTriggerValue1 = 0;
                                        fScopeTriggerValue2 = 0;
                                        fScopeTriggerMask1 = 0;
                                        fScopeTriggerMask2 = tmpVal2;

                                        break;
                                    case "WindowsIn":
                                        fScopeTriggerType = 3;

                                        fScopeTriggerValue1 = tmpVal;
                                        fScopeTriggerValue2 = tmpVal2;
                                        fScopeTriggerMask1 = 0;
                                        fScopeTriggerMask2 = 0;

                                        break;
                                    case "WindowsOut":
                                        fScopeTriggerType = 4;

                                        fScopeTriggerValue1 = tmpVal;
                                        fScopeTriggerValue2 = tmpVal2;
                                        fScopeTriggerMask1 = 0;
                                        fScopeTriggerMask2 = 0;

                                        break;
                                    default:
                                        break;

                                }
                            }
                        }
                    }
                }
                else
                {
                    // A condition that is present but not selected keeps trigger type 0, with the
                    // other defaults unchanged.
                    fScopeTriggerType = 0;
                }
            }
            else
            {
                fScopeTriggerType = 0;
            }

            int tmpVal1 = 0;
            // A filter value with no entry in the FastTriggerFilter table writes 0.
            if (samplingFilterValues.ContainsKey((double)fScopeFilterTime))
            {
                tmpVal1 = samplingFilterValues[(double)fScopeFilterTime];
            }
            fScopeTriggerFilterTimeAttr.ChangeFrom(this, tmpVal1);
            scopeParameterList.Add((IParameter)fScopeTriggerFilterTimeAttr.Parent);

            fScopeTriggerTypeAttr.ChangeFrom(this, fScopeTriggerType);
            scopeParameterList.Add((IParameter)fScopeTriggerTypeAttr.Parent);

            // Signed 16-bit values go to the registers as their unsigned bit pattern. For example,
            // -1 is written as 65535.
            fScopeTriggerMask1Attr.ChangeFrom(this, (ushort)fScopeTriggerMask1);
            scopeParameterList.Add((IParameter)fScopeTriggerMask1Attr.Parent);

            fScopeTriggerMask2Attr.ChangeFrom(this, (ushort)fScopeTriggerMask2);
            scopeParameterList.Add((IParameter)fScopeTriggerMask2Attr.Parent);

            fScopeTriggerValue1Attr.ChangeFrom(this, (ushort)fScopeTriggerValue1);
            scopeParameterList.Add((IParameter)fScopeTriggerValue1Attr.Parent);

            fScopeTriggerValue2Attr.ChangeFrom(this, (ushort)fScopeTriggerValue2);
            scopeParameterList.Add((IParameter)fScopeTriggerValue2Attr.Parent);

            fScopeTriggerAttr.ChangeFrom(this, fScopeTriggerAbsoluteLogicalAdd);
            scopeParameterList.Add((IParameter)fScopeTriggerAttr.Parent);

            // The delay register is written and batched only when a trigger sub-configuration was
            // found. A delay missing from the FastTriggerDelay table writes 0.
            if (scopeTriggerSubConfigAttr != null)
            {
                double nDelay = scopeTriggerSubConfigAttr.ScopeTriggersArray[0].SelectedDelayAttr.Value;
                int tmpDelayVal = 0;
                if (samplingDelayValues.ContainsKey(nDelay))
                {
                    tmpDelayVal = samplingDelayValues[nDelay];
                }
                fScopeTriggerDelayAttr.ChangeFrom(this, tmpDelayVal);
                scopeParameterList.Add((IParameter)fScopeTriggerDelayAttr.Parent);
            }

            int fScopeCommand = 0;
            // Single gives command 1 and Auto gives 2. Any other mode, or no trigger
            // sub-configuration, leaves the command at 0.
            if (scopeTriggerSubConfigAttr != null)
            {
                switch (scopeTriggerSubConfigAttr.SelectedModeAttr.Value)
                {
                    case "Single":
                        fScopeCommand = 1;
                        break;
                    case "Auto":
                        fScopeCommand = 2;
                        break;
                    default:
                        break;
                }
            }

            fScopeCommandAttr.ChangeFrom(this, fScopeCommand);
            scopeParameterList.Add((IParameter)fScopeCommandAttr.Parent);

            // Every changed register goes to the drive in one internal service call. A null result
            // or a false first element is reported as a configuration error.
            resultLaunchService = kernel.ServicesManager.ExecuteInternalService(WRITE_PARAM_SERVICE_ID, this.deviceBrick, new object[] { scopeParameterList });

            if (resultLaunchService == null || (bool)resultLaunchService[0] == false)
            {
                representedText.Append(Properties.Resources.SCOPE_ERROR_WHILE_CONFIGURING);
            }

            funcExecuteTimeWatch.Stop();

            // An empty string means success to the caller.
            return representedText.ToString();
        }

        /// <summary>
        /// This method is to check for rate and duration.
        /// </summary>
        /// <returns>Returns a string as error message</returns>
        private string CheckForRateDurationCompatibility()
        {
            StringBuilder representText = new StringBuilder();

            // Get the selected ScopeName
            ScopeSubConfigAttributes scopeSubConfigAttributes = null;
            // Always reads the SlowScope entry, whatever the current selection. DoExecute calls
            // this method only when SlowScope is selected.
            scopeInterfaceAttrs.ScopeConfig.ScopeSubConfigDic.TryGetValue("SlowScope", out scopeSubConfigAttributes);

            if (scopeSubConfigAttributes != null)
            {
                string selectedSamplingRateVal = scopeSubConfigAttributes.SelectedRateAttr.AsString();
                string selectedDurationVal = scopeSubConfigAttributes.SelectedDurationAttr.AsString();

                var samplingRateValueAttr = scopeSubConfigAttributes.SelectedRateAttr.Parent.GetChild("#ScopeRawvalue");

                // Compares the selected rate with the selected duration as numbers. For example,
                // rate "10" with duration "5" gives the message, while rate "5" with duration "10"
                // passes.
                if (selectedSamplingRateVal != null && selectedDurationVal != null)
                {
                    double samplingRateValue = Double.Parse(selectedSamplingRateVal);
                    double durationValue = Double.Parse(selectedDurationVal);

                    if (samplingRateValue > durationValue)
                    {
                        representText.Append(Properties.Resources.SCOPE_RATEDURATION_NOT_GOOD);
                    }
                }
            }

            return representText.ToString();
        }

        /// <summary>
        /// This method is to check for trigger parameter.
        /// </summary>
        /// <returns>Returns a string as error message</returns>
        private string CheckForChannelsAndTriggerParameter()
        {
            // Counts configured channels, configured trigger conditions, and configured but
            // disabled conditions. Their combination picks the message.
            int iNumDis = 0;
            int iNumTrigger = 0;
            int parametercount = 0;

            StringBuilder representText = new StringBuilder();
            ScopeSubConfigAttributes scopeSubConfigAttributes = null;
            ScopeTriggersSubConfigAttributes scopeTriggerSubConfigAttr = null;
            List<TriggerConditionAttributes> TriggerBlockConditionAttrList = new List<TriggerConditionAttributes>();

            string selectedScopeName = scopeInterfaceAttrs.ScopeConfig.SelectedScopeAttr.AsString();
            scopeInterfaceAttrs.ScopeConfig.ScopeSubConfigDic.TryGetValue(selectedScopeName, out scopeSubConfigAttributes);

            if (scopeSubConfigAttributes != null)
            {
                int distributeParametersLenght = scopeSubConfigAttributes.ChannelsConfig.ChannelsArray.Length;
                double selectedScopeRate = scopeSubConfigAttributes.SelectedRateAttr.Value;

                for (int iDis = 0; iDis < distributeParametersLenght; iDis++)
                {
                    ChannelAttributes tmpDistributeParameter = scopeSubConfigAttributes.ChannelsConfig.ChannelsArray[iDis];

                    // A channel counts only when its slot exists and has a non-empty parameter
                    // path.
                    if (tmpDistributeParameter != null && !string.IsNullOrEmpty(tmpDistributeParameter.ParameterPath.Value))
                    {
                        parametercount++;
                    }
                }

                string selectedScopeDisplayName = scopeSubConfigAttributes.TriggersConfig.SelectedDisplayAttr.AsString();
                scopeSubConfigAttributes.TriggersConfig.TriggersSubConfigDic.TryGetValue(selectedScopeDisplayName, out scopeTriggerSubConfigAttr);

                if (scopeTriggerSubConfigAttr != null)
                {
                    int triggerCondLenght = scopeTriggerSubConfigAttr.ScopeTriggersArray[0].TriggerConditionsArray.Length;
                    // Reads the delay of the second trigger block. It is checked only for
                    // SlowScope.
                    double slowTriggerDelay = scopeTriggerSubConfigAttr.ScopeTriggersArray[1].SelectedDelayAttr.Value;

                    for (int iOtmp = 0; iOtmp < triggerCondLenght; iOtmp++)
                    {
                        TriggerConditionAttributes triggerCond = scopeTriggerSubConfigAttr.ScopeTriggersArray[0].TriggerConditionsArray[iOtmp];

                        // Conditions count from the first trigger block only, and only when they
                        // have a non-empty path.
                        if (triggerCond != null && !string.IsNullOrEmpty(triggerCond.ParameterPath.Value))
                        {
                            iNumTrigger++;
                            TriggerBlockConditionAttrList.Add(triggerCond);
                        }
                    }

                    foreach (TriggerConditionAttributes attrib in TriggerBlockConditionAttrList)
                    {
                        if (!attrib.SelectedAttr.Value)
                        {
                            iNumDis++;
                        }
                    }

                    if (selectedScopeName.Equals("SlowScope"))
                    {
                        // The SlowScope rules return at once with one message. A positive delay is
                        // rejected first, then more than four channels at rate 500000. For
                        // example, five channels at 500000 fail, while four channels at that rate
                        // pass this rule.
                        if (slowTriggerDelay > 0)
                        {
                            representText.Append(Properties.Resources.TRIGGER_START_STOP_NO_POSITIVE_DELAY);
                            return representText.ToString();
                        }
                        if (parametercount > 4 && selectedScopeRate == 500000)
                        {
                            representText.Append(Properties.Resources.SELECTED_RATE_IS_NOT_RECOMMENDED);
                            return representText.ToString();
                        }
                    }

                    // With neither channels nor triggers, both messages are produced for
                    // FastScope, the first ending with a line break. SlowScope gets only the
                    // channel message, because this scope does not require a trigger here.
                    if (parametercount == 0 && iNumTrigger == 0)
                    {
                        representText.AppendLine(Properties.Resources.SCOPE_CHANNELS_NOT_CONFIGURED);
                        if (!selectedScopeName.Equals("SlowScope"))
                        {
                            representText.Append(Properties.Resources.SCOPE_TRIIGGER_NOT_CONFIGURED);
                        }
                    }
                    else if (iNumTrigger == 0)
                    {
                        if (!selectedScopeName.Equals("SlowScope"))
                        {
                            representText.Append(Properties.Resources.SCOPE_TRIIGGER_NOT_CONFIGURED);
                        }
                    }
                    else if (parametercount == 0)
                    {
                        representText.Append(Properties.Resources.SCOPE_CHANNELS_NOT_CONFIGURED);
                    }
                    else if (iNumDis == TriggerBlockConditionAttrList.Count)
                    {
                        if (iNumTrigger == 1)
                        {
                            if (!selectedScopeName.Equals("SlowScope"))
                            {
                                representText.Append(Properties.Resources.SCOPE_TRIIGGER_NOT_ENABLED);
                            }
                        }
                        else
                        {
                            if (!selectedScopeName.Equals("SlowScope"))
                            {
                                representText.Append(Properties.Resources.SCOPE_TRIIGGER_PARAMETERS_NOT_ENABLED);
                            }
                        }

                    }
                }
            }

            TriggerBlockConditionAttrList = null;

            return representText.ToString();
        }

        /// <summary>
        /// Executes after completion of processing to free service object.
        /// </summary>
        public override void EndExecute()
        {

        }

        /// <summary>
        /// States written to the launcher attribute. This class writes only ExecutionSucceeded,
        /// after a successful fast-scope write.
        /// </summary>
        private enum ScopeServiceStates
        {
            /// <summary>
            /// Defines None status.
            /// </summary>
            None = 0,

            /// <summary>
            /// Defines that the stop service gets executed.
            /// </summary>
            ExecuteServiceAsked = 1,

            /// <summary>
            /// Defines that the stop service execution succeeded.
            /// </summary>
            ExecutionSucceeded = 2,

            /// <summary>
            /// Defines that the start service execution failed.
            /// </summary>
            ExecutionFailed = 3,

            /// <summary>
            /// Defines that the start service is getting prepared for execution.
            /// </summary>
            PrepareToExecuteService = 4
        }
    }
}
