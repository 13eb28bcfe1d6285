/*
 * Downloads a drive configuration through the base download service and shows progress on the
 * environment status bar. The constructor looks up three status-bar attributes from the extra-data
 * parameter manager; they stay null when no system device brick is present. LaunchDownload wraps
 * the base transfer between two connection resets. DownloadFilesManager opens the system for the
 * computed device ids, passes the file list to DownloadFiles, and then closes the system.
 * DownloadFiles sends each file in turn and updates the bar through NotifyProgress.
 */
using ArchitectureLayer.Architecture.Attributes;
using ArchitectureLayer.Services;
using ATH2xxDriveV1DeviceServices.Common;
using ATH2xxDriveV1DeviceServices.Upload;
using RENLAVO.SysDev.Architecture;
using ParametersManager.Valorizations;
using ParametersManager.Valorizations.Attributes;
using System;
using System.Collections.Generic;
namespace ATV320FactorySettings.online
{
    [DefaultService(true)]
    internal class CustiomizeATV320FactorySettingsDownload : DownloadConfService
    {
        private const string DEVICE_SERVICE_ID = "CustomizeFCSDownload";

        private const string ACTION_ID = "DownloadDriveV1";

        /// <summary>
        /// Paths into the DTMStatusBar configuration of the Environment model. The constructor
        /// repeats these paths as literal strings, so any change here must also be made there.
        /// </summary>
        private const string PROGRESSBARVALUE_PATH = "MDL#Environment|CFG#DTMStatusBar|PRM#ProgressAction_Area|ATB#progressBar.Value";

        private Int16Attribute progressBarValueAttribute;
        private const string WARNINGLABEL_PATH = "MDL#Environment|CFG#DTMStatusBar|PRM#WarningMessage_Area|ATB#label.Text";

        private StringAttribute warningLabelAttribute;
        private const string CURRENTOPERATION_LABEL = "MDL#Environment|CFG#DTMStatusBar|PRM#CurrentOperation_Area|ATB#label.Text";

        private StringAttribute currentOperationLabelAttribute;

        public CustiomizeATV320FactorySettingsDownload(IDeviceBrick serviceOwner) : base("CustomizeFCSDownload", "DownloadDriveV1", serviceOwner)
        {
            if (this.systemDeviceBrick != null)
            {
                this.progressBarValueAttribute = (Int16Attribute)(object)this.systemDeviceBrick.ExtraDataParametersManager.GetElement("MDL#Environment|CFG#DTMStatusBar|PRM#ProgressAction_Area|ATB#progressBar.Value");
                this.currentOperationLabelAttribute = (StringAttribute)(object)this.systemDeviceBrick.ExtraDataParametersManager.GetElement("MDL#Environment|CFG#DTMStatusBar|PRM#CurrentOperation_Area|ATB#label.Text");
                this.warningLabelAttribute = (StringAttribute)(object)this.systemDeviceBrick.ExtraDataParametersManager.GetAttribute("MDL#Environment|CFG#DTMStatusBar|PRM#WarningMessage_Area|ATB#label.Text");
            }
        }

        protected override object[] LaunchDownload(object[] arguments)
        {
            // The connection is reset both before and after the transfer, so each download starts
            // and ends from a reset state, whatever the base result.
            this.iocConnection.Reset();
            object[] result = base.TransfertDeviceConfiguration(arguments);
            this.iocConnection.Reset();
            return result;
        }

        private bool DownloadFilesManager(IList<FileId> fileIds, byte deviceAddress)
        {
            bool downloaded = false;
            IList<DeviceId> list = base.ComputeDeviceId();
            // The system is closed only when opening succeeded. A failed open sends a warning
            // notification and returns false without trying any file.
            if (base.OpenSystemForDownload(list, deviceAddress, "DownloadDriveV1"))
            {
                downloaded = this.DownloadFiles(fileIds, deviceAddress);
                base.CloseSystem("DownloadDriveV1");
            }
            else
            {
                this.kernel.ServicesManager.NotifyError(ErrorLevel.Warning, this.resources.GetString("ErrorDownload"));
            }
            return downloaded;
        }

        private bool DownloadFiles(IList<FileId> fileIds, byte deviceAddress)
        {
            // Starts true, so an empty list counts as success. The first missing, unreadable or
            // rejected file sets it to false and stops the loop, and later files are not sent.
            bool downloaded = true;
            string progressMessage = this.resources.GetString("DownloadParameters");
            uint fileNumber = 1u;
            uint fileCount = (uint)fileIds.Count;
            // Shows the first step before any transfer: with 4 files, the bar reads 25% while the
            // first file is sent, and still reads 25% after it.
            if (fileCount > 0u)
            {
                this.NotifyProgress(progressMessage, (int)fileCount, 1);
            }
            foreach (FileId current in fileIds)
            {
                string fileName = current.ToString();
                if (!this.deviceModel.FileExists(fileName, "V1"))
                {
                    downloaded = false;
                    break;
                }
                byte[] fileContent = null;
                try
                {
                    fileContent = this.deviceModel.GetFileContent(fileName, "V1");
                }
                catch (Exception)
                {
                    downloaded = false;
                    break;
                }
                // Null content skips the transfer without failing, but the step counter below
                // still advances.
                if (fileContent != null && !base.DownloadFile(deviceAddress, "DownloadDriveV1", current, fileContent))
                {
                    downloaded = false;
                    break;
                }
                this.NotifyProgress(progressMessage, (int)fileCount, (int)fileNumber);
                fileNumber += 1u;
            }
            // Current 0 of total 100 gives 0%, so the bar is reset after the loop on success and
            // failure alike.
            this.NotifyProgress(" ", 100, 0);
            return downloaded;
        }

        /// <summary>
        /// Turns a step count into a percentage and writes it as text to the progress-bar
        /// attribute.
        /// </summary>
        private void NotifyProgress(string title, int total, int current)
        {
            ushort percent = 0;
            // Any current at or past total gives 100, which also keeps a total of 0 away from the
            // division. Otherwise 3 of 4 gives 300 / 4 = 75, truncated as an integer.
            if (current >= total)
            {
                percent = 100;
            }
            else
            {
                percent = (ushort)((current * 100) / total);
            }
            this.progressBarValueAttribute.ChangeFromString(this, percent.ToString());
        }
    }
}
