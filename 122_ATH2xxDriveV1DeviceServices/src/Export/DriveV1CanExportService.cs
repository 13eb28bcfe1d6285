using ArchitectureLayer.Architecture;
using ArchitectureLayer.Architecture.Attributes;
using ArchitectureLayer.Services;
using RENLAVO.SysDev.Architecture;

namespace ATH2xxDriveV1DeviceServices.Export
{
    /// <summary>
    /// Before Export Service 
    /// </summary>
    [DefaultService(true)]
    public class DriveV1CanExportService : SynchronousService
    {
        /// <summary>
        /// Service's identifier.
        /// </summary>
        private const string SERVICE_ID = "DeviceCanExportService";
        /// <summary>
        /// The device brick service owner.
        /// </summary>
        private readonly IDeviceBrick deviceBrick;
        /// <summary>
        /// Initializes a new instance of the <see cref="DriveV1CanExportService"/> class.
        /// </summary>
        /// <param name="serviceOwner">The device service owner.</param>
        public DriveV1CanExportService(IArchitectureElement serviceOwner)
            : base(SERVICE_ID, serviceOwner)
        {
            // deviceBrick stays null for non-device owners, so DoExecute would throw a
            // NullReferenceException on such an owner.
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
            // Result is a one-element array carrying the delegated answer.
            serviceResult[0] = this.ATVLogicCanExport(arguments);

            return serviceResult;
        }

        /// <summary>
        /// AHx specific services results.
        /// </summary>
        /// <param name="arguments">The arguments.</param>
        /// <returns></returns>
        private bool ATVLogicCanExport(object[] arguments)
        {
            bool isExportable = false;
            //Launch the ATVLogicCanExportService service.
            if (this.deviceBrick.SynchronousServiceExists("ATVLogicCanExportService") == true)
            {
                // The delegated service's first result element is cast to bool, and a null or
                // non-bool element throws.
                isExportable = (bool)this.kernel.ServicesManager.ExecuteInternalService("ATVLogicCanExportService", arguments)[0];
            }
            return isExportable;
        }
    }
}
