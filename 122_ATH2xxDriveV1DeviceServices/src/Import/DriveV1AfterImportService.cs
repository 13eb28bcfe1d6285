using ArchitectureLayer.Architecture;
using ArchitectureLayer.Architecture.Attributes;
using ArchitectureLayer.Services;
using RENLAVO.SysDev.Architecture;

namespace ATH2xxDriveV1DeviceServices.Import
{
    /// <summary>
    /// Service to execute after import or restore.
    /// </summary>
    [DefaultService(true)]
    public class DriveV1AfterImportService : SynchronousService
    {
        /// <summary>
        /// Service's identifier.
        /// </summary>
        private const string SERVICE_ID = "DeviceAfterImportService";
        /// <summary>
        /// The device brick service owner.
        /// </summary>
        private readonly IDeviceBrick deviceBrick;
        /// <summary>
        /// Initializes a new instance of the <see cref="DriveV1AfterImportService"/> class.
        /// </summary>
        /// <param name="serviceOwner">The device service owner.</param>
        public DriveV1AfterImportService(IArchitectureElement serviceOwner)
            : base(SERVICE_ID, serviceOwner)
        {
            // Non-device owners leave deviceBrick null; DoExecute would then dereference it.
            IDeviceBrick lDevice = serviceOwner as IDeviceBrick;
            if (lDevice != null)
            {
                this.deviceBrick = lDevice;
            }
        }
        /// <summary>
        /// Do the job of the service.
        /// </summary>
        /// <param name="arguments">Service arguments.</param>
        /// <returns>The service result.</returns>
        protected override object[] DoExecute(params object[] arguments)
        {
            object[] serviceResult = new object[1] { false };
            // The mode configuration update runs before the logic service, and its own result is
            // discarded.
            this.UpdateModeConfAfterImport();
            serviceResult[0] = this.AtvLogicAfterImport(arguments);

            return serviceResult;
        }

        /// <summary>
        /// Runs the configuration mode update service when available.
        /// </summary>
        private void UpdateModeConfAfterImport()
        {
            //Launch the Update mode conf service.
            if (this.deviceBrick.SynchronousServiceExists("UpdateConfModeAfterImportService") == true)
            {
                 // Called with no arguments, unlike the other delegates, which receive this
                 // service's arguments.
                 this.kernel.ServicesManager.ExecuteInternalService("UpdateConfModeAfterImportService");
            }

        }

        private bool AtvLogicAfterImport(object[] arguments)
        {
            bool isReadable = false;
            //Launch the ATVLogicAfterImportService service.
            if (this.deviceBrick.SynchronousServiceExists("ATVLogicAfterImportService") == true)
            {
                isReadable = (bool)this.kernel.ServicesManager.ExecuteInternalService("ATVLogicAfterImportService", arguments)[0];
            }
            else
            {
                // A missing logic service counts as success, so import proceeds on devices without
                // it.
                isReadable = true;
            }
            return isReadable;
        }
    }
}
