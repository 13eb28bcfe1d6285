/*
 * Keeps the host model of one drive in step with the device. Each DoExecute takes the protocol
 * lock and sends a status-and-velocity request. It unpacks the returned status word bit by bit
 * into device-state and command-state attributes, and copies a batch of separately read parameter
 * values into RAM-configuration attributes. BeforeExecute must run first, because
 * InitializaParameters resolves every attribute, address, state map and the batch parameter list
 * that DoExecute reads; EndExecute empties the state map again. Within a cycle, UpdateStatus
 * stages values in attributeValuesToChange from the status word and currentParamValues, and later
 * steps push them out. DoExecute then enables or disables autotune, oscilloscope and configuration
 * functions and runs the CompatibilityMonitoring check.
 */
using ArchitectureLayer.Architecture;
using ArchitectureLayer.Architecture.Attributes;
using ArchitectureLayer.Services;
using RENLAVO.SysDev.Architecture;
using ParametersManager.Architecture;
using ParametersManager.Valorizations;
using ParametersManager.Valorizations.Attributes;
using ParametersManager.Valorizations.Configurations;
using ParametersManager.Valorizations.Model;
using ParametersManager.Valorizations.Parameters;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using ATH2xxDriveV1DeviceServices.Common;
using ATH2xxParametersManager;

namespace ATH2xxDriveV1DeviceServices.Connect
{
    /// <summary>
    /// StatesSynchronizeDrive service.
    /// </summary>
    [DefaultServiceAttribute(true)]
    public class SynchronizeStatesDriveV1 : TransferService
    {
        #region Constants
        // Service Identifier
        private const string SERVICE_ID = "StatesSynchro";

        /// <summary>
        /// Name of the states update action on the protocol manager.
        /// </summary>
        public const string STATES_SYNCHRO_ACTION_ID = "SynchroStates";

        // Composite Ids
        private const string ENVIRONEMENT_MODEL_ID = "Environment";

        // Communication Service Ids
        private const string UPDATE_STATUS_REQUEST_ID = "UpdateStatusAndVelocity";
        /// <summary>
        /// Communication service used by GetUNTValue to read one object at an mbAddress. Its
        /// arguments go in this order: address, destination, size, object count, port, action id.
        /// The reply is laid out as ObjectsReadRequestResultIndexes describes: a success flag, then
        /// a raw byte array.
        /// </summary>
        private const string OBJECT_READ_REQUEST_ID = "IocReadObject";

        // Protocol Buffer Indexes
        private const string MEMO_IN_PROGRESS = "MemoInProgress";
        /// <summary>
        /// These names serve three roles at once. They are parameter names looked up in the
        /// Environment DeviceStates configuration by InitializaParameters, keys of
        /// statusAttributes, and keys that UpdateStatus stages in attributeValuesToChange. A name
        /// that does not match a DeviceStates parameter is skipped at initialization, and its
        /// staged value is then silently dropped by ChangeAttributeValue.
        /// </summary>
        private const string HIGH_POWER_SUPPLY = "HighPowerSupply";
        /// <summary>
        /// Handled apart from the other states. UpdateStatus stages it only on the branch where TUN
        /// reads NO and HMIS is not FLU. DoExecute pushes it directly before the others, and
        /// UpdateStateParameterValues skips it.
        /// </summary>
        private const string MOTOR_RUNNING = "MotorRunning";
        /// <summary>
        /// Staged only on the same branch as MOTOR_RUNNING. UpdateStatus also uses its raw bit to
        /// decide the run-command-enabled state when HMIS is DEC.
        /// </summary>
        private const string CURRENT_INJECTION = "CurrentInjection";
        /// <summary>
        /// Staged as the inverse of its status bit, so a set bit means not running forward.
        /// </summary>
        private const string RUNNING_FORWARD = "RunningForward";
        /// <summary>
        /// The same DeviceStates parameter is also bound as faultStateAttrib, so pushing this state
        /// changes what the fault display logic in UpdateStatus reads.
        /// </summary>
        private const string IN_FAULT = "InFault";
        /// <summary>
        /// Holds a multi-bit number, not a flag. UpdateStatus masks the status word with
        /// DriveStates.FaultDetails and shifts the result right by five before staging it.
        /// </summary>
        private const string FAULT_DETAILS = "FaultDetails";
        private const string FAULT_RESET_ALLOWED = "FaultResetAllowed";
        /// <summary>
        /// This flag and the next two combine in UpdateStatus into commandAllowed: not controlled
        /// by another PS3, not controlled by PS3, and local mode forced.
        /// </summary>
        private const string DEVICE_CONTROLED_BY_ANOTHER_PS3 = "DeviceControledByAnotherPS3";
        private const string DEVICE_CONTROLED_BY_PS3 = "DeviceControledByPS3";
        private const string LOCAL_MODE_FORCED = "LocalModeForced";
        /// <summary>
        /// Combined in UpdateStatus with the computed local stop: the local stop state is set only
        /// when this bit and the local stop result are both true.
        /// </summary>
        private const string READY_FOR_GATING_REQUEST = "ReadyForGatingRequest";
        private const string DISABLE_VOLTA = "NotReadyForGatingRequest_DisableVolta";
        private const string DC_STOP = "NotReadyForGatingRequest_DCStop";
        /// <summary>
        /// Staged here from the status word and read back on later cycles through
        /// IsDeviceStateFastStopSet, which feeds the fast-stop test of the local stop calculation.
        /// </summary>
        private const string FAST_STOP = "NotReadyForGatingRequest_FastStop";
        private const string POWER_REMOVAL = "NotReadyForGatingRequest_PowerRemoval";
        /// <summary>
        /// Not produced from the status word bits. DoExecute writes it from the Velocity slot of
        /// the response, unboxed as ushort, as the last of the cycle's attribute updates.
        /// </summary>
        private const string VELOCITY = "Velocity";

        // Miscalleanous
        // ExtraDataParameterModel Path
        private const string IS_WARNING_IGNORED_PATH = "MDL#Environment|CFG#States|CFG#AdditionnalStates|CFG#WarningStates|PRM#IsWarningIgnored|ATB#value";

        // Safety Parameters
        protected const string COMMAND_STATE_ATTRIB = "command.state";

        // Command Parameters
        protected const string STATE_RUN_ALLOWED_PARAM = "State_RunAllowed";
        protected const string STATE_RUN_ALLOWED = "MDL#Environment|CFG#ATVCommandState|PRM#State_RunAllowed|ATB#command.state";
        protected const string STATE_FORWARD_ALLOWED = "MDL#Environment|CFG#ATVCommandState|PRM#State_ForwardAllowed|ATB#command.state";
        protected const string STATE_RESET_ALLOWED = "MDL#Environment|CFG#ATVCommandState|PRM#State_ResetAllowed|ATB#command.state";
        protected const string STATE_VALUE_ALLOWED = "MDL#Environment|CFG#ATVCommandState|PRM#State_ValueAllowed|ATB#command.state";
        /// <summary>
        /// Resolved lazily by IsStateRunning. It is also written by UpdateStatus when an SAF or SAR
        /// logic input is found active.
        /// </summary>
        protected const string STATE_RUNNING = "MDL#Environment|CFG#ATVCommandState|PRM#State_Running|ATB#command.state";
        /// <summary>
        /// Names the same Environment ATVCommandState element that InitializaParameters binds to
        /// operationEnabled through commandStatesConfig; SetRunningState reaches it by this full
        /// path instead.
        /// </summary>
        protected const string STATE_RUNCOMMAND_ENABLED = "MDL#Environment|CFG#ATVCommandState|PRM#State_RunCommandEnabled|ATB#command.state";

        // Misc
        protected const string SYNCHRO_SERVICE_STARTED = "MDL#Environment|CFG#AdditionnalStates|PRM#SynchroServiceStarted|ATB#value";
        /// <summary>
        /// Read by IsCommandConnected. A false value there gates autotune, the forced-local update,
        /// SAF/SAR handling and the whole local stop calculation.
        /// </summary>
        protected const string STATE_CONNECTED = "MDL#Environment|CFG#ATVCommandState|PRM#State_IsConnected|ATB#command.state";
        protected const string STATE_LOCAL_FORCING_ACTIVE = "MDL#Environment|CFG#ATVCommandState|PRM#State_LocalForcingActive|ATB#command.state";
        /// <summary>
        /// Read by IsDeviceStateFastStopSet. UpdateStatus calls that before staging the new
        /// FAST_STOP bit, and the staged value is pushed only afterwards in DoExecute. The value
        /// seen there is therefore the one pushed on an earlier cycle.
        /// </summary>
        protected const string NOT_READY_FOR_GATING_REQUEST_FASTSTOP = "MDL#Environment|CFG#DeviceStates|PRM#NotReadyForGatingRequest_FastStop|ATB#value";
        /// <summary>
        /// Read by IsMotorRunning during function gating. DoExecute pushes MOTOR_RUNNING before
        /// that read, so gating sees this cycle's value whenever UpdateStatus staged one.
        /// </summary>
        protected const string MOTOR_RUNNING_STATE = "MDL#Environment|CFG#DeviceStates|PRM#MotorRunning|ATB#value";

        #region FirmwareVersionCompatibilityCheck

        // Path of Firmware
        private const string firmwareVersionPath = "MDL#Topology|CFG#System_Temp|CFG#Drive_Temp|PRM#Drive_Identification|ATB#Drive_Firmware Version";

        #endregion FirmwareVersionCompatibilityCheck

        #region CommandButtonStates

        /// <summary>
        /// Resolved on each BeforeExecute from the topology parameter model. The JAMS parameter is
        /// bound and added to the batch read only when its text equals "Solar".
        /// </summary>
        private IAttribute driveFamily;
        /// <summary>
        /// The three command-button attributes are loaded lazily, and only inside IsStateRunning.
        /// UpdateStatus writes the reverse and forward ones, and its null checks skip those writes
        /// until IsStateRunning has run at least once.
        /// </summary>
        protected const string COMMAND_REVERSE = "MDL#Environment|CFG#ATVCommandState|PRM#Command_Reverse|ATB#command.state";
        protected const string COMMAND_FORWARD = "MDL#Environment|CFG#ATVCommandState|PRM#Command_Forward|ATB#command.state";
        protected const string COMMAND_RUN = "MDL#Environment|CFG#ATVCommandState|PRM#Command_Run|ATB#command.state";

        #endregion CommandButtonStates

        /// <summary>
        /// Combined with the kernel domain id as "{domain}#{path}" to fetch the
        /// ParametersManagerBrick that holds driveFamilyPath.
        /// </summary>
        private const string topologyParameterModelPath = "SystemDeviceModule#SystemDeviceModule.CD.ParameterModel";

        private const string driveFamilyPath = "MDL#Topology|CFG#Drive_Temp|PRM#Drive_Identification|ATB#Drive_Family";

        #endregion Constants

        #region Attributes

        private IAttribute isWarningIgnoredAtt;

        /// <summary>
        /// State and command attributes below are cached on the first successful lookup. Each
        /// accessor retries the lookup on later calls while its field is still null.
        /// </summary>
        private IAttribute stateRunAllowedAtt;
        private IAttribute stateForwardAllowedAtt;
        private IAttribute stateResetAllowedAtt;
        private IAttribute stateValueAllowedAtt;
        private IAttribute stateRunningAtt;

        private IAttribute commandReverseAtt;
        private IAttribute commandForwardAtt;
        private IAttribute commandRunAtt;

        private IAttribute stateConnectedAtt;
        private IAttribute stateRunCommandEnabledAtt;

        /// <summary>
        /// Lazily bound by SetSynchroServiceStartedAttribute, which DoExecute calls with true on
        /// each cycle that gets a usable batch read.
        /// </summary>
        private IAttribute synchroServiceStartedAtt;
        private IAttribute motorRunningAtt;

        /// <summary>
        /// Refreshed from the DeviceProtection ContinueInLockedMode attribute on each cycle whose
        /// reply has the expected length. While true, the oscilloscope and configuration functions
        /// are disabled whether or not the drive is running.
        /// </summary>
        private bool isContinueLockedMode = false;
        #endregion Attributes

        #region Constants

        /// <summary>
        /// Filled from the ETA parameter's mbAddress in InitializaParameters. The cast there
        /// unboxes a ushort, so the attribute must hold exactly that type.
        /// </summary>
        private uint DRIVE_ETA_ADDRESS;
        private uint DRIVE_ETI_ADDRESS;
        /// <summary>
        /// Address read on every UpdateStatus call by GetUNTValue; it is set from the UNT mbAddress
        /// with the same unboxing rule.
        /// </summary>
        private uint DRIVE_UNT_ADDRESS;
        /// <summary>
        /// Read size sent with the UNT object read. ConvertToInt then combines the first two bytes
        /// of the reply.
        /// </summary>
        private const byte DRIVE_ETI_ADDRESS_SIZE = 2;

        // Update read request settings
        private const byte UPDATE_READ_OBJECT_COUNT = 1;
        /// <summary>
        /// Destination and port passed in object reads; the port is also the second argument of the
        /// status request in DoExecute.
        /// </summary>
        public const byte UPDATE_READ_DESTINATION_ADDRESS = 1;
        public const byte UPDATE_READ_PORT_ID = 0;
        /// <summary>
        /// Action id for object reads, kept distinct from STATES_SYNCHRO_ACTION_ID, which the
        /// status request carries.
        /// </summary>
        private const string UPDATE_READ_ACTION_ID = "UpdateRead";
        private const int UPDATE_READ_REQUEST_RESULT_INDEX = 0;
        private const int UPDATE_READ_REQUEST_DATA_INDEX = 1;

        #endregion Constants

        // Device owning the service
        private DeviceBrick currentDevice;

        #region Constructor

        /// <summary>
        /// Keeps the owner in currentDevice only when it is a DeviceBrick. DoExecute calls
        /// currentDevice.functionManager and InitializaParameters hands currentDevice to
        /// CompatibilityMonitoring, so the owner must be a DeviceBrick for those steps to work.
        /// </summary>
        public SynchronizeStatesDriveV1(IDeviceBrick serviceOwner)
            : base(SERVICE_ID, serviceOwner)
        {
            DeviceBrick device = serviceOwner as DeviceBrick;
            if (device != null)
            {
                currentDevice = device;
            }
        }

        #endregion Constructor

        #region BeforeExecute

        /// <summary>
        /// Runs the base preparation, then resolves every attribute for the coming cycles. The base
        /// result is returned unchanged, and InitializaParameters runs whatever that result is.
        /// </summary>
        public override bool BeforeExecute()
        {
            bool beforeExecutionState = base.BeforeExecute();

            InitializaParameters();
            return beforeExecutionState;
        }

        #endregion BeforeExecute

        #region DoExecute

        /// <summary>
        /// Main implementation of the StatesSynchronizationDrive service.
        /// </summary>
        /// <param name="arguments">0 : Reset alarms flag.</param>
        /// <returns>status of synchro ok (true) or failed (false).</returns>
        protected override object[] DoExecute(params object[] arguments)
        {
            // Passed to the status request as its final argument; nothing in this method changes
            // it from zero.
            ushort skipCounter = 0;

            // Stays true unless the protocol is in timeout or the status request returns null. A
            // refused lock, a false success flag or malformed data all leave it true.
            object[] result = new object[] { true };

            // A timed-out protocol is reported as failure without trying to take the lock or
            // touching any attribute.
            if (protocolsManager.IsInTimeout())
            {
                result = new object[] { false };
            }
            else if (protocolsManager.LockProtocol())
            {
                // The lock is held for the whole cycle, including function gating and the
                // compatibility check. The finally block releases it even when a cast or a null
                // attribute throws inside.
                try
                {
                    // Arguments are object count, port, action id and skip counter. A usable reply
                    // is an array of UpdateReadRequestResultIndexes.Size elements: a success flag
                    // and a data array with the status word and velocity at the
                    // UpdateStatusResultIndex slots.
                    object[] updateStatusRequestResult = protocolsManager.ExecuteCommunicationService(UPDATE_STATUS_REQUEST_ID, new object[] { UPDATE_READ_OBJECT_COUNT, UPDATE_READ_PORT_ID, STATES_SYNCHRO_ACTION_ID, skipCounter });

                    if (updateStatusRequestResult == null)
                    {
                        result = new object[] { false };
                    }

                    // Everything inside this test runs whenever the reply has the expected length,
                    // even if its success flag is false or its data array is unusable; only the
                    // attribute updates further in depend on those. This includes the locked-mode
                    // refresh, function gating, the STO rule and the compatibility check.
                    if (updateStatusRequestResult != null && updateStatusRequestResult.Length == (int)UpdateReadRequestResultIndexes.Size)
                    {
                        // Get result
                        if ((bool)updateStatusRequestResult[(int)UpdateReadRequestResultIndexes.RequestResultIndex])
                        {
                            // Get data from protocol manager response
                            object[] dataResult = (object[])updateStatusRequestResult[(int)UpdateReadRequestResultIndexes.DataResultIndex];

                            // The status slot is unboxed as uint and the velocity slot as ushort,
                            // so the communication layer must box exactly those types or the casts
                            // throw inside the held lock.
                            if (dataResult != null && dataResult.Length == (int)UpdateStatusResultIndex.Size)
                            {
                                // Get status
                                uint newStatus = (uint)dataResult[(int)UpdateStatusResultIndex.Status];

                                // downloadInProgress is bound in InitializaParameters; while it is
                                // null, no batch read and no attribute update happen this cycle.
                                if (downloadInProgress != null)
                                {
                                    // Uses the download-status attribute object as the monitor, so
                                    // this read-and-update block cannot overlap with any other
                                    // code that locks the same instance.
                                    lock (downloadInProgress)
                                    {
                                        // Reads every parameter in addParamsList in one batch and
                                        // reuses the same variable. The reply is taken as a
                                        // success flag at index 0 and a name-to-ushort dictionary
                                        // at index 1.
                                        updateStatusRequestResult = ReadNonConsecutiveParametersValue(addParamsList, "StatusParamUpdate");

                                        if (updateStatusRequestResult != null && (bool)updateStatusRequestResult[0])
                                        {
                                            // Must be set before UpdateStatus and the Get helpers
                                            // run, because they index currentParamValues without a
                                            // null check. A null dictionary skips the whole
                                            // update.
                                            currentParamValues = (IDictionary<string, ushort>)updateStatusRequestResult[1];
                                            if (currentParamValues != null)
                                            {
                                                // Update boolean status
                                                UpdateStatus(newStatus);

                                                // HMIS is pushed only after UpdateStatus returns.
                                                // ToggleStateRunAllowed, called at the end of
                                                // UpdateStatus, therefore compares against the HMIS
                                                // text stored on the previous cycle.
                                                hmisValueAttrib.ChangeFrom(this, (short)GetHMISAttribute());

                                                // Marks that at least one full data cycle has
                                                // completed; the extra-data element must exist,
                                                // since the setter writes without a null check.
                                                SetSynchroServiceStartedAttribute(true);

                                                if (attributeValuesToChange.ContainsKey(MOTOR_RUNNING))
                                                {
                                                    // Pushed ahead of the other staged states so
                                                    // IsMotorRunning, read later in the gating, sees it.
                                                    // When UpdateStatus did not stage it, the previous
                                                    // motor running value stays in place.
                                                    ChangeAttributeValue(MOTOR_RUNNING, attributeValuesToChange[MOTOR_RUNNING]);
                                                }

                                                // Update read CF and multiconfig parameters
                                                UpdateStateParameterValues();

                                                // Update ATVLogic parameters
                                                UpdateATVLogicParam();

                                                //update safety and Multi Config values
                                                UpdateSafetyAndMultiConfigParam();

                                                // Update RRS parameters
                                                UpdateRRSParam();

                                                // Update Anti Jam Status parameters
                                                UpdateAntiJamStatusParam();

                                                // Update FRH parameter
                                                UpdateFRHParam();

                                                // Update CFPS parameter
                                                UpdateCFPSParam();

                                                // Update IL1R parameter
                                                UpdateIL1RParam();

                                                //Update SAF and SAR parameter
                                                UpdateSAF_SAR_Param();

                                                // Update EBHT parameter
                                                UpdateEBHTParam();

                                                // Update SLFV parameter
                                                UpdateSLFVParam();

                                                // Update OPR parameter
                                                UpdateOPRParam();

                                                // Update NPR parameter
                                                UpdateNPRParam();

                                                // Update RIN parameter
                                                UpdateRINParam();

                                                // Update AP25 parameter
                                                UpdateAP25Param();

                                                //Update speed value
                                                ushort velocity = (ushort)dataResult[(int)UpdateStatusResultIndex.Velocity];
                                                // Velocity goes through statusAttributes like the
                                                // bit states, so it is written only if the
                                                // DeviceStates configuration has a Velocity
                                                // parameter.
                                                ChangeAttributeValue(VELOCITY, velocity);
                                            }
                                        }
                                    }
                                }
                            }
                        }
                        #region UpdateFunctions
                        // Looked up fresh every cycle. GetConfiguration, GetParameter and
                        // GetAttribute are chained without null checks, so the DeviceProtection
                        // configuration and its ContinueInLockedMode attribute must exist.
                        continueLockedModeAtt = deviceModel.GetConfiguration("DeviceProtection").GetParameter("DeviceProtectionPrm").GetAttribute("ContinueInLockedMode");
                        isContinueLockedMode = continueLockedModeAtt.AsBoolean();

                        //Disable/Enable Autotune function
                        if (IsCommandConnected() == false ||
                            (IsStateRunning() == true ||
                            hmisValueAttrib.AsString().Equals(NST_PARAMETER_NAME) ||
                            hmisValueAttrib.AsString().Equals(FST_PARAMETER_NAME) ||
                            hmisValueAttrib.AsString().Equals(FLU_PARAMETER_NAME) ||
                            hmisValueAttrib.AsString().Equals("DCB") ||
                            hmisValueAttrib.AsString().Equals(STO_PARAMETER_NAME) ||
                            (IsCommandConnected() == false) && (isContinueLockedMode == true)))
                        {
                            // Autotune is disabled when the command connection is down, when the
                            // run state is set, or when the HMIS text is NST, FST, FLU, DCB or
                            // STO; otherwise it is enabled. Calling IsStateRunning here also loads
                            // the command-button attributes as a side effect.
                            currentDevice.functionManager.DisableFunctions(new string[] { "ATH2xxAutotune" });
                        }
                        else
                        {
                            currentDevice.functionManager.EnableFunctions(new string[] { "ATH2xxAutotune" });
                        }

                        //Disable/Enable Oscilloscope and configuration functions

                        if (IsStateRunning() || IsMotorRunning())
                        {
                            // While the run state or the motor running state is set, the
                            // configuration functions are always disabled. The oscilloscope is
                            // disabled with them only in continue-in-locked-mode.
                            if (isContinueLockedMode == true)
                            {
                                currentDevice.functionManager.DisableFunctions(new string[] { "Oscilloscope", "ATH2xxMultiConfIdFunction", "PersonalisationServiceId", "Factory Settings", "ATH2xxConfiguration", "MultiConfigurtionId", "ATH2xxProtection" });
                            }
                            else
                            {
                                currentDevice.functionManager.DisableFunctions(new string[] { "ATH2xxMultiConfIdFunction", "PersonalisationServiceId", "Factory Settings", "ATH2xxConfiguration", "MultiConfigurtionId", "ATH2xxProtection" });
                            }
                        }
                        else
                        {
                            // When nothing is running, locked mode keeps every listed function
                            // disabled. Only a stopped drive outside locked mode gets the whole
                            // list, oscilloscope included, enabled again.
                            if (isContinueLockedMode == true)
                            {
                                currentDevice.functionManager.DisableFunctions(new string[] { "Oscilloscope", "ATH2xxMultiConfIdFunction", "PersonalisationServiceId", "Factory Settings", "ATH2xxConfiguration", "MultiConfigurtionId", "ATH2xxProtection" });
                            }
                            else
                            {
                                currentDevice.functionManager.EnableFunctions(new string[] { "Oscilloscope", "ATH2xxMultiConfIdFunction", "PersonalisationServiceId", "Factory Settings", "ATH2xxConfiguration", "MultiConfigurtionId", "ATH2xxProtection" });
                            }
                        }
                        // STO forces run-not-allowed on every cycle, after the same cycle's
                        // ToggleStateRunAllowed. That method acts only when HMIS text changes, so
                        // it does not undo this until HMIS moves to another value.
                        if (hmisValueAttrib.AsString().Equals(STO_PARAMETER_NAME))
                        {
                            SetRunAllowedState(false);
                        }
                        #endregion
                        // The compatibility check runs only while the protocol is out of timeout,
                        // and under the lock already held by this method.
                        if (!protocolsManager.IsInTimeout())
                        {
                            // A new check is launched only while InconsistentMode equals the empty
                            // string. The second test rereads it, so a check that records a mode
                            // during this call shows the question box in the same cycle.
                            if (compatibilityMonitoring.InconsistentMode == "")
                            {
                                compatibilityMonitoring.LaunchCompatibilityCheck();
                            }
                            if (compatibilityMonitoring.InconsistentMode != "")
                            {
                                compatibilityMonitoring.ShowQuestionBox();
                            }
                        }
                    }
                }
                finally
                {
                    // Releases the lock taken above on every exit path from the try block,
                    // including exceptions.
                    protocolsManager.ReleaseProtocolLock();
                }
            }
            return result;
        }
        #endregion DoExecute

        #region EndExecute

        /// <summary>
        /// EndExecute
        /// </summary>
        public override void EndExecute()
        {
            // Empties the state map. A DoExecute run after this without a new BeforeExecute finds
            // no keys, so ChangeAttributeValue writes nothing until InitializaParameters rebuilds
            // the map.
            statusAttributes.Clear();
        }

        #endregion EndExecute

        #region VariablesToUpdate

        // Status Variables

        private Dictionary<string, IAttribute> statusAttributes;

        // Ps3 Parameters Manager Port
        private IATH2xxParametersManagerPort ps3PmPort = null;

        // Additional Attributes
        IList<IParameter> addParamsList;

        #endregion VariablesToUpdate

        #region PreDefindedParameters

        // RAM Configuration Name
        private const string RAM_CONFIGURATION_NAME = "RAM";

        /// <summary>
        /// Configuration holding the DownloadStatus parameter. Its value attribute becomes
        /// downloadInProgress, the lock object of DoExecute.
        /// </summary>
        private const string DOWNLOAD_CONFIGURATION_NAME = "ConfDownload";

        //Attribute Name MB Address 
        private const string MB_ADDRESS_ATTRIBUTE_NAME = "mbAddress";

        // Attribute Name Value
        private const string VALUE_ATTRIBUTE_NAME = "Value";

        //Attribute Name Displayed value
        private const string DISPLAYEDVALUE_ATTRIBUTE_NAME = "DisplayedValue";

        // Parameter Name of HMIS 
        private const string HMIS_PARAMETER_NAME = "HMIS";

        // Parameter Name of DP0 
        private const string DP0_PARAMETER_NAME = "DP0";

        // Parameter Name of TCC 
        private const string TCC_PARAMETER_NAME = "TCC";

        // Parameter Name of BEN
        private const string BEN_PARAMETER_NAME = "BEN";

        /// <summary>
        /// Reassigned on every cycle in DoExecute rather than cached, so a change of the device
        /// protection setting takes effect on the next poll.
        /// </summary>
        IAttribute continueLockedModeAtt;

        //Paramter Name of ADC
        private const string ADC_PARAMETER_NAME = "ADC";

        // Parameter Name of AP25 
        private const string AP25_PARAMETER_NAME = "AP25";

        // Parameter Name of ETA 
        private const string ETA_PARAMETER_NAME = "ETA";


        // Parameter Name of ETI 
        private const string ETI_PARAMETER_NAME = "ETI";


        // Parameter Name of FBST 
        private const string FBST_PARAMETER_NAME = "FBST";

        // Parameter Name of FBTF 
        private const string FBFT_PARAMETER_NAME = "FBFT";

        // Parameter Name of FBCD
        private const string FBCD_PARAMETER_NAME = "FBCD";

        // Parameter Name of FBRM
        private const string FBRM_PARAMETER_NAME = "FBRM";


        /// <summary>
        /// The NST, FST, TUN, FLU and FLO parameter fields exist so those values join the batch
        /// read. The logic reads their numbers back only through currentParamValues.
        /// </summary>
        private IParameter nstParameter;

        // Parameter Name of STOS
        private const string STOS_PARAMETER_NAME = "STOS";

        // Parameter Name of SLSS 
        private const string SLSS_PARAMETER_NAME = "SLSS";

        // Parameter Name of SS1S
        private const string SS1S_PARAMETER_NAME = "SS1S";


        // Parameter Name of SMSS 
        private const string SMSS_PARAMETER_NAME = "SMSS";

        // Parameter Name of GDLS 
        private const string GDLS_PARAMETER_NAME = "GDLS";

        // Parameter Name of STFR
        private const string STFR_PARAMETER_NAME = "STFR";
        private IParameter fstParameter;

        // Parameter Name of SFFE 
        private const string SFFE_PARAMETER_NAME = "SFFE";

        // Parameter Name of STO 
        private const string STO_PARAMETER_NAME = "STO";

        // Parameter Name of SAF1 
        private const string SAF1_PARAMETER_NAME = "SAF1";

        // Parameter Name of SAF2 
        private const string SAF2_PARAMETER_NAME = "SAF2";

        // Parameter Name of SF00 
        private const string SF00_PARAMETER_NAME = "SF00";

        // Parameter Name of SF01 
        private const string SF01_PARAMETER_NAME = "SF01";

        // Parameter Name of SF02 
        private const string SF02_PARAMETER_NAME = "SF02";

        // Parameter Name of SF03 
        private const string SF03_PARAMETER_NAME = "SF03";

        // Parameter Name of SF04
        private const string SF04_PARAMETER_NAME = "SF04";

        // Parameter Name of SF05 
        private const string SF05_PARAMETER_NAME = "SF05";

        // Parameter Name of SF06 
        private const string SF06_PARAMETER_NAME = "SF06";

        // Parameter Name of SF07 
        private const string SF07_PARAMETER_NAME = "SF07";

        // Parameter Name of SF08
        private const string SF08_PARAMETER_NAME = "SF08";

        // Parameter Name of SF09 
        private const string SF09_PARAMETER_NAME = "SF09";

        // Parameter Name of SF10 
        private const string SF10_PARAMETER_NAME = "SF10";

        // Parameter Name of SF11 
        private const string SF11_PARAMETER_NAME = "SF11";


        //Paramter Name of CHM
        private const string CHM_PARAMETER_NAME = "CHM";

        // Parameter Name of CNF1
        private const string CNF1_PARAMETER_NAME = "CNF1";

        // Parameter Name of CNF2
        private const string CNF2_PARAMETER_NAME = "CNF2";

        // Parameter Name of CNFS
        private const string CNFS_PARAMETER_NAME = "CNFS";

        // Parameter Name of FST
        private const string FST_PARAMETER_NAME = "FST";

        // Parameter Name of FLO
        private const string FLO_PARAMETER_NAME = "FLO";

        // Parameter Name of NST
        private const string NST_PARAMETER_NAME = "NST";

        // Parameter Name of TUN
        private const string TUN_PARAMETER_NAME = "TUN";

        // Parameter Name of FLU
        private const string FLU_PARAMETER_NAME = "FLU";

        private IParameter floParameter;
        private IParameter tunParameter;
        private IParameter fluParameter;

        // Parameter Name of IL1R
        private const string IL1R_PARAMETER_NAME = "IL1R";

        // Parameter Name of FRH
        private const string FRH_PARAMETER_NAME = "FRH";

        // Parameter Name of CFPS
        private const string CFPS_PARAMETER_NAME = "CFPS";

         // Parameter Name of UNT
        private const string UNT_PARAMETER_NAME = "UNT";

        // Parameter Name of RRS
        private const string RRS_PARAMETER_NAME = "RRS";

        // Parameter Name of JAMS
        private const string JAMS_PARAMETER_NAME = "JAMS";

        // Parameter Name of BRH
        private const string BRH_PARAMETER_NAME = "BRH";

        // Parameter Name of RIN
        private const string RIN_PARAMETER_NAME = "RIN";

        // Parameter Name of EBHT
        private const string EBHT_PARAMETER_NAME = "EBHT";

        // Parameter Name of SLFV
        private const string SLFV_PARAMETER_NAME = "SLFV";

        // Parameter Name of OPR
        private const string OPR_PARAMETER_NAME = "OPR";

        // Parameter Name of NPR
        private const string NPR_PARAMETER_NAME = "NPR";

        // Parameter Name of SAF 
        private const string SAF_PARAMETER_NAME = "SAF";

        // Parameter Name of SAR
        private const string SAR_PARAMETER_NAME = "SAR";

        // Parameter Name of DAF
        private const string DAF_PARAMETER_NAME = "DAF";

        // Parameter Name of DAR
        private const string DAR_PARAMETER_NAME = "DAR";

        // Parameter Name of MSTP
        private const string MSTP_PARAMETER_NAME = "MSTP";

        // Parameter Name of PRST
        private const string PRST_PARAMETER_NAME = "PRST";

        //Download status parameter
        private const string DOWNLOAD_STATUS_PARAMETER_NAME = "DownloadStatus";
        #endregion PreDefindedParameters

        #region Attributes

        // Attribute of ADC
        private IAttribute adcValueAttrib;

        // Attribute of HMIS
        private IAttribute hmisValueAttrib;
        
        // Attribute of AP25
        private IAttribute ap25ValueAttrib;

        // Attribute of TCC
        private IAttribute tccValueAttrib;

        // Attribute of BEN
        private IAttribute benValueAttrib;

        // Attribute DP0
        private IAttribute dp0ValueAttrib;

        // Attribute of ETA
        private IAttribute etaValueAttrib;

        // Attribute Address of ETA
        private IAttribute etaAddressAttrib;

        // Attribute of ETI
        private IAttribute etiValueAttrib;

        // Attribute Address of ETI
        private IAttribute etiAddressAttrib;

        // Attribute of the run command enabled state
        private IAttribute operationEnabled;

        // Attribute of FBST
        private IAttribute fbstValueAttrib;

        // Attribute of FBRM
        private IAttribute fbrmValueAttrib;

        // Attribute of FBTF
        private IAttribute fbftValueAttrib;

        // Attribute of FBCD
        private IAttribute fbcdValueAttrib;

        // Attribute of STOS
        private IAttribute stosValueAttrib;

        // Attribute of SLSS
        private IAttribute slssValueAttrib;

        // Attribute of SS1S
        private IAttribute ss1sValueAttrib;

        // Attribute of SMSS
        private IAttribute smssValueAttrib;

        // Attribute of GDLS
        private IAttribute gdlsValueAttrib;

        // Attribute of STFR
        private IAttribute stfrValueAttrib;

        // Attribute of SFFE
        private IAttribute sffeValueAttrib;

        // Attribute of SAF1
        private IAttribute saf1ValueAttrib;

        // Attribute of SAF2
        private IAttribute saf2ValueAttrib;

        // Attribute of SF00
        private IAttribute sf00ValueAttrib;

        // Attribute of SF01
        private IAttribute sf01ValueAttrib;

        // Attribute of SF02
        private IAttribute sf02ValueAttrib;

        // Attribute of SF03
        private IAttribute sf03ValueAttrib;

        // Attribute of SF04
        private IAttribute sf04ValueAttrib;

        // Attribute of SF05
        private IAttribute sf05ValueAttrib;

        // Attribute of SF06
        private IAttribute sf06ValueAttrib;

        // Attribute of SF07
        private IAttribute sf07ValueAttrib;

        // Attribute of SF08
        private IAttribute sf08ValueAttrib;

        // Attribute of SF09
        private IAttribute sf09ValueAttrib;

        // Attribute of SF10
        private IAttribute sf10ValueAttrib;

        // Attribute of SF11
        private IAttribute sf11ValueAttrib;

        // Attribute of CNFS
        private IAttribute cnfsValueAttrib;

        // Attribute of CNF1
        private IAttribute cnf1ValueAttrib;

        // Attribute of CNF2
        private IAttribute cnf2ValueAttrib;

        // Attribute of CHM
        private IAttribute chmValueAttrib;

        // Attribute of IL1R
        private IAttribute il1rValueAttrib;

        // Attribute of FRH
        private IAttribute frhValueAttrib;

        // Attribute of CFPS
        private IAttribute cfpsValueAttrib;

        // Attribute of the local stop state
        private IAttribute localStopAttrib;

        // Attribute of the forced local state
        private IAttribute forcedLocalAttrib;
        /// <summary>
        /// Serves as the monitor object in DoExecute. It stays null before InitializaParameters,
        /// and DoExecute skips all updates while it is null.
        /// </summary>
        private IAttribute downloadInProgress = null;

        // Attribute of the FaultState state
        private IAttribute faultStateAttrib;
        /// <summary>
        /// Environment FaultDetection CurrentFault value. UpdateStatus writes the DP0 text into it
        /// while the fault state is set and the NOF text otherwise.
        /// </summary>
        private IAttribute faultDisplayAttrib;

        // Attribute of local forcing state.
        private IAttribute stateLocalForcingActiveAtt;

        // Attribute of Fast Stop. 
        private IAttribute notReadyForGatingRequest_FastStopAtt;

        // Attribute of Unit state
        private IAttribute untValueAttrib;

        // Attribute Address of UNT
        private IAttribute untAddressAttrib;

        // Attribute of RRS
        private IAttribute rrsValueAttrib;

        // Attribute of JAMS
        private IAttribute jamsValueAttrib;

        // Attribute of RIN
        private IAttribute rinValueAttrib;

        // Attribute of EBHT
        private IAttribute ebhtValueAttrib;

        // Attribute of SLFV
        private IAttribute slfvValueAttrib;

        // Attribute of OPR
        private IAttribute oprValueAttrib;

        // Attribute of NPR
        private IAttribute nprValueAttrib;

        // Attribute of SAF 
        private IAttribute safValueAttrib;

        // Attribute of SAR
        private IAttribute sarValueAttrib;

        // Attribute of DAF
        private IAttribute dafValueAttrib;

        // Attribute of DAR
        private IAttribute darValueAttrib;

        // Attribute of MSTP
        private IAttribute mstpValueAttrib;

        // Attribute of PRST
        private IAttribute prstValueAttrib;
        #endregion Attributes

        #region Variables

        // Name of the device states configuration
        private const string DEVICE_STATES_CONFIG = "DeviceStates";
        /// <summary>
        /// Resolved into commandStatesConfig by InitializaParameters. SetRunAllowedState
        /// dereferences that field, so it must not be called before initialization.
        /// </summary>
        private const string COMMAND_STATES_CONFIG = "ATVCommandState";

        // State attributes value from last update for change booking
        private readonly string[] DEVICE_STATES = new string[] {
                                                 // DeviceStates values
                                                 MEMO_IN_PROGRESS, HIGH_POWER_SUPPLY, MOTOR_RUNNING, CURRENT_INJECTION, RUNNING_FORWARD,IN_FAULT, 
                                                 FAULT_DETAILS, FAULT_RESET_ALLOWED,DEVICE_CONTROLED_BY_ANOTHER_PS3,DEVICE_CONTROLED_BY_PS3,
                                                 LOCAL_MODE_FORCED, READY_FOR_GATING_REQUEST, DISABLE_VOLTA, DC_STOP,FAST_STOP, POWER_REMOVAL,
                                                 VELOCITY

                                              };

        /// <summary>
        /// RAM configuration of the device model, the source of every value attribute and mbAddress
        /// bound in InitializaParameters.
        /// </summary>
        private IConfiguration ramConfiguration;
        private IConfiguration DownloadStatusConfiguration;
        private IConfiguration deviceStatesConfig;
        private IConfiguration commandStatesConfig;

        private const short SKIP_COUNTER_MAX = 1;
        
        //Retain attribute values to change during data exchange with device.Using this list as alternative to passing more and more parameter to the functions.
        IDictionary<string, ushort> currentParamValues;
        /// <summary>
        /// Last FLU text for which the command panel states were rewritten. It starts at FNO while
        /// GetFLUAttribute defaults to FNC, so a missing FLU value already counts as a change on
        /// the first TUN-NO cycle.
        /// </summary>
        private string prevFLUAttribute = ParameterEnums.FLU_PARAMETER_VALUES.FNO.ToString();
        /// <summary>
        /// Last HMIS text ToggleStateRunAllowed acted on; the run-allowed state is rewritten only
        /// when the current text differs from it.
        /// </summary>
        private string prevHMISAttributeValue = "";
        /// <summary>
        /// Set from the ETA stop bit during the local stop calculation, and cleared once
        /// localStopAttrib has been written. It therefore does not carry into the next cycle unless
        /// localStopAttrib is missing.
        /// </summary>
        private bool isHMIStopKeyPressed = false;
        /// <summary>
        /// Staging map rebuilt on each UpdateStatus call. Keys are DEVICE_STATES names; values are
        /// booleans except FAULT_DETAILS, which holds a uint.
        /// </summary>
        private IDictionary<string, Object> attributeValuesToChange;
        /// <summary>
        /// Recreated on each BeforeExecute with this service's id, so state held by a previous
        /// monitor instance is dropped.
        /// </summary>
        private CompatibilityMonitoring compatibilityMonitoring;
        #endregion Variables

        #region Methods

        #region GetBoolean

        /// <summary>
        /// Method to compensate the lack of boolean support for state attributes
        /// </summary>
        /// <param name="mask">Mask used to mask desired boolean were true is yielded.</param>
        /// <param name="value">Integer value holding the boolean to extract.</param>
        /// <returns></returns>
        private Boolean GetBoolean(uint mask, uint value)
        {
            // True when any bit of mask is set in value. For example, mask 0x4 with value 0x6
            // gives true, and with value 0x3 gives false.
            if ((value & mask) != 0)
            {
                return true;
            }
            else
            {
                return false;
            }
        }
        #endregion

        #region Change Attribute
        /// <summary>
        /// Change the state attributes values from the bit values of the state register read from the device
        /// </summary>
        /// <param name="attributeId">Attribute to change.</param>
        /// <param name="value">new boolean value of the attribute.</param>
        private void ChangeAttributeValue(string attributeId, object value)
        {
            // Names missing from statusAttributes are ignored. This covers DEVICE_STATES entries
            // whose parameter was not found, and every call made after EndExecute has cleared the
            // map.
            if (statusAttributes.ContainsKey(attributeId))
            {
                // Change the attribute value
                statusAttributes[attributeId].ChangeFrom(this, value);
            }
        }
        #endregion

        #region ToggleStateRunAllowed
        
        /// <summary>
        /// Called at the end of UpdateStatus. It keeps the run-allowed command state consistent
        /// with the HMIS stop-related modes.
        /// </summary>
        private void ToggleStateRunAllowed()
        {
            // Acts only on a change of HMIS text. A later explicit SetRunAllowedState, such as the
            // STO rule in DoExecute, is therefore not overwritten until HMIS changes again.
            if (prevHMISAttributeValue != hmisValueAttrib.AsString())
            {
                // NST, FST, FLU and NLP disable run; every other HMIS text enables it. For
                // example, a change from ACC to FST writes false once, and a later FST to RDY
                // writes true.
                if (hmisValueAttrib.AsString() == ParameterEnums.HMIS_PARAMETER_VALUES.NST.ToString() ||
                    hmisValueAttrib.AsString() == ParameterEnums.HMIS_PARAMETER_VALUES.FST.ToString() ||
                    hmisValueAttrib.AsString() == ParameterEnums.HMIS_PARAMETER_VALUES.FLU.ToString() || 
                    hmisValueAttrib.AsString() == "NLP")
                {
                    SetRunAllowedState(false);
                }
                else
                {
                    SetRunAllowedState(true);
                }
                prevHMISAttributeValue = hmisValueAttrib.AsString();
            }
        }
        #endregion
              
        #region ConvertToInt

        /// <summary>
        /// Convert a two bytes value to an Int value, first byte being the high byte
        /// </summary>
        public int ConvertToInt(byte[] inTwoBytePassword)
        {
            // The first array element becomes the high byte: {0x01, 0x02} gives 0x0102, which is
            // 258. The array must hold at least two elements or indexing throws.
            byte lsb = inTwoBytePassword[0];
            int msb = inTwoBytePassword[1];

            return ((lsb << 8) + msb);
        }
        #endregion

        /// <summary>
        /// Get the GDT state from ETA value
        /// </summary>
        /// <returns></returns>
        private Boolean GetETAValue()
        {
            Boolean result = false;
            object[] updateStatusRequestResult = null;

            updateStatusRequestResult = protocolsManager.ExecuteCommunicationService(
                                                                            OBJECT_READ_REQUEST_ID,
                                                                            new object[] {DRIVE_ETA_ADDRESS, UPDATE_READ_DESTINATION_ADDRESS, DRIVE_ETI_ADDRESS_SIZE,
                                                                                                UPDATE_READ_OBJECT_COUNT, UPDATE_READ_PORT_ID,UPDATE_READ_ACTION_ID});
            if (updateStatusRequestResult != null && updateStatusRequestResult.Length != 0)
            {
                //Get result
                if ((bool)updateStatusRequestResult[(int)ObjectsReadRequestResultIndexes.RequestResultIndex])
                {
                    byte[] data = (byte[])updateStatusRequestResult[(int)ObjectsReadRequestResultIndexes.DataResultIndex];
                    UInt16 dataValue = (UInt16)ConvertToInt(data);
                    result = GetBoolean('\x0004', dataValue);
                }
            }
            return result;
        }


        private UInt16 GetUNTValue()
        {
            
            // Returns zero when the reply is null, empty or flagged as failed. Otherwise it
            // returns the two data bytes combined by ConvertToInt; for example, {0x00, 0x03} gives
            // 3.
            UInt16 unitstatus = 0;
            object[] updateStatusRequestResult = null;

            updateStatusRequestResult = protocolsManager.ExecuteCommunicationService(
                                                                           OBJECT_READ_REQUEST_ID,
                                                                           new object[] {DRIVE_UNT_ADDRESS, UPDATE_READ_DESTINATION_ADDRESS, DRIVE_ETI_ADDRESS_SIZE,
                                                                                                UPDATE_READ_OBJECT_COUNT, UPDATE_READ_PORT_ID,UPDATE_READ_ACTION_ID});
            // The reply follows ObjectsReadRequestResultIndexes: a success flag first, then the
            // raw byte array at the data index.
            if (updateStatusRequestResult != null && updateStatusRequestResult.Length != 0)
            {
                if ((bool)updateStatusRequestResult[(int)ObjectsReadRequestResultIndexes.RequestResultIndex])
                {
                    byte[] data = (byte[])updateStatusRequestResult[(int)ObjectsReadRequestResultIndexes.DataResultIndex];
                    unitstatus = (UInt16)ConvertToInt(data);
                }
            }
            return unitstatus;
        }

        #endregion Methods

        private void frhValueAttrib_ValueChanged(object sender, IAttribute attribute)
        {
        }

        #region WarningCheck

        private bool ConsistencyWarningBeenIgnored()
        {
            if (isWarningIgnoredAtt == null)
            {
                IAttribute elem = systemDeviceBrick?.ExtraDataParametersManager?.GetElement(IS_WARNING_IGNORED_PATH) as IAttribute;
                if (elem != null)
                {
                    isWarningIgnoredAtt = elem;
                }
                else
                {
                    return false;
                }
            }
            return isWarningIgnoredAtt?.AsBoolean() ?? false;
        }

        #endregion

        #region SynchroServiceStarted

        /// <summary>
        /// Sets the state telling that the synchronization service has started
        /// </summary>
        /// <param name="state">New state value.</param>
        private void SetSynchroServiceStartedAttribute(bool state)
        {
            // Caches the attribute after the first successful lookup. The write below is
            // unconditional, so the element must exist in the extra-data model.
            if (synchroServiceStartedAtt == null)
            {
                IAttribute elem = systemDeviceBrick.ExtraDataParametersManager.GetElement(SYNCHRO_SERVICE_STARTED) as IAttribute;
                if (elem != null)
                {
                    synchroServiceStartedAtt = elem;
                }
            }
            synchroServiceStartedAtt.ChangeFrom(this, state);
        }

        #endregion

        #region StateRunningCheck

        /// <summary>
        /// To verify run state to disable oscilloscope and multi config functions
        /// </summary>
        /// <returns></returns>
        private bool IsStateRunning()
        {
            // Besides returning the running state, this is the only place the command reverse,
            // forward and run attributes get loaded. The SAF/SAR writes in UpdateStatus depend on
            // it having run at least once.
            if (stateRunningAtt == null)
            {
                IAttribute elem = systemDeviceBrick.ExtraDataParametersManager.GetElement(STATE_RUNNING) as IAttribute;
                if (elem != null)
                {
                    stateRunningAtt = elem;
                }
            }


            if (commandReverseAtt == null)
            {
                IAttribute elem = systemDeviceBrick.ExtraDataParametersManager.GetElement(COMMAND_REVERSE) as IAttribute;
                if (elem != null)
                {
                    commandReverseAtt = elem;
                }
            }
            if (commandForwardAtt == null)
            {
                IAttribute elem = systemDeviceBrick.ExtraDataParametersManager.GetElement(COMMAND_FORWARD) as IAttribute;
                if (elem != null)
                {
                    commandForwardAtt = elem;
                }
            }
            if (commandRunAtt == null)
            {
                IAttribute elem = systemDeviceBrick.ExtraDataParametersManager.GetElement(COMMAND_RUN) as IAttribute;
                if (elem != null)
                {
                    commandRunAtt = elem;
                }
            }



            // Dereferenced without a null check, unlike IsMotorRunning and IsCommandConnected,
            // which fall back to false when their element is missing.
            return stateRunningAtt.AsBoolean();
        }



        #endregion

        #region MotorRunningCheck

        /// <summary>
        /// To verify run state to disable oscilloscope and multi config functions
        /// </summary>
        /// <returns></returns>
        private bool IsMotorRunning()
        {
            // Returns false while the element cannot be found, and retries the lookup on the next
            // call.
            if (motorRunningAtt == null)
            {
                IAttribute elem = systemDeviceBrick?.ExtraDataParametersManager?.GetElement(MOTOR_RUNNING_STATE) as IAttribute;
                if (elem != null)
                {
                    motorRunningAtt = elem;
                }
                else
                {
                    return false;
                }
            }


            return motorRunningAtt?.AsBoolean() ?? false;
        }

        #endregion

        #region Command Connection Check

        /// <summary>
        /// To verify command connection only if the commmand connection is established CF and multiconfig paramters should be syncrhonized , not otherwise.
        /// </summary>
        /// <returns></returns>
        private bool IsCommandConnected()
        {
            // Same lazy pattern; called several times per cycle, so after the first successful
            // lookup each call is only an attribute read.
            if (stateConnectedAtt == null)
            {
                IAttribute elem = systemDeviceBrick?.ExtraDataParametersManager?.GetElement(STATE_CONNECTED) as IAttribute;
                if (elem != null)
                {
                    stateConnectedAtt = elem;
                }
                else
                {
                    return false;
                }
            }

            return stateConnectedAtt?.AsBoolean() ?? false;
        }

        #endregion

        #region SetRunningState

        ///<summary>
        ///The condition RunAllowed = True is not sufficient anymore, as it does not encompass the condition to stop motor.
        ///Thus, stop command should be inhibited when drive hasn't yet 
        ///loaded results of operations (STW,UDT...) or is reloading config
        ///<summary>
        private void SetRunningState()
        {
            // Writes false to the run-command-enabled state. It is called only from
            // SetCommandPanelStatesOnFlux, and only when the running state is set.
            if (stateRunCommandEnabledAtt == null)
            {
                IAttribute elem = systemDeviceBrick.ExtraDataParametersManager.GetElement(STATE_RUNCOMMAND_ENABLED) as IAttribute;
                if (elem != null)
                {
                    stateRunCommandEnabledAtt = elem;
                }
            }
            if (stateRunCommandEnabledAtt != null)
            {
                stateRunCommandEnabledAtt.ChangeFrom(this, false);
            }
        }

        #endregion

        #region StateAttributes

        /// <summary>
        /// Change the state attributes value regarding requirements exceptions
        /// </summary>
        /// <param name="state"></param>
        private void SetCommandPanelStatesOnFlux(bool state)
        {
            // Run allowed is written first on every call. Forward, reset and value allowed follow
            // in that order, and a failed lookup on one of them returns early, leaving the later
            // ones and the running check untouched.
            SetRunAllowedState(state);

            if (stateForwardAllowedAtt == null)
            {
                IAttribute elem = systemDeviceBrick?.ExtraDataParametersManager?.GetElement(STATE_FORWARD_ALLOWED) as IAttribute;
                if (elem != null)
                {
                    stateForwardAllowedAtt = elem;
                }
                else
                {
                    return;
                }
            }
            stateForwardAllowedAtt.ChangeFrom(this, state);

            if (stateResetAllowedAtt == null)
            {
                IAttribute elem = systemDeviceBrick?.ExtraDataParametersManager?.GetElement(STATE_RESET_ALLOWED) as IAttribute;
                if (elem != null)
                {
                    stateResetAllowedAtt = elem;
                }
                else
                {
                    return;
                }
            }
            stateResetAllowedAtt.ChangeFrom(this, state);

            if (stateValueAllowedAtt == null)
            {
                IAttribute elem = systemDeviceBrick?.ExtraDataParametersManager?.GetElement(STATE_VALUE_ALLOWED) as IAttribute;
                if (elem != null)
                {
                    stateValueAllowedAtt = elem;
                }
                else
                {
                    return;
                }
            }
            stateValueAllowedAtt.ChangeFrom(this, state);

            // Only when the running state is set is the run-command-enabled state forced to false
            // here.
            if (IsStateRunning())
            {
                SetRunningState();
            }
        }
        private void SetRunAllowedState(bool state)
        {
            if (stateRunAllowedAtt == null)
            {
                // Looks up through commandStatesConfig rather than the extra-data path.
                // GetParameter is dereferenced directly, so State_RunAllowed must exist in the
                // command state configuration.
                IAttribute elem = commandStatesConfig.GetParameter(STATE_RUN_ALLOWED_PARAM).GetAttribute(COMMAND_STATE_ATTRIB);
                if (elem != null)
                {
                    stateRunAllowedAtt = elem;
                }
            }
            // A failed lookup makes the write a no-op, and the lookup is retried on the next call.
            stateRunAllowedAtt?.ChangeFrom(this, state);
        }
        #endregion

        #region UpdateStatus
        /// <summary>
        /// Change Status 
        /// </summary>
        /// <returns></returns>
        private void UpdateStatus(uint newStatus)
        {
            // Clearing first keeps Add from throwing on keys left by the previous cycle, since
            // each state name is added at most once per call.
            attributeValuesToChange.Clear();
            // Flags are read in the order below by shifting the mask one bit left at a time,
            // starting from the MemoryInProgress bit. FAULT_DETAILS is the one multi-bit field and
            // is masked separately.
            uint mask = (uint)DriveStates.MemoryInProgress;
            Boolean value = GetBoolean(mask, newStatus);
            attributeValuesToChange.Add(MEMO_IN_PROGRESS, value);

            mask <<= 1;
            value = GetBoolean(mask, newStatus);
            attributeValuesToChange.Add(HIGH_POWER_SUPPLY, value);

            mask <<= 1;
            // Motor running is the hardware bit or an FBST value of 3 or 4, and a missing FBST
            // counts as 0. For example, a clear bit with FBST 3 gives true, and a clear bit with
            // FBST 2 gives false.
            bool motorRunningState = GetBoolean(mask, newStatus);
            short refresult;
            if (currentParamValues.ContainsKey(FBST_PARAMETER_NAME))
            {
                refresult = (short)currentParamValues[FBST_PARAMETER_NAME];
            }
            else
            {
                refresult = 0;
            }
            Boolean motorrunningchange = (refresult == 3) || (refresult == 4);
            value = motorRunningState || motorrunningchange;
            bool motorRunningValue = value;
            
            mask <<= 1;
            value = GetBoolean(mask, newStatus);
            bool currentInjValue = value;
            uint etaStatus;
            if (!currentParamValues.ContainsKey(ETA_PARAMETER_NAME))
            {
                etaStatus = 0;    
            }
            else
            {
                etaStatus = currentParamValues[ETA_PARAMETER_NAME];
            }
            ushort etaValue = (ushort)etaStatus;
            // ETA defaults to 0 when absent and is rendered as a 16-character binary string for
            // IsStoppedFromGDT; for example, 0x4004 becomes 0100000000000100.
            string multiByteValue = Convert.ToString(etaValue, 2).PadLeft(16, '0');


            // This block, including motor running, current injection, run-command-enabled and
            // SAF/SAR handling, runs only when TUN reads NO, which is also the default when TUN
            // was not read.
            if (GetTUNAttribute().Equals(ParameterEnums.TUN_PARAMETER_VALUES.NO))
            {
                // Captured before the HMIS test so both branches compare the same FLU text against
                // prevFLUAttribute.
                string currentFLUAttribute = GetFLUAttribute().ToString();

                //FLU special cases - STO exception. If the drive is in either ER1 or ER3 then FLU forcing should be enforced.
                // So no need for alarm acknowledgement(with STO command) , we can bypass resetting the STO to use FLU.
                if (GetHMISAttribute().Equals(ParameterEnums.HMIS_PARAMETER_VALUES.FLU))
                {
                    // Under HMIS FLU the command panel is disabled once per change of FLU text,
                    // not on every cycle. prevFLUAttribute is shared with the other branch, so a
                    // change consumed here is not seen again there.
                    if (!prevFLUAttribute.Equals(currentFLUAttribute))
                    {
                        SetCommandPanelStatesOnFlux(false);
                        prevFLUAttribute = currentFLUAttribute;
                    }
                    mask <<= 1;
                    //In state RUN_EX, drive doesn't accept any command
                }
                else
                {
                    // Outside HMIS FLU the panel is re-enabled on a FLU text change only. A change
                    // of HMIS alone, without a new FLU value, does not trigger it.
                    if (!prevFLUAttribute.Equals(currentFLUAttribute))
                    {
                        SetCommandPanelStatesOnFlux(true);
                        prevFLUAttribute = currentFLUAttribute;
                    }

                    // Running State boolean calculation
                    bool mbState = (etaValue & (0x0000000000000004)) != 0;

                    // Attribute Writing communication might not be sync.As unserialized thread calling "ChangeFrom" method Using this attribute is problematic as it affects other items
                    operationEnabled.ChangeFrom(this, 
                                                mbState ||
                                               (GetHMISAttribute() == ParameterEnums.HMIS_PARAMETER_VALUES.ACC) ||
                                               ((GetHMISAttribute() == ParameterEnums.HMIS_PARAMETER_VALUES.DEC) && (!currentInjValue)));

                    //Setting Running state to true allows SAF and SAR commands be sent to drive.Not having running true causes the issues. 
                    //No other parameters(other than FBStatus) indicate that the drive is working in response to SAF/SAR
                    if (safValueAttrib != null && sarValueAttrib != null && IsCommandConnected())
                    {
                        // When both SAF and SAR are set to "NO", no forcing is applied.
                        if (!safValueAttrib.AsString().Equals(ParameterEnums.PSLIN_PARAMETER_VALUES.NO.ToString()) || 
                            !sarValueAttrib.AsString().Equals(ParameterEnums.PSLIN_PARAMETER_VALUES.NO.ToString()))
                        {
                            // only works for LI_ level inputs logical inputs not for DI,DQ or PID level which would require a special open collector settings.
                            bool isSAFActive = IsLIActive(SAF_PARAMETER_NAME, false);
                            // Both inputs are read active-high from IL1R, with lowBit false. SAF
                            // is checked first, so when both are active only the SAF path runs.
                            bool isSARActive = IsLIActive(SAR_PARAMETER_NAME, false);

                            // An active SAF input sets the reverse command and the running state.
                            // The running value repeats the run-command-enabled rule computed
                            // above: ETA bit 2 (mask 0x4), or HMIS ACC, or HMIS DEC without
                            // current injection. For example, ETA 0x0000 with HMIS DEC and no
                            // injection gives true.
                            if (isSAFActive)
                            {
                                if (commandReverseAtt != null)
                                {
                                    commandReverseAtt.ChangeFrom(this, true);
                                }
                                if (stateRunningAtt != null)
                                {
                                    stateRunningAtt.ChangeFrom(this, mbState ||
                                                                   (GetHMISAttribute() == ParameterEnums.HMIS_PARAMETER_VALUES.ACC) ||
                                                                   ((GetHMISAttribute() == ParameterEnums.HMIS_PARAMETER_VALUES.DEC) && (!currentInjValue)));
                                }
                            }
                            else if (isSARActive)
                            {
                                // An active SAR input sets the forward command and the same
                                // running value. Neither path writes false, so these commands stay
                                // set until other code changes them.
                                if (commandForwardAtt != null)
                                {
                                    commandForwardAtt.ChangeFrom(this, true);
                                }
                                if (stateRunningAtt != null)
                                {
                                    stateRunningAtt.ChangeFrom(this, mbState ||
                                                                   (GetHMISAttribute() == ParameterEnums.HMIS_PARAMETER_VALUES.ACC) ||
                                                                   ((GetHMISAttribute() == ParameterEnums.HMIS_PARAMETER_VALUES.DEC) && (!currentInjValue)));
                                }
                            }
                        }
                    }



                    // Motor running and current injection are staged only on this path, which is
                    // why DoExecute tests for the MOTOR_RUNNING key before pushing it.
                    mask <<= 1;
                    attributeValuesToChange.Add(MOTOR_RUNNING, motorRunningValue);

                    attributeValuesToChange.Add(CURRENT_INJECTION, currentInjValue);
                }


            }

            // Motor Direction calculation
            value = GetBoolean(mask, newStatus);
            // The direction bit is inverted before staging, so a set bit stages RUNNING_FORWARD as
            // false.
            value = !value;
            attributeValuesToChange.Add(RUNNING_FORWARD, value);


            // InFault calculation
            mask <<= 1;
            value = GetBoolean(mask, newStatus);
            attributeValuesToChange.Add(IN_FAULT, value);

            // Fault Details calculation
            bool commandAllowed = true;
            mask <<= 1;
            // Masks the FaultDetails field and shifts it down by five, so the staged value is the
            // field's number rather than a flag. The single-bit mask keeps advancing on its own
            // for the reset flag below.
            uint faultDetails = ((uint)DriveStates.FaultDetails & newStatus) >> 5;
            attributeValuesToChange.Add(FAULT_DETAILS, faultDetails);

            // Fault Reset Details calculation
            value = GetBoolean(mask, newStatus);
            attributeValuesToChange.Add(FAULT_RESET_ALLOWED, value);

            // Device Controlled By Another PS3 calculation
            mask <<= 1;
            value = GetBoolean(mask, newStatus);
            attributeValuesToChange.Add(DEVICE_CONTROLED_BY_ANOTHER_PS3, value);
            // commandAllowed ends as: not controlled by another PS3, not controlled by PS3, and
            // local mode forced. For example, bits 0, 0, 1 give true, and bits 0, 1, 1 give false.
            commandAllowed = !value;

            // Device Controlled By Ps3 calculation
            mask <<= 1;
            value = GetBoolean(mask, newStatus);
            attributeValuesToChange.Add(DEVICE_CONTROLED_BY_PS3, value);
            commandAllowed = commandAllowed && !value;

            // Local Mode Forced calculation
            mask <<= 1;
            value = GetBoolean(mask, newStatus);
            attributeValuesToChange.Add(LOCAL_MODE_FORCED, value);
            commandAllowed = commandAllowed && value;

            if (forcedLocalAttrib != null)
            {

                // Forced-local is set true only while the command connection is up. A not-allowed
                // result clears it regardless of connection, and allowed-but-disconnected leaves
                // the previous value.
                if (commandAllowed == true)
                {

                    if (IsCommandConnected())
                    {
                        forcedLocalAttrib.ChangeFrom(this, commandAllowed);
                    }
                }
                else 
                {
                    forcedLocalAttrib.ChangeFrom(this, false);
                } 
            }

            // ready for gating calculation
            mask <<= 1;
            value = GetBoolean(mask, newStatus);

            attributeValuesToChange.Add(READY_FOR_GATING_REQUEST, value);

            // Kept for the local stop result below, which is published only together with this
            // ready-for-gating bit.
            bool hasDriveEnabled = value;

            // local stop calculation
            bool localStop;


            // When connected, local stop starts as true and is narrowed by the tests below; when
            // disconnected, it is false.
            if (IsCommandConnected())
            {
                localStop = true;

                // Under HMIS STO the starting value true stands and none of the input tests run.
                if (GetHMISAttribute() != ParameterEnums.HMIS_PARAMETER_VALUES.STO)
                {
                    // ETA bit 14 set counts as a stop from that side and keeps localStop true for
                    // this cycle, along with any stop already recorded in isHMIStopKeyPressed.
                    Boolean isStoppedFromGDT = IsStoppedFromGDT(multiByteValue);
                    // For startup
                    isHMIStopKeyPressed = isHMIStopKeyPressed || isStoppedFromGDT;

                    if (!isHMIStopKeyPressed)
                    {
                        //STOC3 and TCCC3 bypassing because drive is not in stop state.
                        if (GetTCCValue() != ParameterEnums.TCC_PARAMETER_VALUES.C3 || GetHMISAttribute() != ParameterEnums.HMIS_PARAMETER_VALUES.NST)
                        {
                            // Reaching this test means TCC is not C3 or HMIS is not NST. localStop
                            // stays true only when NST is assigned, HMIS is NST and the NST input
                            // reads active-low; otherwise the fast-stop test decides.
                            if (GetNSTValue() == ParameterEnums.PSLIN_PARAMETER_VALUES.NO
                                || GetHMISAttribute() != ParameterEnums.HMIS_PARAMETER_VALUES.NST || !IsLIActive(NST_PARAMETER_NAME, true))
                            {
                                // Fast stop applies when FST is assigned and either HMIS is FST or
                                // the fast-stop device state from an earlier push is set. Local
                                // stop then follows the FST input read active-low; otherwise it
                                // becomes false.
                                if (GetFSTValue() != ParameterEnums.PSLIN_PARAMETER_VALUES.NO &&
                                    (GetHMISAttribute() == ParameterEnums.HMIS_PARAMETER_VALUES.FST || IsDeviceStateFastStopSet()))
                                {
                                    localStop = IsLIActive(FST_PARAMETER_NAME, true);
                                }
                                else
                                {
                                    localStop = false;
                                }
                            }
                        }
                    }
                }
            }
            else
            {
                localStop = false;
            }

            // For example, ready for gating true with localStop true publishes a local stop;
            // either one false clears it.
            bool isStop = (hasDriveEnabled && localStop);
            if (localStopAttrib != null)
            {
                localStopAttrib.ChangeFrom(this, isStop);
                // Reset only together with the write, so a stop seen this cycle does not leak into
                // the next one.
                isHMIStopKeyPressed = false;
            }


            // disable volta calculation
            mask <<= 1;
            value = GetBoolean(mask, newStatus);
            attributeValuesToChange.Add(DISABLE_VOLTA, value);

            // dC stop calculation
            mask <<= 1;
            value = GetBoolean(mask, newStatus);
            attributeValuesToChange.Add(DC_STOP, value);

            // fast stop calculation
            mask <<= 1;
            value = GetBoolean(mask, newStatus);
            attributeValuesToChange.Add(FAST_STOP, value);

            // power removal calculation
            mask <<= 1;
            value = GetBoolean(mask, newStatus);
            attributeValuesToChange.Add(POWER_REMOVAL, value);

            // DP0 is written and IN_FAULT is pushed here, before the fault display below reads
            // faultStateAttrib. That attribute is the same DeviceStates value, so the display
            // follows this cycle's fault bit.
            if (currentParamValues != null && dp0ValueAttrib != null && attributeValuesToChange != null)
            {
                if (currentParamValues.ContainsKey(DP0_PARAMETER_NAME))
                {
                    dp0ValueAttrib.ChangeFrom(this, currentParamValues[DP0_PARAMETER_NAME]);
                }
                if (attributeValuesToChange.ContainsKey(IN_FAULT))
                {
                    ChangeAttributeValue(IN_FAULT, attributeValuesToChange[IN_FAULT]);
                }
            }

            // Both faultStateAttrib and faultDisplayAttrib are dereferenced directly, so
            // InitializaParameters must have bound them.
            if (faultStateAttrib.AsBoolean())
            {
                faultDisplayAttrib.ChangeFrom(this, dp0ValueAttrib.AsString());
            }

            else
            {
                faultDisplayAttrib.ChangeFrom(this, ParameterEnums.DP0_PARAMETER_VALUES.NOF.ToString());
            }

            // UNT is fetched with its own object read on every call, inside the protocol lock
            // already held by DoExecute, and falls back to 0 on a failed read.
            untValueAttrib.ChangeFrom(this, GetUNTValue());


            //Manage RUN Allowed
            ToggleStateRunAllowed();
        }
        #endregion

        #region IsStoppedFromGDT

        ///<summary>
        ///Is it stopped from GDT
        ///</summary>
        private bool IsStoppedFromGDT(string etaByte)
        {
            // Callers pad the string to 16 characters, so index Length-15 is the second character,
            // which is bit 14 of ETA. For example, 0x4000 gives 0100000000000000 and returns true.
            if (etaByte.Substring(etaByte.Length - 15, 1) != "1")
            {
                return false;
            }
            return true;
        }
        #endregion

        #region IsDeviceStateFastStopSet
        
        ///<summary>
        /// Check whether device state "Fast Stop" is activated. 
        /// This attribute is Device state
        /// This is used for internal checks purpose
        ///<summary>
        private bool IsDeviceStateFastStopSet()
        {
            
            // Cached after the first lookup. The final read has no null check, so the fast-stop
            // element must exist in the extra-data model.
            if (notReadyForGatingRequest_FastStopAtt == null)
            {
                IAttribute elem = systemDeviceBrick.ExtraDataParametersManager.GetElement(NOT_READY_FOR_GATING_REQUEST_FASTSTOP) as IAttribute;
                if (elem != null)
                {
                    notReadyForGatingRequest_FastStopAtt = elem;
                }
            }

            return notReadyForGatingRequest_FastStopAtt.AsBoolean();
        }
        #endregion

        #region IsMotorInForceLocal

        ///<summary>
        /// Check if Motor is in Force local
        ///</summary>
        private bool IsMotorInForceLocal()
        {
            if (stateLocalForcingActiveAtt == null)
            {
                IAttribute elem = systemDeviceBrick.ExtraDataParametersManager.GetElement(STATE_LOCAL_FORCING_ACTIVE) as IAttribute;
                if (elem != null)
                {
                    stateLocalForcingActiveAtt = elem;
                }
            }
            return stateLocalForcingActiveAtt.AsBoolean();

        }
        #endregion

        #region IsLIActive

        /// <summary>
        /// Verify if LIs are set to active or not.
        /// </summary>
        /// <returns></returns>
        private bool IsLIActive(string parameter, bool lowBit)
        {
            // Maps the parameter's assignment LI1 to LI6 onto bits 0 to 5 of the IL1R value and
            // tests that bit. It returns false when IL1R was not read this cycle.
            string bitValue = "";
            ParameterEnums.PSLIN_PARAMETER_VALUES psliValue = ParameterEnums.PSLIN_PARAMETER_VALUES.NO;

            if (currentParamValues.ContainsKey(IL1R_PARAMETER_NAME))
            {
                string multiByteValue = Convert.ToString(currentParamValues[IL1R_PARAMETER_NAME], 2).PadLeft(16, '0');

                if (parameter == NST_PARAMETER_NAME)
                {
                    psliValue = GetNSTValue();
                }
                else if (parameter == FST_PARAMETER_NAME)
                {
                    psliValue = GetFSTValue();
                }
                else if (parameter == FLO_PARAMETER_NAME)
                {
                    psliValue = GetFLOValue();
                }
                else if (parameter == SAF_PARAMETER_NAME)
                {
                    psliValue = GetSAFValue();
                }
                else if (parameter == SAR_PARAMETER_NAME)
                {
                    psliValue = GetSARValue();
                }

                // Any assignment outside LI1 to LI6, including NO, returns true without examining
                // the IL1R bits.
                switch (psliValue)
                {
                    case (ParameterEnums.PSLIN_PARAMETER_VALUES.LI1):
                        // For example, IL1R 0x0005 renders as 0000000000000101, and LI3 takes the
                        // third character from the right, which is bit 2 and equals 1.
                        bitValue = multiByteValue.Substring(multiByteValue.Length - 1, 1);
                        break;
                    case (ParameterEnums.PSLIN_PARAMETER_VALUES.LI2):
                         bitValue = multiByteValue.Substring(multiByteValue.Length - 2, 1);
                        break;
                    case (ParameterEnums.PSLIN_PARAMETER_VALUES.LI3):
                        bitValue = multiByteValue.Substring(multiByteValue.Length - 3, 1);
                        break;
                    case (ParameterEnums.PSLIN_PARAMETER_VALUES.LI4):
                        bitValue = multiByteValue.Substring(multiByteValue.Length - 4, 1);
                        break;
                    case (ParameterEnums.PSLIN_PARAMETER_VALUES.LI5):
                        bitValue = multiByteValue.Substring(multiByteValue.Length - 5, 1);
                        break;
                    case (ParameterEnums.PSLIN_PARAMETER_VALUES.LI6):
                        bitValue = multiByteValue.Substring(multiByteValue.Length - 6, 1);
                        break;
                    default:
                        return true;
                }
                // Active-low test: an input counts as active when its bit is 0. With the LI3
                // example above and lowBit true, the result is false.
                if (lowBit)
                {
                    if (bitValue != "0")
                    {
                        return false;
                    }
                    else
                    {
                        return true;
                    }
                }
                else
                {
                    // Active-high test: a 1 bit returns true and a 0 bit returns false.
                    return bitValue == "0" ? false : true;
                }
            }
            return false;
        }
        #endregion IsLIActive
        #region GetAttribute

        #region ADC Attribute

        /// <summary>
        /// Gets the ADC attribute
        /// </summary>
        /// <returns>ADC value.</returns>
        private ParameterEnums.ADC_PARAMETER_VALUES GetADCAttribute()
        {
            if (!currentParamValues.ContainsKey(ADC_PARAMETER_NAME))
            {
                return ParameterEnums.ADC_PARAMETER_VALUES.NO;
            }
            else
            {
                return (ParameterEnums.ADC_PARAMETER_VALUES)currentParamValues[ADC_PARAMETER_NAME];
            }
        }

        #endregion

        #region HMIS Attribute

        /// <summary>
        /// Gets the HMIS attribute
        /// </summary>
        /// <returns>HMIS value.</returns>
        private ParameterEnums.HMIS_PARAMETER_VALUES GetHMISAttribute()
        {
            // A missing HMIS reads as TUN, which matches none of the HMIS values UpdateStatus
            // tests. The cast keeps any number, even one the enum does not name.
            if (!currentParamValues.ContainsKey(HMIS_PARAMETER_NAME))
            {
                return ParameterEnums.HMIS_PARAMETER_VALUES.TUN;
            }
            else
            {
                return (ParameterEnums.HMIS_PARAMETER_VALUES)currentParamValues[HMIS_PARAMETER_NAME];
            }
        }

        #endregion

        #region TUN Attribute
        /// <summary>
        /// Gets the TUN attribute
        /// </summary>
        /// <returns>TUN value.</returns>
        private ParameterEnums.TUN_PARAMETER_VALUES GetTUNAttribute()
        {
            // A missing TUN reads as NO, so the main branch of UpdateStatus runs by default.
            if (!currentParamValues.ContainsKey(TUN_PARAMETER_NAME))
            {
                return ParameterEnums.TUN_PARAMETER_VALUES.NO;
            }
            else
            {

                return (ParameterEnums.TUN_PARAMETER_VALUES)currentParamValues[TUN_PARAMETER_NAME];
            }
        }
        #endregion

        #region FLU Attribute

        /// <summary>
        /// Gets the FLU attribute
        /// </summary>
        /// <returns>FLU value.</returns>
        private ParameterEnums.FLU_PARAMETER_VALUES GetFLUAttribute()
        {
            // A missing FLU reads as FNC, which differs from the FNO starting value of
            // prevFLUAttribute.
            if (!currentParamValues.ContainsKey(FLU_PARAMETER_NAME))
            {
                return ParameterEnums.FLU_PARAMETER_VALUES.FNC;
            }
            else { 
                return (ParameterEnums.FLU_PARAMETER_VALUES)currentParamValues[FLU_PARAMETER_NAME]; 
            }
        }
        #endregion
        #region NST Attribute

        /// <summary>
        /// Gets the NST attribute
        /// </summary>
        /// <returns>NST value.</returns>
        private ParameterEnums.PSLIN_PARAMETER_VALUES GetNSTValue()
        {
            // NST, FST, FLO, SAF and SAR all default to NO when not read, and IsLIActive treats NO
            // as an unmapped input.
            if (!currentParamValues.ContainsKey(NST_PARAMETER_NAME))
            {
                return ParameterEnums.PSLIN_PARAMETER_VALUES.NO;
            }
            else
            {
                return (ParameterEnums.PSLIN_PARAMETER_VALUES)currentParamValues[NST_PARAMETER_NAME];
            }
        }
        #endregion

        #region FST Attribute

        /// <summary>
        /// Gets the FST attribute
        /// </summary>
        /// <returns>FST value.</returns>
        private ParameterEnums.PSLIN_PARAMETER_VALUES GetFSTValue()
        {
            if (!currentParamValues.ContainsKey(FST_PARAMETER_NAME))
            {
                return ParameterEnums.PSLIN_PARAMETER_VALUES.NO;
            }
            else
            {
                return (ParameterEnums.PSLIN_PARAMETER_VALUES)currentParamValues[FST_PARAMETER_NAME];
            }
        }
        #endregion
        #region FLO Attribute

        /// <summary>
        /// Gets the FLO attribute
        /// </summary>
        /// <returns>FLO value.</returns>
        private ParameterEnums.PSLIN_PARAMETER_VALUES GetFLOValue()
        {
            if (!currentParamValues.ContainsKey(FLO_PARAMETER_NAME))
            {
                return ParameterEnums.PSLIN_PARAMETER_VALUES.NO;
            }
            else
            {
                return (ParameterEnums.PSLIN_PARAMETER_VALUES)currentParamValues[FLO_PARAMETER_NAME];
            }
        }
        #endregion
        #region TCC Attribute

        /// <summary>
        /// Gets the TCC attribute
        /// </summary>
        /// <returns>TCC value.</returns>
        private ParameterEnums.TCC_PARAMETER_VALUES GetTCCValue()
        {
            // A missing TCC reads as C2, so the C3 check in the local stop calculation lets the
            // input tests run.
            if (!currentParamValues.ContainsKey(TCC_PARAMETER_NAME))
            {
                return ParameterEnums.TCC_PARAMETER_VALUES.C2;
            }
            else
            {
                return (ParameterEnums.TCC_PARAMETER_VALUES)currentParamValues[TCC_PARAMETER_NAME];
            }
        }
        #endregion

        #region SAF Attribute

        /// <summary>
        /// Gets the SAF attribute
        /// </summary>
        /// <returns>SAF value.</returns>
        private ParameterEnums.PSLIN_PARAMETER_VALUES GetSAFValue()
        {
            if (!currentParamValues.ContainsKey(SAF_PARAMETER_NAME))
            {
                return ParameterEnums.PSLIN_PARAMETER_VALUES.NO;
            }
            else
            {
                return (ParameterEnums.PSLIN_PARAMETER_VALUES)currentParamValues[SAF_PARAMETER_NAME];
            }
        }
        #endregion

        #region SAR Attribute

        /// <summary>
        /// Gets the SAR attribute
        /// </summary>
        /// <returns>SAR value.</returns>
        private ParameterEnums.PSLIN_PARAMETER_VALUES GetSARValue()
        {
            if (!currentParamValues.ContainsKey(SAR_PARAMETER_NAME))
            {
                return ParameterEnums.PSLIN_PARAMETER_VALUES.NO;
            }
            else
            {
                return (ParameterEnums.PSLIN_PARAMETER_VALUES)currentParamValues[SAR_PARAMETER_NAME];
            }
        }
        #endregion
        #endregion GetAttribute

        #region UpdateParams

        private void UpdateRRSParam()
        {
            // Each of these helpers copies one batch value into its RAM attribute only when the
            // batch returned that name. A name that was not read leaves its attribute unchanged.
            if (currentParamValues.ContainsKey(RRS_PARAMETER_NAME))
            {
                rrsValueAttrib.ChangeFrom(this, currentParamValues[RRS_PARAMETER_NAME]);
            }
        }

        private void UpdateAntiJamStatusParam()
        {
            // JAMS joins the batch read and jamsValueAttrib is bound only for the Solar drive
            // family.
            if (currentParamValues.ContainsKey(JAMS_PARAMETER_NAME))
            {
                jamsValueAttrib.ChangeFrom(this, currentParamValues[JAMS_PARAMETER_NAME]);
            }
        }

        private void UpdateEBHTParam()
        {
            // EBHT, SLFV, OPR and NPR are optional in the RAM configuration, hence the extra null
            // check on the attribute here.
            if (ebhtValueAttrib != null && currentParamValues.ContainsKey(EBHT_PARAMETER_NAME))
            {
                ebhtValueAttrib.ChangeFrom(this, currentParamValues[EBHT_PARAMETER_NAME]);
            }
        }

        private void UpdateSLFVParam()
        {
            if (slfvValueAttrib != null && currentParamValues.ContainsKey(SLFV_PARAMETER_NAME))
            {
                slfvValueAttrib.ChangeFrom(this, currentParamValues[SLFV_PARAMETER_NAME]);
            }
        }

        private void UpdateOPRParam()
        {
            if (oprValueAttrib != null && currentParamValues.ContainsKey(OPR_PARAMETER_NAME))
            {
                oprValueAttrib.ChangeFrom(this, currentParamValues[OPR_PARAMETER_NAME]);
            }
        }

        private void UpdateNPRParam()
        {
            if (nprValueAttrib != null && currentParamValues.ContainsKey(NPR_PARAMETER_NAME))
            {
                nprValueAttrib.ChangeFrom(this, currentParamValues[NPR_PARAMETER_NAME]);
            }
        }

        private void UpdateSAF_SAR_Param()
        {
            // UpdateStatus tests these attributes for NO before this method runs in DoExecute, so
            // that test sees the SAF and SAR values pushed on the previous cycle.
            if (currentParamValues.ContainsKey(SAF_PARAMETER_NAME))
            {
                safValueAttrib.ChangeFrom(this, currentParamValues[SAF_PARAMETER_NAME]);
            }
            if (currentParamValues.ContainsKey(SAR_PARAMETER_NAME))
            {
                sarValueAttrib.ChangeFrom(this, currentParamValues[SAR_PARAMETER_NAME]);
            }
        }

        private void UpdateFRHParam()
        {
            if (currentParamValues.ContainsKey(FRH_PARAMETER_NAME))
            {
                frhValueAttrib.ChangeFrom(this, currentParamValues[FRH_PARAMETER_NAME]);
            }
        }

        private void UpdateCFPSParam()
        {
            if (currentParamValues.ContainsKey(CFPS_PARAMETER_NAME))
            {
                cfpsValueAttrib.ChangeFrom(this, currentParamValues[CFPS_PARAMETER_NAME]);
            }
        }

        private void UpdateAP25Param()
        {
            if (currentParamValues.ContainsKey(AP25_PARAMETER_NAME))
            {
                ap25ValueAttrib.ChangeFrom(this, currentParamValues[AP25_PARAMETER_NAME]);
            }
        }

        private void UpdateBENParam()
        {
            if (currentParamValues.ContainsKey(BEN_PARAMETER_NAME))
            {
                benValueAttrib.ChangeFrom(this, currentParamValues[BEN_PARAMETER_NAME]);
            }
        }

        private void UpdateIL1RParam()
        {
            if (currentParamValues.ContainsKey(IL1R_PARAMETER_NAME))
            {
                // IL1R is only mirrored here. IsLIActive reads the raw number from
                // currentParamValues, not from this attribute.
                il1rValueAttrib.ChangeFrom(this, currentParamValues[IL1R_PARAMETER_NAME]);
            }
        }
        private void UpdateRINParam()
        {
            if (currentParamValues.ContainsKey(RIN_PARAMETER_NAME))
            {
                rinValueAttrib.ChangeFrom(this, currentParamValues[RIN_PARAMETER_NAME]);
            }
        }

        private void UpdateSafetyAndMultiConfigParam()
        {
            // Same copy-if-present pattern for the safety, multi-configuration and automapping
            // values.
            if (currentParamValues.ContainsKey(STOS_PARAMETER_NAME))
            {
                stosValueAttrib.ChangeFrom(this, currentParamValues[STOS_PARAMETER_NAME]);
            }
            if (currentParamValues.ContainsKey(SLSS_PARAMETER_NAME))
            {
                slssValueAttrib.ChangeFrom(this, currentParamValues[SLSS_PARAMETER_NAME]);
            }
            if (currentParamValues.ContainsKey(SS1S_PARAMETER_NAME))
            {
                ss1sValueAttrib.ChangeFrom(this, currentParamValues[SS1S_PARAMETER_NAME]);
            }
            // SMSS and GDLS are written only when both attributes were bound. This matches
            // InitializaParameters, which adds them to the batch read only as a pair.
            if (smssValueAttrib != null && gdlsValueAttrib != null)
            {
                if (currentParamValues.ContainsKey(SMSS_PARAMETER_NAME))
                {
                    smssValueAttrib.ChangeFrom(this, currentParamValues[SMSS_PARAMETER_NAME]);
                }
                if (currentParamValues.ContainsKey(GDLS_PARAMETER_NAME))
                {
                    gdlsValueAttrib.ChangeFrom(this, currentParamValues[GDLS_PARAMETER_NAME]);
                }
            }
            if (currentParamValues.ContainsKey(SFFE_PARAMETER_NAME))
            {
                sffeValueAttrib.ChangeFrom(this, currentParamValues[SFFE_PARAMETER_NAME]);
            }
            if (currentParamValues.ContainsKey(SAF1_PARAMETER_NAME))
            {
                saf1ValueAttrib.ChangeFrom(this, currentParamValues[SAF1_PARAMETER_NAME]);
            }
            if (currentParamValues.ContainsKey(SAF2_PARAMETER_NAME))
            {
                saf2ValueAttrib.ChangeFrom(this, currentParamValues[SAF2_PARAMETER_NAME]);
            }
            if (currentParamValues.ContainsKey(SF00_PARAMETER_NAME))
            {
                sf00ValueAttrib.ChangeFrom(this, currentParamValues[SF00_PARAMETER_NAME]);
            }
            if (currentParamValues.ContainsKey(SF01_PARAMETER_NAME))
            {
                sf01ValueAttrib.ChangeFrom(this, currentParamValues[SF01_PARAMETER_NAME]);
            }
            if (currentParamValues.ContainsKey(SF02_PARAMETER_NAME))
            {
                sf02ValueAttrib.ChangeFrom(this, currentParamValues[SF02_PARAMETER_NAME]);
            }
            if (currentParamValues.ContainsKey(SF03_PARAMETER_NAME))
            {
                sf03ValueAttrib.ChangeFrom(this, currentParamValues[SF03_PARAMETER_NAME]);
            }
            if (currentParamValues.ContainsKey(SF04_PARAMETER_NAME))
            {
                sf04ValueAttrib.ChangeFrom(this, currentParamValues[SF04_PARAMETER_NAME]);
            }
            if (currentParamValues.ContainsKey(SF05_PARAMETER_NAME))
            {
                sf05ValueAttrib.ChangeFrom(this, currentParamValues[SF05_PARAMETER_NAME]);
            }
            if (currentParamValues.ContainsKey(SF06_PARAMETER_NAME))
            {
                sf06ValueAttrib.ChangeFrom(this, currentParamValues[SF06_PARAMETER_NAME]);
            }
            if (currentParamValues.ContainsKey(SF07_PARAMETER_NAME))
            {
                sf07ValueAttrib.ChangeFrom(this, currentParamValues[SF07_PARAMETER_NAME]);
            }
            if (currentParamValues.ContainsKey(SF08_PARAMETER_NAME))
            {
                sf08ValueAttrib.ChangeFrom(this, currentParamValues[SF08_PARAMETER_NAME]);
            }
            if (currentParamValues.ContainsKey(SF09_PARAMETER_NAME))
            {
                sf09ValueAttrib.ChangeFrom(this, currentParamValues[SF09_PARAMETER_NAME]);
            }
            if (currentParamValues.ContainsKey(SF10_PARAMETER_NAME))
            {
                sf10ValueAttrib.ChangeFrom(this, currentParamValues[SF10_PARAMETER_NAME]);
            }
            if (currentParamValues.ContainsKey(SF11_PARAMETER_NAME))
            {
                sf11ValueAttrib.ChangeFrom(this, currentParamValues[SF11_PARAMETER_NAME]);
            }
            if (currentParamValues.ContainsKey(CHM_PARAMETER_NAME))
            {
                chmValueAttrib.ChangeFrom(this, currentParamValues[CHM_PARAMETER_NAME]);
            }
            if (currentParamValues.ContainsKey(CNF1_PARAMETER_NAME))
            {
                cnf1ValueAttrib.ChangeFrom(this, currentParamValues[CNF1_PARAMETER_NAME]);
            }
            if (currentParamValues.ContainsKey(CNF2_PARAMETER_NAME))
            {
                cnf2ValueAttrib.ChangeFrom(this, currentParamValues[CNF2_PARAMETER_NAME]);
            }
            if (currentParamValues.ContainsKey(CNFS_PARAMETER_NAME))
            {
                cnfsValueAttrib.ChangeFrom(this, currentParamValues[CNFS_PARAMETER_NAME]);
            }
        }

        /// <summary>
        /// FBST is copied first because the FBCD step below reads fbstValueAttrib as text; it
        /// therefore sees this cycle's value.
        /// </summary>
        private void UpdateATVLogicParam()
        {
            //Update FBST parameter
            if (currentParamValues.ContainsKey(FBST_PARAMETER_NAME))
            {
                fbstValueAttrib.ChangeFrom(this, currentParamValues[FBST_PARAMETER_NAME]);
            }

            string curstatusvalue = fbstValueAttrib.AsString();
            string runallowedstatus = fbrmValueAttrib.AsString();
            if ((curstatusvalue == ParameterEnums.FBST_PARAMETER_VALUES.ERR.ToString()) ||
                (curstatusvalue == ParameterEnums.FBST_PARAMETER_VALUES.RUN.ToString()) ||
                (runallowedstatus != ParameterEnums.FBRM_PARAMETER_VALUES.YES.ToString() || runallowedstatus != ParameterEnums.FBRM_PARAMETER_VALUES.NO.ToString()))
            {
                //Update CD fault parameter (FBCD) only
                if (currentParamValues.ContainsKey(FBCD_PARAMETER_NAME))
                {
                    fbcdValueAttrib.ChangeFrom(this, currentParamValues[FBCD_PARAMETER_NAME]);
                }
            }

            //Update Fault History parameter FBFT attribute
            if (currentParamValues.ContainsKey(FBFT_PARAMETER_NAME))
            {
                // FBFT is copied whenever it is present, independent of the FBST and FBRM test
                // above.
                fbftValueAttrib.ChangeFrom(this, currentParamValues[FBFT_PARAMETER_NAME]);
            }
        }

        // Update the device state attributes, except the motor running state
        private void UpdateStateParameterValues()
        {
            // Pushes every staged state except MOTOR_RUNNING, which DoExecute has already written
            // earlier in the same cycle.
            foreach (string key in attributeValuesToChange.Keys)
            {
                if (key != MOTOR_RUNNING)
                {
                    if (attributeValuesToChange.ContainsKey(key))
                    {
                        ChangeAttributeValue(key, attributeValuesToChange[key]);
                    }

                }
            }
        }

        #endregion

        #region Functions

        #region Params Initialization

        /// <summary>
        /// Initializes the Initialization of the Parameter values
        /// </summary>
        private void InitializaParameters()
        {
            // Builds, in order, everything DoExecute needs. This covers the drive family,
            // compatibility monitor, fresh state and staging maps, and the download lock
            // attribute. It continues with the RAM value attributes and addresses, the Environment
            // state attributes, and the batch read list. Most lookups are dereferenced directly,
            // so a missing parameter throws here. Only SMSS, GDLS, EBHT, SLFV, OPR, NPR, MSTP,
            // PRST, CFPS and the family-dependent JAMS are optional.
            ParametersManagerBrick deviceParameterModel = this.kernel.ElementsProvider.GetElement<ParametersManagerBrick>(string.Format("{0}#{1}", this.kernel.DomainId, topologyParameterModelPath));
            // Null when the topology model or the family element is missing, which leaves JAMS out
            // of the batch.
            driveFamily = deviceParameterModel?.GetElement(driveFamilyPath) as IAttribute;
            compatibilityMonitoring = new CompatibilityMonitoring(currentDevice);
            compatibilityMonitoring.ServiceID = SERVICE_ID;
            // Initialize the status attributes and their value
            statusAttributes = new Dictionary<string, IAttribute>(16);
            #region Additional Parameters

           //Initialization of the Additonal parameters

            addParamsList = new List<IParameter>(0);
            // Both collections are replaced rather than cleared, so entries from a previous run
            // cannot carry over.
            attributeValuesToChange = new Dictionary<string, object>(0);

            ps3PmPort = deviceBrick.ParametersManager as IATH2xxParametersManagerPort;

           ramConfiguration = deviceModel.GetConfiguration(RAM_CONFIGURATION_NAME);
           DownloadStatusConfiguration = deviceModel.GetConfiguration(DOWNLOAD_CONFIGURATION_NAME);
           IParameter downloadStatusParameter = DownloadStatusConfiguration.GetParameter(DOWNLOAD_STATUS_PARAMETER_NAME);
           // The DownloadStatus value attribute becomes the lock object of DoExecute; its
           // configuration and parameter must exist.
           downloadInProgress = downloadStatusParameter.GetAttribute(VALUE_ATTRIBUTE_NAME);

           // ADC Parameter
           IParameter adcParameter = ramConfiguration.GetParameter(ADC_PARAMETER_NAME);
           adcValueAttrib = adcParameter.GetAttribute(VALUE_ATTRIBUTE_NAME);

           //HMIS parameter

           IParameter hmisParameter = ramConfiguration.GetParameter(HMIS_PARAMETER_NAME);
           hmisValueAttrib = hmisParameter.GetAttribute(VALUE_ATTRIBUTE_NAME);

           //AP25 parameter

           IParameter ap25Parameter = ramConfiguration.GetParameter(AP25_PARAMETER_NAME);
            ap25ValueAttrib = ap25Parameter.GetAttribute(VALUE_ATTRIBUTE_NAME);


            // Dp0 parameter
            IParameter dp0Parameter = ramConfiguration.GetParameter(DP0_PARAMETER_NAME);
            dp0ValueAttrib = dp0Parameter.GetAttribute(VALUE_ATTRIBUTE_NAME);


            // ETA parameter
            IParameter etaParameter = ramConfiguration.GetParameter(ETA_PARAMETER_NAME);
            etaValueAttrib = etaParameter.GetAttribute(VALUE_ATTRIBUTE_NAME);

            etaAddressAttrib = ramConfiguration.GetParameter(ETA_PARAMETER_NAME).GetAttribute(MB_ADDRESS_ATTRIBUTE_NAME);
            // Unboxes to ushort before widening to uint, so AsObject must return a boxed ushort;
            // any other boxed type throws InvalidCastException.
            DRIVE_ETA_ADDRESS = (ushort)etaAddressAttrib.AsObject();


            // ETI parameter
            IParameter etiParameter = ramConfiguration.GetParameter(ETI_PARAMETER_NAME);
            etiValueAttrib = etiParameter.GetAttribute(VALUE_ATTRIBUTE_NAME);

            etiAddressAttrib = ramConfiguration.GetParameter(ETI_PARAMETER_NAME).GetAttribute(MB_ADDRESS_ATTRIBUTE_NAME);
            DRIVE_ETI_ADDRESS = (ushort)etiAddressAttrib.AsObject();


            // TCC parameter
            IParameter tccParameter = ramConfiguration.GetParameter(TCC_PARAMETER_NAME);
            tccValueAttrib = tccParameter.GetAttribute(VALUE_ATTRIBUTE_NAME);

            // BEN parameter
            IParameter benParameter = ramConfiguration.GetParameter(BEN_PARAMETER_NAME);
            benValueAttrib = benParameter.GetAttribute(VALUE_ATTRIBUTE_NAME);

            //FBST parameter
            IParameter fbstParameter = ramConfiguration.GetParameter(FBST_PARAMETER_NAME);
            fbstValueAttrib = fbstParameter.GetAttribute(VALUE_ATTRIBUTE_NAME);

            //FBCD parameter
            IParameter fbcdParameter = ramConfiguration.GetParameter(FBCD_PARAMETER_NAME);
            fbcdValueAttrib = fbcdParameter.GetAttribute(VALUE_ATTRIBUTE_NAME);

            //FBRM parameter
            IParameter fbrmParameter = ramConfiguration.GetParameter(FBRM_PARAMETER_NAME);
            fbrmValueAttrib = fbrmParameter.GetAttribute(VALUE_ATTRIBUTE_NAME);

            //FBFT parameter
            IParameter fbftParameter = ramConfiguration.GetParameter(FBFT_PARAMETER_NAME);
            fbftValueAttrib = fbftParameter.GetAttribute(VALUE_ATTRIBUTE_NAME);

            #region Safety Parameters
            //STOS parameter
            IParameter stosParameter = ramConfiguration.GetParameter(STOS_PARAMETER_NAME);
            stosValueAttrib = stosParameter.GetAttribute(VALUE_ATTRIBUTE_NAME);

            //SLSS parameter
            IParameter slssParameter = ramConfiguration.GetParameter(SLSS_PARAMETER_NAME);
            slssValueAttrib = slssParameter.GetAttribute(VALUE_ATTRIBUTE_NAME);

            //SS1S parameter
            IParameter ss1sParameter = ramConfiguration.GetParameter(SS1S_PARAMETER_NAME);
            ss1sValueAttrib = ss1sParameter.GetAttribute(VALUE_ATTRIBUTE_NAME);

            //SMSS parameter
            IParameter smssParameter = ramConfiguration.GetParameter(SMSS_PARAMETER_NAME);
            // SMSS and GDLS may be absent from the RAM configuration; their attributes then stay
            // null, and the update code checks for that.
            if (smssParameter != null)
            {
                smssValueAttrib = smssParameter.GetAttribute(VALUE_ATTRIBUTE_NAME);
            }
            #endregion
            //GDLS parameter
            IParameter gdlsParameter = ramConfiguration.GetParameter(GDLS_PARAMETER_NAME);
            if (gdlsParameter != null)
            {
                gdlsValueAttrib = gdlsParameter.GetAttribute(VALUE_ATTRIBUTE_NAME);
            }

            #region Multiconfiguration Paramters
            //STFR parameter
            IParameter stfrParameter = ramConfiguration.GetParameter(STFR_PARAMETER_NAME);
            stfrValueAttrib = stfrParameter.GetAttribute(VALUE_ATTRIBUTE_NAME);

            //SAF1 parameter
            IParameter saf1Parameter = ramConfiguration.GetParameter(SAF1_PARAMETER_NAME);
            saf1ValueAttrib = saf1Parameter.GetAttribute(VALUE_ATTRIBUTE_NAME);

            //SAF2 parameter
            IParameter saf2Parameter = ramConfiguration.GetParameter(SAF2_PARAMETER_NAME);
            saf2ValueAttrib = saf2Parameter.GetAttribute(VALUE_ATTRIBUTE_NAME);

            //SF00 parameter
            IParameter sf00Parameter = ramConfiguration.GetParameter(SF00_PARAMETER_NAME);
            sf00ValueAttrib = sf00Parameter.GetAttribute(VALUE_ATTRIBUTE_NAME);

            //SF01 parameter
            IParameter sf01Parameter = ramConfiguration.GetParameter(SF01_PARAMETER_NAME);
            sf01ValueAttrib = sf01Parameter.GetAttribute(VALUE_ATTRIBUTE_NAME);

            //SF02 parameter
            IParameter sf02Parameter = ramConfiguration.GetParameter(SF02_PARAMETER_NAME);
            sf02ValueAttrib = sf02Parameter.GetAttribute(VALUE_ATTRIBUTE_NAME);

            //SF03 parameter
            IParameter sf03Parameter = ramConfiguration.GetParameter(SF03_PARAMETER_NAME);
            sf03ValueAttrib = sf03Parameter.GetAttribute(VALUE_ATTRIBUTE_NAME);

            //SF04 parameter
            IParameter sf04Parameter = ramConfiguration.GetParameter(SF04_PARAMETER_NAME);
            sf04ValueAttrib = sf04Parameter.GetAttribute(VALUE_ATTRIBUTE_NAME);

            //SF05 parameter
            IParameter sf05Parameter = ramConfiguration.GetParameter(SF05_PARAMETER_NAME);
            sf05ValueAttrib = sf05Parameter.GetAttribute(VALUE_ATTRIBUTE_NAME);

            //SF06 parameter
            IParameter sf06Parameter = ramConfiguration.GetParameter(SF06_PARAMETER_NAME);
            sf06ValueAttrib = sf06Parameter.GetAttribute(VALUE_ATTRIBUTE_NAME);

            //SF07 parameter
            IParameter sf07Parameter = ramConfiguration.GetParameter(SF07_PARAMETER_NAME);
            sf07ValueAttrib = sf07Parameter.GetAttribute(VALUE_ATTRIBUTE_NAME);

            //SF08 parameter
            IParameter sf08Parameter = ramConfiguration.GetParameter(SF08_PARAMETER_NAME);
            sf08ValueAttrib = sf08Parameter.GetAttribute(VALUE_ATTRIBUTE_NAME);

            //SF09 parameter
            IParameter sf09Parameter = ramConfiguration.GetParameter(SF09_PARAMETER_NAME);
            sf09ValueAttrib = sf09Parameter.GetAttribute(VALUE_ATTRIBUTE_NAME);

            //SF10 parameter
            IParameter sf10Parameter = ramConfiguration.GetParameter(SF10_PARAMETER_NAME);
            sf10ValueAttrib = sf10Parameter.GetAttribute(VALUE_ATTRIBUTE_NAME);

            //SF11 parameter
            IParameter sf11Parameter = ramConfiguration.GetParameter(SF11_PARAMETER_NAME);
            sf11ValueAttrib = sf11Parameter.GetAttribute(VALUE_ATTRIBUTE_NAME);
            #endregion

            //SFFE parameter
            IParameter sffeParameter = ramConfiguration.GetParameter(SFFE_PARAMETER_NAME);
            sffeValueAttrib = sffeParameter.GetAttribute(VALUE_ATTRIBUTE_NAME);

            //IL1R parameter
            IParameter il1rParameter = ramConfiguration.GetParameter(IL1R_PARAMETER_NAME);
            il1rValueAttrib = il1rParameter.GetAttribute(VALUE_ATTRIBUTE_NAME);

            //FRH parameter
            IParameter frhParameter = ramConfiguration.GetParameter(FRH_PARAMETER_NAME);
            frhValueAttrib = frhParameter.GetAttribute(VALUE_ATTRIBUTE_NAME);

            //CFPS parameter
            IParameter cfpsParameter = ramConfiguration?.GetParameter(CFPS_PARAMETER_NAME);
            cfpsValueAttrib = cfpsParameter?.GetAttribute(VALUE_ATTRIBUTE_NAME);

            // Unt parameter
            IParameter untParameter = ramConfiguration.GetParameter(UNT_PARAMETER_NAME);
            untValueAttrib = untParameter.GetAttribute(VALUE_ATTRIBUTE_NAME);

            // Unt Address parameter
            untAddressAttrib = ramConfiguration.GetParameter(UNT_PARAMETER_NAME).GetAttribute(MB_ADDRESS_ATTRIBUTE_NAME);
            // Same unboxing rule for the UNT address that GetUNTValue reads on each cycle.
            DRIVE_UNT_ADDRESS = (ushort)untAddressAttrib.AsObject();

            //RRS parameter
            IParameter rrsParameter = ramConfiguration.GetParameter(RRS_PARAMETER_NAME);
            rrsValueAttrib = rrsParameter.GetAttribute(VALUE_ATTRIBUTE_NAME);

            //JAMS parameter
            IParameter jamsParameter = null;

            // Only the Solar family binds JAMS; other families leave jamsParameter null, so it is
            // kept out of the batch list.
            if (driveFamily != null && driveFamily.AsString().Equals("Solar"))
            {
                jamsParameter = ramConfiguration.GetParameter(JAMS_PARAMETER_NAME);
                jamsValueAttrib = jamsParameter.GetAttribute(VALUE_ATTRIBUTE_NAME);
            }

            //EBHT parameter
            IParameter ebhtParameter = ramConfiguration.GetParameter(EBHT_PARAMETER_NAME);
            if (ebhtParameter != null)
            {
                ebhtValueAttrib = ebhtParameter.GetAttribute(VALUE_ATTRIBUTE_NAME);
            }

            //SLFV parameter
            IParameter slfvParameter = ramConfiguration.GetParameter(SLFV_PARAMETER_NAME);
            if (slfvParameter != null)
            {
                slfvValueAttrib = slfvParameter.GetAttribute(VALUE_ATTRIBUTE_NAME);
            }

            //OPR parameter
            IParameter oprParameter = ramConfiguration.GetParameter(OPR_PARAMETER_NAME);
            if (oprParameter != null)
            {
                oprValueAttrib = oprParameter.GetAttribute(VALUE_ATTRIBUTE_NAME);
            }

            //NPR parameter
            IParameter nprParameter = ramConfiguration.GetParameter(NPR_PARAMETER_NAME);
            if (nprParameter != null)
            {
                nprValueAttrib = nprParameter.GetAttribute(VALUE_ATTRIBUTE_NAME);
            }

            //SAF parameter
            IParameter safParameter = ramConfiguration.GetParameter(SAF_PARAMETER_NAME);
            safValueAttrib = safParameter.GetAttribute(VALUE_ATTRIBUTE_NAME);

            //SAR parameter
            IParameter sarParameter = ramConfiguration.GetParameter(SAR_PARAMETER_NAME);
            sarValueAttrib = sarParameter.GetAttribute(VALUE_ATTRIBUTE_NAME);

            //DAF parameter
            IParameter dafParameter = ramConfiguration.GetParameter(DAF_PARAMETER_NAME);
            dafValueAttrib = dafParameter.GetAttribute(VALUE_ATTRIBUTE_NAME);

            //DAR parameter
            IParameter darParameter = ramConfiguration.GetParameter(DAR_PARAMETER_NAME);
            darValueAttrib = darParameter.GetAttribute(VALUE_ATTRIBUTE_NAME);

            //MSTP parameter
            IParameter mstpParameter = ramConfiguration.GetParameter(MSTP_PARAMETER_NAME);
            if (mstpParameter != null)
            {
                mstpValueAttrib = mstpParameter.GetAttribute(VALUE_ATTRIBUTE_NAME);
            }

            //PRST parameter
            IParameter prstParameter = ramConfiguration.GetParameter(PRST_PARAMETER_NAME);
            if (prstParameter != null)
            {
                prstValueAttrib = prstParameter.GetAttribute(VALUE_ATTRIBUTE_NAME);
            }


            //RIN parameter
            IParameter rinParameter = ramConfiguration.GetParameter(RIN_PARAMETER_NAME);
            rinValueAttrib = rinParameter.GetAttribute(VALUE_ATTRIBUTE_NAME);


            //CHM multiconfiguration automapping parameter
            chmValueAttrib = chmParam.GetAttribute(VALUE_ATTRIBUTE_NAME);

            //CNF1 multiconfiguration automapping parameter
            cnf1ValueAttrib = cnf1Param.GetAttribute(VALUE_ATTRIBUTE_NAME);

            //CNF2 multiconfiguration automapping parameter
            cnf2ValueAttrib = cnf2Param.GetAttribute(VALUE_ATTRIBUTE_NAME);

            //CNFS multiconfiguration automapping parameter
            cnfsValueAttrib = cnfsParam.GetAttribute(VALUE_ATTRIBUTE_NAME);

            // Fetched again through the device model rather than ramConfiguration; these fields
            // are used only as members of the batch read.
            nstParameter = deviceModel.GetConfiguration(RAM_CONFIGURATION_NAME).GetParameter(NST_PARAMETER_NAME);
            fstParameter = deviceModel.GetConfiguration(RAM_CONFIGURATION_NAME).GetParameter(FST_PARAMETER_NAME);
            tunParameter = deviceModel.GetConfiguration(RAM_CONFIGURATION_NAME).GetParameter(TUN_PARAMETER_NAME);
            fluParameter = deviceModel.GetConfiguration(RAM_CONFIGURATION_NAME).GetParameter(FLU_PARAMETER_NAME);
            floParameter = deviceModel.GetConfiguration(RAM_CONFIGURATION_NAME).GetParameter(FLO_PARAMETER_NAME);

            #endregion Additional Parameters

            #region DeviceState and command state configuration
            // The Environment model from the extra-data manager hosts both the DeviceStates and
            // the ATVCommandState configurations.
            IModel environmentModel = this.systemDeviceBrick.ExtraDataParametersManager.GetModel(ENVIRONEMENT_MODEL_ID);
            IAttribute attrib = null;
            IParameter param = null;

            deviceStatesConfig = environmentModel.GetConfiguration(DEVICE_STATES_CONFIG);
            // Each DEVICE_STATES name found in DeviceStates adds its value attribute to
            // statusAttributes, and missing names are skipped. The map is new on each run and the
            // names are distinct, so Add never meets a duplicate key.
            foreach (string stateValue in DEVICE_STATES)
            {
                param = deviceStatesConfig.GetParameter(stateValue);
                if (param != null)
                {
                    attrib = param.GetAttribute("value");
                    statusAttributes.Add(stateValue, attrib);
                }
            }

            commandStatesConfig = environmentModel.GetConfiguration(COMMAND_STATES_CONFIG);

            // These command-state and fault attributes are dereferenced without checks, so their
            // parameters must exist in the Environment model.
            localStopAttrib = commandStatesConfig.GetParameter("State_LocalStopActive").GetAttribute(COMMAND_STATE_ATTRIB);
            forcedLocalAttrib = commandStatesConfig.GetParameter("State_LocalForcingActive").GetAttribute(COMMAND_STATE_ATTRIB);
            operationEnabled = commandStatesConfig.GetParameter("State_RunCommandEnabled").GetAttribute(COMMAND_STATE_ATTRIB);
            // The same DeviceStates IN_FAULT value attribute that statusAttributes holds under the
            // IN_FAULT key.
            faultStateAttrib = deviceStatesConfig.GetParameter(IN_FAULT).GetAttribute("value");
            faultDisplayAttrib = environmentModel.GetConfiguration("FaultDetection").GetParameter("CurrentFault").GetAttribute("value");
            #endregion DeviceState and command state configuration

            #region Attribute list update
            // Add parameter to list for parameter update
            addParamsList.Add(tccParameter);
            // The batch list built here is what DoExecute reads each cycle. The values come back
            // keyed by parameter name in currentParamValues, which the Get and Update helpers
            // index.
            addParamsList.Add(benParameter);
            addParamsList.Add(hmisParameter);
            addParamsList.Add(ap25Parameter);
            addParamsList.Add(etaParameter);
            addParamsList.Add(dp0Parameter);
            addParamsList.Add(fbstParameter);
            addParamsList.Add(fbcdParameter);
            addParamsList.Add(fbftParameter);
            addParamsList.Add(il1rParameter);
            addParamsList.Add(rrsParameter);
            

            // Optional parameters join the batch only when they were found in the RAM
            // configuration.
            if (jamsParameter != null)
            {
                addParamsList.Add(jamsParameter);
            }
            if (ebhtParameter != null)
            {
                addParamsList.Add(ebhtParameter);
            }
            if (slfvParameter != null)
            {
                addParamsList.Add(slfvParameter);
            }
            if (oprParameter != null)
            {
                addParamsList.Add(oprParameter);
            }
            if (nprParameter != null)
            {
                addParamsList.Add(nprParameter);
            }

            addParamsList.Add(safParameter);
            addParamsList.Add(sarParameter);
            addParamsList.Add(dafParameter);
            addParamsList.Add(darParameter);

            addParamsList.Add(frhParameter);
            addParamsList.Add(cfpsParameter);
            addParamsList.Add(stosParameter);
            addParamsList.Add(slssParameter);
            addParamsList.Add(ss1sParameter);
            // SMSS and GDLS join only as a pair, matching the paired null check in
            // UpdateSafetyAndMultiConfigParam.
            if (smssParameter != null && gdlsParameter != null)
            {
                addParamsList.Add(smssParameter);
                addParamsList.Add(gdlsParameter);
            }
            addParamsList.Add(sffeParameter);
            addParamsList.Add(stfrParameter);
            addParamsList.Add(saf1Parameter);
            addParamsList.Add(saf2Parameter);
            addParamsList.Add(sf00Parameter);
            addParamsList.Add(sf01Parameter);
            addParamsList.Add(sf02Parameter);
            addParamsList.Add(sf03Parameter);
            addParamsList.Add(sf04Parameter);
            addParamsList.Add(sf05Parameter);
            addParamsList.Add(sf06Parameter);
            addParamsList.Add(sf07Parameter);
            addParamsList.Add(sf08Parameter);
            addParamsList.Add(sf09Parameter);
            addParamsList.Add(sf10Parameter);
            addParamsList.Add(sf11Parameter);

            addParamsList.Add(cnfsParam);

            addParamsList.Add(cnf1Param);
            addParamsList.Add(cnf2Param);
            addParamsList.Add(chmParam);
            addParamsList.Add(adcParameter);

            // NST, FST, FLO, TUN and FLU close the list. UpdateStatus and IsLIActive read their
            // values only through currentParamValues, with defaults when a name is absent.
            addParamsList.Add(nstParameter);
            addParamsList.Add(fstParameter);
            addParamsList.Add(floParameter);
            addParamsList.Add(tunParameter);
            addParamsList.Add(fluParameter);

            #endregion Attribute list update
        }
        #endregion Params Initialization

        #endregion Functions
    }
}
