using ArchitectureLayer.Architecture;
using ArchitectureLayer.Services;
using RENLAVO.ProtMgr.Architecture;
using RENLAVO.SysDev.Architecture;

namespace ATV320DriveV1DeviceServices.Common
{
    /// <summary>
    /// Sends the configuration of a drive, as held by its parameter model, to the connected drive.
    /// </summary>
    public class ConfigurationFileService
    {
        private const string DOWNLOAD_DEVICE_SERVICE_ID = "DownloadDevice";

        private readonly IKernel kernel;

        private readonly IDeviceBrick deviceBrick;

        private readonly IProtocolsManagerPort protocolsManager;

        public ConfigurationFileService(IKernel kernel, IDeviceBrick deviceBrick, IProtocolsManagerPort protocolsManager)
        {
            this.kernel = kernel;
            this.deviceBrick = deviceBrick;
            this.protocolsManager = protocolsManager;
        }

        /// <summary>
        /// Downloads the configuration files through the drive's download service.
        /// </summary>
        /// <returns>False when the drive has no download service, is not reached or refuses a file.</returns>
        public bool DownloadFilesManager()
        {
            bool result = false;
            if (deviceBrick != null && protocolsManager != null && deviceBrick.SynchronousServiceExists(DOWNLOAD_DEVICE_SERVICE_ID))
            {
                object[] deviceResult = deviceBrick.InitSynchronousDeviceService(DOWNLOAD_DEVICE_SERVICE_ID) ? deviceBrick.ExecuteSynchronousDeviceService(DOWNLOAD_DEVICE_SERVICE_ID) : null;
                deviceBrick.EndSynchronousDeviceService(DOWNLOAD_DEVICE_SERVICE_ID);
                result = deviceResult != null && deviceResult.Length > 0 && deviceResult[0] is bool && (bool)deviceResult[0];
            }
            if (!result && kernel != null)
            {
                kernel.ServicesManager.NotifyError(ErrorLevel.Warning, "The configuration could not be downloaded to the drive.");
            }
            return result;
        }
    }
}
