using System.Collections.Generic;
using ArchitectureLayer.Architecture;
using ArchitectureLayer.Architecture.Attributes;
using ArchitectureLayer.Services;
using ATH2xxDriveV1DeviceServices.Common;
using ATH2xxDriveV1DeviceServices.Upload;
using ParametersManager.Valorizations.Configurations;
using RENLAVO.SysDev.Device;
using RENLAVO.SysDev.Architecture;

namespace ATH2xxDriveV1DeviceServices.Download
{
    using ArchitectureLayer.Architecture;
    using ArchitectureLayer.Architecture.Attributes;
    using ArchitectureLayer.Services;
    using ATH2xxDriveV1DeviceServices.Common;
    using DD.FM;
    using ParametersManager.Valorizations.Configurations;
    using RENLAVO.SysDev.Device;
    
    /// <summary>
    /// Client service to download binary files from the pc to the device.
    /// </summary>    
    [DefaultService(true)]
    public class DownloadFileService : TransferService
    {
        /// <summary>
        /// Identifies this service.
        /// </summary>
        private const string SERVICE_ID = "IOCDownloadFile";

        /// <summary>
        /// Identifies the download action to the device.
        /// </summary>
        private const string DOWNLOAD_ACTION = "DownloadAction";

        /// <summary>
        /// Initializes a new instance of the <see cref="DownloadFileService" /> class.
        /// </summary>
        /// <param name="serviceOwner">Device brick that owns this service.
        /// </param>
        public DownloadFileService(IDeviceBrick serviceOwner) : base(SERVICE_ID, serviceOwner) 
        {
        }

        /// <summary>
        /// Downloads files to the device.
        /// </summary>
        /// <param name="arguments">List of files to download.</param>
        /// <param name="kernel_m">Supervisor interface if available, null otherwise.</param>
        public static void DownloadFiles(byte[] arguments, IKernel kernel_m)
        {
            IDeviceBrick deviceBrick = null;
            // When kernel_m is null no brick is looked up and the call does nothing.
            DeviceBrick brick = (kernel_m != null) ? kernel_m.ElementsProvider.GetElement<DeviceBrick>("ATH2xx#DEV#Drive#DeviceModule.DD.Device") : null;
            deviceBrick = brick;
            // The service must exist and its initialisation must succeed before it runs; otherwise
            // the call does nothing and reports nothing.
            if ((brick != null) && (deviceBrick.SynchronousServiceExists(SERVICE_ID)))
            {
                if (deviceBrick.InitSynchronousDeviceService(SERVICE_ID, new object[] { }))
                {
                    deviceBrick.ExecuteSynchronousDeviceService(SERVICE_ID, new object[] { arguments });
                }
            }
        }

        /// <summary>
        /// Executes this object.
        /// </summary>
        /// <param name="arguments">The arguments.</param>
        /// <returns>
        /// Transfer result.
        /// </returns>
        protected override object[] DoExecute(params object[] arguments)
        {
            return this.TransfertDeviceConfiguration(arguments);
        }

        /// <summary>
        /// Transfers the device configuration to the device.
        /// </summary>
        /// <param name="arguments">Contains the arguments.
        /// arguments[0] (byte []) List of file ids.
        /// </param>
        /// <returns>
        /// arguments[0] - Returns true if successfully ended, else false
        /// </returns>
        protected object[] TransfertDeviceConfiguration(object[] arguments)
        {
            object[] status = new object[] { true };

            // fileListId is read in 4-byte records; only bytes 2 and 3 of each record form the id,
            // with the upper two bytes forced to 0. For example, a record 01 02 00 1A becomes 00
            // 00 00 1A.
            byte[] fileIdBuffer = new byte[4];
            FileId fileId = new FileId();

            // arguments[0] must be a byte array. Its length should be a multiple of 4, because a
            // trailing partial record makes the index i + 3 go out of range.
            byte[] fileListId = (byte[])arguments[0];

            IList<DeviceId> deviceIdLIst = this.ComputeDeviceId();
            if (this.OpenSystemForDownload(deviceIdLIst, 1, DOWNLOAD_ACTION))
            {
                // The loop stops at the first failed file, so later files are not sent.
                for (uint i = 0; status[0].Equals(true) && (i < fileListId.Length); i += 4)
                {
                    fileIdBuffer[0] = (byte)0;
                    fileIdBuffer[1] = (byte)0;
                    fileIdBuffer[2] = fileListId[i + 2];
                    fileIdBuffer[3] = fileListId[i + 3];

                    fileId.FromBuffer(fileIdBuffer, 0);
                    string file_id = fileId.ToString();
                    string file_version = string.Empty;
                    // V1 is preferred when both versions exist. An id with neither version is
                    // skipped without marking a failure.
                    if (this.deviceModel.FileExists(file_id, "V1"))
                    {
                        file_version = "V1";
                    }
                    else if (this.deviceModel.FileExists(file_id, "V2"))
                    {
                        file_version = "V2";
                    }

                    if (!string.IsNullOrEmpty(file_version))
                    {
                        byte[] fileContent = null;
                        try
                        {
                            fileContent = this.deviceModel.GetFileContent(file_id, file_version);
                        }
                        catch (System.Exception)
                        {
                            // A content read that throws ends the loop through status; content
                            // that comes back null is skipped silently.
                            status[0] = false;
                        }

                        if (fileContent != null)
                        {
                            status[0] = (bool)status[0] && this.DownloadFile(1, DOWNLOAD_ACTION, fileId, fileContent);
                        }
                    }
                }

                // The system is closed only when opening succeeded. A failed open returns false.
                this.CloseSystem(DOWNLOAD_ACTION);
            }
            else
            {
                status[0] = false;
            }

            return status;
        }
    }
}
