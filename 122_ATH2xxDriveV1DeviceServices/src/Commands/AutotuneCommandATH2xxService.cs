/*
 * Exposes an autotune command that starts a separate asynchronous autotune service on the owning
 * device brick and returns at once. It passes itself as the launcher, which is why it implements
 * the asynchronous-launcher interface.
 */
using ArchitectureLayer.Architecture;
using ArchitectureLayer.Architecture.Attributes;
using ArchitectureLayer.Services;

namespace ATH2xxDriveV1DeviceServices.Commands
{
    /// <summary>
    /// Class AutotuneCommandATH2xxService.
    /// </summary>
    [DefaultService(true)]
    internal class AutotuneCommandATH2xxService : CommandBaseATH2xxService, IAsynchronousServiceLauncher
    {

        #region Constructors

        /// <summary>
        /// Ctor
        /// </summary>
        /// <param name="serviceOwner"></param>
        public AutotuneCommandATH2xxService(IArchitectureElement serviceOwner)
            : base(ServiceId, serviceOwner)
        { }

        #endregion

        #region Methods

        #region Service string
        public const string ServiceId = "AutotuneCommandService";
        /// <summary>
        /// Names the device-side asynchronous service that DoExecute looks up and launches.
        /// ServiceId, by contrast, names this command itself.
        /// </summary>
        private const string AutotuneService = "ATH2xxAutotuneLauncher";
        #endregion

        protected override object[] DoExecute(params object[] arguments)
        {
            // No launch happens when the owner was not a device brick or the device lacks the
            // autotune service. The call returns null either way, so a caller cannot tell whether
            // a launch happened.
            if (DeviceBrick != null && DeviceBrick.AsynchronousServiceExists(AutotuneService))
                    DeviceBrick.ExecuteAsynchronousDeviceService(AutotuneService, this, null);

            return null;
        }


        #endregion

        #region IAsynchronousServiceLauncher Members

        public void NotifyAsynchronousServiceExecutionFinished(string serviceId, ArchitectureLayer.Services.IServiceOwner owner_m, object[] result)
        {

        }

        #endregion

    }
}
