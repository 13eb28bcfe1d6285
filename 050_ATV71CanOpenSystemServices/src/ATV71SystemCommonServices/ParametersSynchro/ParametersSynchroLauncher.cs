/*
 * Drives parameter synchronization across the sub-device tree of the owning system device, as a
 * looping service that is stopped and started by the synchronized-mode base class. BeforeRun can
 * apply a wait time from its arguments and raises the start flag. Each DoOneStep walks the tree
 * depth-first and runs every "ParametersSynchro" synchronous service it finds, passing the flag,
 * which is true only on the first step after a start. The walk stops early when communication is
 * lost or a stop is requested. AfterRun ends the same services across the whole tree and writes
 * the combined outcome into the result array from the base class.
 */
#region Using Directives

using System.Globalization;

using ArchitectureLayer.Architecture.Attributes;

using ATV71Dtm.Drive.DeviceServices.Common.Connect;
using ATV71Dtm.Drive.DeviceServices.Common.SynchronizationMode;
using ATV71Dtm.Drive.DeviceServices.Common.Tools;

using RENLAVO.SysDev.Architecture;

using log4net;

#endregion

namespace ATV71SystemCommonServices.ParametersSynchro
{
    [DefaultService(true)]
    public class ParametersSynchroLauncher : SynchronizedModeAsynchronousServiceLoopBase
    {
        #region Constants
        
        private const string _FunctionNameLaunchDeviceParametersSynchroService = "LaunchDeviceParametersSynchroService";
        private const string _FunctionNameAfterRun = "AfterRun";

        private const string _ErrorMsgDeviceHasNoParametersSynchroService =
            "{0}-{1} : device \"{2}\" has no parameters synchronization service.";
        private const string _WarningMsgCanNotUpdateServiceReturnResult =
            "{0}-{1} : warning : can not update service return result in service \"{2}\".";

        /// <summary>
        /// Used both as this launcher's own service id and as the id searched for on each sub
        /// device.
        /// </summary>
        private const string _ServiceId = "ParametersSynchro";

        /// <summary>
        /// Position in the BeforeRun arguments where an optional int wait time is read.
        /// </summary>
        private const int _BeforeRunWaitTimeArgumentIndex = 0;
        /// <summary>
        /// Position in a device service's reply where its bool success flag is read.
        /// </summary>
        private const int _ServiceResultSuccessArgumentIndex = 0;

        #endregion Constants

        #region Fields

        /// <summary>
        /// Root of the tree that the launch and end walks start from. The root itself is never
        /// synchronized, only its sub devices.
        /// </summary>
        private readonly IDeviceBrick systemDevice;

        /// <summary>
        /// Tells device services whether the current step is the first step of a run. It is set by
        /// BeforeRun and cleared after the first DoOneStep.
        /// </summary>
        private bool isSynchronizationStart;

        #endregion Fields

        #region Constructors

        public ParametersSynchroLauncher(IDeviceBrick serviceOwner)
            : base(_ServiceId, serviceOwner)
        {
            systemDevice = serviceOwner;

            // The wait time must be set to -1 to wait at the infinite.
            ChangeWaitTime(-1);
        }

        #endregion Constructors

        #region Methods

        /// <summary>
        /// Returns whatever the base start check returns. The flag is raised first, so it is
        /// already true when the first step runs.
        /// </summary>
        public override bool BeforeRun(params object[] arguments)
        {
            // Without arguments, or when the first argument is not an int, the wait time set in
            // the constructor stays in force.
            if (arguments != null && arguments.Length > 0)
            {
                // 1) We wait the time given in arguments.
                bool isWaitTimeArgument = arguments[_BeforeRunWaitTimeArgumentIndex] is int;
                if (isWaitTimeArgument)
                {
                    ChangeWaitTime((int) arguments[_BeforeRunWaitTimeArgumentIndex]);
                }
            }

            // Must be set before base.BeforeRun, since the base class may start the loop that
            // reads it.
            IsSynchronizationStart = true;
            bool successBaseBeforeRun = base.BeforeRun(arguments);

            return successBaseBeforeRun;
        }

        #endregion Methods

        /// <summary>
        /// Ends the device services before asking the base class for the result array. The
        /// synchronization outcome is then written into that array, so callers see both in one
        /// reply.
        /// </summary>
        public override object[] AfterRun(bool interupted, params object[] arguments)
        {
            // The end walk does not check communication loss or stop requests, so every device
            // offering the service gets an end call.
            bool success = EndParametersSynchroServices(systemDevice);

            // Call the parent gives the return parameters of the service.
            object[] returnService = base.AfterRun(interupted, arguments);

            // Writes the combined end result into the base result array. When the base helper
            // reports that it could not do so, the array is returned unchanged and only a warning
            // is logged.
            bool wasServiceUpdated = UpdateServiceReturnResult(returnService, success);

            if (!wasServiceUpdated)
            {
                if (SynchronizedModeDebugLogger.IsWarnEnabled)
                {
                    string message = string.Format(CultureInfo.InvariantCulture, _WarningMsgCanNotUpdateServiceReturnResult, GetType().FullName,
                            _FunctionNameAfterRun, _ServiceId);
                    SynchronizedModeDebugLogger.Warn(message);
                }
            }

            return returnService;
        }

        /// <summary>
        /// The tree walk's result is not kept. Each step just runs the services again with the
        /// current flag.
        /// </summary>
        protected override void DoOneStep()
        {
            LaunchParametersSynchroServices(systemDevice);
            // Cleared after the first pass so later steps pass false to the device services, until
            // BeforeRun raises it again.
            IsSynchronizationStart = false;
        }

        /// <summary>
        /// Depth-first walk over the sub devices. The result is true only if every visited service
        /// reported success and the walk was not cut short.
        /// </summary>
        private bool LaunchParametersSynchroServices(IDeviceBrick parentDevice)
        {
            bool success = true;

            foreach (IDeviceBrick device in parentDevice.SubDevices.Values)
            {
                // Read again before each sub device, so a loss during the walk stops it at the
                // next device.
                bool communicationLoss = ServiceTools._GetGlobalCommunicationLoss(kernel);
                bool stopSynchronizedModeRequested = SynchronizedModeManager.IsStopSynchronizedModeRequested;

                // When either condition holds, the remaining siblings are skipped. The parent
                // level then sees false and meets the same check at its next sibling.
                if (!communicationLoss && !stopSynchronizedModeRequested)
                {
                    // Bouclage sur les services de synchronisation de sousdevices
                    bool deviceHasSynchroService = device.SynchronousServiceExists(_ServiceId);
                    if (deviceHasSynchroService)
                    {
                        bool successDevice = LaunchDeviceParametersSynchroService(device);
                        // Same as success && successDevice, but the device call above has already
                        // run, so later devices are still synchronized after a failure.
                        success = (success ? successDevice : false);
                    }

                    // Children are visited whether or not the device itself has the service, so a
                    // node without it can still have synchronized descendants.
                    bool successRecursiveCall = LaunchParametersSynchroServices(device);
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
        /// Returns true when the device has no such service, and only logs a warning then. When the
        /// service exists, the device succeeds only if its reply starts with a bool true.
        /// </summary>
        private bool LaunchDeviceParametersSynchroService(IDeviceBrick device)
        {
            bool success = true;

            bool isDataDictionarySyncService = device.SynchronousServiceExists(_ServiceId);
            // Bouclage sur les services de synchronisation de sousdevices.
            if (isDataDictionarySyncService)
            {
                success = false;

                // The start flag is passed as the sole argument, so a device service can tell the
                // first step of a run from a later one.
                object[] returnService = device.ExecuteSynchronousDeviceService(_ServiceId, IsSynchronizationStart);

                // A null reply, an empty reply or a non-bool first element leaves success false.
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
                // A IAP device can not support all parameters.
                // Some synchronization services in this case can not be found.
                if (SynchronizedModeDebugLogger.IsWarnEnabled)
                {
                    SynchronizedModeDebugLogger.WarnFormat(_ErrorMsgDeviceHasNoParametersSynchroService, typeof(ParametersSynchroLauncher).FullName,
                            _FunctionNameLaunchDeviceParametersSynchroService, device.FullId);
                }
            }

            return success;
        }

        /// <summary>
        /// Visits the entire subtree, including children of devices that lack the service, and
        /// combines per-device results the same way the launch walk does.
        /// </summary>
        private bool EndParametersSynchroServices(IDeviceBrick parentDevice)
        {
            bool success = true;

            foreach (IDeviceBrick device in parentDevice.SubDevices.Values)
            {
                bool deviceHasSynchroService = device.SynchronousServiceExists(_ServiceId);
                if (deviceHasSynchroService)
                {
                    bool successDevice = EndDeviceParametersSynchroService(device);
                    success = (success ? successDevice : false);
                }

                bool successRecursiveCall = EndParametersSynchroServices(device);
                success = (success ? successRecursiveCall : false);
            }

            return success;
        }

        /// <summary>
        /// Reports true for any device. The end call's own outcome is not inspected.
        /// </summary>
        private bool EndDeviceParametersSynchroService(IDeviceBrick device)
        {
            bool isDataDictionarySyncService = device.SynchronousServiceExists(_ServiceId);
            // Bouclage sur les services de synchronisation de sousdevices.
            if (isDataDictionarySyncService)
            {
                device.EndSynchronousDeviceService(_ServiceId);
            }

            return true;
        }

        #region Properties

        /// <summary>
        /// Private wrapper over the start flag field, read by the launch path and written by
        /// BeforeRun and DoOneStep.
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
