using ArchitectureLayer.Architecture;
using ArchitectureLayer.Architecture.Attributes;
using ArchitectureLayer.Services;
using RENLAVO.SysDev.Architecture;

namespace ATH2xxDriveV1DeviceServices.Import
{
    /// <summary>
    /// Service to execute before import or restore.
    /// </summary>
    [DefaultService(true)]
    public class DriveV1CanImportService : SynchronousService
    {
        /// <summary>
        /// Service's identifier.
        /// </summary>
        private const string SERVICE_ID = "DeviceCanImportService";
        /// <summary>
        /// The device brick service owner.
        /// </summary>
        private readonly IDeviceBrick deviceBrick;
        /// <summary>
        /// Initializes a new instance of the <see cref="DriveV1CanImportService"/> class.
        /// </summary>
        /// <param name="serviceOwner">The device service owner.</param>
        public DriveV1CanImportService(IArchitectureElement serviceOwner)
            : base(SERVICE_ID, serviceOwner)
        {
            // deviceBrick is assigned only for device owners; for any other owner it stays null,
            // and DoExecute would fail.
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
        protected override object[] DoExecute(params object[] arguments)
        {

            object[] serviceResult = new object[1] { false };
            // The result is always a single bool in a one-element array.
            serviceResult[0] = this.ATVLogicCanImport(arguments);

            return serviceResult;
        }

        /// <summary>
        /// Gets the result of the specific can-import service, true when it does not exist.
        /// </summary>
        /// <param name="arguments">The arguments.</param>
        /// <returns></returns>
        private bool ATVLogicCanImport(object[] arguments)
        {
            bool isReadable = false;
            //Launch the ATVLogicCanImportService service.
            if (this.deviceBrick.SynchronousServiceExists("ATVLogicCanImportService") == true)
            {
                // A null result or a non-bool first element from the delegate throws here.
                isReadable= (bool)this.kernel.ServicesManager.ExecuteInternalService("ATVLogicCanImportService", arguments)[0];
            }
            else
            {
                // The default is to allow import when no device-specific check exists.
                isReadable = true;
            }
            return isReadable;
        }
    }
}
