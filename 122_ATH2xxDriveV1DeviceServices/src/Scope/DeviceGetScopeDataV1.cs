using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Timers;
using System.Diagnostics;
using System.Text;
using ArchitectureLayer.Services;
using DD.FM.Architecture;
using RENLAVO.ProtMgr.Architecture;
using RENLAVO.SysDev.Architecture;
using RENLAVO.SysDev.Scope.ScopeInterface;
using ParametersManager.Services;
using ParametersManager.Valorizations;
using ParametersManager.Valorizations.Attributes;
using ParametersManager.Valorizations.Attributes.Enum;
using ParametersManager.Valorizations.Attributes.Mixed;
using ParametersManager.Valorizations.Configurations;
using ParametersManager.Valorizations.Parameters;
using ParametersManager.Valorizations.Model;
using ParametersManager.Architecture;
using System.Threading;

using ATH2xxDriveV1DeviceServices.Common;
using ATH2xxDriveV1DeviceServices.Upload;
using ATH2xxDriveV1DeviceServices.Connect;
using ATH2xxDriveV1DeviceServices.Properties;

namespace ATH2xxDriveV1DeviceServices.Scope
{
    /// <summary>
    /// The base constructor registers the service under SERVICE_ID. One instance keeps all slow-
    /// and fast-scope state in fields between calls, so two acquisitions served by the same
    /// instance would share and overwrite that state.
    /// </summary>
    [ArchitectureLayer.Architecture.Attributes.DefaultService(true)]
    public class DeviceGetScopeDataV1 : SynchronousService
    {
        #region Private Variables
        /// <summary>
        /// Passed to the base SynchronousService constructor as this service's id.
        /// </summary>
        protected const string SERVICE_ID = "DeviceGetScopeData";
        /// <summary>
        /// Id of the internal service that UploadScopeFile runs, after a failed upload, to push the
        /// FCMD parameter to the device; SynchronousServiceExists is checked first.
        /// </summary>
        protected const string WRITE_PARAM_SERVICE_ID = "WriteSynchronizedParameter";
        /// <summary>
        /// Id of the internal service that UpdateScopeData calls to turn each sampled raw value
        /// string into the display text of the target attribute.
        /// </summary>
        public const string PARAMETERS_MANAGER_SERVICES_ID = "ParametersManagerServices";
        protected const Int32 NUMBER_OF_CHANNELS = 4;

        /// <summary>
        /// Owning device. It stays null when the owner is a SystemDeviceBrick, because the
        /// constructor returns before assigning it.
        /// </summary>
        protected readonly IDeviceBrick deviceBrick;

        /// <summary>
        /// Bytes that scopeFile reads at offset 0 in InitializeBeforeExecute; the resulting file id
        /// is what UploadScopeFile requests from the device.
        /// </summary>
        private readonly byte[] scopeFileBuffer = { 0x12, 0x0, 0x0, 0x0 };
        readonly FileId scopeFile = new FileId();

        /// <summary>
        /// Captured from the first DoExecute argument and used by every later call; all mode,
        /// configuration, state and trace attributes are reached through it.
        /// </summary>
        private ScopeInterfaceAttributes scopeInterfaceAttrs = null;
        /// <summary>
        /// Set once the interface attributes are captured. Nothing in this class clears it, so the
        /// arguments of later calls are not read.
        /// </summary>
        protected Boolean bInitialized;

        private IProtocolsManagerPort protocolsManager;
        private const string readObjectCommunicationServiceId = "IocReadObject";
        /// <summary>
        /// Used only to check the result of the UploadFile communication service.
        /// </summary>
        private IOCConnection iocConnection;

        private IParametersManagerPort devicePm;
        /// <summary>
        /// RAM configuration of the DeviceParameters model. FCMD and FSTS are taken from it, and
        /// channel parameters whose id has the form id:bit are resolved here to their register
        /// parameter.
        /// </summary>
        private IConfiguration ramConfiguration = null;
        /// <summary>
        /// Action id passed with the IocReadObject request that reads the FSTS register.
        /// </summary>
        private const string readScopeStatusActionId = "ReadScopeStatusOnline";
        private const string WARNINGLABEL_PATH = "MDL#Environment|CFG#DTMStatusBar|PRM#WarningMessage_Area|ATB#label.Text";
        private StringAttribute warningLabelAttribute = null;
        private const string CURRENTOPERATION_LABEL = "MDL#Environment|CFG#DTMStatusBar|PRM#CurrentOperation_Area|ATB#label.Text";
        private StringAttribute currentOperationLabelAttribute = null;
        private const string DEVICE_SCOPE_STATE_PATH = "MDL#Environment|CFG#DeviceStates|PRM#DeviceScopeState|ATB#IsScopeTriggeredViaSoMove";
        private IAttribute isScopeTriggeredViaSoMoveAttr;
        private const string STOP_SCOPEACQUISITION_ENABLE_PATH = "MDL#ExtraDataPM|CFG#ScopeAcquisition|ATB#StopEnable";
        private const string DOWNLOAD_STATUS_PARAMETER_NAME = "DownloadStatus";
        IParameter downloadParameter;
        /// <summary>
        /// Value attribute of the DownloadStatus parameter. UploadScopeFile locks on it, and when
        /// it was not found no upload is attempted.
        /// </summary>
        private IAttribute downLoadInProgress;
        /// <summary>
        /// Stop-enable flag of the scope acquisition. The fast READY path sets it to false before
        /// uploading, and does not upload at all when the attribute is missing.
        /// </summary>
        private IAttribute stopeEnableAttr;
        /// <summary>
        /// Compared with the working physical protocol id to choose the connect-then-UmasUpload
        /// path instead of the UploadFile communication service.
        /// </summary>
        private const string MODBUS_SL_ID = "59629a40-285f-11db-a98b-0800200c9a66";
        /// <summary>
        /// Action id passed to the UploadFile communication service.
        /// </summary>
        private const string SCOPE_ACTION_ID = "UploadScopeFile";
        public const byte destinationAddress = 0x01; // Drive address = 1
        private const byte nbObject = 1;
        public const byte portId = 0x00;
        private const byte totalObjectsSize = 2;
        /// <summary>
        /// Name of the UInt16 attribute holding a parameter's register address; every reader
        /// registration and every match against uploaded data uses it.
        /// </summary>
        private const string MODBUS_ADRESS = "mbAddress";
        
        private const byte SYSTEM_DEVICE_ADD = 0x01; // SystemDevice address = 1
        private const byte PORT_ID = 0x00;
        /// <summary>
        /// FCMD value attribute, set to STOP and written to the device when an upload fails.
        /// </summary>
        private IAttribute fScopeCommandAttr;
        /// <summary>
        /// FSTS value attribute. ReadScopeStatusOnline stores the device status in it, and
        /// ReadScopeStatus maps that value to a DTM state.
        /// </summary>
        private IAttribute fScopeStatusAttr;
        /// <summary>
        /// FSTS parameter, used only for its register address; address 0 is used when the parameter
        /// is missing.
        /// </summary>
        private IParameter fScopeStatusPrm;

        /// <summary>
        /// Capture-data values attribute of the selected sub-configuration, into which
        /// UpdateScopeData publishes the fast capture values.
        /// </summary>
        private ListOfStringsAttribute fastCaptureDataValuesAttr;
        /// <summary>
        /// Selected-duration attribute that UpdateScopeData overwrites with the duration derived
        /// from the uploaded sampling time.
        /// </summary>
        private DoubleAttribute fastScopeSelectedDurationAttr;

        /// <summary>
        /// Fast channels of this device, keyed 0..n-1 in the order their slots were scanned. The
        /// same keys index fastChannelsTraceLinksAttrsDic, and the count is handed to the
        /// interpreter.
        /// </summary>
        readonly Dictionary<int, IParameter> fastChannelsParameters = new Dictionary<int, IParameter>();
        /// <summary>
        /// Maps each fast channel parameter, id:bit channels included, to the register address of
        /// the parameter actually sampled; UpdateScopeData selects interpreter channels by this
        /// address.
        /// </summary>
        readonly Dictionary<IParameter, ushort> fastChannelsParametersAddressDic = new Dictionary<IParameter, ushort>();
        /// <summary>
        /// Decimal counts keyed by the sampled parameter: the register parameter for bit channels,
        /// the channel parameter otherwise.
        /// </summary>
        readonly Dictionary<IParameter, uint> fastChannelsParametersDecimals = new Dictionary<IParameter, uint>();
        /// <summary>
        /// Bit index of each fast id:bit channel parameter. Having a key here is what marks a
        /// channel as a bit channel in UpdateScopeData.
        /// </summary>
        readonly Dictionary<IParameter, ushort> regisetrFastChannelsParametersBitPositionDic = new Dictionary<IParameter, ushort>();
        readonly Dictionary<int, ScopeTraceChannelLinkAttributes> fastChannelsTraceLinksAttrsDic = new Dictionary<int, ScopeTraceChannelLinkAttributes>();

        List<string> fastCaptureDataDeviceNames = new List<string>();
        List<string> fastCaptureDataValues = new List<string>();
        List<string> fastCaptureDataPaths = new List<string>();

        /// <summary>
        /// Fast capture-data parameters of this device, without duplicates; each value is found in
        /// the uploaded user data by its register address.
        /// </summary>
        List<IParameter> fastCaptureDataParameters = new List<IParameter>();
        readonly Dictionary<IParameter, uint> fastCaptureDataParametersDecimals = new Dictionary<IParameter, uint>();

        /// <summary>
        /// Held by DoExecute for the whole fast pass, and by UpdateScopeDataLocked while it reads
        /// the fast dictionaries.
        /// </summary>
        object lockFastScope = new object();

        /// <summary>
        /// Attribute that carries a parameter's value; a parameter without it converts to 0 in
        /// TransformRawValueToDisplayedValue.
        /// </summary>
        private const string VALUE_ATTRIBUTE = "Value";

        /// <summary>
        /// Configuration whose parameters, looked up by a parameter's UnitId, give that parameter's
        /// DecimalNb.
        /// </summary>
        private const string CONFIGURATION_UNIT_PATH = "MDL#DeviceParameters|CFG#UNITS";

        /// <summary>
        /// Four separate readers, so each slow-scope step polls only its own group: channels,
        /// trigger inputs or captured data. scopeParametersToRead is only connected, cleared and
        /// disconnected in this class.
        /// </summary>
        private UpdateReadRawGroup scopeParametersToRead;
        private UpdateReadRawGroup channelParametersToRead;
        private UpdateReadRawGroup triggerParametersToRead;
        private UpdateReadRawGroup capturedDataParametersToRead;

        /// <summary>
        /// Start conditions of this device, keyed by their position in the start condition array,
        /// so keys can have gaps. The same key indexes the parameter and last-value maps.
        /// </summary>
        readonly Dictionary<int, TriggerConditionAttributes> startTriggersConditionsAttrsDic = new Dictionary<int, TriggerConditionAttributes>();
        /// <summary>
        /// Per start condition, whether it has been evaluated since the last reset.
        /// ProcessOneTrigger only records the value on the first evaluation and tests for a match
        /// from the second one on.
        /// </summary>
        Dictionary<TriggerConditionAttributes, bool> startTriggersVisitedDic = new Dictionary<TriggerConditionAttributes, bool>();
        /// <summary>
        /// Same visited flags for the stop conditions, reset together with the start ones.
        /// </summary>
        Dictionary<TriggerConditionAttributes, bool> stopTriggersVisitedDic = new Dictionary<TriggerConditionAttributes, bool>();
        readonly Dictionary<int, IParameter> startTriggersParameters = new Dictionary<int, IParameter>();
        readonly Dictionary<IParameter, uint> startTriggersParametersDecimals = new Dictionary<IParameter, uint>();
        /// <summary>
        /// Previous displayed value per start condition; only element 0 of each array is read or
        /// written.
        /// </summary>
        readonly Dictionary<int, double[]> startTriggersLastValues = new Dictionary<int, double[]>();

        readonly Dictionary<int, TriggerConditionAttributes> stopTriggersConditionsAttrsDic = new Dictionary<int, TriggerConditionAttributes>();
        readonly Dictionary<int, IParameter> stopTriggersParameters = new Dictionary<int, IParameter>();
        readonly Dictionary<IParameter, uint> stopTriggersParametersDecimals = new Dictionary<IParameter, uint>();
        readonly Dictionary<int, double[]> stopTriggersLastValues = new Dictionary<int, double[]>();

        /// <summary>
        /// Slow channels of this device, keyed 0..n-1 in slot order. The queue filler and the trace
        /// writer both enumerate these keys, so the row layout of the pre-trigger queue matches the
        /// channel offset used to read it back.
        /// </summary>
        readonly Dictionary<int, IParameter> channelsParameters = new Dictionary<int, IParameter>();
        /// <summary>
        /// Decimal counts keyed by the parameter actually read, which is the register parameter for
        /// id:bit channels.
        /// </summary>
        readonly Dictionary<IParameter, uint> channelsParametersDecimals = new Dictionary<IParameter, uint>();
        readonly Dictionary<int, ScopeTraceChannelLinkAttributes> channelsTraceLinksAttrsDic = new Dictionary<int, ScopeTraceChannelLinkAttributes>();

        List<string> captureDataDeviceNames = new List<string>();
        List<string> captureDataValues = new List<string>();
        List<string> captureDataPaths = new List<string>();

        List<IParameter> captureDataParameters = new List<IParameter>();
        readonly Dictionary<IParameter, uint> captureDataParametersDecimals = new Dictionary<IParameter, uint>();

        /// <summary>
        /// Capture-data values attribute written by UpdateCapturedDataForSlowScope; it stays null
        /// until GetDeviceConcernedData finds the selected sub-configuration.
        /// </summary>
        ListOfStringsAttribute captureDataValuesAttrForSlowScope = null;

        /// <summary>
        /// Step between slow samples, in the same unit as currentSampleTime. Divided by 1000 it
        /// becomes the delayTimer interval in milliseconds: 10000 gives a 10 ms timer.
        /// </summary>
        double selectedSamplingRate;
        /// <summary>
        /// Acquisition length on the same time axis. A negative start delay lengthens it by the
        /// delay's magnitude, and a positive one shortens it by the span covered by the queued
        /// pre-trigger rows.
        /// </summary>
        double selectedSamplingDuration;
        /// <summary>
        /// Start-trigger delay. A positive value keeps a pre-trigger queue and draws it at negative
        /// times; a negative value makes the first TRIGGERING pass sleep and start the trace at the
        /// delay's magnitude; zero does neither.
        /// </summary>
        double selectedDelay;
        /// <summary>
        /// Start filter. When positive, a start match that makes the combined start condition true
        /// shows the filtering status and sleeps filter/1000 ms.
        /// </summary>
        double selectedFilter;
        /// <summary>
        /// Stop filter, with the same sleep rule as selectedFilter, applied while stop conditions
        /// are evaluated.
        /// </summary>
        double triggerStopFilter;

        //DeviceGetScopeDataV1 state
        bool slowScopeFirstTimeExecute = true;
        /// <summary>
        /// Both flags force a configuration rebuild on the first pass after BeforeExecute; each
        /// mode clears its own flag at the end of its pass.
        /// </summary>
        bool fastScopeFirstTimeExecute = true;

        IConfiguration unitConfiguration = null;

        System.Timers.Timer samplingTimer = new System.Timers.Timer();
        System.Timers.Timer filterTimer = new System.Timers.Timer();
        /// <summary>
        /// Started in WAITING when the start delay is positive, so channels keep being sampled into
        /// the pre-trigger queue between polls; stopped on the first TRIGGERING pass or in STOPPED.
        /// </summary>
        System.Timers.Timer delayTimer = new System.Timers.Timer();
        /// <summary>
        /// Started by a matching stop condition when the stop delay is negative. When it elapses,
        /// isStopTriggerHappened is set and the next stop evaluation latches the trigger.
        /// </summary>
        System.Timers.Timer stopDelayTimer = new System.Timers.Timer();

        /// <summary>
        /// Set while an acquisition runs; it blocks both the configuration rebuild and the refresh
        /// of delay, mode and filter values. STOPPED and NONE clear it, WAITING, TRIGGERING and
        /// READY set it, and the end of a run clears it before READY is requested.
        /// </summary>
        bool slowScopeExecutionInProgress = false;
        private const string fastScope = "FastScope";
        private const string slowScope = "SlowScope";
        /// <summary>
        /// True until the first TRIGGERING pass has drawn sample 0; reset in STOPPED, READY and
        /// NONE.
        /// </summary>
        private bool isTriggerHappnedJustNow = false;
        /// <summary>
        /// True until WAITING has set up the pre-trigger queue once. TRIGGERING, STOPPED, READY and
        /// NONE set it again.
        /// </summary>
        private bool isWaitingForTriggerOcuuredJustNow = false;
        /// <summary>
        /// Clock start of triggering in microseconds, taken as DateTime ticks divided by 10 because
        /// one tick is 100 ns.
        /// </summary>
        private double startTicks = 0;
        private double currentTicks = 0;
        /// <summary>
        /// Time elapsed since startTicks, clamped to currentSampleTime once it passes that slot.
        /// </summary>
        private double currentAcquisitionTime = 0;
        /// <summary>
        /// Time of the next sample slot, advanced by selectedSamplingRate each time a sample is
        /// drawn.
        /// </summary>
        private double currentSampleTime = 0;
        /// <summary>
        /// Trigger mode text; only "StartStop" enables stop-condition evaluation while triggering.
        /// </summary>
        private string selectedMode = "Single";
        /// <summary>
        /// Pre-trigger ring of displayed values, one row of channelsParameters.Count values per
        /// sample, created in WAITING when the start delay is positive.
        /// </summary>
        private Queue<double> queueOfSampledValues = null;
        /// <summary>
        /// Capacity of that queue in values: (delay / rate) × channel count, truncated.
        /// </summary>
        private int numberOfSamplesPossibleInDelayTime = 0;
        /// <summary>
        /// True only while ProcessStopTriggersForSlowScope runs, so the shared trigger code knows
        /// it is evaluating stop conditions.
        /// </summary>
        private bool processStopTriggerCalled = false;
        /// <summary>
        /// Stop-trigger delay. Only a negative value is acted on here, as a wait of -stopdelay/1000
        /// ms between a stop match and its latch.
        /// </summary>
        private double stopdelay = 0;
        /// <summary>
        /// Set by stopDelayTimer when that wait ends and consumed by the next stop evaluation.
        /// </summary>
        private bool isStopTriggerHappened = false;
        /// <summary>
        /// Time stamp of the sample being drawn; it is written to the trace as x divided by 1000.
        /// </summary>
        private double acquisitionTimeµs = 0;
        /// <summary>
        /// These per-channel scratch fields of ProcessTriggeringStateForSlowScope describe an
        /// id:bit channel: whether the channel is a register bit, the bit index, the register
        /// parameter read and its value attribute.
        /// </summary>
        private bool registerParametersForScope = false;
        private ushort bitPosition = 0;
        private IAttribute registerParamValueAttr;
        private IParameter registerParameter;
        /// <summary>
        /// True from the WAITING setup until the first triggered draw. While it is set, the queued
        /// rows are drawn and the duration is shortened, once.
        /// </summary>
        private bool updatePositiveTrace = false;
        private string currentScopeState = "NONE";
        /// <summary>
        /// Set when a delayed stop trigger latches; the next triggering pass then requests READY
        /// without drawing.
        /// </summary>
        private bool stopTriggerOccured = false;
        /// <summary>
        /// Span of time covered by the queued pre-trigger rows, lines × rate. It is stepped down
        /// while one channel's rows are drawn and restored for the next channel.
        /// </summary>
        private double durationSpentInDelay = 0;

        private enum ParametersType { Channels, Triggers, CapturedDataParameters };
        /// <summary>
        /// Values written to ScopeStateNewAttr by the fast path.
        /// </summary>
        private enum DTMScopeStates { NONE = -1, STOPPED = 0, WAITING, TRIGGERING, READY };
        /// <summary>
        /// The order matches the FSTS codes 0..3 decoded in ReadScopeStatus. STOP is stored into
        /// FSTS when the status read fails.
        /// </summary>
        private enum DeviceScopeStates { WAIT, TRIG, RDY, STOP };
        /// <summary>
        /// STOP is written to FCMD when an upload fails.
        /// </summary>
        private enum DeviceScopeCommandStates { STOP, SGL, AUTO };

        #endregion

        #region public Methods
        public DeviceGetScopeDataV1(IDeviceBrick serviceOwner)
            : base(SERVICE_ID, serviceOwner)
        {
            // A SystemDeviceBrick owner is still registered with the base service, but the device
            // reference is not kept.
            if (serviceOwner as SystemDeviceBrick != null)
            {
                return;
            }
            deviceBrick = serviceOwner;            
        }

        /// <summary>
        /// Null until the first DoExecute call captures it.
        /// </summary>
        public ScopeInterfaceAttributes ScopeInterfaceAttrs
        {
            get
            {
                return this.scopeInterfaceAttrs;
            }
        }
        #endregion

        #region Private Methods
        /// <summary>
        /// Resolves everything both modes need from the device: the RAM configuration and its
        /// FCMD/FSTS elements, status-bar and acquisition attributes on the root device's extra
        /// data, the download lock attribute, the four readers and the units configuration. It then
        /// attaches the three timer handlers. It returns before doing any of this when the device
        /// has no parameters manager or no protocols manager.
        /// </summary>
        private void InitializeBeforeExecute()
        {
            devicePm = deviceBrick.ParametersManager;
            protocolsManager = deviceBrick.ProtocolsManager;
            if (devicePm == null || protocolsManager == null)
            {
                return;
            }
            IModel devicePm1 = devicePm.GetModel("DeviceParameters");

            ramConfiguration = devicePm1.GetConfiguration("RAM");
            iocConnection = new IOCConnection(deviceBrick, protocolsManager);

            // scopeFile is a field, so each BeforeExecute reloads the same id from
            // scopeFileBuffer.
            scopeFile.FromBuffer(scopeFileBuffer, 0);

            // GetChild paths are relative to the RAM configuration; an element that is missing or
            // of another kind leaves the field null through the as cast.
            fScopeCommandAttr = ramConfiguration.GetChild("PRM#FCMD|ATB#Value") as IAttribute;
            fScopeStatusAttr = ramConfiguration.GetChild("PRM#FSTS|ATB#Value") as IAttribute;
            fScopeStatusPrm = ramConfiguration.GetChild("PRM#FSTS") as IParameter;
            // The status-bar and scope-state attributes belong to the root device, so the lookup
            // starts at the top of the hierarchy.
            IDeviceBrick rootDevice = GetRootDevice(deviceBrick);
            StringAttribute csa = rootDevice.ExtraDataParametersManager.GetAttribute(CURRENTOPERATION_LABEL) as StringAttribute;
            if (csa != null)
            {
                currentOperationLabelAttribute = csa;
            }
            StringAttribute wsa = rootDevice.ExtraDataParametersManager.GetAttribute(WARNINGLABEL_PATH) as StringAttribute;
            if (wsa != null)
            {
                warningLabelAttribute = wsa;
            }
            // Scope running state
            isScopeTriggeredViaSoMoveAttr = rootDevice.ExtraDataParametersManager.GetAttribute(DEVICE_SCOPE_STATE_PATH);
            stopeEnableAttr = rootDevice.ExtraDataParametersManager.GetAttribute(STOP_SCOPEACQUISITION_ENABLE_PATH);
            downloadParameter = deviceBrick.ParametersManager.GetElement("MDL#DeviceParameters|CFG#ConfDownload|PRM#DownloadStatus") as IParameter;
            // Without the DownloadStatus parameter, downLoadInProgress stays null and
            // UploadScopeFile returns null without uploading.
            if (downloadParameter != null)
            {
                downLoadInProgress = downloadParameter.GetAttribute(VALUE_ATTRIBUTE);
            }
            // Readers are created anew on each call; BeforeExecute connects them right after.
            scopeParametersToRead = new UpdateReadRawGroup(protocolsManager, deviceBrick);
            channelParametersToRead = new UpdateReadRawGroup(protocolsManager, deviceBrick);
            triggerParametersToRead = new UpdateReadRawGroup(protocolsManager, deviceBrick);
            capturedDataParametersToRead = new UpdateReadRawGroup(protocolsManager, deviceBrick);

            unitConfiguration = deviceBrick.ParametersManager.GetElement(CONFIGURATION_UNIT_PATH) as IConfiguration;
            // Handlers are attached here and detached in EndExecute. Delegate removal matches by
            // target and method, so the new delegate instances created there remove these. Two
            // BeforeExecute calls without an EndExecute between them attach each handler twice.
            delayTimer.Elapsed += new System.Timers.ElapsedEventHandler(delayTimer_Elapsed);
            filterTimer.Elapsed += new System.Timers.ElapsedEventHandler(filterTimer_Elapsed);
            stopDelayTimer.Elapsed += new System.Timers.ElapsedEventHandler(stopDelayTimer_Elapsed);

        }

        /// <summary>
        /// Follows ParentDevice links until a device has no parent or is its own parent, and
        /// returns that device; a device without a parent returns itself.
        /// </summary>
        protected IDeviceBrick GetRootDevice(IDeviceBrick deviceBrick_m)
        {
            IDeviceBrick rootDevice = deviceBrick_m; // assign our driver to finder_device
            while (rootDevice.ParentDevice != null && rootDevice.ParentDevice != rootDevice)
            {
                rootDevice = rootDevice.ParentDevice; // moves our device up until no more exist in hierarchy
            }
            return rootDevice;
        }

        /// <summary>
        /// Prepares an acquisition session: it resolves and connects the readers, and re-arms both
        /// first-time flags so the next pass of either mode rebuilds its configuration. It always
        /// returns true.
        /// </summary>
        public override bool BeforeExecute()
        {
            InitializeBeforeExecute();
            scopeParametersToRead.Connect();
            channelParametersToRead.Connect();
            triggerParametersToRead.Connect();
            capturedDataParametersToRead.Connect();
            slowScopeFirstTimeExecute = true;
            fastScopeFirstTimeExecute = true;
            slowScopeExecutionInProgress = false;
            return true;
        }
        /// <summary>
        /// Ends a session: it empties and disconnects the four readers, clears the first-time,
        /// in-progress and stop-wait flags, and detaches the timer handlers.
        /// </summary>
        public override void EndExecute()
        {
            scopeParametersToRead.ClearAllParams();
            scopeParametersToRead.Disconnect();

            channelParametersToRead.ClearAllParams();
            channelParametersToRead.Disconnect();

            triggerParametersToRead.ClearAllParams();
            triggerParametersToRead.Disconnect();
            capturedDataParametersToRead.ClearAllParams();
            capturedDataParametersToRead.Disconnect();

            // Both first-time flags are cleared here; BeforeExecute sets them again for the next
            // session.
            slowScopeFirstTimeExecute = false;
            fastScopeFirstTimeExecute = false;
            slowScopeExecutionInProgress = false;
            isStopTriggerHappened = false;

            delayTimer.Elapsed -= new System.Timers.ElapsedEventHandler(delayTimer_Elapsed);
            filterTimer.Elapsed -= new System.Timers.ElapsedEventHandler(filterTimer_Elapsed);
            stopDelayTimer.Elapsed -= new System.Timers.ElapsedEventHandler(stopDelayTimer_Elapsed);

        }

        /// <summary>
        /// Runs one poll. The first call stores arguments[0] as the interface attributes. A
        /// protocols manager in timeout returns {false, empty} before either mode runs. FastScope
        /// returns {status read and upload succeeded, empty}, SlowScope returns {true when the info
        /// text is empty, info text}, and any other scope name returns {true, empty}.
        /// </summary>
        protected override object[] DoExecute(params object[] arguments)
        {
            object[] ret = { true,string.Empty};
            if (!bInitialized)
            {
                // The as cast gives null when the argument is of another type.
                scopeInterfaceAttrs = arguments[0] as ScopeInterfaceAttributes;
                bInitialized = true;
            }

            if (protocolsManager.IsInTimeout())
            {
                return new object[] { false, string.Empty };
            }

            // The mode is decided again on every call, so changing the selected scope takes effect
            // on the next poll.
            string selectedScope = scopeInterfaceAttrs.ScopeConfig.SelectedScopeAttr.AsString();

            if (selectedScope.Equals(fastScope))
            {
                // Held across the whole fast pass, upload included, so the trace thread started on
                // READY waits until this call returns.
                lock (lockFastScope)
                {
                    bool result = GetFastScopeDataFromDrive();
                    return new object[] { result, string.Empty };
                }
            }
            else if (selectedScope.Equals(slowScope))
            {
                // Shared with delayTimer_Elapsed, so the timer thread does not read channels or
                // touch the queue while this pass runs.
                lock (lockSlowScope)
                {
                    string dataInfo = GetSlowScopeData();
                    bool result = true;
                    if (!string.IsNullOrEmpty(dataInfo))
                    {
                        result = false;
                    }
                    return new object[] { result, dataInfo };
                }
            }
            else
            {
                return ret;
            }
        }
        private void filterTimer_Elapsed(object sender, System.Timers.ElapsedEventArgs e)
        {
            filterTimer.Stop();
        }

        /// <summary>
        /// System.Timers.Timer raises Elapsed on a thread-pool thread, so this read and enqueue take
        /// lockSlowScope to stay serialized with the polling thread.
        /// </summary>
        private void delayTimer_Elapsed(object sender, System.Timers.ElapsedEventArgs e)
        {
            lock (lockSlowScope)
            {
                ReadScopeDataForSlowScope(ParametersType.Channels);
                ProcessDelayForSlowScope();
            }
        }
        /// <summary>
        /// Runs one slow-scope poll as a state machine on ScopeStateCurrentAttr. When the
        /// configuration changed or this is the first pass, and no acquisition is running, it
        /// rebuilds the device's lists. It refreshes timing and trigger values when the start delay
        /// is non-zero. It then acts on the current state text: STOPPED and READY reset triggers
        /// and timing, WAITING evaluates start conditions and fills the pre-trigger queue, and
        /// TRIGGERING draws samples on schedule and reports progress. It returns the text gathered
        /// in dataInfo.
        /// </summary>
        private string GetSlowScopeData()
        {
            StringBuilder dataInfo = new StringBuilder();

            // A configuration change is not applied while an acquisition is in progress; it is
            // applied only if the changed flag is still set on a pass that begins with the
            // in-progress flag clear.
            if (scopeInterfaceAttrs.ScopeAcquisition.ScopeConfigChangedAttr.Value == true || slowScopeFirstTimeExecute == true)
            {
                if (!slowScopeExecutionInProgress)
                {
                    GetDeviceConcernedData();
                }
            }

            if (!slowScopeExecutionInProgress)
            {
                // local copy as well to process delay because we cannot access scope interface attributes
                // from different thread
                if ((selectedDelay > 0) || (selectedDelay < 0))
                {
                    string selectedScope = scopeInterfaceAttrs.ScopeConfig.SelectedScopeAttr.AsString();
                    ScopeSubConfigAttributes scopeSubConfigAttrs = null;

                    if (scopeInterfaceAttrs.ScopeConfig.ScopeSubConfigDic.TryGetValue(selectedScope, out scopeSubConfigAttrs))
                    {
                        // The duration is re-read because TRIGGERING changes
                        // selectedSamplingDuration in place for both negative and positive delays.
                        selectedSamplingDuration = scopeSubConfigAttrs.SelectedDurationAttr.Value;
                        
                    }

                    string selectedDisplay = scopeSubConfigAttrs.TriggersConfig.SelectedDisplayAttr.AsString();
                    ScopeTriggersSubConfigAttributes triggersSubConfigAttrs = null;
                    if (scopeSubConfigAttrs.TriggersConfig.TriggersSubConfigDic.TryGetValue(selectedDisplay, out triggersSubConfigAttrs))
                    {


                        selectedMode = triggersSubConfigAttrs.SelectedModeAttr.AsString();
                        selectedDelay = triggersSubConfigAttrs.ScopeTriggersArray[(int)ScopeTriggersNameEnum.START].SelectedDelayAttr.Value;
                        selectedFilter = triggersSubConfigAttrs.ScopeTriggersArray[(int)ScopeTriggersNameEnum.START].SelectedFilterAttr.Value;
                        stopdelay = triggersSubConfigAttrs.ScopeTriggersArray[(int)ScopeTriggersNameEnum.STOP].SelectedDelayAttr.Value;
                        triggerStopFilter = triggersSubConfigAttrs.ScopeTriggersArray[(int)ScopeTriggersNameEnum.STOP].SelectedFilterAttr.Value;

                    }
                }
            }

            // States are compared as text. An unknown name falls through to default and changes
            // nothing except the first-time flag.
            currentScopeState = scopeInterfaceAttrs.ScopeAcquisition.ScopeStateCurrentAttr.AsString();
            switch (currentScopeState)
            {
                // Stopping halts any pending delay, filter and stop-delay timers and un-triggers
                // every condition, so the next run starts from untriggered conditions that first
                // have to record a value.
                case "STOPPED":
                    {
                        isTriggerHappnedJustNow = true;
                        isWaitingForTriggerOcuuredJustNow = true;
                        slowScopeExecutionInProgress = false;
                        currentSampleTime = 0;
                        currentAcquisitionTime = 0;

                        if (stopDelayTimer.Enabled)
                        {
                            stopDelayTimer.Stop();
                        }

                        if (filterTimer.Enabled)
                        {
                            filterTimer.Stop();
                        }

                        if (delayTimer.Enabled)
                        {
                            delayTimer.Stop();
                        }
                        // Setting visited to false makes the next evaluation of each condition
                        // only record its value, so a match must then come from fresh samples.
                        foreach (int key in startTriggersConditionsAttrsDic.Keys)
                        {
                            TriggerConditionAttributes triCondAttrs = startTriggersConditionsAttrsDic[key];
                            startTriggersVisitedDic[triCondAttrs] = false;
                            // reset the trigger to false
                            triCondAttrs.TriggeredAttr.Value = false;
                        }

                        foreach (int key in stopTriggersConditionsAttrsDic.Keys)
                        {
                            TriggerConditionAttributes triCondAttrs = stopTriggersConditionsAttrsDic[key];
                            stopTriggersVisitedDic[triCondAttrs] = false;
                            // reset the trigger to false
                            triCondAttrs.TriggeredAttr.Value = false;
                        }
                        break;
                    }
                // Marks the run as in progress and reads the trigger parameters. On the first
                // WAITING pass with a positive delay, it also sets up the pre-trigger ring.
                case "WAITING":
                    {
                       
                        slowScopeExecutionInProgress = true;

                         ReadScopeDataForSlowScope(ParametersType.Triggers);

                        if ((selectedDelay > 0) && (isWaitingForTriggerOcuuredJustNow == true))
                        {
                            // Capacity in values, truncated to int. Example: delay 50000, rate
                            // 10000 and 4 channels give (50000 / 10000) × 4 = 20 values, that is 5
                            // rows.
                            int triggr = channelsParameters.Count;
                            numberOfSamplesPossibleInDelayTime = (int)((selectedDelay / selectedSamplingRate) * triggr);
                             queueOfSampledValues = new Queue<double>();

                            // we need to take values of 4 channels
                            ReadScopeDataForSlowScope(ParametersType.Channels);

                            // Seeds the queue with one row now; delayTimer_Elapsed adds the later
                            // rows.
                            ProcessDelayForSlowScope();

                           
                            isWaitingForTriggerOcuuredJustNow = false;

                            // Timer interval in milliseconds derived from the rate: rate 10000
                            // gives 10 ms. A zero or negative rate leaves the timer off, so only
                            // the seed row is queued.
                            double delayInterval = selectedSamplingRate / 1000;
                            if (delayInterval > 0)
                            {
                                delayTimer.Interval = delayInterval;
                                delayTimer.Start();
                            }
                            
                            // Tells the first triggered draw to emit the queued rows and shorten
                            // the duration.
                            updatePositiveTrace = true;
                        }
                        
                        // Trigger parameters are read again inside this call, so WAITING reads
                        // them twice per pass.
                        ProcessWaitingStateForSlowScope();
                        break;
                    }
                // The first TRIGGERING pass publishes the captured data, starts the clock and
                // draws sample 0. Later passes draw one sample each time the clock reaches the
                // next slot and update the progress percentage.
                case "TRIGGERING":
                    {
                        isWaitingForTriggerOcuuredJustNow = true;
                        slowScopeExecutionInProgress = true;

                        if (isTriggerHappnedJustNow)
                        {
                            // Captured-data parameters are read once, on the pass where triggering
                            // is first seen.
                            ReadScopeDataForSlowScope(ParametersType.CapturedDataParameters);
                            UpdateCapturedDataForSlowScope();
                            acquisitionTimeµs = currentSampleTime;
                            // Microseconds since DateTime's epoch, because a tick is 100 ns.
                            startTicks = DateTime.Now.Ticks / 10d;
                            
                           

                            // With a positive delay, the pre-trigger queue stops growing here; the
                            // first ProcessTriggeringStateForSlowScope call below draws its rows.
                            if (selectedDelay > 0)
                            {
                                if (delayTimer.Enabled == true)
                                {
                                    delayTimer.Stop();
                                }
                            }
                            else if (selectedDelay < 0)
                            {
                                // With a negative delay, this thread sleeps for -delay/1000 ms
                                // while it still holds lockSlowScope. startTicks is taken before
                                // the sleep, so the sleep counts as elapsed acquisition time.
                                // Example: delay -20000 sleeps 20 ms.
                                double negativeDelay =(double)-selectedDelay;
                                       negativeDelay/= 1000;
                                if (negativeDelay > 0)
                                {
                                    startTicks = System.DateTime.Now.Ticks / 10d;
                                    System.Threading.Thread.Sleep((int)(negativeDelay));
                                }
                            }


                            // A negative delay shifts the time axis: the first sample is drawn at
                            // -delay and the duration grows by the same amount. Example: delay
                            // -20000, rate 10000, duration 100000 give a first point at x = 20, a
                            // next slot of 30000 and a duration of 120000.
                            if (selectedDelay < 0)
                            {
                                acquisitionTimeµs = (double)-selectedDelay;
                                currentSampleTime = acquisitionTimeµs;
                                selectedSamplingDuration = selectedSamplingDuration + acquisitionTimeµs;

                                ProcessTriggeringStateForSlowScope();
                                currentSampleTime = currentSampleTime + selectedSamplingRate;
                                acquisitionTimeµs = currentSampleTime;
                            }
                            else
                            {
                                ProcessTriggeringStateForSlowScope();

                                currentSampleTime = currentSampleTime + selectedSamplingRate;
                                acquisitionTimeµs = currentSampleTime;
                            }
              
                            isTriggerHappnedJustNow = false;
                           
                        }
                        else
                        {
                            // Elapsed microseconds since the trigger. Once elapsed passes the next
                            // slot it is clamped to that slot, so each pass draws at most one
                            // sample even if several slots were missed.
                            currentTicks = DateTime.Now.Ticks / 10d;
                            currentAcquisitionTime = currentTicks - startTicks; ;
                            if (currentAcquisitionTime <= currentSampleTime)
                            {
                                currentAcquisitionTime = currentTicks - startTicks;
                            }
                            else
                            {
                                currentAcquisitionTime = currentSampleTime;
                            }

                            // True exactly when the clock has reached the slot. Example: rate
                            // 10000, duration 100000, elapsed 35000 and slot 30000 clamp to 30000;
                            // the sample stamped 30000 is drawn, the next slot becomes 40000 and
                            // progress reads 30.
                            if (currentAcquisitionTime >= currentSampleTime)
                            {
                                currentSampleTime = currentSampleTime + selectedSamplingRate;

                                ProcessTriggeringStateForSlowScope();
                                acquisitionTimeµs = currentSampleTime;
                                // Progress is elapsed time over duration, rounded to two decimals
                                // and capped at 100.
                                double percent = (currentAcquisitionTime / selectedSamplingDuration) * 100;
                                if (percent <= 100)
                                {
                                    percent = System.Math.Round(percent, 2);
                                    scopeInterfaceAttrs.ScopeAcquisition.RemainingRecordingTimeAttr.ChangeFrom(this, percent);
                                }
                                else
                                {
                                    percent = 100;
                                    scopeInterfaceAttrs.ScopeAcquisition.RemainingRecordingTimeAttr.ChangeFrom(this, percent);
                                }
                            }
                            else if (currentAcquisitionTime >= selectedSamplingDuration)
                            {
                                // Reached only when the clock is short of the next slot but past
                                // the duration, which ends the run without drawing.
                                scopeInterfaceAttrs.ScopeAcquisition.RemainingRecordingTimeAttr.ChangeFrom(this, 100);

                                scopeInterfaceAttrs.ScopeAcquisition.ScopeStateNewAttr.ChangeFromString(this, "READY");

                            }
                        }
                        break;
                    }
                // Resets timing and conditions like STOPPED, but sets in-progress, so the
                // configuration is not rebuilt while READY; timers are left as they are.
                case "READY":
                    {
                        isTriggerHappnedJustNow = true;
                        isWaitingForTriggerOcuuredJustNow = true;
                        currentSampleTime = 0;
                        currentAcquisitionTime = 0;
                        stopTriggerOccured = false;
                        slowScopeExecutionInProgress = true;
                        foreach (int key in startTriggersConditionsAttrsDic.Keys)
                        {
                            TriggerConditionAttributes triCondAttrs = startTriggersConditionsAttrsDic[key];
                            startTriggersVisitedDic[triCondAttrs] = false;
                            // reset the trigger to false
                            triCondAttrs.TriggeredAttr.Value = false;
                        }

                        foreach (int key in stopTriggersConditionsAttrsDic.Keys)
                        {
                            TriggerConditionAttributes triCondAttrs = stopTriggersConditionsAttrsDic[key];
                            stopTriggersVisitedDic[triCondAttrs] = false;
                            // reset the trigger to false
                            triCondAttrs.TriggeredAttr.Value = false;
                        }
                        break;
                    }
                // Resets the timing flags and clears in-progress; trigger conditions are left
                // unchanged.
                case "NONE":
                    {
                        isTriggerHappnedJustNow = true;
                        isWaitingForTriggerOcuuredJustNow = true;
                        currentSampleTime = 0;
                        currentAcquisitionTime = 0;
                        stopTriggerOccured = false;
                        slowScopeExecutionInProgress = false;
                        break;
                    }
                default:
                    break;
               
            }

            slowScopeFirstTimeExecute = false;

            return dataInfo.ToString();
        }
    
        /// <summary>
        /// Evaluates the start conditions on freshly read trigger values.
        /// </summary>
        private void ProcessWaitingStateForSlowScope()
        {
            ReadScopeDataForSlowScope(ParametersType.Triggers);
            ProcessStartTriggersForSlowScope();
        }

        /// <summary>
        /// Rebuilds the slow capture values as "value unit" strings for each captured parameter
        /// that was read. The list is published only when it holds one value per device-name entry,
        /// so a list that also names other devices, or names one parameter twice, is not written
        /// from here.
        /// </summary>
        private void UpdateCapturedDataForSlowScope()
        {
            captureDataValues.Clear();
            foreach (IParameter parameter in captureDataParameters)
            {
                if (capturedDataParametersToRead.RawParametersValuesDic.ContainsKey(parameter))
                {
                    uint nbOfDecimal = captureDataParametersDecimals[parameter];
                    // The raw word is taken as signed 16-bit before scaling: with 2 decimals, raw
                    // 65436 becomes -100 and is shown as -1.
                    short rawValue = (short)capturedDataParametersToRead.RawParametersValuesDic[parameter];
                    double prmValue = TransformRawValueToDisplayedValue(parameter, nbOfDecimal, rawValue);

                    IExtendedAttribute unitIExAttribute = parameter.GetAttribute("UnitLabel");
                    string prmUnitLabel = string.Empty;
                    if (unitIExAttribute != null)
                    {
                        prmUnitLabel = unitIExAttribute.AsDisplayedValue();
                    }

                    string finalValue = prmValue.ToString() + " " + prmUnitLabel;
                    captureDataValues.Add(finalValue);
                }
            }

            if (captureDataValues.Count == captureDataDeviceNames.Count)
            {
                if (captureDataValuesAttrForSlowScope != null)
                {
                    captureDataValuesAttrForSlowScope.ChangeFrom(this, captureDataValues);
                }
            }
        }

        /// <summary>
        /// Runs one update step of the reader for the given group. An empty group is skipped, so no
        /// request is made for it.
        /// </summary>
        private void ReadScopeDataForSlowScope(ParametersType parametersType)
        {
            Stopwatch sw = new Stopwatch();
            if (parametersType == ParametersType.Channels)
            {
                if (channelParametersToRead.Count > 0)
                {
                    channelParametersToRead.PerformOnUpdateStep();
                }
            }
            else if (parametersType == ParametersType.Triggers)
            {
                if (triggerParametersToRead.Count > 0)
                {
                  
                    triggerParametersToRead.PerformOnUpdateStep();
                }
            }
            else if (parametersType == ParametersType.CapturedDataParameters)
            {
                if (capturedDataParametersToRead.Count > 0)
                {
                    capturedDataParametersToRead.PerformOnUpdateStep();
                }
            }
            sw.Reset();
        }

        /// <summary>
        /// Each start condition that has its parameter, decimal count, last-value array and visited
        /// entry is evaluated once and then marked visited. A condition missing any of these is
        /// skipped.
        /// </summary>
        private void ProcessStartTriggersForSlowScope()
        {
            foreach (int key in startTriggersConditionsAttrsDic.Keys)
            {
                TriggerConditionAttributes triCondAttrs = startTriggersConditionsAttrsDic[key];

                if (startTriggersParameters.ContainsKey(key) == true)
                {
                    IParameter triggerParameter = startTriggersParameters[key];
                    if (startTriggersParametersDecimals.ContainsKey(triggerParameter) == true)
                    {
                        uint nbOfDecimals = startTriggersParametersDecimals[triggerParameter];

                        if (startTriggersLastValues.ContainsKey(key) == true)
                        {
                            double[] lastDispValues = startTriggersLastValues[key];

                            if (startTriggersVisitedDic.ContainsKey(triCondAttrs) == true)
                            {
                                bool firstTimeProcessed = startTriggersVisitedDic[triCondAttrs];

                                ProcessOneTrigger(triCondAttrs, triggerParameter, nbOfDecimals, lastDispValues,
                                    firstTimeProcessed, startTriggersConditionsAttrsDic);
                                startTriggersVisitedDic[triCondAttrs] = true;
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Evaluates the stop conditions with processStopTriggerCalled set. That flag switches
        /// ProcessOneTrigger and the match helpers to stop behaviour: the stop filter, and with a
        /// negative stop delay, the delayed latch through stopDelayTimer.
        /// </summary>
        private void ProcessStopTriggersForSlowScope()
        {
            processStopTriggerCalled = true;
           
            // The interval is set only while the timer is idle, so a wait already running keeps
            // its length. Example: stopdelay -50000 gives a 50 ms wait.
            if (stopdelay < 0)
            {
                if (stopDelayTimer.Enabled == false)
                {
                    double stopDelayInterval = ((double)-stopdelay) / 1000; ;
                    if (stopDelayInterval > 0)
                    {
                        stopDelayTimer.Interval = stopDelayInterval;
                    }
                }
            }
            foreach (int key in stopTriggersConditionsAttrsDic.Keys)
            {
                TriggerConditionAttributes triCondAttrs = stopTriggersConditionsAttrsDic[key];

                if (stopTriggersParameters.ContainsKey(key) == true)
                {
                    IParameter triggerParameter = stopTriggersParameters[key];
                    if (stopTriggersParametersDecimals.ContainsKey(triggerParameter) == true)
                    {
                        uint nbOfDecimals = stopTriggersParametersDecimals[triggerParameter];

                        if (stopTriggersLastValues.ContainsKey(key) == true)
                        {
                            double[] lastDispValues = stopTriggersLastValues[key];

                            if (stopTriggersVisitedDic.ContainsKey(triCondAttrs) == true)
                            {
                                bool firstTimeProcessed = stopTriggersVisitedDic[triCondAttrs];

                                ProcessOneTrigger(triCondAttrs, triggerParameter, nbOfDecimals, lastDispValues,
                                firstTimeProcessed, stopTriggersConditionsAttrsDic);
                                stopTriggersVisitedDic[triCondAttrs] = true;
                            }
                        }
                    }
                }
            }
            processStopTriggerCalled = false;
        }

        /// <summary>
        /// Evaluates one condition against the latest read value of its parameter and latches
        /// TriggeredAttr when it matches; a latched condition is not tested again until a reset
        /// clears it. On the first evaluation after a reset it forces TriggeredAttr false and only
        /// records the value. Levels are parsed from Value1/Value2 as invariant-culture integers in
        /// raw units and scaled with the parameter's decimals, so the comparison happens in
        /// displayed units. A match that makes its group's combined condition true while that
        /// group's filter is positive shows the filtering status and sleeps filter/1000 ms.
        /// </summary>
        private void ProcessOneTrigger(TriggerConditionAttributes triCond, IParameter trigPrm, uint trigPrmNbDecimal,
                    double[] lastDispVals, bool firstTimeProcessed, Dictionary<int, TriggerConditionAttributes> triggersConditionsAttrsDic)
        {
            // A parameter that has not been read yet counts as raw 0.
            Int16 rawValue = 0;
            if (triggerParametersToRead.RawParametersValuesDic.ContainsKey(trigPrm))
            {
                rawValue = (Int16)triggerParametersToRead.RawParametersValuesDic[trigPrm];
            }

            double dispValue = TransformRawValueToDisplayedValue(trigPrm, trigPrmNbDecimal, rawValue);

            string trigCondType = triCond.TypeAttr.AsString();
            switch (trigCondType)
            {
                case "GrowingEdge":
                    // the growing edge is considered as soon as a single sample is higher than the trigger level,
                    // if the previous sample was not already equal or greater than the trigger level.

                    Int16 trigLevelGrowRaw = 0;
                    // Example: with 2 decimals, level text 1500 becomes 15.00, so raw samples 1490
                    // then 1510 (14.90, then 15.10) form a growing edge.
                    bool parseOK = Int16.TryParse(triCond.Value1Attr.AsString(), NumberStyles.Any, CultureInfo.InvariantCulture, out trigLevelGrowRaw);
                    double trigLevelGrowDisp = TransformRawValueToDisplayedValue(trigPrm, trigPrmNbDecimal, trigLevelGrowRaw);

                    bool growEdgeFlag = false;
                    if (parseOK == true)
                    {
                        if (firstTimeProcessed == true)
                        {
                            if (triCond.TriggeredAttr.Value == false)
                            {
                                // Delayed stop path. A stop match on an earlier pass started
                                // stopDelayTimer, and its elapsed handler set
                                // isStopTriggerHappened. The condition now latches without testing
                                // the value, and stopTriggerOccured makes the next triggering pass
                                // end the run.
                                if ((stopdelay < 0) && (processStopTriggerCalled == true) && (isStopTriggerHappened == true))
                                {
                                    triCond.TriggeredAttr.Value = true;
                                    isStopTriggerHappened = false;
                                    stopTriggerOccured = true;
                                }
                                else
                                {
                                    growEdgeFlag = GrowingEdgeHappened(dispValue, lastDispVals[0], trigLevelGrowDisp);
                                    if (growEdgeFlag == true)
                                    {
                                        triCond.TriggeredAttr.Value = growEdgeFlag;
                                        // Stop and start matches each use their own filter. The
                                        // combined check looks at every condition of the same
                                        // group.
                                        if (processStopTriggerCalled == true)
                                        {
                                            if ((triggerStopFilter > 0) && CheckIfTriggerOccuredForAllTriggerParameters(triggersConditionsAttrsDic))
                                            {
                                                scopeInterfaceAttrs.ScopeAcquisition.StatusAttr.ChangeFrom(this, Resources.SCOPE_FILETRING_DATA);
                                                System.Threading.Thread.Sleep((int)(triggerStopFilter / 1000));
                                            }
                                        }
                                        else if ((selectedFilter > 0) && CheckIfTriggerOccuredForAllTriggerParameters(triggersConditionsAttrsDic))
                                        {
                                            scopeInterfaceAttrs.ScopeAcquisition.StatusAttr.ChangeFrom(this, Resources.SCOPE_FILETRING_DATA);
                                            System.Threading.Thread.Sleep((int)(selectedFilter / 1000));
                                        }
                                    }
                                }

                            }
                        }
                        else
                        {
                            // First evaluation after a reset: only the value below is recorded.
                            triCond.TriggeredAttr.Value = false;
                        }
                    }
                    // Stored on every path, even when the level did not parse, so the next edge
                    // test compares against this sample.
                    lastDispVals[0] = dispValue;
                    break;

                // Mirror of the growing case. Example: with level 15.00, samples 15.10 then 14.90
                // form a falling edge.
                case "FallingEdge":
                    // the falling edge is considered as soon as a single sample is lower than the trigger level,
                    // if the previous sample was not already equal or lower than the trigger level.

                    Int16 trigLevelFallRaw = 0;
                    parseOK = Int16.TryParse(triCond.Value1Attr.AsString(), NumberStyles.Any, CultureInfo.InvariantCulture, out trigLevelFallRaw);
                    double trigLevelFallDisp = TransformRawValueToDisplayedValue(trigPrm, trigPrmNbDecimal, trigLevelFallRaw);

                    bool fallEdgeFlag = false;
                    if (parseOK == true)
                    {
                        if (firstTimeProcessed == true)
                        {
                            if (triCond.TriggeredAttr.Value == false)
                            {
                                if ((stopdelay < 0) && (processStopTriggerCalled == true) && (isStopTriggerHappened == true))
                                {
                                    triCond.TriggeredAttr.Value = true;
                                    isStopTriggerHappened = false;
                                    stopTriggerOccured = true;
                                }
                                else
                                {
                                    fallEdgeFlag = FallingEdgeHappened(dispValue, lastDispVals[0], trigLevelFallDisp);
                                    if (fallEdgeFlag == true)
                                    {
                                        triCond.TriggeredAttr.Value = fallEdgeFlag;
                                        if (processStopTriggerCalled == true)
                                        {
                                            if ((triggerStopFilter > 0) && CheckIfTriggerOccuredForAllTriggerParameters(triggersConditionsAttrsDic))
                                            {
                                                scopeInterfaceAttrs.ScopeAcquisition.StatusAttr.ChangeFrom(this, Resources.SCOPE_FILETRING_DATA);
                                                System.Threading.Thread.Sleep((int)(triggerStopFilter / 1000));
                                            }
                                        }
                                        else if ((selectedFilter > 0) && CheckIfTriggerOccuredForAllTriggerParameters(triggersConditionsAttrsDic))
                                        {
                                            scopeInterfaceAttrs.ScopeAcquisition.StatusAttr.ChangeFrom(this, Resources.SCOPE_FILETRING_DATA);
                                            System.Threading.Thread.Sleep((int)(selectedFilter / 1000));
                                        }
                                    }
                                }
                            }
                        }
                        else
                        {
                            triCond.TriggeredAttr.Value = false;
                        }
                    }
                    lastDispVals[0] = dispValue;
                    break;

                case "FallingGrowingEdge":
                    // the falling/growing edge is considered as soon as a single sample is lower or higher
                    // than the trigger level, if the previous sample was not already equal or lower (resp. equal or higher)
                    // than the trigger level.

                    Int16 trigLevelFallGrowingRaw = 0;
                    parseOK = Int16.TryParse(triCond.Value1Attr.AsString(), NumberStyles.Any, CultureInfo.InvariantCulture, out trigLevelFallGrowingRaw);
                    double trigLevelFallGrowingDisp = TransformRawValueToDisplayedValue(trigPrm, trigPrmNbDecimal, trigLevelFallGrowingRaw);

                    bool fallGrowEdgeFlag = false;
                    if (parseOK == true)
                    {
                        if (firstTimeProcessed == true)
                        {
                            if (triCond.TriggeredAttr.Value == false)
                            {
                                if ((stopdelay < 0) && (processStopTriggerCalled == true) && (isStopTriggerHappened == true))
                                {
                                    triCond.TriggeredAttr.Value = true;
                                    isStopTriggerHappened = false;
                                    stopTriggerOccured = true;
                                }
                                else
                                {
                                    // Both edge tests run, but only one can match, because one
                                    // needs the previous value above the level and the other needs
                                    // it below.
                                    fallGrowEdgeFlag = FallingGrowingEdgeHappened(dispValue, lastDispVals[0], trigLevelFallGrowingDisp);
                                    if (fallGrowEdgeFlag == true)
                                    {
                                        triCond.TriggeredAttr.Value = fallGrowEdgeFlag;
                                        if (processStopTriggerCalled == true)
                                        {
                                            if ((triggerStopFilter > 0) && CheckIfTriggerOccuredForAllTriggerParameters(triggersConditionsAttrsDic))
                                            {
                                                scopeInterfaceAttrs.ScopeAcquisition.StatusAttr.ChangeFrom(this, Resources.SCOPE_FILETRING_DATA);
                                                System.Threading.Thread.Sleep((int)(triggerStopFilter / 1000));
                                            }
                                        }
                                        else if ((selectedFilter > 0) && CheckIfTriggerOccuredForAllTriggerParameters(triggersConditionsAttrsDic))
                                        {
                                            scopeInterfaceAttrs.ScopeAcquisition.StatusAttr.ChangeFrom(this, Resources.SCOPE_FILETRING_DATA);
                                            System.Threading.Thread.Sleep((int)(selectedFilter / 1000));
                                        }
                                    }
                                }
                            }
                        }
                        else
                        {
                            triCond.TriggeredAttr.Value = false;
                        }
                    }
                    lastDispVals[0] = dispValue;
                    break;

                case "WindowsOut":
                    // the window is considered as input out if the sample is lower than the low level value or the sample
                    // is higher than the high level

                    Int16 rawHighVal = 0;
                    // Value1 is the high level and Value2 the low one. Only parsing Value2 decides
                    // whether the condition is evaluated; a Value1 that does not parse leaves the
                    // high level at raw 0.
                    Int16.TryParse(triCond.Value1Attr.AsString(), NumberStyles.Any, CultureInfo.InvariantCulture, out rawHighVal);
                    double dispHighVal = TransformRawValueToDisplayedValue(trigPrm, trigPrmNbDecimal, rawHighVal);

                    Int16 rawLowVal = 0;
                    parseOK = Int16.TryParse(triCond.Value2Attr.AsString(), NumberStyles.Any, CultureInfo.InvariantCulture, out rawLowVal);
                    double dispLowVal = TransformRawValueToDisplayedValue(trigPrm, trigPrmNbDecimal, rawLowVal);

                    bool windOutFlag = false;
                    if (parseOK == true)
                    {
                        if (firstTimeProcessed == true)
                        {
                            if (triCond.TriggeredAttr.Value == false)
                            {
                                if ((stopdelay < 0) && (processStopTriggerCalled == true) && (isStopTriggerHappened == true))
                                {
                                    triCond.TriggeredAttr.Value = true;
                                    isStopTriggerHappened = false;
                                    stopTriggerOccured = true;
                                }
                                else
                                {
                                    // Example: with low 10.00 and high 20.00, 9.50 or 20.50
                                    // matches and 15.00 does not.
                                    windOutFlag = WindowOutHappened(dispValue, dispHighVal, dispLowVal);
                                    if (windOutFlag == true)
                                    {
                                        triCond.TriggeredAttr.Value = windOutFlag;
                                        if (processStopTriggerCalled == true)
                                        {
                                            if ((triggerStopFilter > 0) && CheckIfTriggerOccuredForAllTriggerParameters(triggersConditionsAttrsDic))
                                            {
                                                scopeInterfaceAttrs.ScopeAcquisition.StatusAttr.ChangeFrom(this, Resources.SCOPE_FILETRING_DATA);
                                                System.Threading.Thread.Sleep((int)(triggerStopFilter / 1000));
                                            }
                                        }
                                        else if ((selectedFilter > 0) && CheckIfTriggerOccuredForAllTriggerParameters(triggersConditionsAttrsDic))
                                        {
                                            scopeInterfaceAttrs.ScopeAcquisition.StatusAttr.ChangeFrom(this, Resources.SCOPE_FILETRING_DATA);
                                            System.Threading.Thread.Sleep((int)(selectedFilter / 1000));
                                        }
                                    }
                                }
                            }
                        }
                        else
                        {
                            triCond.TriggeredAttr.Value = false;
                        }
                    }
                    lastDispVals[0] = dispValue;
                    break;

                case "WindowsIn":
                    // the window is considered as input in if the sample is higher than the low level values and
                    // the sample is smaller than the high level

                    Int16 rawHighValIn = 0;
                    Int16.TryParse(triCond.Value1Attr.AsString(), NumberStyles.Any, CultureInfo.InvariantCulture, out rawHighValIn);
                    double dispHighValIn = TransformRawValueToDisplayedValue(trigPrm, trigPrmNbDecimal, rawHighValIn);

                    Int16 rawLowValIn = 0;
                    parseOK = Int16.TryParse(triCond.Value2Attr.AsString(), NumberStyles.Any, CultureInfo.InvariantCulture, out rawLowValIn);
                    double dispLowValIn = TransformRawValueToDisplayedValue(trigPrm, trigPrmNbDecimal, rawLowValIn);

                    bool windInFlag = false;
                    if (parseOK == true)
                    {
                        if (firstTimeProcessed == true)
                        {
                            if (triCond.TriggeredAttr.Value == false)
                            {
                                if ((stopdelay < 0) && (processStopTriggerCalled == true) && (isStopTriggerHappened == true))
                                {
                                    triCond.TriggeredAttr.Value = true;
                                    isStopTriggerHappened = false;
                                    stopTriggerOccured = true;
                                }
                                else
                                {
                                    // Both bounds are exclusive: with low 10.00 and high 20.00,
                                    // 15.00 matches, but 10.00 and 20.00 do not.
                                    windInFlag = WindowInHappened(dispValue, dispHighValIn, dispLowValIn);
                                    if (windInFlag == true)
                                    {
                                        triCond.TriggeredAttr.Value = windInFlag;
                                        if (processStopTriggerCalled == true)
                                        {
                                            if ((triggerStopFilter > 0) && CheckIfTriggerOccuredForAllTriggerParameters(triggersConditionsAttrsDic))
                                            {
                                                scopeInterfaceAttrs.ScopeAcquisition.StatusAttr.ChangeFrom(this, Resources.SCOPE_FILETRING_DATA);
                                                System.Threading.Thread.Sleep((int)(triggerStopFilter / 1000));
                                            }
                                        }
                                        else if ((selectedFilter > 0) && CheckIfTriggerOccuredForAllTriggerParameters(triggersConditionsAttrsDic))
                                        {
                                            scopeInterfaceAttrs.ScopeAcquisition.StatusAttr.ChangeFrom(this, Resources.SCOPE_FILETRING_DATA);
                                            System.Threading.Thread.Sleep((int)(selectedFilter / 1000));
                                        }
                                    }
                                }
                            }
                        }
                        else
                        {
                            triCond.TriggeredAttr.Value = false;
                        }
                    }
                    lastDispVals[0] = dispValue;
                    break;

                case "BinaryAnd":
                    // the binary "and" trigger is an event, when the followed bits mask is equal to 1, for a unique sample.
                    Int32 rawBinary = 0;
                    // Value1 is the bit pattern and Value2 the mask, both unscaled; only the mask
                    // parse decides whether the condition is evaluated. The sample is the
                    // displayed value, so the parameter's decimals scale it before the bit test.
                    parseOK = Int32.TryParse(triCond.Value1Attr.AsString(), NumberStyles.Any, CultureInfo.InvariantCulture, out rawBinary);
                    Int32 rawBinary2 = 0;
                    if (Int32.TryParse(triCond.Value2Attr.AsString(), NumberStyles.Any, CultureInfo.InvariantCulture, out rawBinary2) == true)
                    {
                        if (firstTimeProcessed == true)
                        {
                            if (triCond.TriggeredAttr.Value == false)
                            {
                                if ((stopdelay < 0) && (processStopTriggerCalled == true) && (isStopTriggerHappened == true))
                                {
                                    triCond.TriggeredAttr.Value = true;
                                    isStopTriggerHappened = false;
                                    stopTriggerOccured = true;
                                }
                                else
                                {
                                    bool binAndFlag = BinaryANDHappened(dispValue, rawBinary, rawBinary2);
                                    if (binAndFlag == true)
                                    {
                                        triCond.TriggeredAttr.Value = binAndFlag;
                                        if (processStopTriggerCalled == true)
                                        {
                                            if ((triggerStopFilter > 0) && CheckIfTriggerOccuredForAllTriggerParameters(triggersConditionsAttrsDic))
                                            {
                                                scopeInterfaceAttrs.ScopeAcquisition.StatusAttr.ChangeFrom(this, Resources.SCOPE_FILETRING_DATA);
                                                System.Threading.Thread.Sleep((int)(triggerStopFilter / 1000));
                                            }

                                        }
                                        else if ((selectedFilter > 0) && CheckIfTriggerOccuredForAllTriggerParameters(triggersConditionsAttrsDic))
                                        {
                                            scopeInterfaceAttrs.ScopeAcquisition.StatusAttr.ChangeFrom(this, Resources.SCOPE_FILETRING_DATA);
                                            System.Threading.Thread.Sleep((int)(selectedFilter / 1000));
                                        }

                                    }
                                }
                            }
                        }
                        else
                        {
                            triCond.TriggeredAttr.Value = false;
                        }
                    }
                    lastDispVals[0] = dispValue;
                    break;

                case "BinaryOr":
                    // the binary "or" trigger is an event, when the followed bits mask is not equal to 0, for a unique sample.
                    Int32 rawBinaryOr = 0;
                    // Same layout as BinaryAnd: Value1 is the pattern and Value2 the mask, and
                    // only the mask parse decides whether the condition is evaluated.
                    Int32.TryParse(triCond.Value1Attr.AsString(), NumberStyles.Any, CultureInfo.InvariantCulture, out rawBinaryOr);
                    Int32 rawBinaryOr2 = 0;
                    if (Int32.TryParse(triCond.Value2Attr.AsString(), NumberStyles.Any, CultureInfo.InvariantCulture, out rawBinaryOr2) == true)
                    {
                        if (firstTimeProcessed == true)
                        {
                            if (triCond.TriggeredAttr.Value == false)
                            {
                                if ((stopdelay < 0) && (processStopTriggerCalled == true) && (isStopTriggerHappened == true))
                                {
                                    triCond.TriggeredAttr.Value = true;
                                    isStopTriggerHappened = false;
                                    stopTriggerOccured = true;
                                }
                                else
                                {
                                    bool binOrFlag = BinaryORHappened(dispValue, rawBinaryOr, rawBinaryOr2);
                                    if (binOrFlag == true)
                                    {
                                        triCond.TriggeredAttr.Value = binOrFlag;
                                        if (processStopTriggerCalled == true)
                                        {
                                            if ((triggerStopFilter > 0) && CheckIfTriggerOccuredForAllTriggerParameters(triggersConditionsAttrsDic))
                                            {
                                                scopeInterfaceAttrs.ScopeAcquisition.StatusAttr.ChangeFrom(this, Resources.SCOPE_FILETRING_DATA);
                                                System.Threading.Thread.Sleep((int)(triggerStopFilter / 1000));
                                            }
                                        }
                                        else if ((selectedFilter > 0) && CheckIfTriggerOccuredForAllTriggerParameters(triggersConditionsAttrsDic))
                                        {
                                            scopeInterfaceAttrs.ScopeAcquisition.StatusAttr.ChangeFrom(this, Resources.SCOPE_FILETRING_DATA);
                                            System.Threading.Thread.Sleep((int)(selectedFilter / 1000));
                                        }

                                    }
                                }
                            }
                        }
                        else
                        {
                            triCond.TriggeredAttr.Value = false;
                        }
                    }
                    lastDispVals[0] = dispValue;
                    break;
            }
        }

        /// <summary>
        /// Falling Edge
        /// </summary>
        /// <param name="currentValue">The current value.</param>
        /// <param name="lastValue">The last value.</param>
        /// <param name="triggerLevelValue">The trigger level value.</param>
        /// <returns></returns>
        protected bool FallingEdgeHappened(double currentValue, double lastValue, double triggerLevelValue)
        {
            bool falledgeHappened = false;
            // Matches when the previous sample was above the level and the current one is lower
            // and at or below it. Example with level 15: 16 then 15 matches; 15 then 14 does not,
            // because the previous sample was not above the level.
            if ((lastValue > triggerLevelValue) && (currentValue < lastValue) && (currentValue <= triggerLevelValue))
            {
                // During stop evaluation with a negative stop delay, a match only starts the delay
                // timer and reports false; the latch follows after the timer elapses. If the timer
                // is already running, the match is reported at once.
                if ((stopdelay < 0) && (processStopTriggerCalled == true))
                {
                    if (stopDelayTimer.Enabled == false)
                    {
                        stopDelayTimer.Start();
                        return falledgeHappened;
                    }
                }
                falledgeHappened = true;
            }
            return falledgeHappened;
        }

        /// <summary>
        /// Growing Edge
        /// </summary>
        /// <param name="currentValue">The current value.</param>
        /// <param name="lastValue">The last value.</param>
        /// <param name="triggerLevelValue">The trigger level value.</param>
        /// <returns></returns>
        protected bool GrowingEdgeHappened(double currentValue, double lastValue, double triggerLevelValue)
        {
            bool growingEdgeHappened = false;
            // Matches when the previous sample was below the level and the current one is higher
            // and at or above it. Example with level 15: 14 then 15 matches; 15 then 16 does not.
            if ((lastValue < triggerLevelValue) && (currentValue > lastValue) && (currentValue >= triggerLevelValue))
            {
                if ((stopdelay < 0) && (processStopTriggerCalled == true))
                {
                    if (stopDelayTimer.Enabled == false)
                    {
                        // Any earlier elapsed signal is cleared before the new wait starts.
                        isStopTriggerHappened = false;
                        stopDelayTimer.Start();
                        return growingEdgeHappened;
                    }
                }
                growingEdgeHappened = true;
            }
            return growingEdgeHappened;
        }

        /// <summary>
        /// Falling Growing Edge
        /// </summary>
        /// <param name="currentValue">The current value.</param>
        /// <param name="lastValue">The last value.</param>
        /// <param name="triggerLevelValue">The trigger level value.</param>
        /// <returns></returns>
        protected bool FallingGrowingEdgeHappened(double currentValue, double lastValue, double triggerLevelValue)
        {
            // The non-short-circuit | runs both tests. They exclude each other, so at most one of
            // them can start the stop-delay timer.
            return FallingEdgeHappened(currentValue, lastValue, triggerLevelValue) | GrowingEdgeHappened(currentValue, lastValue, triggerLevelValue);
        }

        /// <summary>
        /// True when the sample is strictly below the low level or strictly above the high level,
        /// with the same delayed-stop handling as the edge tests.
        /// </summary>
        protected bool WindowOutHappened(double currentValue, double triggerLevelHValue, double triggerLevelLValue)
        {
            bool windOutHappened = false;
            if ((currentValue < triggerLevelLValue) || (currentValue > triggerLevelHValue))
            {
                if ((stopdelay < 0) && (processStopTriggerCalled == true))
                {
                    if (stopDelayTimer.Enabled == false)
                    {
                        isStopTriggerHappened = false;
                        stopDelayTimer.Start();
                        return windOutHappened;
                    }
                }
                windOutHappened = true;
            }
            return windOutHappened;
        }

        /// <summary>
        /// True when the sample lies strictly between the two levels, with the same delayed-stop
        /// handling as the edge tests.
        /// </summary>
        protected bool WindowInHappened(double currentValue, double triggerLevelHValue, double triggerLevelLValue)
        {
            bool windInHappened = false;
            if ((currentValue > triggerLevelLValue) && (currentValue < triggerLevelHValue))
            {
                if ((stopdelay < 0) && (processStopTriggerCalled == true))
                {
                    if (stopDelayTimer.Enabled == false)
                    {
                        isStopTriggerHappened = false;
                        stopDelayTimer.Start();
                        return windInHappened;
                    }
                }
                windInHappened = true;
            }
            return windInHappened;
        }

        /// <summary>
        /// Rounds all three values to int, then matches when the mask is non-zero and the sample's
        /// masked bits equal the pattern's masked bits. Example: pattern 2 (0010), mask 6 (0110)
        /// and sample 11 (1011) give 11 &amp; 6 = 2 and 2 &amp; 6 = 2, so it matches; sample 13
        /// (1101) gives 4 and does not.
        /// </summary>
        protected bool BinaryANDHappened(double currentValue, double triggerLevelHValue, double triggerLevelLValue)
        {
            bool binAndHappened = false;
            int currentValueInt = Convert.ToInt32(currentValue);
            int triggerLevelHInt = Convert.ToInt32(triggerLevelHValue);
            int triggerLevelLInt = Convert.ToInt32(triggerLevelLValue);
            if (triggerLevelLInt != 0 && (currentValueInt & triggerLevelLInt) == (triggerLevelHInt & triggerLevelLInt))
            {
                if ((stopdelay < 0) && (processStopTriggerCalled == true))
                {
                    if (stopDelayTimer.Enabled == false)
                    {
                        isStopTriggerHappened = false;
                        stopDelayTimer.Start();
                        return binAndHappened;
                    }
                }
                binAndHappened = true;
            }
            return binAndHappened;
        }

        /// <summary>
        /// Matches when at least one masked bit of the sample equals the same bit of the pattern,
        /// which is tested by comparing with the inverted pattern. Example: pattern 5 (0101), mask
        /// 3 (0011) give an inverted masked value of 2. Sample 1 gives 1, which differs, so it
        /// matches; sample 2 gives 2, all masked bits are opposite, so it does not. A zero mask
        /// never matches.
        /// </summary>
        protected bool BinaryORHappened(double currentValue, double triggerLevelHValue, double triggerLevelLValue)
        {
            bool binOrHappened = false;

            int currentValueInt = Convert.ToInt32(currentValue);
            int triggerLevelHInt = Convert.ToInt32(triggerLevelHValue);
            int triggerLevelLInt = Convert.ToInt32(triggerLevelLValue);
            if ((currentValueInt & triggerLevelLInt) != ((~triggerLevelHInt) & triggerLevelLInt))
            {
                if ((stopdelay < 0) && (processStopTriggerCalled == true))
                {
                    if (stopDelayTimer.Enabled == false)
                    {
                        isStopTriggerHappened = false;
                        stopDelayTimer.Start();
                        return binOrHappened;
                    }
                }
                binOrHappened = true;
            }
            return binOrHappened;
        }

        /// <summary>
        /// Selected conditions are combined from left to right with the link stored on the previous
        /// selected condition, without precedence. A Or B And C is evaluated as (A or B) and C. Any
        /// link text other than "And" or "Or" makes the result false. Keys are read in ascending
        /// order.
        /// </summary>
        private bool CheckIfTriggerOccuredForAllTriggerParameters(Dictionary<int, TriggerConditionAttributes> triggersConditionsAttrsDic)
        {
            // Starts as true, so a group with no selected condition counts as occurred.
            bool triggerOccured = true;
            String previousTriggerAssociation = null;

            List<int> conditionKeys = new List<int>(triggersConditionsAttrsDic.Keys);
            conditionKeys.Sort();
            foreach (int i in conditionKeys)
            {
                // Keys are the positions in the condition array and may have gaps, so they are
                // walked in ascending order.
                TriggerConditionAttributes condAttrs = triggersConditionsAttrsDic[i];
                if (condAttrs.SelectedAttr.Value == true)
                {
                    if (i == 0)
                    {
                        // Example: key 0 triggered with link Or, key 1 not triggered with link
                        // And, key 2 not triggered gives (true or false) and false, which is
                        // false.
                        triggerOccured = condAttrs.TriggeredAttr.Value;
                    }
                    else if (previousTriggerAssociation != null)
                    {
                        if (previousTriggerAssociation.Equals("And"))
                        {
                            triggerOccured = triggerOccured && condAttrs.TriggeredAttr.Value;
                        }
                        else if (previousTriggerAssociation.Equals("Or"))
                        {
                            triggerOccured = triggerOccured || condAttrs.TriggeredAttr.Value;
                        }
                        else
                        {
                            triggerOccured = false;
                        }
                    }
                    previousTriggerAssociation = condAttrs.LinkWithNextConditionAttr.AsString();
                }
            }
            return triggerOccured;
        }
        /// <summary>
        /// Runs on a thread-pool thread. It stops itself so each wait happens once, and signals the
        /// next stop evaluation to latch.
        /// </summary>
        private void stopDelayTimer_Elapsed(object sender, System.Timers.ElapsedEventArgs e)
        {
            stopDelayTimer.Stop();
            isStopTriggerHappened = true;
        }

        /// <summary>
        /// Appends the current displayed value of every slow channel to the pre-trigger queue; only
        /// a positive start delay does anything.
        /// </summary>
        private void ProcessDelayForSlowScope()
        {
            if (selectedDelay > 0)
            {
                // The queue works as a ring of whole rows. When it is full, one value per
                // channel is dropped from the oldest end before the new row is added, so it always
                // keeps the latest delay / rate lines.
                if (queueOfSampledValues.Count >= numberOfSamplesPossibleInDelayTime)
                {
                    // Example: capacity 20 with 4 channels. At 20 values, 4 are removed and then 4
                    // added, so the queue keeps the latest 5 rows.
                    for (int q = 0; q < channelsParameters.Count; q++)
                    {
                        if (queueOfSampledValues.Count != 0)
                        {
                            queueOfSampledValues.Dequeue();
                        }
                    }
                }

                // Trace channel
                foreach (int key in channelsParameters.Keys)
                {
                    uint nbOfDecimal = 0;
                    int rawValue = 0;
                    double value = 0;
                    IParameter genericChannelParameter = channelsParameters[key];
                    // An id:bit channel is read through its register parameter, which is the key
                    // for both its decimal count and its raw value.
                    if (genericChannelParameter.Id.Contains(":"))
                    {
                        int lastIndex = genericChannelParameter.Id.LastIndexOf(':');
                        string parameterId = genericChannelParameter.Id.Substring(0, lastIndex);
                        if (ramConfiguration != null)
                        {
                            genericChannelParameter = ramConfiguration.GetParameter(parameterId);
                        }
                    }
                    if (genericChannelParameter != null)
                    {
                        if (channelsParametersDecimals.ContainsKey(genericChannelParameter) == true)
                        {
                            nbOfDecimal = channelsParametersDecimals[genericChannelParameter];
                        }

                        // A value that has not been read yet stays raw 0.
                        if (channelParametersToRead.RawParametersValuesDic.ContainsKey(genericChannelParameter))
                        {
                            rawValue = channelParametersToRead.RawParametersValuesDic[genericChannelParameter];
                        }

                        value = TransformRawValueToDisplayedValue(genericChannelParameter, nbOfDecimal, rawValue);
                    }

                    // Every channel enqueues exactly one value, 0 when its parameter cannot be
                    // resolved, so the rows stay aligned.
                    queueOfSampledValues.Enqueue(value);
                }
            }
        }
        /// <summary>
        /// Draws one slow sample for every channel and ends the run when time is up. A latched
        /// delayed stop requests READY at once without drawing. Otherwise, on the first draw after
        /// a positive-delay wait, the queued rows are drawn at negative times and the duration
        /// shrinks by their span. Channels are then read, stop conditions are evaluated in
        /// StartStop mode while no stop wait is pending, and each channel's value is appended to
        /// its active trace at acquisitionTimeµs / 1000.
        /// </summary>
        private void ProcessTriggeringStateForSlowScope()
        {
            int numberOfLines = 0;

            if (stopTriggerOccured == true)
            {
                if ((acquisitionTimeµs > selectedSamplingDuration) ||
                                (currentAcquisitionTime >= selectedSamplingDuration) ||
                                (stopTriggerOccured == true))
                {
                    scopeInterfaceAttrs.ScopeAcquisition.ScopeStateNewAttr.ChangeFromString(this, "READY");
                }
                return;
            }
            else
            {
                if (selectedDelay > 0)
                {
                    if (updatePositiveTrace == true)
                    {
                        if (queueOfSampledValues != null)
                        {
                            // Only whole rows count. Example: 20 values over 4 channels give 5
                            // lines, which span 50000 at rate 10000, so a duration of 100000
                            // leaves 50000 after the trigger.
                            if ((queueOfSampledValues.Count > 0) && ((queueOfSampledValues.Count % channelsParameters.Count) == 0))
                            {
                                numberOfLines = queueOfSampledValues.Count / channelsParameters.Count;
                                durationSpentInDelay = numberOfLines * selectedSamplingRate;
                                if (durationSpentInDelay <= selectedSamplingDuration)
                                {
                                    selectedSamplingDuration = selectedSamplingDuration - durationSpentInDelay;
                                }
                            }
                        }
                    }
                }

                ReadScopeDataForSlowScope(ParametersType.Channels);

                // To know if a new stop trigger occured, we need to read paramaters again and process
                // the stop triggers.
                if (selectedMode.Equals("StartStop"))
                {
                    // Stop conditions are checked only when no stop wait is pending; after the
                    // wait elapses, the next check latches.
                    if (stopDelayTimer.Enabled == false)
                    {
                        ReadScopeDataForSlowScope(ParametersType.Triggers);
                        ProcessStopTriggersForSlowScope();
                    }
                }

                int index = 0;
                foreach (int key in channelsParameters.Keys)
                {
                    IParameter param = channelsParameters[key];

                    registerParametersForScope = false;
                    bitPosition = 0;

                    if (param.Id.Contains(":"))
                    {
                        int lastIndex = param.Id.LastIndexOf(':');
                        string parameterId = param.Id.Substring(0, lastIndex);
                        // The text after the last colon is the bit index and must be a number, or
                        // ushort.Parse throws.
                        bitPosition = ushort.Parse(param.Id.Substring(lastIndex + 1));
                        registerParameter = ramConfiguration.GetParameter(parameterId);

                        if (registerParameter != null)
                        {
                            if (registerParameter.GetAttribute(VALUE_ATTRIBUTE) != null)
                            {
                                registerParamValueAttr = registerParameter.GetAttribute(VALUE_ATTRIBUTE);
                                registerParametersForScope = true;
                            }
                        }
                    }

                    ScopeTraceChannelLinkAttributes linkAttrs = null;
                    if (channelsTraceLinksAttrsDic.ContainsKey(key))
                    {
                        linkAttrs = channelsTraceLinksAttrsDic[key];
                    }

                    if (linkAttrs != null)
                    {
                        int traceIndex = linkAttrs.ActiveTraceAttr.Value;

                        if (linkAttrs.TracesAttrsDic.ContainsKey(traceIndex))
                        {
                            string traceId = linkAttrs.TracesAttrsDic[traceIndex].AsString();
                            ScopeTraceAttributes traceAttrs = scopeInterfaceAttrs.ScopeTraces.TracesDic[traceId];

                            if (traceAttrs != null)
                            {
                                if (selectedDelay > 0)
                                {
                                    if (updatePositiveTrace == true)
                                    {
                                        // This channel's values sit at offset index in each row,
                                        // one row every channelsParameters.Count values, because
                                        // the queue was filled in the same key order.
                                        int channelCountCorrection = index;

                                        if (queueOfSampledValues != null)
                                        {
                                            if ((queueOfSampledValues.Count % channelsParameters.Count) == 0)
                                            {
                                                double[] sampledValues = queueOfSampledValues.ToArray();
                                                while (channelCountCorrection < sampledValues.Length)
                                                {
                                                    // Rows are drawn oldest first, starting at minus the
                                                    // span and stepping up by the rate. Example: 5 lines
                                                    // at rate 10000 give x = -50, -40, -30, -20, -10.
                                                    string xyPolylineDelay = string.Format(CultureInfo.InvariantCulture, "+{{({0};{1})}}",
                                                                        -durationSpentInDelay / 1000, sampledValues[channelCountCorrection]);

                                                    traceAttrs.TraceAttr.ChangeFromString(this, xyPolylineDelay);

                                                    durationSpentInDelay = durationSpentInDelay - selectedSamplingRate;
                                                    channelCountCorrection = channelCountCorrection + channelsParameters.Count;

                                                }

                                                // Restores the span for the next channel's walk
                                                // through the queue.
                                                durationSpentInDelay = numberOfLines * selectedSamplingRate;
                                            }
                                        }
                                    }
                                }

                                double value = 0;

                                // A plain channel uses its own decimals and raw value. A bit
                                // channel takes bit bitPosition of the register's raw word, as 0
                                // or 1.
                                if (registerParametersForScope == false)
                                {
                                    uint nbOfDecimal = channelsParametersDecimals[param];
                                    ushort rawValue = 0;
                                    if (channelParametersToRead.RawParametersValuesDic.ContainsKey(param))
                                    {
                                        rawValue = channelParametersToRead.RawParametersValuesDic[param];
                                    }
                                    value = TransformRawValueToDisplayedValue(param, nbOfDecimal, rawValue);
                                }
                                else
                                {
                                    ushort rawValue = 0;
                                    if (channelParametersToRead.RawParametersValuesDic.ContainsKey(registerParameter))
                                    {
                                        rawValue = channelParametersToRead.RawParametersValuesDic[registerParameter];
                                    }
                                    // BitConverter writes the ushort's two bytes in the platform's
                                    // byte order, and BitArray numbers bits from the lowest bit of
                                    // the first byte, so on a little-endian machine bit 0 is the
                                    // word's lowest bit.
                                    BitArray bits = new BitArray(BitConverter.GetBytes(rawValue));
                                    if (bits.Length >= bitPosition)
                                    {
                                        value = Convert.ToDouble(bits.Get(bitPosition));
                                    }
                                }

                                // One point, formatted as {(x;value)} in invariant culture, with x
                                // the sample time divided by 1000. Example: time 30000 and value
                                // 12.5 give {(30;12.5)}.
                                string xyPolyline = String.Format(CultureInfo.InvariantCulture, "{{({0};{1})}}",
                                    acquisitionTimeµs / 1000,
                                    value
                                    );

                                traceAttrs.TraceAttr.ChangeFromString(this, xyPolyline);
                            }
                        }
                        index++;
                    }
                }
                // The queued rows are drawn only once, on the first draw.
                updatePositiveTrace = false;
                // The run ends once either the sample time or the elapsed time reaches the
                // duration.
                if ((acquisitionTimeµs >= selectedSamplingDuration) ||
                (currentAcquisitionTime >= selectedSamplingDuration))
                {
                    slowScopeExecutionInProgress = false;
                    scopeInterfaceAttrs.ScopeAcquisition.ScopeStateNewAttr.ChangeFromString(this, "READY");
                }
            }
        }

        /// <summary>
        /// Scales a raw register value for display. When the Value attribute is one of the Int16
        /// kinds, the low 16 bits are taken as signed by the cast, which is unchecked by default;
        /// otherwise the int is used as is. The result is then divided by 10 to the power of the
        /// decimal count. Examples: an Int16 attribute with raw 65535 and 1 decimal gives -0.1, and
        /// raw 1234 with 2 decimals gives 12.34. A parameter without a Value attribute gives 0.
        /// </summary>
        public double TransformRawValueToDisplayedValue(IParameter param, uint nbOfDecimal, int rawValue)
        {
            Int32 value = 0;
            double displayedValue = 0;
            IExtendedAttribute attr = param.GetAttribute(VALUE_ATTRIBUTE);
            if (attr == null)
            {
                return displayedValue;
            }
            ParametersManager.Descriptors.DataTypes.IDataType attrType = attr.DataType;
            if ((attr is Int16EnumAttribute) || (attr is Int16MixedAttribute) || (attr is Int16Attribute))
            {
                value = (Int16)rawValue;
            }
            else
            {
                value = rawValue;
            }

            displayedValue = Convert.ToDouble(value);

            if (nbOfDecimal > 0)
            {
                displayedValue /= Math.Pow(10, nbOfDecimal);
            }

            return displayedValue;
        }

        /// <summary>
        /// Rebuilds the slow-scope view of this device from the selected sub-configuration. It
        /// takes the capture-data parameters, up to ten channels, and up to ten start and ten stop
        /// conditions whose device name equals this device's id. Each is added to its reader by
        /// register address together with its decimal count, and every condition gets a fresh
        /// visited flag and last-value array. Everything from the previous build is cleared first.
        /// When no sub-configuration matches the selected scope or display, the lists stay empty
        /// and the timing, delay and mode fields keep their old values.
        /// </summary>
        private void GetDeviceConcernedData()
        {
            bool parseSucceeded = false;

            startTriggersConditionsAttrsDic.Clear();
            startTriggersLastValues.Clear();
            startTriggersParameters.Clear();
            startTriggersParametersDecimals.Clear();

            stopTriggersConditionsAttrsDic.Clear();
            stopTriggersLastValues.Clear();
            stopTriggersParameters.Clear();
            stopTriggersParametersDecimals.Clear();

            channelsTraceLinksAttrsDic.Clear();
            channelsParameters.Clear();
            channelsParametersDecimals.Clear();

            scopeParametersToRead.ClearAllParams();
            channelParametersToRead.ClearAllParams();
            triggerParametersToRead.ClearAllParams();
            capturedDataParametersToRead.ClearAllParams();
            stopTriggersVisitedDic.Clear();
            startTriggersVisitedDic.Clear();

            captureDataDeviceNames.Clear();
            captureDataPaths.Clear();
            captureDataValues.Clear();
            captureDataParameters.Clear();
            captureDataParametersDecimals.Clear();


            int trigParamIndex = 0;
            string selectedScope = scopeInterfaceAttrs.ScopeConfig.SelectedScopeAttr.AsString();
            ScopeSubConfigAttributes scopeSubConfigAttrs = null;
            parseSucceeded = scopeInterfaceAttrs.ScopeConfig.ScopeSubConfigDic.TryGetValue(selectedScope, out scopeSubConfigAttrs);
            if (parseSucceeded == true)
            {
                selectedSamplingRate = scopeSubConfigAttrs.SelectedRateAttr.Value;
                selectedSamplingDuration = scopeSubConfigAttrs.SelectedDurationAttr.Value;

                // These lists are taken from the attributes' values through an as cast; a value of
                // another type gives null, and null device names leave capture data out.
                captureDataDeviceNames = scopeSubConfigAttrs.CaptureDataDeviceNamesAttr.Value as List<string>;
                captureDataValues = scopeSubConfigAttrs.CaptureDataValuesAttr.Value as List<string>;
                captureDataPaths = scopeSubConfigAttrs.CaptureDataPathsAttr.Value as List<string>;
                captureDataValuesAttrForSlowScope = scopeSubConfigAttrs.CaptureDataValuesAttr;

                if ((captureDataDeviceNames != null) && captureDataDeviceNames.Count > 0)
                {
                    for (int cdInd = 0; cdInd < captureDataDeviceNames.Count; cdInd++)
                    {
                        if (captureDataDeviceNames[cdInd].Equals(deviceBrick.DeviceId) && (captureDataPaths != null))
                        {
                            IParameter param = deviceBrick.ParametersManager.GetElement(captureDataPaths[cdInd]) as IParameter;
                            if (param != null)
                            {
                                if (!captureDataParameters.Contains(param))
                                {
                                    captureDataParameters.Add(param);

                                    uint nbOfDecimal = GetParameterNumberOfDecimal(param);
                                    //add nb of decimal for parameters
                                    captureDataParametersDecimals.Add(param, nbOfDecimal);
                                    
                                    // A parameter without a register address stays in the list but
                                    // is never read, so it produces no value.
                                    UInt16Attribute modbusAddrAttr = (UInt16Attribute)param.GetAttribute(MODBUS_ADRESS);
                                    if (modbusAddrAttr != null)
                                    {
                                        ushort rawAddress = modbusAddrAttr.Value;
                                        capturedDataParametersToRead.AddOneParam(param, rawAddress);
                                    }
                                }
                            }
                        }
                    }
                }


                string selectedDisplay = scopeSubConfigAttrs.TriggersConfig.SelectedDisplayAttr.AsString();
                ScopeTriggersSubConfigAttributes triggersSubConfigAttrs = null;
                parseSucceeded = scopeSubConfigAttrs.TriggersConfig.TriggersSubConfigDic.TryGetValue(selectedDisplay, out triggersSubConfigAttrs);
                if (parseSucceeded == true)
                {
                    selectedMode = triggersSubConfigAttrs.SelectedModeAttr.AsString();

                    TriggerConditionAttributes[] startTriggersCondsAttrsArr = triggersSubConfigAttrs.ScopeTriggersArray[(int)ScopeTriggersNameEnum.START].TriggerConditionsArray;
                    selectedDelay = triggersSubConfigAttrs.ScopeTriggersArray[(int)ScopeTriggersNameEnum.START].SelectedDelayAttr.Value;
                    selectedFilter = triggersSubConfigAttrs.ScopeTriggersArray[(int)ScopeTriggersNameEnum.START].SelectedFilterAttr.Value;

                    TriggerConditionAttributes[] stopTriggersCondsAttrsArr = triggersSubConfigAttrs.ScopeTriggersArray[(int)ScopeTriggersNameEnum.STOP].TriggerConditionsArray;
                    stopdelay = triggersSubConfigAttrs.ScopeTriggersArray[(int)ScopeTriggersNameEnum.STOP].SelectedDelayAttr.Value;
                    triggerStopFilter = triggersSubConfigAttrs.ScopeTriggersArray[(int)ScopeTriggersNameEnum.STOP].SelectedFilterAttr.Value;

                    // Ten channel slots are scanned. Matching channels get dense keys 0..n-1 in
                    // slot order, and each takes its link from the same slot of the trace-channel
                    // link array.
                    for (int chInd = 0; chInd < 10; chInd++)
                    {
                        ChannelAttributes chanAttrs = scopeSubConfigAttrs.ChannelsConfig.ChannelsArray[chInd];
                        if (chanAttrs.ParameterDeviceName.AsString().Equals(deviceBrick.DeviceId))
                        {
                            IParameter param = deviceBrick.ParametersManager.GetElement(chanAttrs.ParameterPath.AsString()) as IParameter;
                            if (param != null)
                            {
                                // id:bit channel: the register named by the text before the last
                                // colon is what gets read and scaled.
                                if (param.Id.Contains(":"))
                                {
                                    int lastIndex = param.Id.LastIndexOf(':');
                                    string parameterId = param.Id.Substring(0, lastIndex);
                                    bitPosition = ushort.Parse(param.Id.Substring(lastIndex + 1));
                                    IParameter genricChannelParameter = ramConfiguration.GetParameter(parameterId);

                                    ScopeTraceChannelLinkAttributes linkAttrs = scopeInterfaceAttrs.ScopeTraceChannelLinks.ChannelsLinksArray[chInd];

                                    channelsTraceLinksAttrsDic.Add(trigParamIndex, linkAttrs);
                                    channelsParameters.Add(trigParamIndex, param);

                                    trigParamIndex++;

                                    if (!channelsParametersDecimals.ContainsKey(genricChannelParameter))
                                    {
                                        uint nbOfDecimal = GetParameterNumberOfDecimal(genricChannelParameter);
                                        channelsParametersDecimals.Add(genricChannelParameter, nbOfDecimal);
                                    }

                                    ushort rawAddress = ((UInt16Attribute)genricChannelParameter.GetAttribute(MODBUS_ADRESS)).Value;
                                    channelParametersToRead.AddOneParam(genricChannelParameter, rawAddress);
                                }
                                else
                                {
                                    uint nbOfDecimal = GetParameterNumberOfDecimal(param);
                                    ScopeTraceChannelLinkAttributes linkAttrs = scopeInterfaceAttrs.ScopeTraceChannelLinks.ChannelsLinksArray[chInd];

                                    channelsTraceLinksAttrsDic.Add(trigParamIndex, linkAttrs);
                                    channelsParameters.Add(trigParamIndex, param);

                                    trigParamIndex++;

                                    if (!channelsParametersDecimals.ContainsKey(param))
                                    {
                                        channelsParametersDecimals.Add(param, nbOfDecimal);
                                    }

                                    ushort rawAddress = ((UInt16Attribute)param.GetAttribute(MODBUS_ADRESS)).Value;
                                    channelParametersToRead.AddOneParam(param, rawAddress);
                                }
                            }
                        }
                    }

                    // Start conditions keep their array position as key, so the And/Or combination
                    // follows the configured order.
                    for (int stARCondInd = 0; stARCondInd < 10; stARCondInd++)
                    {
                        if (startTriggersCondsAttrsArr[stARCondInd].ParameterDeviceName.AsString().Equals(deviceBrick.DeviceId))
                        {
                            IParameter param = deviceBrick.ParametersManager.GetElement(startTriggersCondsAttrsArr[stARCondInd].ParameterPath.AsString()) as IParameter;
                            if (param != null)
                            {
                                uint nbOfDecimal = GetParameterNumberOfDecimal(param);

                                startTriggersConditionsAttrsDic.Add(stARCondInd, startTriggersCondsAttrsArr[stARCondInd]);
                                startTriggersParameters.Add(stARCondInd, param);
                                if (!startTriggersParametersDecimals.ContainsKey(param))
                                {
                                    startTriggersParametersDecimals.Add(param, nbOfDecimal);
                                }
                                startTriggersVisitedDic.Add(startTriggersCondsAttrsArr[stARCondInd], false);

                                // Only element 0 is used, as the previous sample.
                                double[] lastDispValues = new double[5];

                                startTriggersLastValues.Add(stARCondInd, lastDispValues);

                                ushort rawAddress = ((UInt16Attribute)param.GetAttribute(MODBUS_ADRESS)).Value;
                                triggerParametersToRead.AddOneParam(param, rawAddress);
                            }
                        }
                    }

                    for (int stPCCondInd = 0; stPCCondInd < 10; stPCCondInd++)
                    {
                        if (stopTriggersCondsAttrsArr[stPCCondInd].ParameterDeviceName.AsString().Equals(deviceBrick.DeviceId))
                        {
                            IParameter param = deviceBrick.ParametersManager.GetElement(stopTriggersCondsAttrsArr[stPCCondInd].ParameterPath.AsString()) as IParameter;
                            if (param != null)
                            {
                                uint nbOfDecimal = GetParameterNumberOfDecimal(param);

                                stopTriggersConditionsAttrsDic.Add(stPCCondInd, stopTriggersCondsAttrsArr[stPCCondInd]);
                                stopTriggersParameters.Add(stPCCondInd, param);
                                if (!stopTriggersParametersDecimals.ContainsKey(param))
                                {
                                    stopTriggersParametersDecimals.Add(param, nbOfDecimal);
                                }
                                
                                stopTriggersVisitedDic.Add(stopTriggersCondsAttrsArr[stPCCondInd], false);

                                double[] lastDispValues = new double[5];

                                stopTriggersLastValues.Add(stPCCondInd, lastDispValues);

                                ushort rawAddress = ((UInt16Attribute)param.GetAttribute(MODBUS_ADRESS)).Value;
                                triggerParametersToRead.AddOneParam(param, rawAddress);
                            }
                        }
                    }
                }               
            }
        }

        /// <summary>
        /// Runs one fast-scope poll. It rebuilds the device's fast lists when needed, reads the
        /// drive status into ScopeStateNewAttr, and acts only when the current state differs from
        /// the last one or on the first pass. Only READY does work: it shows the upload status,
        /// clears stop-enable, uploads the file, hands it to the trace thread and requests STOPPED.
        /// A failed status read or upload returns false.
        /// </summary>
        private bool GetFastScopeDataFromDrive()
        {
            bool ret = true;

            if ((scopeInterfaceAttrs.ScopeAcquisition.ScopeConfigChangedAttr.Value == true) || (fastScopeFirstTimeExecute == true))
            {
                GetDeviceConcernedFastScopeData();
            }

            ret = ReadScopeStatus();

            if (ret == false)
            {
                return ret;
            }

            string currentState = scopeInterfaceAttrs.ScopeAcquisition.ScopeStateCurrentAttr.AsString();
            string lastState = scopeInterfaceAttrs.ScopeAcquisition.ScopeStateLastAttr.AsString();
            
            // Acting only on a state change keeps READY from uploading the file again on every
            // poll.
            if (!currentState.Equals(lastState) || fastScopeFirstTimeExecute == true)
            {
                switch (currentState)
                {
                    case "STOPPED":
                        {
                            ProcesStoppedState();
                            break;
                        }
                    case "WAITING":
                        {
                            ProcesWaitingState();
                            break;
                        }
                    case "TRIGGERING":
                        {
                            ProcesTriggeringState();
                            break;
                        }
                    case "READY":
                        {
                            scopeInterfaceAttrs.ScopeAcquisition.StatusAttr.ChangeFrom(this, Resources.SCOPE_DATA_UPLOAD);
                            // Without a stop-enable attribute, READY neither uploads nor requests
                            // STOPPED.
                            if (stopeEnableAttr != null)
                            {
                                stopeEnableAttr.ChangeFrom(this, false);
                                ret = ProcesReadyState();
                                scopeInterfaceAttrs.ScopeAcquisition.ScopeStateNewAttr.ChangeFrom(this, DTMScopeStates.STOPPED);
                            }
                            break;
                        }
                    case "NONE":
                        {
                            ProcesNoneState();
                            break;
                        }
                    default:
                        break;
                }
            }
            
            fastScopeFirstTimeExecute = false;

            return ret;
        }

        /// <summary>
        /// Rebuilds the fast-scope view of this device. Up to ten channels get dense keys, each
        /// mapped to the register address actually sampled and to its trace link, and capture-data
        /// parameters are listed with their decimals. An id:bit channel records its bit index and
        /// takes its address and decimals from the register parameter in RAM.
        /// </summary>
        private void GetDeviceConcernedFastScopeData()
        {
            fastCaptureDataDeviceNames.Clear();
            fastCaptureDataParameters.Clear();
            fastCaptureDataParametersDecimals.Clear();
            fastCaptureDataPaths.Clear();
            fastCaptureDataValues.Clear();

            fastChannelsParameters.Clear();
            fastChannelsParametersDecimals.Clear();
            fastChannelsTraceLinksAttrsDic.Clear();
            fastChannelsParametersAddressDic.Clear();

            int channelsParamCount = 0;

            string selectedScope = scopeInterfaceAttrs.ScopeConfig.SelectedScopeAttr.AsString();
            ScopeSubConfigAttributes scopeSubConfigAttrs = null;
            if (scopeInterfaceAttrs.ScopeConfig.ScopeSubConfigDic.TryGetValue(selectedScope, out scopeSubConfigAttrs))
            {
                fastScopeSelectedDurationAttr = scopeSubConfigAttrs.SelectedDurationAttr;

                for (int chInd = 0; chInd < 10; chInd++)
                {
                    ChannelAttributes chanAttrs = scopeSubConfigAttrs.ChannelsConfig.ChannelsArray[chInd];
                    if (chanAttrs.ParameterDeviceName.AsString().Equals(deviceBrick.DeviceId))
                    {
                        IParameter param = deviceBrick.ParametersManager.GetElement(chanAttrs.ParameterPath.AsString()) as IParameter;
                        if (param != null)
                        {
                            if (param.Id.Contains(":"))
                            {
                                int lastIndex = param.Id.LastIndexOf(':');
                                string parameterId = param.Id.Substring(0, lastIndex);
                                ushort paramBitPosition = ushort.Parse(param.Id.Substring(lastIndex + 1));
                                if (!regisetrFastChannelsParametersBitPositionDic.ContainsKey(param))
                                {
                                    regisetrFastChannelsParametersBitPositionDic.Add(param, paramBitPosition);
                                }
                                // The channel is still listed when its register cannot be
                                // resolved; it then has no address or decimals entry.
                                IParameter genericParameter = ramConfiguration?.GetParameter(parameterId);
                                if (genericParameter != null)
                                {
                                    UInt16Attribute modbusAddrAttr = (genericParameter.GetAttribute(MODBUS_ADRESS) as UInt16Attribute);
                                    if (modbusAddrAttr != null)
                                    {
                                        ushort rawAddress = modbusAddrAttr.Value;

                                        if(!fastChannelsParametersAddressDic.ContainsKey(param))
                                        {
                                            fastChannelsParametersAddressDic.Add(param, rawAddress);
                                        }
                                    }
                                }
                                ScopeTraceChannelLinkAttributes linkAttrs = scopeInterfaceAttrs.ScopeTraceChannelLinks.ChannelsLinksArray[chInd];

                                fastChannelsTraceLinksAttrsDic.Add(channelsParamCount, linkAttrs);
                                fastChannelsParameters.Add(channelsParamCount, param);

                                channelsParamCount++;

                                if ((genericParameter != null) && (!fastChannelsParametersDecimals.ContainsKey(genericParameter)))
                                {
                                    uint nbOfDecimal = GetParameterNumberOfDecimal(genericParameter);
                                    fastChannelsParametersDecimals.Add(genericParameter, nbOfDecimal);
                                }
                            }
                            else
                            {
                                UInt16Attribute modbusAddrAttr = (param.GetAttribute(MODBUS_ADRESS) as UInt16Attribute);
                                if (modbusAddrAttr != null)
                                {
                                    ushort rawAddress = modbusAddrAttr.Value;

                                    if (!fastChannelsParametersAddressDic.ContainsKey(param))
                                    {
                                        fastChannelsParametersAddressDic.Add(param, rawAddress);
                                    }
                                }
                                uint nbOfDecimal = GetParameterNumberOfDecimal(param);
                                ScopeTraceChannelLinkAttributes linkAttrs = scopeInterfaceAttrs.ScopeTraceChannelLinks.ChannelsLinksArray[chInd];

                                fastChannelsTraceLinksAttrsDic.Add(channelsParamCount, linkAttrs);
                                fastChannelsParameters.Add(channelsParamCount, param);

                                channelsParamCount++;

                                if (!fastChannelsParametersDecimals.ContainsKey(param))
                                {
                                    fastChannelsParametersDecimals.Add(param, nbOfDecimal);
                                }
                            }
                        }
                    }
                }
            }

            fastCaptureDataDeviceNames = scopeSubConfigAttrs.CaptureDataDeviceNamesAttr.Value as List<string>;
            fastCaptureDataValues = scopeSubConfigAttrs.CaptureDataValuesAttr.Value as List<string>;
            fastCaptureDataPaths = scopeSubConfigAttrs.CaptureDataPathsAttr.Value as List<string>;
            fastCaptureDataValuesAttr = scopeSubConfigAttrs.CaptureDataValuesAttr;

            if (fastCaptureDataDeviceNames != null)
            {
                for (int cdInd = 0; cdInd < fastCaptureDataDeviceNames.Count; cdInd++)
                {
                    if (fastCaptureDataDeviceNames[cdInd].Equals(deviceBrick.DeviceId) && (fastCaptureDataPaths != null))
                    {
                        IParameter param = deviceBrick.ParametersManager.GetElement(fastCaptureDataPaths[cdInd]) as IParameter;
                        if (param != null)
                        {
                            // Duplicates are dropped, so each parameter yields at most one value.
                            if (!fastCaptureDataParameters.Contains(param))
                            {
                                fastCaptureDataParameters.Add(param);
                                uint nbOfDecimal = GetParameterNumberOfDecimal(param);
                                if (!fastCaptureDataParametersDecimals.ContainsKey(param))
                                {
                                    fastCaptureDataParametersDecimals.Add(param, nbOfDecimal);
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Uploads the scope file from the system device address. On success it returns true right
        /// after starting the parsing thread; on failure it returns false.
        /// </summary>
        private bool ProcesReadyState()
        {
            bool ret = true;
            // Uploading Data file
            byte[] readBuffer = UploadScopeFile(SYSTEM_DEVICE_ADD, scopeFile);
            
            if (readBuffer != null)
            {
                // The upload itself runs under lockFastScope. Parsing and trace building run on a
                // separate thread, so DoExecute returns without waiting for them. That thread
                // takes lockFastScope too, so GetDeviceConcernedFastScopeData does not rebuild the
                // fast channel dictionaries while it reads them.
                Thread updateScopeTracesThread = new Thread(new ParameterizedThreadStart(UpdateScopeDataLocked));
                updateScopeTracesThread.Start(readBuffer);
            }
            else
            {
                ret = false;
            }

            return ret;
        }

        /// <summary>
        /// Use to Upload scope file in Cyclic mode
        /// </summary>
        /// <param name="deviceAddress"></param>
        /// <param name="fileId"></param>
        /// <returns></returns>
        protected byte[] UploadScopeFile(byte deviceAddress, FileId fileId)
        {
            // Returns the file's bytes, or null on timeout, on failure, or when no download lock
            // attribute exists. fileIdString is used only in the error message.
            string fileIdString = fileId.ToString();
            byte[] data = null;
            object[] udpConnectionResult = null;
            object[] result = null;
            bool checkError = true;
            if (protocolsManager.IsInTimeout())
            {
                return data;
            }

            string currentProtocol = protocolsManager.GetWorkingPhysicalProtocol();

            // All upload work runs under a lock on the DownloadStatus value attribute, which
            // serializes it with any other code that locks the same object.
            if (downLoadInProgress != null)
            {
                lock (downLoadInProgress)
                {
                    try
                    {
                        // On the protocol matched by MODBUS_SL_ID, the upload needs its own
                        // connection: the user connection info is fetched and a connection is
                        // opened with a 20000 timeout. Without info or a connection, null is
                        // returned, and the finally block then has nothing to close.
                        if (currentProtocol == MODBUS_SL_ID)
                        {
                            udpConnectionResult = protocolsManager.GetUserConnectionInfoAsObjects();
                            if (udpConnectionResult != null && udpConnectionResult.Length > 0)
                            {
                                udpConnectionResult = protocolsManager.Connect(true, udpConnectionResult[0], 20000);
                                if (udpConnectionResult == null)
                                {
                                    return data;
                                }
                            }
                            else
                            {
                                return data;
                            }
                        }

                        if (currentProtocol == MODBUS_SL_ID && udpConnectionResult != null && udpConnectionResult.Length > 0)
                        {
                            // UmasUpload request carrying the four file id bytes with a 30000
                            // timeout; checkError stays true on this path, so success depends only
                            // on result[0].
                            result = protocolsManager.ExecutePhysicalRequest("UmasUpload", udpConnectionResult[0],
											(UInt16)0x0, (byte)0x53, (byte)0x54, fileId.Id1, fileId.Id2, 
											fileId.Id3, fileId.Id4, (UInt16)0x0076, 30000);
                        }
                        else
                        {

                            // Other protocols use the UploadFile communication service addressed
                            // to deviceAddress, and the data is kept only if
                            // IOCConnection.CheckError also accepts the result.
                            result = protocolsManager.ExecuteCommunicationService("UploadFile", deviceAddress, (byte)0x00,
                                    SCOPE_ACTION_ID, fileId.Id1, fileId.Id2, fileId.Id3, fileId.Id4,
                                    (UInt16)(byte)0x40);
                            checkError = iocConnection.CheckError(result, "File " + fileIdString + " upload failed");
                        }
                    }
                    finally
                    {
                        // Runs on every exit from the try block, early returns included, and
                        // closes the connection opened above.
                        if (currentProtocol == MODBUS_SL_ID && udpConnectionResult != null)
                        {
                            protocolsManager.Disconnect(true, udpConnectionResult[0], 12000);
                        }
                    }

                    // When result[0] is true, result[1] holds the file content as a byte array.
                    if (result != null && result.Length > 0 && ((bool)result[0]))
                    {
                        if (checkError)
                        {
                            data = (byte[])result[1];
                        }
                    }
                    else
                    {
                        // On failure, the scope command is set to STOP and written to the device.
                        // The transfer-interruption dialog is shown on the first functions manager
                        // only when that write reports success.
                        fScopeCommandAttr.ChangeFrom(this, DeviceScopeCommandStates.STOP);
                        if (deviceBrick.SynchronousServiceExists(WRITE_PARAM_SERVICE_ID))
                        {
                            object[] ret = kernel.ServicesManager.ExecuteInternalService(WRITE_PARAM_SERVICE_ID, deviceBrick, fScopeCommandAttr.Parent);
                            if (ret != null && (bool)ret[0])
                            {
                                IList<FunctionsManagerBrick> fmList = kernel.ElementsProvider.GetElements<FunctionsManagerBrick>();
                                if (fmList.Count > 0)
                                {
                                    fmList[0].DisplayComplexDialogBoxNoBorder("TransferInterruptionDangerScreen", null);
                                }
                            }
                        }
                    }
                }
            }
            return data;
        }

        /// <summary>
        /// Runs on the thread started by ProcesReadyState, with the uploaded bytes as its argument.
        /// </summary>
        private void UpdateScopeDataLocked(object byteArr)
        {
            lock (lockFastScope)
            {
                UpdateScopeData(byteArr);
            }
        }

        /// <summary>
        /// Decodes an uploaded scope file and writes the fast-scope results: capture values matched
        /// by register address, the selected duration derived from the sampling time, and one whole
        /// point string per channel trace. Nothing is written when no fast channels are configured
        /// or the interpreter rejects the buffer.
        /// </summary>
        private void UpdateScopeData(object byteArr)
        {
            byte[] bArray = (byte[])byteArr;
            int paramCnt = fastChannelsParameters.Count;

            if (paramCnt == 0)
            {
                return;
            }
            ScopeDataInterpreter interpreter = new ScopeDataInterpreter();

            bool interpretDone = interpreter.Interprete(bArray, paramCnt);
            
            if (!interpretDone)
            {
                return;
            }

            fastCaptureDataValues.Clear();
            foreach (IParameter param in fastCaptureDataParameters)
            {

                UInt16Attribute modbusAddrAttr = (param.GetAttribute(MODBUS_ADRESS) as UInt16Attribute);
                ushort rawAddress = 0;
                // A parameter without an address is matched against address 0.
                if (modbusAddrAttr != null)
                {
                    rawAddress = modbusAddrAttr.Value;
                }

                // Unit Label
                string prmUnitLabel = string.Empty;
                IExtendedAttribute unitIExAttribute = param.GetAttribute("UnitLabel");
                if (unitIExAttribute != null)
                {
                    prmUnitLabel = unitIExAttribute.AsDisplayedValue();
                }

                for (int i = 0; (i < interpreter.UserDatas.Count); i++)
                {
                    if (interpreter.UserDatas[i].LogicalAddress == rawAddress)
                    {
                        int rawValue = interpreter.UserDatas[i].ParameterValue;
                        uint nbOfDecimal = fastCaptureDataParametersDecimals[param];
                        double prmValue = TransformRawValueToDisplayedValue(param, nbOfDecimal, rawValue);

                        string finalValue = prmValue.ToString() + " " + prmUnitLabel;
                        fastCaptureDataValues.Add(finalValue);
                        break;
                    }
                }
            }
            // Published only when there is one value per device-name entry.
            if (fastCaptureDataValues.Count == fastCaptureDataDeviceNames.Count)
            {
                fastCaptureDataValuesAttr.ChangeFrom(this, fastCaptureDataValues);
            }

            short TriggerDelay = interpreter.Trigger.TriggerDelay;
            // The sampling time from the file is doubled before use.
            uint SamplingTime = (interpreter.Trigger.SamplingTime * 2);
            // 4000 / paramCnt is integer division, so the result is truncated. Example: a doubled
            // sampling time of 10 with 4 channels gives 1000 × 10 = 10000, written to the duration
            // attribute as 10000000; with 3 channels it gives 1333 × 10 = 13330.
            double TraceDisplayTime = (4000 / paramCnt) * SamplingTime;
            fastScopeSelectedDurationAttr.ChangeFrom(this, TraceDisplayTime * 1000);
            // Step between consecutive points on the x axis, equal to the doubled sampling time
            // when paramCnt divides 4000. Example: 10000 / 1000 × 4 / 4 = 10; with 3 channels,
            // 13330 / 1000 × 3 / 4 = 9.9975.
            double LastTicks = TraceDisplayTime / 1000 * paramCnt / 4;

            ATH2xxScopeUtils utilObj = new ATH2xxScopeUtils();

            bool isActiveRegisterParam = false;
            // Shadows the bitPosition field; only the value taken from the bit map for each
            // channel is used here.
            ushort bitPosition = 0;
            for (int chnlIndex = 0; chnlIndex < fastChannelsParameters.Count; chnlIndex++)
            {
                IParameter param = null;
                if (fastChannelsParameters.ContainsKey(chnlIndex))
                {
                    param = fastChannelsParameters[chnlIndex];

                    IAttribute targetAttr = param.GetAttribute(VALUE_ATTRIBUTE);
                    isActiveRegisterParam = false;

                    // A bit channel uses the register's Value attribute as target, so signedness
                    // and enum text come from the register.
                    if (regisetrFastChannelsParametersBitPositionDic.ContainsKey(param))
                    {
                        isActiveRegisterParam = true;
                        int lastIndex = param.Id.LastIndexOf(':');
                        string parameterId = param.Id.Substring(0, lastIndex);
                        targetAttr = ramConfiguration.GetParameter(parameterId).GetAttribute(VALUE_ATTRIBUTE);
                        bitPosition = regisetrFastChannelsParametersBitPositionDic[param];

                        
                    }

                    ScopeTraceChannelLinkAttributes linkAttrs = fastChannelsTraceLinksAttrsDic[chnlIndex];

                    int traceIndex = linkAttrs.ActiveTraceAttr.Value;

                    if (linkAttrs.TracesAttrsDic.ContainsKey(traceIndex))
                    {
                        string traceId = linkAttrs.TracesAttrsDic[traceIndex].AsString();

                        ScopeTraceAttributes traceAttrs = scopeInterfaceAttrs.ScopeTraces.TracesDic[traceId];

                        if (traceAttrs != null)
                        {
                            // The address recorded for this channel picks its data among the
                            // interpreter's channels.
                            ushort regAddress = fastChannelsParametersAddressDic[fastChannelsParameters[chnlIndex]];
                            for (int i = 0; (i < interpreter.Channels.Count); i++)
                            {
                                if (interpreter.Channels[i].LogicalAddress == regAddress)
                                {
                                    int[] integers = interpreter.Channels[i].Points;
                                    List<string> displayedValues = new List<string>();

                                    bool attrIsSigned = utilObj.IsAttributeSigned(targetAttr);

                                    foreach (int iValue in integers)
                                    {
                                        double rawVal = 0;
                                        byte[] intBytesArray = null;
                                        if (attrIsSigned == true)
                                        {
                                            intBytesArray = System.BitConverter.GetBytes(iValue);
                                            rawVal = BitConverter.ToInt32(intBytesArray, 0);
                                        }
                                        else
                                        {
                                            rawVal = iValue;
                                        }

                                        // A bit channel replaces each point with bit bitPosition
                                        // of its 32-bit value, counted from the lowest bit on a
                                        // little-endian machine, giving 0 or 1.
                                        if (isActiveRegisterParam)
                                        {
                                            if (attrIsSigned == false)
                                            {
                                                intBytesArray = System.BitConverter.GetBytes(iValue);
                                            }
                                            BitArray bits = new BitArray(intBytesArray);

                                            if (bits.Length >= bitPosition)
                                            {
                                                rawVal = Convert.ToDouble(bits.Get(bitPosition));
                                            }
                                        }

                                        displayedValues.Add(rawVal.ToString());
                                    }
                                    List<string> enumsStrArry = new List<string>();

                                    Dictionary<string, string> dicEnumStr = new Dictionary<string, string>();

                                    // Each distinct value string is converted once through the
                                    // parameters-manager service and then reused from dicEnumStr.
                                    // A value for which the service returns nothing is left out,
                                    // so the list can be shorter than the points.
                                    foreach (String s in displayedValues)
                                    {
                                        /* Add optimize code to not serch the string every time */
                                        if (!dicEnumStr.ContainsKey(s))
                                        {
                                            object[] enumTextResult = kernel.ServicesManager.ExecuteInternalService(PARAMETERS_MANAGER_SERVICES_ID, PMServicesType.GetEnumDisplayedValue, targetAttr, s);
                                            if (enumTextResult != null && enumTextResult.Length > 0)
                                            {
                                                string enumText = (string)enumTextResult[0];
                                                enumsStrArry.Add(enumText);
                                                dicEnumStr.Add(s, enumText);
                                            }
                                        }
                                        else
                                        {
                                            enumsStrArry.Add(dicEnumStr[s]);
                                        }
                                    }

                                    // With no text at all, the search over interpreter channels
                                    // stops and the next fast channel is processed.
                                    if ((enumsStrArry == null) || (enumsStrArry.Count <= 0))
                                    {
                                        break;
                                    }

                                    StringBuilder sb = new StringBuilder();
                                    int counter = 0;
                                    // Points are (x;text) pairs joined by § and wrapped as +{...},
                                    // with the trailing separator removed. With no delay, the
                                    // first value is written twice, at 0 and at one step. Example:
                                    // values a, b, c with step 10 give (0;a)§(10;a)§(20;b)§(30;c).
                                    if (TriggerDelay == 0)
                                    {
                                        sb.AppendFormat(CultureInfo.InvariantCulture, "({0};{1})§", 0 * LastTicks, enumsStrArry[0]);
                                        for (int j = 0; (j < (enumsStrArry.Count)); j++)
                                        {
                                            sb.AppendFormat(CultureInfo.InvariantCulture, "({0};{1})§", ((j + 1) * LastTicks), enumsStrArry[j]);
                                        }
                                        sb.Remove(sb.Length - 1, 1);
                                    }
                                    else if (TriggerDelay > 0)
                                    {
                                        // A positive delay starts the axis at minus delay steps.
                                        // Example: delay 2, step 10 and values a, b, c give
                                        // (-20;a)§(-10;b)§(0;c); the last loop index finds no
                                        // value left.
                                        for (int j = (0 - TriggerDelay); (j <= (enumsStrArry.Count - TriggerDelay)); j++)
                                        {
                                            if (counter < enumsStrArry.Count)
                                            {
                                                sb.AppendFormat(CultureInfo.InvariantCulture, "({0};{1})§", (j * LastTicks), enumsStrArry[counter]);
                                                counter++;
                                            }
                                        }
                                        sb.Remove(sb.Length - 1, 1);
                                    }
                                    else if (TriggerDelay < 0)
                                    {
                                        // A negative delay starts the axis at the delay's
                                        // magnitude in steps. Example: delay -2, step 10 and
                                        // values a, b, c give (20;a)§(30;b)§(40;c).
                                        for (int j = (0 - TriggerDelay); (j < (enumsStrArry.Count + (0 - TriggerDelay))); j++)
                                        {
                                            if (counter < enumsStrArry.Count)
                                            {
                                                sb.AppendFormat(CultureInfo.InvariantCulture, "({0};{1})§", (j * LastTicks), enumsStrArry[counter]);
                                                counter++;
                                            }
                                        }
                                        sb.Remove(sb.Length - 1, 1);
                                    }
                                    traceAttrs.TraceAttr.ChangeFromString(this, "+{" + sb.ToString() + "}");
                                    // Only the first interpreter channel with the matching address
                                    // is used.
                                    break;
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Does nothing; the fast state switch calls it when TRIGGERING is entered.
        /// </summary>
        private void ProcesTriggeringState()
        {
        }

        /// <summary>
        /// Does nothing; the fast state switch calls it when WAITING is entered.
        /// </summary>
        private void ProcesWaitingState()
        {
        }

        /// <summary>
        /// Does nothing; the fast state switch calls it when STOPPED is entered.
        /// </summary>
        private void ProcesStoppedState()
        {

        }

        /// <summary>
        /// Does nothing; the fast state switch calls it when NONE is entered.
        /// </summary>
        private void ProcesNoneState()
        {

        }

        /// <summary>
        /// Reads the drive's status word and requests a DTM state from it: 0 WAITING, 1 TRIGGERING,
        /// 2 READY, 3 STOPPED; any other code requests nothing. A failed read returns false before
        /// any mapping.
        /// </summary>
        private bool ReadScopeStatus()
        {
            bool ret = true;

            ret = ReadScopeStatusOnline();

            if (!ret)
            {
                return ret;
            }

            int scopeState = Convert.ToInt16(fScopeStatusAttr.AsObject());

            switch (scopeState)
            {
                case 0:
                    {
                        scopeInterfaceAttrs.ScopeAcquisition.ScopeStateNewAttr.ChangeFrom(this, DTMScopeStates.WAITING);
                        break;
                    }
                case 1:
                    {
                        scopeInterfaceAttrs.ScopeAcquisition.ScopeStateNewAttr.ChangeFrom(this, DTMScopeStates.TRIGGERING);
                        break;
                    }
                case 2:
                    {
                        scopeInterfaceAttrs.ScopeAcquisition.ScopeStateNewAttr.ChangeFrom(this, DTMScopeStates.READY);
                        break;
                    }
                case 3:
                    {
                        scopeInterfaceAttrs.ScopeAcquisition.ScopeStateNewAttr.ChangeFrom(this, DTMScopeStates.STOPPED);
                        break;
                    }
                default:
                    {
                        break;
                    }
            }
            return ret;
        }

        /// <summary>
        /// Reads the FSTS register with IocReadObject and stores the value in fScopeStatusAttr,
        /// building it from the first two returned bytes, most significant first. A timeout or a
        /// failed read stores DeviceScopeStates.STOP and returns false.
        /// </summary>
        private bool ReadScopeStatusOnline()
        {
            bool ret = true;
            uint rawAddress = 0;
            if (fScopeStatusPrm != null)
            {
                rawAddress = ((UInt16Attribute)fScopeStatusPrm.GetAttribute(MODBUS_ADRESS)).Value;
            }
            ushort readScopeStatusValue = 0;
            if (!deviceBrick.ProtocolsManager.IsInTimeout())
            {
                object[] readResult = deviceBrick.ProtocolsManager.ExecuteCommunicationService(readObjectCommunicationServiceId, rawAddress, (byte)0x01, (byte)0x02, (byte)0x01, (byte)0x00, readScopeStatusActionId);

                if (readResult != null && readResult.Length > 0 && ((bool)readResult[0]))
                {
                    byte[] tmpBuffer = (byte[])readResult[1];
                    readScopeStatusValue = (ushort)ConvertToInt(tmpBuffer);

                    fScopeStatusAttr.ChangeFrom(this, readScopeStatusValue);
                }
                else
                {
                    ret = false;
                    fScopeStatusAttr.ChangeFrom(this, DeviceScopeStates.STOP);
                }
            }
            else
            {
                ret = false;
                fScopeStatusAttr.ChangeFrom(this, DeviceScopeStates.STOP);
            }

            return ret;
        }

        /// <summary>
        /// Combines the first two bytes big-endian: {0x01, 0x02} gives 258. The array needs at
        /// least two bytes, and any further bytes are ignored.
        /// </summary>
        public int ConvertToInt(byte[] inTwoBytePassword)
        {
            byte firstByte = inTwoBytePassword[0];
            int secondByte = inTwoBytePassword[1];
            return ((int)firstByte << 8) + (int)secondByte;
        }
        
        /// <summary>
        /// Gets the number of decimals of parameter.
        /// </summary>
        /// <param name="prm">The parameter.</param>
        /// <returns></returns>
        public uint GetParameterNumberOfDecimal(IParameter prm)
        {
            // Follows the parameter's UnitId to the parameter of that name in the units
            // configuration and returns its DecimalNb. Any missing link gives 0: no UnitId, an
            // empty id, no units configuration, no such unit, or no DecimalNb.
            uint nbOfDecimals = 0;

            StringAttribute unitIdAttr = prm.GetAttribute("UnitId") as StringAttribute;

            if (unitIdAttr != null)
            {
                string unitId = unitIdAttr.AsString();

                if (!unitId.Equals(string.Empty) && (unitConfiguration != null))
                {
                    /* Get the corresponding parameter in Configuration Units */
                    IParameter correspondingParam = unitConfiguration.GetParameter(unitId);
                    if (correspondingParam != null)
                    {
                        UInt16Attribute decimalNbAttr = correspondingParam.GetAttribute("DecimalNb") as UInt16Attribute;
						if (decimalNbAttr != null)
						{
							nbOfDecimals = decimalNbAttr.Value;
						}
                    }
                }
            }
            return nbOfDecimals;
        }

        #endregion

        /// <summary>
        /// Guards the slow-scope state shared by DoExecute and delayTimer_Elapsed. Field
        /// initializers run before any constructor body, so declaring it last in the class does not
        /// matter.
        /// </summary>
        object lockSlowScope = new object();
    }
}
