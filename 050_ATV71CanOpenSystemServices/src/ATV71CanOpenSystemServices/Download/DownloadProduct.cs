/*
 * Runs a download over a device tree once, under the service id "DownloadSystem". OnRun walks the
 * tree from the owning device. Every device that offers a "DownloadDevice" synchronous service
 * gets that service run, and the outcomes are combined into one flag. AfterRun then hands that
 * flag back to the caller as the only element of the result array.
 */
#region Using Directives


using ArchitectureLayer.Architecture.Attributes;
using ArchitectureLayer.Services;

using RENLAVO.SysDev.Architecture;

#endregion

namespace ATV71CanOpenSystemServices.Download
{
    [DefaultService(true)]
    public class DownloadProduct : AsynchronousServiceSingle
    {
        private delegate object[] ExecSyncService(string serviceId, params object[] arguments);

        private const string SERVICE_ID = "DownloadSystem";
        private const string DOWNLOAD_DEVICE_ID = "DownloadDevice";

        private readonly IDeviceBrick systemDevice;
        /// <summary>
        /// Written by OnRun and read by AfterRun. It stays false if AfterRun runs without a
        /// completed OnRun.
        /// </summary>
        private bool downloadSuceeded;

        public DownloadProduct(IDeviceBrick serviceOwner)
            : base(SERVICE_ID, serviceOwner)
        {
            systemDevice = serviceOwner;
        }

        public override bool BeforeRun(params object[] arguments)
        {
            return true;
        }

        public override object[] AfterRun(bool interupted, params object[] arguments)
        {
            return new object[] {downloadSuceeded};
        }

        protected override void OnRun(params object[] arguments)
        {
            downloadSuceeded = LaunchDownload(systemDevice);
        }

        /// <summary>
        /// The result is true unless some device in the subtree ran its download service and did
        /// not return a leading true. Example: a root without the service and children A returning
        /// {true} and B returning null gives true &amp; true &amp; false = false.
        /// </summary>
        private bool LaunchDownload(IDeviceBrick device)
        {
            bool downloadSuceeded = true;

            if (device.SynchronousServiceExists(DOWNLOAD_DEVICE_ID))
            {
                // Once the service exists, the device counts as failed unless its reply starts
                // with a bool; a null, empty or non-bool reply keeps it false.
                downloadSuceeded = false;

                object[] returnService1 = device.ExecuteSynchronousDeviceService(DOWNLOAD_DEVICE_ID, null);

                if (returnService1 != null && returnService1.Length > 0)
                {
                    bool isOk = returnService1[0] is bool;

                    if (isOk)
                    {
                        downloadSuceeded = (bool) returnService1[0];
                    }
                }
            }
            foreach (IDeviceBrick subDevice in device.SubDevices.Values)
            {
                // The non-short-circuit &= still recurses into every remaining subdevice after a
                // failure, so each device is visited and the failure is kept.
                downloadSuceeded &= LaunchDownload(subDevice);
            }

            return downloadSuceeded;
        }
    }
}
