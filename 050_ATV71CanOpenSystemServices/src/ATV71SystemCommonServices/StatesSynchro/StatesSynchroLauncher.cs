/*
 * Synchronizes device states across the sub-device tree of the owning system device, as a looping
 * service under the synchronized-mode base class. The constructor looks up the MotorRunning and
 * ForcedLocal value attributes in the Environment model's DeviceStates configuration of the system
 * device's extra-data parameter manager. BeforeRun sets the wait time and raises a start flag.
 * Each DoOneStep then walks the tree depth-first and runs every "StatesSynchro" synchronous
 * service it finds, passing the flag, which is true only on the first step. The walk stops early
 * on a protocol timeout or a stop request. AfterRun ends those services across the whole tree and
 * writes the combined outcome into the base result array.
 */
#region Using Directives

using System;
using System.Globalization;

using ArchitectureLayer.Architecture.Attributes;

using ATV71Dtm.Drive.DeviceServices.Common.Connect;
using ATV71Dtm.Drive.DeviceServices.Common.SynchronizationMode;
using ATV71Dtm.Drive.DeviceServices.Common.Tools;

using RENLAVO.SysDev.Architecture;

using log4net;

using ParametersManager.Valorizations;
using ParametersManager.Valorizations.Attributes;

#endregion

namespace ATV71SystemCommonServices.StatesSynchro
{
    [DefaultService(true)]
    public class StatesSynchroLauncher : SynchronizedModeAsynchronousServiceLoopBase
    {
        #region Constants

        private const string _FunctionNameStatesSynchroLauncher = "StatesSynchroLauncher";
        private const string _FunctionNameLaunchDeviceStatesSynchroService = "LaunchDeviceStatesSynchroService";
        private const string _FunctionNameAfterRun = "AfterRun";

        private const string _ErrorMsgCanNotGetAttribute = "{0}-{1} : error : can not get attribute with path \"{2}\".";
        private const string _ErrorMsgDeviceHasNoStatesSynchroService =
            "{0}-{1} : error : device \"{2}\" has no states synchronization service.";
        private const string _WarningMsgCanNotUpdateServiceReturnResult =
            "{0}-{1} : warning : can not update service return result in service \"{2}\".";

        /// <summary>
        /// Serves both as this launcher's service id and as the id looked up on each sub device.
        /// </summary>
        private const string _StatesSynchronizationServiceId = "StatesSynchro";
        /// <summary>
        /// The first three ids are nodes of the path that leads to the state attributes read in the
        /// constructor: model, configuration, then the parameter and its "value" attribute.
        /// </summary>
        private const string _EnvironmentParametersManagerModelId = "Environment";
        private const string _DeviceStatesConfigurationId = "DeviceStates";

        private const string _ForcedLocalParameterId = "ForcedLocal";
        private const string _MotorRunningParameterId = "MotorRunning";
        private const string _DeviceStateValueAttributeId = "value";

        /// <summary>
        /// Id of a system service for updating whether parameters are writable.
        /// </summary>
        private const string _UpdateParametersWritableStateServiceId = "UpdateParametersWritableStateSystem";

        /// <summary>
        /// Index in BeforeRun's arguments of an optional int wait time, and index in a device reply
        /// of its bool success flag.
        /// </summary>
        private const int _BeforeRunWaitTimeArgumentIndex = 0;
        private const int _ServiceResultSuccessArgumentIndex = 0;
        /// <summary>
        /// Wait time in the base class's units, applied on every BeforeRun.
        /// </summary>
        private const int _WaiTime = 500;

        #endregion Constants

        #region Fields

        /// <summary>
        /// Resolved once in the constructor. Each is null if its path does not lead to an element
        /// that is an IAttribute.
        /// </summary>
        private readonly IAttribute motorRunningAttribute;
        private readonly IAttribute forcedLocalAttribute;

        /// <summary>
        /// Root of both tree walks. Only its sub devices, not the root itself, are synchronized.
        /// </summary>
        private readonly IDeviceBrick systemDevice;

        /// <summary>
        /// True from BeforeRun until the end of the first step, and passed to every device service
        /// as a first-step marker.
        /// </summary>
        private bool isSynchronizationStart;

        #endregion Fields

        #region Constructors

        /// <summary>
        /// Builds the same Environment/DeviceStates parent path once and extends it with a
        /// parameter node and a "value" attribute node for each of the two states.
        /// </summary>
        public StatesSynchroLauncher(IDeviceBrick serviceOwner)
            : base(_StatesSynchronizationServiceId, serviceOwner)
        {
            systemDevice = serviceOwner;

            // The wait time must be set to -1 to wait at the infinite.
            ChangeWaitTime(-1);
            
            // The path is built from typed nodes: "MDL" for the model and "CFG" for the
            // configuration. Below, "PRM" selects a parameter and "ATB" one of its attributes.
            string environmentParameterPath = ElementPath._CreatePathFromNodes(ElementPath._CreateNode("MDL",
                _EnvironmentParametersManagerModelId), ElementPath._CreateNode("CFG", _DeviceStatesConfigurationId));

            string motorRunningElementPath = ElementPath._CreatePathFromNodes(environmentParameterPath,
                            ElementPath._CreateNode("PRM", _MotorRunningParameterId),
                            ElementPath._CreateNode("ATB", _DeviceStateValueAttributeId));
            // GetElement's result is cast with as, so a wrong element type gives null rather than
            // an exception.
            motorRunningAttribute = systemDevice.ExtraDataParametersManager.GetElement(motorRunningElementPath) as IAttribute;

            string forcedLocalElementPath = ElementPath._CreatePathFromNodes(environmentParameterPath,
                            ElementPath._CreateNode("PRM", _ForcedLocalParameterId),
                            ElementPath._CreateNode("ATB", _DeviceStateValueAttributeId));
            forcedLocalAttribute = systemDevice.ExtraDataParametersManager.GetElement(forcedLocalElementPath) as IAttribute;
        }

        #endregion Constructors

        #region Methods

        /// <summary>
        /// Returns the base start check's result. The start flag is raised before that call so the
        /// first step already sees it.
        /// </summary>
        public override bool BeforeRun(params object[] arguments)
        {
            // When the first argument is an int, it is passed to ChangeWaitTime before the fixed
            // wait time below is applied.
            if (arguments != null && arguments.Length > 0)
            {
                // 1) We wait the time given in arguments.
                bool isWaitTimeArgument = arguments[_BeforeRunWaitTimeArgumentIndex] is int;
                if (isWaitTimeArgument)
                {
                    ChangeWaitTime((int) arguments[_BeforeRunWaitTimeArgumentIndex]);
                }
            }
            ChangeWaitTime(_WaiTime);

            // Must precede base.BeforeRun, which may start the loop that reads this flag.
            IsSynchronizationStart = true;
            bool successBaseBeforeRun = base.BeforeRun(arguments);

            return successBaseBeforeRun ;
        }

        /// <summary>
        /// Ends the device services first, then takes the base result array and writes the end
        /// outcome into it. When that write fails, only a warning is logged and the array is
        /// returned as the base built it.
        /// </summary>
        public override object[] AfterRun(bool interupted, params object[] arguments)
        {
            // Walks the whole tree with no timeout or stop check, so each device that has the
            // service gets its end call.
            bool success = EndStatesSynchroServices(systemDevice);

            // Call the parent gives the return parameters of the service.
            object[] returnService = base.AfterRun(interupted, arguments);

            bool wasServiceUpdated = UpdateServiceReturnResult(returnService, success);

            if (!wasServiceUpdated)
            {
                if (SynchronizedModeDebugLogger.IsWarnEnabled)
                {
                    string message = string.Format(CultureInfo.InvariantCulture, _WarningMsgCanNotUpdateServiceReturnResult, GetType().FullName,
                            _FunctionNameAfterRun, _StatesSynchronizationServiceId);
                    SynchronizedModeDebugLogger.Warn(message);
                }
            }

            return returnService;
        }

        /// <summary>
        /// The launch walk's result is discarded. Each loop step simply runs the services again.
        /// </summary>
        protected override void DoOneStep()
        {
            LaunchStatesSynchroServices(systemDevice);
            // Cleared after the first pass, so only that pass tells devices it is a start.
            IsSynchronizationStart = false;
        }

        /// <summary>
        /// Depth-first over the sub devices. The result is true only if no service failed and the
        /// walk was not stopped.
        /// </summary>
        private bool LaunchStatesSynchroServices(IDeviceBrick parentDevice)
        {
            bool success = true;

            foreach (IDeviceBrick device in parentDevice.SubDevices.Values)
            {
                // Communication loss is taken from the system device's protocol manager timeout
                // state, rechecked before each sub device.
                bool communicationLoss = systemDevice.ProtocolsManager.IsInTimeout() ;
                bool stopSynchronizedModeRequested = SynchronizedModeManager.IsStopSynchronizedModeRequested;
            
                // On timeout or stop, the remaining siblings at this level are skipped and false
                // is returned. Each ancestor level then hits the same check at its next sibling.
                if (!communicationLoss && !stopSynchronizedModeRequested)
                {
                    bool deviceHasSynchroService = device.SynchronousServiceExists(_StatesSynchronizationServiceId);
                    if (deviceHasSynchroService)
                    {
                        bool successDevice = LaunchDeviceStatesSynchroService(device);
                        // Behaves like &&, but with the device call already made, so later devices
                        // still run after a failure.
                        success = (success ? successDevice : false);
                    }

                    // Recurses even when this device lacks the service, because its descendants
                    // may still provide one.
                    bool successRecursiveCall = LaunchStatesSynchroServices(device);
                    success = (success ? successRecursiveCall : false);
                }
                else
                {
                    success = false;
                    break;
                }
            }

            return success;
        }
        
        /// <summary>
        /// Devices without the service count as success and only produce a warning. Otherwise, only
        /// a reply whose first element is a bool true counts as success.
        /// </summary>
        private bool LaunchDeviceStatesSynchroService(IDeviceBrick device)
        {
            bool success = true;

            bool isStaesSynchroSyncService = device.SynchronousServiceExists(_StatesSynchronizationServiceId);
            // Bouclage sur les services de synchronisation de sousdevices.
            if (isStaesSynchroSyncService)
            {
                // Any reply other than one starting with a bool, such as null, an empty array or a
                // leading string, keeps this false.
                success = false;

                // The first-step flag is the only argument passed to the device's states service.
                object[] returnService = device.ExecuteSynchronousDeviceService(_StatesSynchronizationServiceId, IsSynchronizationStart);

                if (returnService != null && returnService.Length > 0)
                {
                    bool isOk = returnService[_ServiceResultSuccessArgumentIndex] is bool;

                    if (isOk)
                    {
                        success = (bool)returnService[_ServiceResultSuccessArgumentIndex];
                    }
                }
            }
            else
            {
                // A IAP device can not support all states nodes.
                // Some synchronization services in this case can not be found.
                if (SynchronizedModeDebugLogger.IsWarnEnabled)
                {
                    SynchronizedModeDebugLogger.WarnFormat(_ErrorMsgDeviceHasNoStatesSynchroService, typeof(StatesSynchroLauncher).FullName,
                            _FunctionNameLaunchDeviceStatesSynchroService, device.FullId);
                }
            }

            return success;
        }
        
        /// <summary>
        /// Visits every node under the parent, including children of devices without the service.
        /// Per-device results are combined as in the launch walk.
        /// </summary>
        private bool EndStatesSynchroServices(IDeviceBrick parentDevice)
        {
            bool success = true;

            foreach (IDeviceBrick device in parentDevice.SubDevices.Values)
            {
                bool deviceHasSynchroService = device.SynchronousServiceExists(_StatesSynchronizationServiceId);
                if (deviceHasSynchroService)
                {
                    bool successDevice = EndDeviceStatesSynchroService(device);
                    success = (success ? successDevice : false);
                }

                bool successRecursiveCall = EndStatesSynchroServices(device);
                success = (success ? successRecursiveCall : false);
            }

            return success;
        }

        /// <summary>
        /// Returns true in every case. The end call itself gives no result back.
        /// </summary>
        private bool EndDeviceStatesSynchroService(IDeviceBrick device)
        {
            bool isStaesSynchroSyncService = device.SynchronousServiceExists(_StatesSynchronizationServiceId);
            // Bouclage sur les services de synchronisation de sousdevices.
            if (isStaesSynchroSyncService)
            {
                device.EndSynchronousDeviceService(_StatesSynchronizationServiceId);
            }

            return true;
        }

        #endregion Methods

        #region Properties

        /// <summary>
        /// Private accessor over the start flag. BeforeRun and DoOneStep write it, and the
        /// per-device launch reads it.
        /// </summary>
        private bool IsSynchronizationStart
        {
            get
            {
                return isSynchronizationStart;
            }
            set
            {
                isSynchronizationStart = value;
            }
        }

        #endregion Properties
    }
}
