/*
 * Abstract transfer service that runs a configuration download to the drive. DoExecute first asks
 * registered internal services whether the ATVLogic program allows a download and caches its
 * current program, then reads the downgraded-communication and compatibility-mode attributes to
 * decide whether to abort, ask the user or go on, and finally hands over to the subclass's
 * LaunchDownload. Subclasses can call TransfertDeviceConfiguration, which restores the secure
 * channel policy, writes pre-download parameters, then opens the system, sends each selected file
 * with progress notifications and closes it. BeforeExecute resolves the firmware version attribute
 * and the functions manager; until it runs both stay null, so the AP11 update and the error panels
 * are skipped.
 */
namespace ATH2xxDriveV1DeviceServices.Common
{
    using System;
    using System.Collections.Generic;
    using System.Text;

    using ArchitectureLayer.Architecture;
    using ArchitectureLayer.Services;

    using ATH2xxDriveV1DeviceServices.Properties;
    using ATH2xxDriveV1DeviceServices.Upload;

    using DD.FM.Architecture;
    using RENLAVO.ProtMgr.Architecture;
    using RENLAVO.ProtMgr.Communication;
    using RENLAVO.SysDev.Architecture;

    using ParametersManager.Architecture;
    using ParametersManager.Valorizations;
    using ParametersManager.Valorizations.Attributes;
    using ParametersManager.Valorizations.Configurations;
    using ParametersManager.Valorizations.Groups;
    using ParametersManager.Valorizations.Parameters;
    using ATH2xxDriveV1DeviceServices.Common.CompatibilityDialogBoxes;

    /// <summary>
    /// Abstract class to download configuration parameters
    /// </summary>
    public abstract class DownloadConfService : TransferService
    {
        #region Constants

        private const string _FunctionNameDisplayComplexDialogBox   = "DisplayComplexDialogBox";
        private const string _ErrorMsgCanNotGetAFunctionsManagerBrick = "{0}-{1} : can not get a functions manager brick";
        /// <summary>
        /// Attribute paths in the extra-data parameter model, read by DowngradedCom, DowngradedMode
        /// and CompatibilityMode respectively on every DoExecute.
        /// </summary>
        private const string DOWNGRADEDCOMPATH =    "MDL#Environment|CFG#States|CFG#AdditionnalStates|CFG#CommunicationMode|PRM#DowngradedCom|ATB#value";
        private const string DOWNGRADEDMODEPATH = "MDL#Environment|CFG#States|CFG#AdditionnalStates|CFG#CommunicationMode|PRM#DowngradedMode|ATB#value";
        private const string COMPATIBILITYMODEPATH = "MDL#Environment|CFG#States|CFG#AdditionnalStates|CFG#CommunicationMode|PRM#CompatibilityMode|ATB#value";

        private const string FIRST_DOWNLOAD_WARNING_PATH = "MDL#Environment|CFG#States|CFG#AdditionnalStates|CFG#WarningStates|PRM#FirstTimeDownload|ATB#value";
        private const string PREV_DOWNLOAD_COMPTMODE_PATH = "MDL#Environment|CFG#States|CFG#AdditionnalStates|CFG#WarningStates|PRM#PrevDownloadComptMode|ATB#value";


        /// <summary>
        /// The drive identification object address.
        /// </summary>
        private const byte DRIVE_SERIAL_NUMBER_ADDRESS = 128;

        private const int VSPE_INDEX = 2;
        /// <summary>
        /// The gets the CSP identification object.
        /// Note: "ReadIdentificationObject:0300"
        /// the actual CSP Sequence only needs object ID and level, but for communication parameter EIP DTM refer 
        /// to 10 bytes: object ID, level ,source node add , source port, destination node add, destination port, port link index 
        /// </summary>
        private const string GET_OBJECT = "ReadIdentificationObject";

        /// <summary>
        /// The system device add.
        /// </summary>
        private const byte SYSTEM_DEVICE_ADD = 1;

        /// <summary>
        /// The port id.
        /// </summary>
        private const byte PORT_ID = 0;

        /// <summary>
        /// The action id.
        /// </summary>
        private const string ACTION_ID = "ReadObjectAction";

        /// <summary>
        /// The string "DRIVE_LESS".
        /// </summary>
        private const string _DRIVE_LESS_MODE = "DRIVE_LESS";

        /// <summary>
        /// The string "DOWNLOAD_ONLY".
        /// </summary>
        private const string _DOWNLOAD_ONLY_MODE = "DOWNLOAD_ONLY";

        /// <summary>
        /// The string "DRIVE_SUP".
        /// </summary>
        private const string _DRIVE_SUP_MODE = "DRIVE_SUP";


        private const string _NONE_MODE = "NONE";

        /// <summary>
        /// Compatibility mode values compared in DoExecute and ShowQuestionBox; only the NUTRAL
        /// value lets DoExecute skip the question box.
        /// </summary>
        private const string _NUTRAL_CMPT_MODE = "NUTRAL";
        private const string _DRIVE_SUPR_CMPT_MODE = "DRIVE_SUP";
        private const string _DRIVE_LESS_CMPT_MODE = "DRIVE_LESS";
        private const string _DRIVE_INCONST_CMPT_MODE = "DRIVE_INCONSISTENT";
        private const string _DEVICE_INCONST_CMPT_MODE = "DEVICE_INCONSISTENT";
        /// <summary>
        /// File names starting with this prefix hold the ATVLogic program: DownloadFiles treats
        /// them as real-configuration files and sends atvlogicFileBuffer instead of content read
        /// from the device model.
        /// </summary>
        private const string AtvlogicFileNameStart = "0.0.25.";

        /// <summary>
        /// Version of the files of the real configuration in the device model.
        /// </summary>
        private readonly string real = "V1";


        /// <summary>
        /// Set by DoExecute before LaunchDownload from AtvLogicGetCurrentProgramService; it stays
        /// null when that service isn't registered or returns null, and DownloadFiles then sends
        /// nothing for ATVLogic files.
        /// </summary>
        protected byte[] atvlogicFileBuffer;
        #endregion

        #region Fields

        private readonly string serviceId = string.Empty;
        private readonly FileId faultFile = new FileId();
        /// <summary>
        /// GUI id of the modal dialog TransfertDeviceConfiguration shows when DownloadFiles reports
        /// a failure.
        /// </summary>
        private const string _TransferInterruptionDangerScreenGuiId = "TransferInterruptionDangerScreen";
        /// <summary>
        /// Assigned only in DownloadFiles, when a file isn't found in the real configuration, and
        /// then used to list the environment configurations to search.
        /// </summary>
        protected ParametersManagerBrick environmentPm;

        /// <summary>
        /// Resolved in the constructor into currentUCAttribute, which subclasses can read; it stays
        /// null without a system device brick.
        /// </summary>
        private const string currentUCPath = "MDL#Environment|CFG#States|CFG#ApplicativeStates|ATB#CurrentUC";
        private StringAttribute currentOperationLabelAttribute; 
        private const string CURRENTOPERATION_LABEL = "MDL#Environment|CFG#DTMStatusBar|PRM#CurrentOperation_Area|ATB#label.Text";

        /// <summary>
        /// Read in BeforeExecute; its string value is matched against softwareVersions after a
        /// successful download.
        /// </summary>
        private const string firmwarePath = "MDL#Topology|CFG#Drive_Temp|PRM#Drive_Identification|ATB#Drive_Firmware Version";
        private IAttribute firmwareVersionAttribute;
        protected IAttribute currentUCAttribute;
        protected string actId;
        private IParameter scsParam;
        private FunctionsManagerBrick functionManager;

        // FunctionManager
        private const string cFunctionManagerBrickPath = "{0}#FunctionModule#FunctionModule.DD.UserFunctions";
        /// <summary>
        /// Firmware versions for which a successful download is followed by writing AP11 as 90;
        /// matching is an exact, case-sensitive string comparison through List.Contains.
        /// </summary>
        private List<string> softwareVersions = new List<string>(){"V1.5IEXX", "V1.3IEXX", "V1.2IEXX"}; 
        #endregion

        #region Constructors
        /// <summary>
        /// Initializes a new instance of the <see cref="DownloadConfService"/> class.
        /// </summary>
        /// <param name="serviceId">The service ID.</param>
        /// <param name="actionId"> The action ID </param>
        /// <param name="serviceOwner"> The service owner.</param>
        public DownloadConfService(string serviceId, string actionId, IDeviceBrick serviceOwner)
            : base(serviceId, serviceOwner)
        {
            this.serviceId = serviceId;
            // Action id reused for every GetListOfFiles, OpenSystemForDownload, DownloadFile and
            // CloseSystem call of this service.
            this.actId = actionId;
            // Without a system device brick both attributes below stay null.
            if (this.systemDeviceBrick != null)
            {
                // Acquisition of the attribute representing the selected user choice in a list of alternative UC.
                if (this.systemDeviceBrick.ExtraDataParametersManager.GetElement(currentUCPath) is IAttribute)
                {
                    // The element is fetched a second time here after the type test; only an
                    // IAttribute is kept.
                    currentUCAttribute = (IAttribute)this.systemDeviceBrick.ExtraDataParametersManager.GetElement(currentUCPath);
                }
                if (this.systemDeviceBrick.ExtraDataParametersManager.GetAttribute(CURRENTOPERATION_LABEL) is StringAttribute)
                {          
                    currentOperationLabelAttribute = (StringAttribute)this.systemDeviceBrick.ExtraDataParametersManager.GetAttribute(CURRENTOPERATION_LABEL);
                }
            }
        }
        #endregion

        #region Methods
        /// <summary>
        /// Launches the download itself.
        /// </summary>
        /// <param name="arguments">The service's arguments.</param>
        /// <returns>Download's result.</returns>
        protected abstract object[] LaunchDownload(object[] arguments);

        /// <summary>
        /// If the service need to do something before executing the action.
        /// </summary>
        /// <returns>
        /// True if it was a success. Else False.
        /// </returns>
        public override bool BeforeExecute()
        {
            // The base result is returned unchanged; the lookups that follow only fill fields and
            // never turn it false.
            bool result = base.BeforeExecute();
            // Récupération de l'objet représentant le parameter SCS
            if (this.deviceModel != null)
            {
                IConfiguration ram = deviceModel.GetConfiguration("RAM");
                // scsParam is null when the model has no RAM configuration.
                this.scsParam = ram != null ? ram.GetParameter("SCS") : null;
            }
            
            // This is a local variable, not the environmentPm field; it is used only to resolve
            // firmwareVersionAttribute, which stays null when the parameter model or the element
            // is missing.
            ParametersManagerBrick environmentPm = this.kernel.ElementsProvider.GetElement<ParametersManagerBrick>(this.kernel.DomainId + "#SystemDeviceModule#SystemDeviceModule.CD.ParameterModel");
            if (environmentPm != null)
            {
                this.firmwareVersionAttribute = environmentPm.GetElement(firmwarePath) as IAttribute;
            }

            if (this.kernel != null)
            {
                // Kept for the error panels; when the brick isn't found the field is null and
                // every DisplayComplexDialogBoxNoBorder call is skipped.
                this.functionManager = this.kernel.ElementsProvider.GetElement<FunctionsManagerBrick>(string.Format(cFunctionManagerBrickPath, this.kernel.DomainId)); // retreive the element
            }

            return result;
        }

        /// <summary>
        /// The service action's defines here.
        /// </summary>
        /// <param name="arguments">The service's arguments.</param>
        /// <returns>
        /// Service's result.
        /// </returns>
        protected override object[] DoExecute(params object[] arguments)
        {
            // Default result, returned as is when ATVLogic refuses the download or when
            // download-only mode aborts it.
            object[] result = new object[] { false, null };

            // Atvlogic unlicensed services verification

            if (this.ATVLogicCanDownload())
            {
                // Retrieve the current atvlogic program if any.
                atvlogicFileBuffer = this.AtvLogicGetCurrentProgram();

                // DowngradedMode returns null when its attribute is missing, so that case never
                // matches DOWNLOAD_ONLY and the download proceeds.
                if (DowngradedCom() && (DowngradedMode() == _DOWNLOAD_ONLY_MODE))
                {
                    // Upload and download cancel
                    this.kernel.ServicesManager.NotifyError(ErrorLevel.FatalError, Resources.ERROR_UPLOAD_ABORTED_FIRMWARE_VERSION);
                }
                else
                {

                    string compatibilityMode = this.CompatibilityMode();
                    // Short-circuit order matters: the mode is only questioned when communication
                    // is downgraded. A null compatibility mode differs from NUTRAL, reaches
                    // ShowQuestionBox, matches no case there and returns true, so the download
                    // goes on.
                    if (DowngradedCom() && compatibilityMode != _NUTRAL_CMPT_MODE && (!ShowQuestionBox(this.serviceId, compatibilityMode)))
                    {
                        // Returns a one-element array and skips AtvLogicAfterDownload, unlike the
                        // other paths.
                        return new object[] { false };
                    }

                    result = this.LaunchDownload(arguments);
                }

                // Execute AtvLogicAfterDownload service
                bool afterDownloadStatus = AtvLogicAfterDownload();

                // AtvLogicAfterDownload runs after both branches; a false status, which an
                // unregistered service also gives, forces the first element false even after a
                // successful download. A null result from LaunchDownload is returned as null.
                if (result != null && !afterDownloadStatus)
                    result[0] = false;
            }
            else
            {
                 // ATVLogic refused the download: the Error1009 panel is shown and the default
                 // result returned.
                 if ((this.functionManager != null))
                {
                    this.functionManager.DisplayComplexDialogBoxNoBorder("ErrorMessageDisplayPanel", new object[] { "Error1009" });
                }

            }

            return result;
        }

        /// <summary>
        /// Writes every parameter of the PreDownloadParameters group. Because of the short-circuit
        /// in isOk &amp;&amp; WriteParameter, the first failed write stops the writing of all later
        /// parameters. A missing model or group yields true.
        /// </summary>
        private bool DownloadSomeParametersBeforeDownload()
        {
            bool isOk = true;

            if (this.deviceModel != null)
            {
                IGroup groupOfParameters = this.deviceModel.GetGroup("PreDownloadParameters");

                if (groupOfParameters != null)
                {
                    foreach (IParameter parameter in groupOfParameters.GetParameters())
                    {
                        isOk = isOk && this.WriteParameter(parameter);
                    }
                }
            }

            return isOk;
        }

        // This method updates the AP11 Parameter to 90
        private void UpdateAP11Parameter()
        {
            // Sets AP11 in the RAM configuration to 90 and writes it to the device; the write
            // result is ignored and nothing happens when RAM or AP11 is missing.
            if (this.deviceModel != null)
            {
                IConfiguration ram = deviceModel.GetConfiguration("RAM");
                if (ram != null)
                {
                    IParameter ap11 = ram.GetParameter("AP11");
                    if (ap11 != null)
                    {
                        ap11.GetAttribute("Value").ChangeFromString(this, "90");
                        this.WriteParameter(ap11);
                    }
                }

            }
        }

        /// <summary>
        /// Returns the attribute's boolean value, or false when the attribute isn't found.
        /// </summary>
        private bool DowngradedCom()
        {
            IAttribute attributeValue = null;

            bool isDowngraded = false;
            string path = DOWNGRADEDCOMPATH;
            IAttribute element = this.systemDeviceBrick.ExtraDataParametersManager.GetElement(path) as IAttribute;
            if (element != null)
            {
                attributeValue = element;
            }
            if (attributeValue != null)
                isDowngraded = attributeValue.AsBoolean();
            return isDowngraded;


        }

        /// <summary>
        /// Returns the downgraded mode as text, or null when the attribute isn't found.
        /// </summary>
        private string DowngradedMode()
        {
            IAttribute attributeValue = null;

            string path = DOWNGRADEDMODEPATH;
            IAttribute element = this.systemDeviceBrick.ExtraDataParametersManager.GetElement(path) as IAttribute;
            if (element != null)
            {
                attributeValue = element;
            }
            if (attributeValue == null)
                return null;
            return attributeValue.AsString();
        }

        /// <summary>
        /// Returns the compatibility mode as text, or null when the attribute isn't found.
        /// </summary>
        private string CompatibilityMode()
        {
            IAttribute attributeValue = null;

            string path = COMPATIBILITYMODEPATH;
            IAttribute element = this.systemDeviceBrick.ExtraDataParametersManager.GetElement(path) as IAttribute;
            if (element != null)
            {
                attributeValue = element;
            }
            if (attributeValue == null)
                return null;
            return attributeValue.AsString();
        }


        /// <summary>
        /// Returns false only for DRIVE_INCONSISTENT and DEVICE_INCONSISTENT, each after showing a
        /// message; DRIVE_SUP, DRIVE_LESS and any other value, null included since a string switch
        /// with no matching case falls through, leave the result true.
        /// </summary>
        public bool ShowQuestionBox(string currentServiceId, string compatibilityMode)
        {
            DialogBoxUtility.DialogBoxStyle style = DialogBoxUtility.DialogBoxStyle.OK;
            bool result = true;
            IList<string> list = new List<string>();

            switch (compatibilityMode)
            {
                case _DRIVE_SUPR_CMPT_MODE:
                    result = true;
                    break;
                case _DRIVE_INCONST_CMPT_MODE:
                    // Statement for DRIVE_INCONSISTENT mode
                    if ((this.functionManager != null))
                    {
                        // Shows the Error1013 panel when the functions manager is available; the
                        // download is refused either way.
                        this.functionManager.DisplayComplexDialogBoxNoBorder("ErrorMessageDisplayPanel", new object[] { "Error1013" });
                    }
                    result = false;
                    break;
                case _DRIVE_LESS_CMPT_MODE:
                    result = true;
                    break;
                case _DEVICE_INCONST_CMPT_MODE:

                    // Title and statement are passed with an OK style to the CompatConfirmationId
                    // modal dialog; the user's answer isn't read, the result is false in every
                    // case.
                    list.Add(Resources.FWC_STMT_TITLE);
                    list.Add(Resources.FWC_STMT_DOWNLOAD_AVOIDANCE_DEVICE_INCONST);

                    style = DialogBoxUtility.DialogBoxStyle.OK;
                    // Notify the user through MessageBox dialog 
                    this.DisplayModalDialogBox("CompatConfirmationId", true, new object[] { list, style });
                    result = false;
                    break;

            }

            return result;
        }

        /// <summary>
        /// Returns a one-element array whose first item is the download result. Steps run in order:
        /// secure channel policy, pre-download parameters, file list, download, then either the
        /// interruption dialog or the AP11 update. If a pre-download write fails, the result stays
        /// false and no dialog is shown.
        /// </summary>
        protected object[] TransfertDeviceConfiguration(object[] arguments)
        {
            object[] result = new object[] { false };
            // Runs before any parameter or file is written, so sub devices can record the current
            // secure channel policy first.
            SetCALFwSecureChannelPolicy();
            if (this.DownloadSomeParametersBeforeDownload())
            {
                IList<FileId> fileIds = null;

                // Files are listed for the system device address 1 and the service's action id.
                fileIds = this.GetListOfFiles(SYSTEM_DEVICE_ADD, this.actId);

                if (fileIds != null)
                {
                    result[0] = (this.DownloadFiles(fileIds, 1));
                    if (!(bool)result[0])
                    {
                        // Show Communication error dialog if DownloadFILES fails.
                        DisplayModalDialogBox(_TransferInterruptionDangerScreenGuiId, false, new object[] { false });
                    }
                    //Update the AP11 Value to 90
                    else if (this.firmwareVersionAttribute != null)
                    {
                        // AP11 is only updated when the download succeeded and the firmware
                        // version text exactly matches one of softwareVersions.
                        if (softwareVersions.Contains(this.firmwareVersionAttribute.AsString()))
                        {
                            UpdateAP11Parameter();
                        }
                    }

                }
                else
                {

                    if ((this.functionManager != null))
                    {
                        // No file list could be built: the Error1004 panel is shown and the result
                        // stays false.
                        this.functionManager.DisplayComplexDialogBoxNoBorder("ErrorMessageDisplayPanel", new object[] { "Error1004" });
                    }

                }
            }

            return result;
        }

        // Bad device state at the end of a download
        // During a download, the CAL FW changes the secure channel policy of the Drive. We want to restore back the original policy.
        // This method is called before the new secure policy is written to the device and it tells to the UpdateSecurityPolicyInDrive to retrieve the original state
        protected void SetCALFwSecureChannelPolicy()
        {
            // Runs UpdateSecurityPolicyInDrive on each sub device that exposes it; results are
            // ignored, and nothing happens when there are no sub devices.
            if ((this.deviceBrick != null) && (this.deviceBrick.SubDevices != null) && (this.deviceBrick.SubDevices.Count > 0))
            {
                foreach (IDeviceBrick subDevice in this.deviceBrick.SubDevices.Values)
                {
                    if (subDevice.SynchronousServiceExists("UpdateSecurityPolicyInDrive"))
                    {
                        subDevice.ExecuteSynchronousDeviceService("UpdateSecurityPolicyInDrive");
                    }
                }
            }
        }

        // This avoids to send a bad EIP_TEMP_xx parameter.
        private void UpdateEIPTEMPfromRAM()
        {
            // Copies into each EthernetIPParameters parameter the value of the RAM parameter named
            // by the part of its id before the first underscore, for example "AB_1" reads RAM
            // parameter "AB".
            if (this.deviceModel != null)
            {
                IConfiguration ram = deviceModel.GetConfiguration("RAM");
                IConfiguration eip_temp = deviceModel.GetConfiguration("EthernetIPParameters");
                if ((ram != null) && (eip_temp != null))
                {
                    foreach (IParameter parameter in eip_temp.GetParameters())
                    {
                        IAttribute ramParameter = ram.GetParameter(parameter.Id.Split('_')[0]).GetAttribute("Value");
                        if (ramParameter != null)
                        {
                            parameter.GetAttribute("Value").ChangeFrom(this, ramParameter.AsObject());
                        }
                    }

                }
            }
        }

        /// <summary>
        /// Returns true only if the system opened and every file that was read was downloaded. A
        /// read exception or a failed DownloadFile stops the loop, but CloseSystem still runs since
        /// break only leaves the loop.
        /// </summary>
        private bool DownloadFiles(IList<FileId> fileIds, byte deviceAddress)
        {
            string transfert = this.resources.GetString("DownloadParameters");
            bool isOk = true;

            // Devices that OpenSystemForDownload must leave out, computed by the base class.
            IList<DeviceId> deviceToSkip = this.ComputeDeviceId();

            // Active configuration id from the CNFS parameter; files of that configuration are
            // removed by GetFilesListToDownload.
            short activeConfId = (short)this.cnfsParam.GetAttribute("Value").AsObject();
            IList<FileId> filesToDownload = this.GetFilesListToDownload(activeConfId, fileIds);

            uint nbSteps = (uint)filesToDownload.Count;
            // An initial step of 1 out of 100 is reported; later steps use the filtered file count
            // as total.
            this.NotifyProgress(transfert, 100, 1);

            // When the system can't be opened, a warning is raised, no file is sent and
            // CloseSystem isn't called.
            if (this.OpenSystemForDownload(deviceToSkip, deviceAddress, this.actId))
            {
                uint count = 1;
                foreach (FileId fileId in filesToDownload)
                {
                    string filename = fileId.ToString();


                    string kind = string.Empty;
                    // The kind is resolved in order: the real configuration V1, then the ATVLogic
                    // prefix, then the first environment configuration whose id holds a file of
                    // that name.
                    if (this.deviceModel.FileExists(filename, this.real))
                    {
                        kind = this.real;
                    }
                    else if (filename.StartsWith(AtvlogicFileNameStart))
                    {
                        kind = this.real;
                    }
                    else
                    {
                        this.environmentPm = this.deviceModel.GetEnvironmentPm();
                        foreach (IConfiguration conf in this.environmentPm.parameterManagerPort.GetElements<IConfiguration>())
                        {
                            if (this.deviceModel.FileExists(filename, conf.Id))
                            {
                                kind = conf.Id;
                                break;
                            }
                        }
                    }

                    // A file whose kind stays empty is skipped without error but still counts as a
                    // progress step.
                    if (string.IsNullOrEmpty(kind) == false)
                    {
                        byte[] file = null;
                        try
                        {
                            if (filename.StartsWith(AtvlogicFileNameStart))
                            {
                                file = atvlogicFileBuffer;
                            }
                            else
                            {
                                file = deviceModel.GetFileContent(filename, kind);
                            }
                        }
                        catch (Exception)
                        {
                            isOk = false;
                            break;
                        }

                        // Check for ZERO file issue
                        if ((file != null) && ((filename != "0.0.8.0") && (filename != "0.0.8.1")))
                        {
                            isOk = this.DownloadFile(deviceAddress, this.actId, fileId, file);
                            if (!isOk)
                            {
                                // The first failed file ends the loop; later files aren't sent.
                                break;
                            }
                        }
                    }

                    // Progress advances for every filtered file, sent or skipped, so count reaches
                    // nbSteps at the end.
                    this.NotifyProgress(transfert, nbSteps, count);
                    count++;
                }

                this.CloseSystem(this.actId);
            }
            else
            {
                this.kernel.ServicesManager.NotifyError(ErrorLevel.Warning, this.resources.GetString("ErrorDownload"));
                isOk = false;
            }

            return isOk;
        }

        /// <summary>
        /// We remove out of parameters all the file which don't have to be downloaded.
        /// </summary>
        /// <param name="activeConfId">Id of the current configuration.</param>
        /// <param name="initialFileIds">The initial list of files to download.</param>
        /// <returns>The list of files to download.</returns>
        private IList<FileId> GetFilesListToDownload(short activeConfId, IList<FileId> initialFileIds)
        {
            // Keeps the input order. A file is dropped when one-configuration mode is on and it
            // belongs to CONF1 or CONF2, or when its configuration id cast to short equals
            // activeConfId.
            IList<FileId> filesListToDownload = new List<FileId>();
            bool isInOneConffMode = this.IsInOneConffMode();
            foreach (FileId file in initialFileIds)
            {
                string filename = file.ToString();
                CONFID configurationId = this.GetFileConfId(file);
                if (isInOneConffMode
                    && ((configurationId == CONFID.CONF1) || (configurationId == CONFID.CONF2)))
                {
                    // If device is in "1 conf mode activated", those files won't be downloaded in the device.
                    continue;
                }

                if ((short)configurationId == activeConfId)
                {
                    continue;
                }

                filesListToDownload.Add(file);
            }

            return filesListToDownload;
        }

        /// <summary>
        /// Returns false when ATVLogicCanDownloadService isn't registered, so DoExecute then
        /// refuses the download.
        /// </summary>
        protected bool ATVLogicCanDownload()
        {
            bool retVal = false;

            if (this.kernel.ServicesManager.SynchronousServiceRegistered("ATVLogicCanDownloadService"))
            {
                retVal = (bool)this.kernel.ServicesManager.ExecuteInternalService("ATVLogicCanDownloadService")[0];
            }

            return retVal;
        }

        /// <summary>
        /// Returns the program bytes, or null when the service isn't registered or its first result
        /// is null.
        /// </summary>
        protected byte[] AtvLogicGetCurrentProgram()
        {
            byte[] retValue = null;

            if (this.kernel.ServicesManager.SynchronousServiceRegistered("AtvLogicGetCurrentProgramService"))
            {
                object[] synchrResult = this.kernel.ServicesManager.ExecuteInternalService("AtvLogicGetCurrentProgramService");

                if (synchrResult[0] != null)
                    retValue = (byte[])synchrResult[0];
            }

            return retValue;
        }

        /// <summary>
        /// Returns false when AtvLogicAfterDownloadService isn't registered, which makes DoExecute
        /// report failure.
        /// </summary>
        protected bool AtvLogicAfterDownload()
        {
            bool retVal = false;

            if (this.kernel.ServicesManager.SynchronousServiceRegistered("AtvLogicAfterDownloadService"))
            {
                retVal = (bool)this.kernel.ServicesManager.ExecuteInternalService("AtvLogicAfterDownloadService")[0];
            }

            return retVal;
        }

        // During upload, download and relock with product protection enabled:
        protected object[] ProtectionUnlock(IDeviceBrick device, int currentAction )
        {
            // Runs ATH2xxProtectionUnlock on the device and on each direct sub device that exposes
            // it. Each call overwrites the result, so only the last one is returned: a failed
            // device unlock followed by a successful sub device unlock gives success. With no such
            // service the result is true.
            object[] result = new object[] { true };

            // Protection unlock for device
            if (device.SynchronousServiceExists("ATH2xxProtectionUnlock"))
            {
                result = device.ExecuteSynchronousDeviceService("ATH2xxProtectionUnlock", currentAction);
            }

            // Protection unlock for sub devices.
            foreach (IDeviceBrick sub in device.SubDevices.Values)
            {
                if (sub.SynchronousServiceExists("ATH2xxProtectionUnlock"))
                {
                    result = sub.ExecuteSynchronousDeviceService("ATH2xxProtectionUnlock", currentAction);
                }
            }

            return result;
        }

        // During upload, download and relock with product protection enabled:
        protected void ProtectionRelock(IDeviceBrick device)
        {
            // Relocks the device itself when it exposes the service.
            if (device.SynchronousServiceExists("ATH2xxProtectionRelock"))
            {
                device.ExecuteSynchronousDeviceService("ATH2xxProtectionRelock");
            }

            // Protection relock for sub devices.
            foreach (IDeviceBrick sub in device.SubDevices.Values)
            {
                // The recursive call relocks this sub device and its own sub devices; a sub device
                // without the service isn't entered, so devices beneath it aren't relocked.
                if (sub.SynchronousServiceExists("ATH2xxProtectionRelock"))
                {
                    // Added for upload and download abort event
                    ProtectionRelock(sub);
                }
            }
        }


        #endregion

    }
}
