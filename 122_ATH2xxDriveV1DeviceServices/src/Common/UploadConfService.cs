namespace ATH2xxDriveV1DeviceServices.Common
{
    using System.Collections.Generic;

    using ATH2xxDriveV1DeviceServices.Upload;
    using ATH2xxParametersManager;

    using RENLAVO.SysDev.Architecture;

    using ParametersManager.Valorizations.Attributes;
    using ParametersManager.Valorizations.Configurations;
    using ParametersManager.Valorizations.Parameters;

    /// <summary>
    /// Abstract class to upload configuration parameters: the files the drive lists are read into
    /// the device model.
    /// </summary>
    public abstract class UploadConfService : TransferService
    {
        #region Constants

        /// <summary>
        /// Node path of the current UC attribute: the action that led to the connection.
        /// </summary>
        private const string currentUCPath = "MDL#Environment|CFG#States|CFG#ApplicativeStates|ATB#CurrentUC";
        private const string _TransferInterruptionDangerScreenGuiId = "TransferInterruptionDangerScreen";

        /// <summary>
        /// The system device address.
        /// </summary>
        private const byte SYSTEM_DEVICE_ADD = 1;

        /// <summary>
        /// Version of the files of the real configuration in the device model.
        /// </summary>
        private const string real = "V1";

        /// <summary>
        /// Files whose name starts with this prefix carry the drive logic program.
        /// </summary>
        private const string AtvlogicFileNameStart = "0.0.25.";

        #endregion

        #region Fields

        protected string actId;

        /// <summary>
        /// Current UC attribute, read as the techno id of the connection.
        /// </summary>
        protected IAttribute currentUCAttribute;

        protected bool updateScopeDataWhileRefresh = true;
        protected bool updateAtvLogicDataWhileRefresh = true;

        #endregion

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="UploadConfService"/> class.
        /// </summary>
        /// <param name="serviceId">The service ID.</param>
        /// <param name="actionId"> The action ID </param>
        /// <param name="serviceOwner"> The service owner.</param>
        protected UploadConfService(string serviceId, string actionId, IDeviceBrick serviceOwner)
            : base(serviceId, serviceOwner)
        {
            this.actId = actionId;
        }

        #endregion

        #region Methods

        /// <summary>
        /// Launches the upload itself.
        /// </summary>
        /// <param name="arguments">The service's arguments.</param>
        /// <returns>Upload's result.</returns>
        protected abstract object[] LaunchUpload(object[] arguments);

        public override bool BeforeExecute()
        {
            bool result = base.BeforeExecute();
            if (this.systemDeviceBrick != null)
            {
                this.currentUCAttribute = this.systemDeviceBrick.ExtraDataParametersManager.GetElement(currentUCPath) as IAttribute;
            }
            return result;
        }

        protected override object[] DoExecute(params object[] arguments)
        {
            return this.LaunchUpload(arguments);
        }

        /// <summary>
        /// Uploads the files listed by the drive into the device model.
        /// </summary>
        protected object[] TransfertDeviceConfiguration(object[] arguments)
        {
            object[] result = new object[] { false };
            object[] disconnectParams = null;
            // Over Modbus serial the link is reopened with a 20000 timeout for the transfer, and
            // closed with 12000 afterwards.
            if (this.protocolsManager.GetWorkingPhysicalProtocol() == MODBUS_SL_ID)
            {
                disconnectParams = this.protocolsManager.GetUserConnectionInfoAsObjects();
                if (disconnectParams != null && disconnectParams.Length != 0)
                {
                    disconnectParams = this.protocolsManager.Connect(true, new object[] { disconnectParams[0], 20000 });
                    this.ConnectionId = disconnectParams;
                }
            }
            IList<FileId> fileIds = this.GetListOfFiles(SYSTEM_DEVICE_ADD, this.actId);
            if (fileIds != null)
            {
                IATH2xxParametersManagerPort parametersManagerPort = this.deviceBrick.ParametersManager as IATH2xxParametersManagerPort;
                // Consistency and configuration updates stay suspended while the files are written.
                if (parametersManagerPort != null)
                {
                    parametersManagerPort.DisableConsistency();
                    parametersManagerPort.DisableConfigurationUpdate(true);
                }
                try
                {
                    result[0] = this.UploadFiles(fileIds);
                }
                finally
                {
                    if (parametersManagerPort != null)
                    {
                        parametersManagerPort.DisableConfigurationUpdate(false);
                        parametersManagerPort.EnableConsistency();
                    }
                }
                if (!(bool)result[0])
                {
                    this.DisplayModalDialogBox(_TransferInterruptionDangerScreenGuiId, false, new object[] { false });
                }
            }
            if (this.protocolsManager.GetWorkingPhysicalProtocol() == MODBUS_SL_ID && disconnectParams != null)
            {
                this.protocolsManager.Disconnect(true, new object[] { disconnectParams[0], 12000 });
            }
            return result;
        }

        private bool UploadFiles(IList<FileId> fileIds)
        {
            string transfert = this.resources.GetString("UploadParameters");
            bool isOk = false;
            this.NotifyProgress(transfert, 100, 1);

            // Modbus serial needs no open system session.
            bool modbusSerial = this.protocolsManager.GetWorkingPhysicalProtocol() == MODBUS_SL_ID;
            if (modbusSerial || this.OpenSystemForUpload(this.actId) != null)
            {
                isOk = true;
                uint count = 1;
                foreach (FileId fileId in fileIds)
                {
                    string filename = fileId.ToString();
                    // Files the model does not hold are skipped, and the logic program while a
                    // refresh leaves it out.
                    if (this.deviceModel.FileExists(filename, real)
                        && (this.updateAtvLogicDataWhileRefresh || !filename.StartsWith(AtvlogicFileNameStart)))
                    {
                        byte[] file = this.UploadFile(SYSTEM_DEVICE_ADD, fileId, this.actId);
                        isOk = (file != null) && this.deviceModel.SetFileContent(filename, real, file);
                        if (!isOk)
                        {
                            break;
                        }
                    }

                    this.NotifyProgress(transfert, (uint)fileIds.Count, count);
                    count++;
                }

                if (!modbusSerial)
                {
                    this.CloseSystem(this.actId);
                }
            }

            return isOk;
        }

        /// <summary>
        /// Reads back the secure channel policy that the CAL firmware holds, on every sub device
        /// that offers UpdateSecurityPolicyFromDrive.
        /// </summary>
        protected void GetCALFwSecureChannelPolicy()
        {
            if ((this.deviceBrick != null) && (this.deviceBrick.SubDevices != null))
            {
                foreach (IDeviceBrick subDevice in this.deviceBrick.SubDevices.Values)
                {
                    if (subDevice.SynchronousServiceExists("UpdateSecurityPolicyFromDrive"))
                    {
                        subDevice.ExecuteSynchronousDeviceService("UpdateSecurityPolicyFromDrive");
                    }
                }
            }
        }

        /// <summary>
        /// Copies the uploaded IP parameters of RAM into their temporary copies (EIP_TEMP_xx), so
        /// that a later download does not send stale ones.
        /// </summary>
        protected void UpdateIPParametersFromRAMToRAM_TMP()
        {
            if (this.deviceModel != null)
            {
                IConfiguration ram = deviceModel.GetConfiguration("RAM");
                IConfiguration eip_temp = deviceModel.GetConfiguration("EthernetIPParameters");
                if ((ram != null) && (eip_temp != null))
                {
                    foreach (IParameter parameter in eip_temp.GetParameters())
                    {
                        IParameter ramParameter = ram.GetParameter(parameter.Id.Split('_')[0]);
                        if (ramParameter != null)
                        {
                            parameter.GetAttribute("Value").ChangeFrom(this, ramParameter.GetAttribute("Value").AsObject());
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Unlocks the device and its sub-devices if they are locked by password.
        /// </summary>
        protected object[] ProtectionUnlock(IDeviceBrick device, int currentAction, bool askProtectionPassword, bool checkToCloseSession)
        {
            // Defaults to success; if several devices unlock, only the last one's result is kept.
            object[] result = new object[] { true };
            object[] unlockArguments = new object[] { currentAction, askProtectionPassword, checkToCloseSession };

            if (device.SynchronousServiceExists("ATH2xxProtectionUnlock"))
            {
                result = device.ExecuteSynchronousDeviceService("ATH2xxProtectionUnlock", unlockArguments);
            }

            foreach (IDeviceBrick sub in device.SubDevices.Values)
            {
                if (sub.SynchronousServiceExists("ATH2xxProtectionUnlock"))
                {
                    result = sub.ExecuteSynchronousDeviceService("ATH2xxProtectionUnlock", unlockArguments);
                }
            }

            return result;
        }

        /// <summary>
        /// Relocks the device and the sub devices that offer the relock service.
        /// </summary>
        protected void ProtectionRelock(IDeviceBrick device)
        {
            if (device.SynchronousServiceExists("ATH2xxProtectionRelock"))
            {
                device.ExecuteSynchronousDeviceService("ATH2xxProtectionRelock");
            }

            foreach (IDeviceBrick sub in device.SubDevices.Values)
            {
                if (sub.SynchronousServiceExists("ATH2xxProtectionRelock"))
                {
                    ProtectionRelock(sub);
                }
            }
        }

        #endregion
    }
}
