/*
 * Runs as an asynchronous service that, when run, calls the synchronous "ATH2xxAutotuneManager"
 * service on its owning device, if that service exists. BeforeRun always lets the run go ahead.
 * AfterRun always reports success, so the manager's answer is not passed on.
 */
using ArchitectureLayer.Services;
using ArchitectureLayer.Architecture.Attributes;
using RENLAVO.SysDev.Architecture;
using DD.FM.Architecture;


namespace ATH2xxAutotuneServices
{
    [DefaultService(true)]
    public class ATH2xxAutotuneLauncher : AsynchronousServiceSingle
    {
        #region Attributes
        /// <summary>
        /// Set only when the owner is a DeviceBrick; otherwise it stays null.
        /// </summary>
        private readonly DeviceBrick device;

        #endregion

        #region Constructor

        public ATH2xxAutotuneLauncher(IDeviceBrick serviceOwner)
                : base("ATH2xxAutotuneLauncher", serviceOwner)
        {
            DeviceBrick deviceBrick = serviceOwner as DeviceBrick;
            if (deviceBrick != null)
            {
                device = deviceBrick;
            }
        }

        #endregion

        #region Methods

        protected override void OnRun(params object[] arguments)
        {
            LaunchAutotune(device);
        }

        private bool LaunchAutotune(IDeviceBrick device_m)
        {
            // Defaults to true, so a device without the manager service counts as success.
            object[] result = { true };
            if (device_m.SynchronousServiceExists("ATH2xxAutotuneManager"))
            {
                result = device_m.ExecuteSynchronousDeviceService("ATH2xxAutotuneManager", null);
            }
            return (bool)(result[0]);
        }

        public override bool BeforeRun(params object[] arguments)
        {
            return true;
        }

        public override object[] AfterRun(bool interupted, params object[] arguments)
        {
            return new object[] { true};
        }
        #endregion
    }
}
