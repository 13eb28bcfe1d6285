/*
 * Runs as a default looping service that executes the "CommandBackgroundService" synchronous
 * service on each sub-device of the owning system device. BeforeRun sets the loop interval and
 * initializes that service on every sub-device, DoOneStep executes it on each one once per step,
 * and AfterRun ends it on each. All three calls walk the owner's SubDevices collection.
 */
using ArchitectureLayer.Architecture.Attributes;
using ArchitectureLayer.Services;
using RENLAVO.SysDev.Architecture;

namespace DeviceView.ControlPanel.Architecture
{
    /// <summary>
    /// Asynchronous Service running in background while the command is taken (execution status monitoring):
    /// each step runs the command background service of each device of the system, which sends the command
    /// word to the device and reads its status.
    /// </summary>
    [DefaultService(true)]
    public class CommandBackGroundManager : AsynchronousServiceLoop
    {
        #region Constantes
        private const string SERVICE_ID = "CommandBackGroundManager";
        private const string COMMAND_BACKGROUND_SERVICE_ID = "CommandBackgroundService";
        /// <summary>
        /// Wait between loop steps, in milliseconds, which BeforeRun passes to the base loop.
        /// </summary>
        private const int commandSynchronisationIntervalMs = 200;
        #endregion Constantes

        #region Fields
        private readonly IDeviceBrick systemDevice;
        #endregion Fields

        #region Constructor
        public CommandBackGroundManager(IDeviceBrick serviceOwner) : base(CommandBackGroundManager.SERVICE_ID, serviceOwner)
        {
            this.systemDevice = serviceOwner;
        }
        #endregion Constructor

        #region Overridden Methods
        public override bool BeforeRun(params object[] arguments)
        {
            // The interval is set before any step runs.
            this.ChangeWaitTime(commandSynchronisationIntervalMs);
            foreach (IDeviceBrick device in this.systemDevice.SubDevices.Values)
            {
                device.InitSynchronousDeviceService(COMMAND_BACKGROUND_SERVICE_ID);
            }
            // The loop starts whatever the sub-devices' init calls return.
            return true;
        }

        public override object[] AfterRun(bool interupted, params object[] arguments)
        {
            foreach (IDeviceBrick device in this.systemDevice.SubDevices.Values)
            {
                device.EndSynchronousDeviceService(COMMAND_BACKGROUND_SERVICE_ID);
            }
            // Reports true whether or not the loop was interrupted.
            return new object[] { true };
        }

        protected override void DoOneStep()
        {
            foreach (IDeviceBrick device in this.systemDevice.SubDevices.Values)
            {
                device.ExecuteSynchronousDeviceService(COMMAND_BACKGROUND_SERVICE_ID);
            }
        }
        #endregion Overridden Methods
    }
}
