/*
 * Runs an upload over a device tree once, under the service id "UploadSystem". OnRun walks the
 * tree from the owning device and runs the "UploadDevice" synchronous service on every device that
 * has one. The outcomes are combined into one flag, and AfterRun returns that flag as the only
 * element of the result array.
 */
#region Using Directives


using ArchitectureLayer.Services;

using RENLAVO.SysDev.Architecture;

#endregion

namespace ATV71CanOpenSystemServices.Upload
{
    public class UploadProduct : AsynchronousServiceSingle
    {
        private delegate object[] ExecSyncService(string serviceId, params object[] arguments);

        private const string SERVICE_ID = "UploadSystem";
        private const string UPLOAD_DEVICE_ID = "UploadDevice";

        private readonly IDeviceBrick systemDevice;
        /// <summary>
        /// Set by OnRun and returned by AfterRun. It stays false if AfterRun runs before OnRun has
        /// finished.
        /// </summary>
        private bool uploadSuceeded;

        public UploadProduct(IDeviceBrick serviceOwner)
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
            return new object[] {uploadSuceeded};
        }

        protected override void OnRun(params object[] arguments)
        {
            uploadSuceeded = LaunchUpload(systemDevice);
        }

        /// <summary>
        /// True unless a device in the subtree ran its upload service and did not answer with a
        /// leading true. A device without the service counts as success, so a tree with no such
        /// service anywhere yields true.
        /// </summary>
        private bool LaunchUpload(IDeviceBrick device)
        {
            bool uploadSuceeded = true;

            if (device.SynchronousServiceExists(UPLOAD_DEVICE_ID))
            {
                // From here, a null reply, an empty reply or a first element that is not a bool
                // leaves this device marked as failed.
                uploadSuceeded = false;

                object[] returnService1 = device.ExecuteSynchronousDeviceService(UPLOAD_DEVICE_ID, null);

                if (returnService1 != null && returnService1.Length > 0)
                {
                    bool isOk = returnService1[0] is bool;

                    if (isOk)
                    {
                        uploadSuceeded = (bool) returnService1[0];
                    }
                }
            }

            foreach (IDeviceBrick subDevice in device.SubDevices.Values)
            {
                // &= evaluates the recursive call every time, so later subdevices are still
                // uploaded after an earlier one fails.
                uploadSuceeded &= LaunchUpload(subDevice);
            }

            return uploadSuceeded;
        }
    }
}
