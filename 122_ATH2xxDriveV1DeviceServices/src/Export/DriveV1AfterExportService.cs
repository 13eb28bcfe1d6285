using ArchitectureLayer.Architecture;
using ArchitectureLayer.Architecture.Attributes;
using ArchitectureLayer.Services;
using RENLAVO.SysDev.Architecture;

namespace ATH2xxDriveV1DeviceServices.Export
{
    /// <summary>
    /// After Export Service 
    /// </summary>
    [DefaultService(true)]
    public class DriveV1AfterExportService : SynchronousService
    {
        /// <summary>
        /// Service's identifier.
        /// </summary>
        private const string SERVICE_ID = "DeviceAfterExportService";
        /// <summary>
        /// The device brick service owner.
        /// </summary>
        private readonly IDeviceBrick deviceBrick;
        /// <summary>
        /// Initializes a new instance of the <see cref="DriveV1AfterExportService"/> class.
        /// </summary>
        /// <param name="serviceOwner">The device service owner.</param>
        public DriveV1AfterExportService(IArchitectureElement serviceOwner)
            : base(SERVICE_ID, serviceOwner)
        {
            // An owner that is not a device brick leaves deviceBrick null, and DoExecute would
            // then throw.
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

            // The result is always a one-element array holding the delegated bool.
            serviceResult[0] = this.AtvLogicAfterExport(arguments);

            return serviceResult;
        }

        private bool AtvLogicAfterExport(object[] arguments)
        {
            bool isExportable = false;
            //Launch the ATVLogicAfterExportService service.
            if (this.deviceBrick.SynchronousServiceExists("ATVLogicAfterExportService") == true)
            {
                // The first element of the delegate's result must be a bool, or the cast throws.
                isExportable = (bool)this.kernel.ServicesManager.ExecuteInternalService("ATVLogicAfterExportService", arguments)[0];
            }
            return isExportable;
        }
    }
}
