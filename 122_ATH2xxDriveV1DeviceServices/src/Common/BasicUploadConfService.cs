/*
 * Uploads a drive's configuration from the device into the local parameter model, as an abstract
 * service whose subclasses supply the final step through LaunchUpload. BeforeExecute fills the
 * fields the later steps depend on: the list of parameters to read, drawn from several
 * device-model groups, plus the ATH2xx parameters-manager brick, the selected option board and the
 * function manager. DoExecute checks the protocol timeout and the downgraded and compatibility
 * modes held in the extra-data parameters manager. Depending on those modes it may show a dialog,
 * abort, or reset the model to factory settings, and then it hands over to LaunchUpload.
 * TransfertDeviceConfiguration reads the listed parameters and uploads device files into the
 * model, with consistency checking and configuration updates suspended throughout. Other helpers
 * unlock and relock protected devices and turn register words into version strings.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using ArchitectureLayer.Services;
using ATH2xxDriveV1DeviceServices.Common.CompatibilityDialogBoxes;
using ATH2xxDriveV1DeviceServices.Upload;
using PMParameter = ParametersManager.Valorizations.Parameters.IParameter;
using PMConfigurations = ParametersManager.Valorizations.Configurations;
using RENLAVO.SysDev.Architecture;
using GUIDeviceLibrary.SafetyPopup;
using PM = ParametersManager.Architecture;
using DD.FM.Architecture;
using PMAttributes = ParametersManager.Valorizations.Attributes;
using PMGroups = ParametersManager.Valorizations.Groups;
using ATH2xxParametersManager;

namespace ATH2xxDriveV1DeviceServices.Common
{
    /// <summary>
    /// Subclasses implement LaunchUpload and can build it from the protected helpers
    /// TransfertDeviceConfiguration, ProtectionUnlock and ProtectionRelock. Those helpers rely on
    /// the fields filled in by BeforeExecute.
    /// </summary>
    public abstract class BasicUploadConfService : BasicTransferService
    {
        /// <summary>
        /// Each of these path constants points to an attribute in the extra-data parameters
        /// manager. DowngradedCom, DowngradedMode, CompatibilityMode and the warning helpers look
        /// them up afresh on each call.
        /// </summary>
        private const string DOWNGRADEDCOMPATH =
            "MDL#Environment|CFG#States|CFG#AdditionnalStates|CFG#CommunicationMode|PRM#DowngradedCom|ATB#value";

        private const string DOWNGRADEDMODEPATH =
            "MDL#Environment|CFG#States|CFG#AdditionnalStates|CFG#CommunicationMode|PRM#DowngradedMode|ATB#value";

        private const string COMPATIBILITYMODEPATH =
            "MDL#Environment|CFG#States|CFG#AdditionnalStates|CFG#CommunicationMode|PRM#CompatibilityMode|ATB#value";

        private const string FIRST_UPLOAD_WARNING_PATH =
            "MDL#Environment|CFG#States|CFG#AdditionnalStates|CFG#WarningStates|PRM#FirstTimeUpload|ATB#value";

        private const string PREV_UPLOAD_COMPTMODE_PATH =
            "MDL#Environment|CFG#States|CFG#AdditionnalStates|CFG#WarningStates|PRM#PrevUploadComptMode|ATB#value";

        private const string IS_WARNING_IGNORED_PATH =
            "MDL#Environment|CFG#States|CFG#AdditionnalStates|CFG#WarningStates|PRM#IsWarningIgnored|ATB#value";

        /// <summary>
        /// Register address read by GetUShortValues in GetDeviceFirmwareVersion. Of the words
        /// returned, the one at VSPE_INDEX is formatted as the version.
        /// </summary>
        private const byte DRIVE_SERIAL_NUMBER_ADDRESS = 128;
        private const int VSPE_INDEX = 2;
        private const string GET_OBJECT = "ReadIdentificationObject";
        private const byte SYSTEM_DEVICE_ADD = 0x01;
        private const byte PORT_ID = 0x00;

        private const string
            ACTION_ID = "ReadObjectAction"; //identifier to find the registered action in /Configuration/ProtocolDescriptors/ProtocolsLayerServices.xml

        /// <summary>
        /// Values compared against the downgraded mode. Only _DOWNLOAD_ONLY_MODE is tested in
        /// DoExecute, and _DRIVE_SUP_MODE is the case label used in ShowQuestionBox.
        /// </summary>
        private const string _DRIVE_LESS_MODE = "DRIVE_LESS";
        private const string _DOWNLOAD_ONLY_MODE = "DOWNLOAD_ONLY";
        private const string _DRIVE_SUP_MODE = "DRIVE_SUP";
        private const string _NONE_MODE = "NONE";

        /// <summary>
        /// Values compared against the compatibility mode. _DRIVE_SUPR_CMPT_MODE holds the same
        /// string as _DRIVE_SUP_MODE, so either constant matches the same mode.
        /// </summary>
        private const string _NUTRAL_CMPT_MODE = "NUTRAL";
        private const string _DRIVE_SUPR_CMPT_MODE = "DRIVE_SUP";
        private const string _DRIVE_LESS_CMPT_MODE = "DRIVE_LESS";
        private const string _DRIVE_INCONST_CMPT_MODE = "DRIVE_INCONSISTENT";
        private const string _DEVICE_INCONST_CMPT_MODE = "DEVICE_INCONSISTENT";

        private const string BRICK_PATH = @"ATH2xx#DEV#Drive#DeviceModule.CD.ParameterModel";
        private const string MODEL_ID = "DeviceParameters";

        private const string _TransferInterruptionDangerScreenGuiId = "TransferInterruptionDangerScreen";

        private readonly SafetyMessages m_safetyMsgs = new SafetyMessages();

        protected string actId;

        /// <summary>
        /// Rebuilt by InitializaParameters on each BeforeExecute, and read in one pass by
        /// UploadParameterFromDevice. Duplicates are kept if a parameter belongs to more than one
        /// group.
        /// </summary>
        private IList<PMParameter> parametersListToUpload;

        private IList<PMParameter> safetyParamList;

        private PMAttributes.IAttribute firstTimeWarningAtt = null;
        private PMAttributes.IAttribute prevUploadComptModeAtt = null;
        private PMAttributes.IAttribute isWarningIgnoredAtt = null;
        private PM.ParametersManagerBrick pmBrick = null;

        private PMGroups.IGroup postUploadParamGroupForV1_3;
        private PMAttributes.IAttribute currentSelectedOptionBoard;
        private PMAttributes.IAttribute driveAppMode;

        private PM.IParametersManagerPort extrDataParametersManager;
        private const string currentUCPath = "MDL#Environment|CFG#States|CFG#ApplicativeStates|ATB#CurrentUC";

        protected bool isFirstTime = true;
        private readonly string serviceId = string.Empty;

        protected bool updateScopeDataWhileRefresh = true;
        protected bool updateAtvLogicDataWhileRefresh = true;
        /// <summary>
        /// GetDTMFirmwareVersion must return one of these strings exactly for the extra
        /// rollover-counters file to be uploaded.
        /// </summary>
        private List<string> supportedFWList = new List<string> { "V1.8IEXX", "V2.1IEXX", "V2.3IEXX" };

        const string firmwarePath = "MDL#Topology|CFG#Drive_Temp|PRM#Drive_Identification|ATB#Drive_Firmware Version";
        const string OptionBoardTempName = "MDL#Topology|CFG#System_Temp|CFG#Drive_Temp|CFG#ATH2xxOB_Temp|PRM#ATH2xxOB_Identification|ATB#ATH2xxOB_Name";
        const string PROFINET_MONITORING_GROUP = "ProfinetMonitoringParameters";

        private FunctionsManagerBrick functionManager;
        /// <summary>
        /// The {0} placeholder is filled with kernel.DomainId in BeforeExecute.
        /// </summary>
        private const string cFunctionManagerBrickPath = @"{0}#FunctionModule#FunctionModule.DD.UserFunctions";

        /// <summary>
        /// Launches the upload.
        /// </summary>
        /// <param name="arguments">Service arguments.</param>
        /// <returns>Upload result.</returns>
        protected abstract object[] LaunchUpload(object[] arguments);

        /// <summary>
        /// Initializes a new instance of the <see cref="BasicUploadConfService"/> class.
        /// </summary>
        /// <param name="serviceId">Service identifier.</param>
        /// <param name="actionId">Action identifier.</param>
        /// <param name="serviceOwner">The service owner.</param>
        public BasicUploadConfService(string serviceId, string actionId, IDeviceBrick serviceOwner)
            : base(serviceId, serviceOwner)
        {
            this.serviceId = serviceId;
            this.actId = actionId;
        }

        /// <summary>
        /// Happens before the execution.
        /// </summary>
        /// <returns>True if action can be executed, false otherwise.</returns>
        public override bool BeforeExecute()
        {
            // The base check runs first, and its result is returned unchanged. The parameter list
            // and the function manager are prepared whatever that result is.
            bool ret = base.BeforeExecute();
            this.InitializaParameters();

            if (kernel != null)
            {
                // ShowQuestionBox shows the error panel for the DRIVE_INCONSISTENT case only when
                // this lookup found a brick. Otherwise that case still returns false, but
                // silently.
                functionManager = kernel.ElementsProvider.GetElement<FunctionsManagerBrick>(string.Format(cFunctionManagerBrickPath, kernel.DomainId));
            }
            return ret;
        }

        /// <summary>
        /// Initializes all the internal data.
        /// </summary>
        private void InitializaParameters()
        {
            if (this.systemDeviceBrick != null)
            {
                this.extrDataParametersManager = this.systemDeviceBrick.ExtraDataParametersManager;

                if (this.extrDataParametersManager != null)
                {
                    // currentUseCaseAttribute keeps its previous value when the attribute is
                    // missing at this path.
                    PMAttributes.IAttribute tempAttr = this.extrDataParametersManager.GetElement(currentUCPath) as PMAttributes.IAttribute;
                    if (tempAttr != null)
                    {
                        this.currentUseCaseAttribute = tempAttr;
                    }
                }
            }

            if (this.deviceModel != null)
            {
                this.deviceModel.GetConfiguration("RAM");
                // Parameters are added in this order: the settings group, the enum group, the
                // EtherNet group (for one option board), the safety group and the post-upload
                // group. Any group that is missing is skipped.
                this.parametersListToUpload = new List<PMParameter>();

                PMGroups.IGroup offlineAndOnlineParamGroup = this.deviceModel.GetGroup("SettingsParametersInOtherFilesGroup");
                if (offlineAndOnlineParamGroup != null)
                {
                    foreach (PMParameter param in offlineAndOnlineParamGroup.GetParameters())
                    {
                        this.parametersListToUpload.Add(param);
                    }
                }

                PMGroups.IGroup onlineOnlyParamGroup = this.deviceModel.GetGroup("EnumParametersWhichAreNotInSettingsGroup");
                if (onlineOnlyParamGroup != null)
                {
                    foreach (PMParameter param in onlineOnlyParamGroup.GetParameters())
                    {
                        this.parametersListToUpload.Add(param);
                    }
                }

                // The Topology model's current drive configuration decides which option-board name
                // to check. If its Drive_IsStandardMode attribute is non-empty, the current board
                // is used; otherwise the uploaded System_New/Drive_New board is used, when that
                // configuration's attribute is non-empty.
                PMConfigurations.IConfiguration tempConfiguration = (this.systemDeviceBrick?.ParametersManager)?.GetModel("Topology")?.GetConfiguration("System_Current")?
                                                                    .GetSubConfiguration("Drive_Current");
                if (tempConfiguration != null)
                {
                    PMAttributes.IAttribute _IsStandarModeOfDrive = (tempConfiguration.GetParameter("Drive_Identification")?.GetAttribute("Drive_IsStandardMode"));
                    PMConfigurations.IConfiguration uploadedConf = (this.systemDeviceBrick?.ParametersManager)?.GetModel("Topology")?.GetConfiguration("System_New")?
                                                                    .GetSubConfiguration("Drive_New");
                    if (uploadedConf != null)
                    {
                        PMAttributes.IAttribute _IsUploadedStandardMode = (uploadedConf.GetParameter("Drive_Identification")?.GetAttribute("Drive_IsStandardMode"));
                        bool containsAttr = false;

                        // The uploaded configuration is consulted only when the current one has no
                        // standard-mode value. If neither has one, containsAttr stays false and
                        // the EtherNet group is left out.
                        if (_IsStandarModeOfDrive != null && !string.IsNullOrEmpty(_IsStandarModeOfDrive.AsString()))
                        {
                            PMAttributes.IAttribute optionBoardNameAttr = tempConfiguration.GetSubConfiguration("ATH2xxOB_Current")?.GetParameter("ATH2xxOB_Identification")?.GetAttribute("ATH2xxOB_Name");
                            containsAttr = CheckIfOptionBoardParameterListTabExists(optionBoardNameAttr);
                        }
                        else if (_IsUploadedStandardMode != null && !string.IsNullOrEmpty(_IsUploadedStandardMode.AsString()))
                        {
                            PMAttributes.IAttribute optionBoardNameAttr = uploadedConf.GetSubConfiguration("ATH2xxOB_New")?
                                                                            .GetParameter("ATH2xxOB_Identification")?.GetAttribute("ATH2xxOB_Name");
                            containsAttr = CheckIfOptionBoardParameterListTabExists(optionBoardNameAttr);
                        }

                        //Adding Ethernet parameters on successful upload as they are hidden, but not deleted.
                        //So by, adding the parameters here, we will avoid bulk ReadMultiple in WorkSession.
                        //Network parameter will be display on successful upload, otherwise it will be hidden.
                        if (containsAttr)
                        {
                            PMGroups.IGroup EthernetOnlGroup = this.deviceModel.GetGroup("EtherNetParametersGroup");
                            if (EthernetOnlGroup != null)
                            {
                                foreach (PMParameter param in EthernetOnlGroup.GetParameters())
                                {
                                    this.parametersListToUpload.Add(param);
                                }
                            }
                        }
                    }
                }

                PMGroups.IGroup safetyGroup = this.deviceModel.GetGroup("SafetyParameterGroup");
                if (safetyGroup != null)
                {
                    // The safety list is kept in its own field as well as being appended to the
                    // upload list.
                    this.safetyParamList = safetyGroup.GetParameters();
                    foreach (PMParameter param in this.safetyParamList)
                    {
                        this.parametersListToUpload.Add(param);
                    }
                }

                this.postUploadParamGroupForV1_3 = this.deviceModel.GetGroup("PostUploadParametersGroupForV1.3");
                if (this.postUploadParamGroupForV1_3 != null)
                {
                    foreach (PMParameter param in this.postUploadParamGroupForV1_3.GetParameters())
                    {
                        this.parametersListToUpload.Add(param);
                    }
                }
            }

            // BRICK_PATH names the brick that DoExecute checks for the factory reset and that the
            // PROFINET monitoring read uses. It stays null if any link in the chain is missing.
            this.pmBrick = (this.systemDeviceBrick
                            ?.Kernel
                            ?.ElementsProvider
                            ?.GetElement<PM.ParametersManagerBrick>(BRICK_PATH));

            this.currentSelectedOptionBoard = systemDeviceBrick?.ParametersManager?.GetAttribute(OptionBoardTempName);
        }

        private bool CheckIfOptionBoardParameterListTabExists(PMAttributes.IAttribute optionBoardNameAttr)
        {
            bool ret = false;

            // Only an exact, case-sensitive match on this board name returns true; a null
            // attribute returns false.
            if (optionBoardNameAttr != null && optionBoardNameAttr.AsString().Equals("Modbus TCP - EtherNet IP"))
            {
                ret = true;
            }

            return ret;
        }

        /// <summary>
        /// Launches the upload service.
        /// </summary>
        /// <param name="arguments">Service arguments.</param>
        /// <returns>Upload service result and parameters updated.</returns>
        protected override object[] DoExecute(params object[] arguments)
        {
            // Most failure exits return { false, null }. The timeout exit returns the
            // single-element { false }.
            object[] result = new object[] { false, null };
            if(systemDeviceBrick?.ProtocolsManager.IsInTimeout() == true)
            {
                return new object[] { false };
            }

            // When downgraded communication is in DOWNLOAD_ONLY mode, a fatal error is reported
            // and nothing is read.
            if (this.DowngradedCom() && this.DowngradedMode() == _DOWNLOAD_ONLY_MODE)
            {
                kernel.ServicesManager.NotifyError(ErrorLevel.FatalError, Properties.Resources.ERROR_UPLOAD_ABORTED_FIRMWARE_VERSION);
                return result;
            }

            string comptMode = this.CompatibilityMode();

            // A missing compatibility attribute yields null, which differs from NUTRAL.
            // ShowQuestionBox then receives null, falls to its default case and returns true, so
            // the upload proceeds.
            if (this.DowngradedCom() && this.CompatibilityMode() != _NUTRAL_CMPT_MODE)
            {
                bool isValid = ShowQuestionBox(serviceId, this.CompatibilityMode());

                if (isValid == false)
                {
                    result[0] = false;
                    return result;
                }
            }

            // This branch depends only on comptMode, not on DowngradedCom. The captured value is
            // compared even when the question box above was skipped.
            if (comptMode == _DEVICE_INCONST_CMPT_MODE &&
                pmBrick is ATH2xxParametersManagerBrick)
            {
                var brick = pmBrick as ATH2xxParametersManagerBrick;
                // The factory reset runs only when the brick agrees to disable consistency.
                if (brick.DisableConsistency())
                {
                    try
                    {
                        brick.ResetToFactorySettings();
                    }
                    finally
                    {
                        //always re-enable the consistency
                        brick.EnableConsistency();
                    }
                }
            }

            result = this.LaunchUpload(arguments);

            return result;
        }

        /// <summary>
        /// The attribute is looked up once and cached. If it is not found, the write is skipped
        /// without error.
        /// </summary>
        private void SetWarningIgnored(bool isWarningIgnored)
        {
            if (isWarningIgnoredAtt == null)
            {
                PMAttributes.IAttribute tempIsWarningIgnored = this.systemDeviceBrick.ExtraDataParametersManager.GetElement(IS_WARNING_IGNORED_PATH) as PMAttributes.IAttribute;
                if (tempIsWarningIgnored != null)
                {
                    isWarningIgnoredAtt = tempIsWarningIgnored;
                }
            }

            isWarningIgnoredAtt?.ChangeFrom(this, isWarningIgnored);
        }

        private bool IsFirstTimeWarning()
        {
            // When the stored previous mode differs from the current compatibility mode, both
            // warning flags are reset. The first-time flag becomes true, the ignored flag becomes
            // false, and the new mode is stored, so the next call with the same mode skips this
            // reset.
            PMAttributes.IAttribute tempPrevUploadMode = this.systemDeviceBrick.ExtraDataParametersManager.GetElement(PREV_UPLOAD_COMPTMODE_PATH) as PMAttributes.IAttribute;
            if (tempPrevUploadMode != null)
            {
                prevUploadComptModeAtt = tempPrevUploadMode;
            }

            string currentCompatMode = this.CompatibilityMode();
            if (prevUploadComptModeAtt.AsString() != currentCompatMode)
            {
                SetFirstTimeWarning(true);
                SetWarningIgnored(false);
                prevUploadComptModeAtt.ChangeFromString(this, currentCompatMode);
            }

            // The first-time flag is re-read after a possible reset, so the value returned
            // reflects any write made just above.
            PMAttributes.IAttribute tempFirstTimeWarning = this.systemDeviceBrick.ExtraDataParametersManager.GetElement(FIRST_UPLOAD_WARNING_PATH) as PMAttributes.IAttribute;
            if (tempFirstTimeWarning != null)
            {
                firstTimeWarningAtt = tempFirstTimeWarning;
            }

            return firstTimeWarningAtt.AsBoolean();
        }

        /// <summary>
        /// Unlike SetWarningIgnored, this setter tolerates a null systemDeviceBrick or extra-data
        /// manager, because the lookup uses null-conditional access.
        /// </summary>
        private void SetFirstTimeWarning(bool isFirstTime_m)
        {
            if (firstTimeWarningAtt == null)
            {
                PMAttributes.IAttribute tempFirstTimeWarning = this.systemDeviceBrick?.ExtraDataParametersManager?.GetElement(FIRST_UPLOAD_WARNING_PATH) as PMAttributes.IAttribute;
                if (tempFirstTimeWarning != null)
                {
                    firstTimeWarningAtt = tempFirstTimeWarning;
                }
            }

            firstTimeWarningAtt?.ChangeFrom(this, isFirstTime_m);
        }

        private string GetDeviceFirmwareVersion()
        {
            // Example: for words { a, b, 0x1821 }, index 2 holds 0x1821, which gives "V1.8IE21". A
            // null result, or the one-word fallback from GetUShortValues, is too short and returns
            // an empty string.
            ushort[] productVersion = this.GetUShortValues(DRIVE_SERIAL_NUMBER_ADDRESS);
            if (productVersion == null || productVersion.Length <= VSPE_INDEX)
            { return string.Empty; }

            return this.FormatVersionToString(productVersion[VSPE_INDEX]) ?? string.Empty;
        }

        private string GetDTMFirmwareVersion()
        {
            PMAttributes.IAttribute result = null;
            // The version comes from the Topology temp configuration in the main parameters
            // manager, not from the device. A missing attribute gives an empty string, which
            // matches no entry in supportedFWList.
            PMAttributes.IAttribute tempVersionInfo = this.systemDeviceBrick.ParametersManager.GetElement(firmwarePath) as PMAttributes.IAttribute;
            if (tempVersionInfo != null)
            {
                result = tempVersionInfo;
            }
            if (result != null)
            { return result.AsString(); }
            return string.Empty;
        }

        /// <summary>
        /// Returns null when the connection fails or the protocol lock is not obtained. Once the
        /// lock is held, a failed, malformed or undecodable response yields a one-element zero
        /// array instead. The lock is always released and the connection closed.
        /// </summary>
        private ushort[] GetUShortValues(byte address)
        {
            ushort[] result = null;
            object[] retConnect = this.protocolsManager.Connect();

            if (retConnect != null && retConnect.Length != 0 && (bool)retConnect[0])
            {
                if (this.protocolsManager.LockProtocol())
                {
                    try
                    {
                        // Reads one object at the given address from device address
                        // SYSTEM_DEVICE_ADD on port PORT_ID. The registered read action is found
                        // by ACTION_ID.
                        object[] tempResults = this.protocolsManager.ExecuteCommunicationService(GET_OBJECT, new object[] { SYSTEM_DEVICE_ADD, PORT_ID, ACTION_ID, address, (byte)1 });

                        if (tempResults != null)
                        {
                            // A valid reply is { true, object[] }, with the raw bytes in element 1
                            // of the inner array. Any cast or index error there falls back to a
                            // one-word zero array.
                            if ((tempResults.Length == 2) &&
                                ((bool)tempResults[0]) &&
                                (tempResults[1].GetType() == typeof(object[])))
                            {
                                try
                                {
                                    object[] tmpObject = (object[])tempResults[1];
                                    result = this.ByteToShort((byte[])tmpObject[1]);
                                }
                                catch (Exception)
                                {
                                    result = new ushort[1];
                                }
                            }
                        }

                        // This also covers ByteToShort returning null for an empty or odd-length
                        // byte array.
                        if (result == null)
                        {
                            result = new ushort[1];
                        }
                    }
                    finally
                    {
                        this.protocolsManager.ReleaseProtocolLock();
                        this.protocolsManager.Disconnect();
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// Each nibble becomes one hex digit, written as V, msb high, dot, msb low, IE, lsb high,
        /// lsb low. Example: 0x2A0F gives msb 0x2A and lsb 0x0F, which produces "V2.AIE0F".
        /// </summary>
        public string FormatVersionToString(ushort productVersionCoupled)
        {
            byte msb = this.GetMostSignificantByte(productVersionCoupled);
            byte lsb = this.GetLeastSignificantByte(productVersionCoupled);

            byte msb1 = (byte)(((msb) >> 4) & 0x0f);
            byte msb2 = (byte)((msb) & 0x0f);
            byte lsb1 = (byte)(((lsb) >> 4) & 0x0f);
            byte lsb2 = (byte)((lsb) & 0x0f);

            return "V" + msb1.ToString("X") + "." + msb2.ToString("X") + "IE" + lsb1.ToString("X") + lsb2.ToString("X");
        }

        public byte GetLeastSignificantByte(ushort code)
        {
            return (byte)(code & 0xFF);
        }

        public byte GetMostSignificantByte(ushort code)
        {
            return (byte)((code >> 8) & 0xFF);
        }

        /// <summary>
        /// Bytes are paired big-endian: { 0x12, 0x34, 0x56, 0x78 } gives { 0x1234, 0x5678 }. An
        /// empty or odd-length array returns null, and a null array throws on the Length access.
        /// </summary>
        public ushort[] ByteToShort(byte[] bytesArray)
        {
            ushort[] result = null;
            if ((bytesArray.Length != 0) &&
                (bytesArray.Length % 2 == 0))
            {
                int i = bytesArray.Length / 2;
                result = new ushort[i];
                for (int j = 0; j < i; j++)
                {
                    result[j] = GetWord(bytesArray[j * 2], bytesArray[(j * 2) + 1]);
                }
            }
            return result;
        }

        protected static ushort GetWord(byte firstByte, byte secondByte)
        {
            return (ushort)((firstByte << 8) | secondByte);
        }

        /// <summary>
        /// Returns false only for DRIVE_INCONSISTENT, which is the one mode that stops the upload.
        /// DRIVE_SUP and DEVICE_INCONSISTENT show a modal OK box and continue. DRIVE_LESS, null and
        /// unknown modes continue with no dialog.
        /// </summary>
        public bool ShowQuestionBox(string currentServiceId, string compatibilityMode)
        {
            bool isValid = true;
            DialogBoxUtility.DialogBoxStyle style = DialogBoxUtility.DialogBoxStyle.OK;
            IList<string> stmts = new List<string>();
            switch (compatibilityMode)
            {
                case _DRIVE_SUP_MODE:
                    stmts.Add(ATH2xxDriveV1DeviceServices.Properties.Resources.FWC_STMT_TITLE);
                    stmts.Add(ATH2xxDriveV1DeviceServices.Properties.Resources.FWC_STMT_UPLOAD_AVOIDANCE_SUPIRIOR);
                    style = DialogBoxUtility.DialogBoxStyle.OK;
                    DisplayModalDialogBox("CompatConfirmationId", true, new object[] { stmts, style });
                    isValid = true;
                    break;
                case _DRIVE_INCONST_CMPT_MODE:
                    // The error panel is shown only when BeforeExecute found a function manager,
                    // but the upload is refused either way.
                    if (functionManager != null)
                    {
                        functionManager.DisplayComplexDialogBoxNoBorder("ErrorMessageDisplayPanel", new object[] { "Error1014" });
                    }
                    isValid = false;
                    break;
                case _DRIVE_LESS_CMPT_MODE:
                    isValid = true;
                    break;
                case _DEVICE_INCONST_CMPT_MODE:
                    stmts.Add(ATH2xxDriveV1DeviceServices.Properties.Resources.FWC_STMT_TITLE);
                    stmts.Add(ATH2xxDriveV1DeviceServices.Properties.Resources.FWC_STMT_UPLOAD_AVOIDANCE_DEVICE_INCONST);
                    style = DialogBoxUtility.DialogBoxStyle.OK;
                    DisplayModalDialogBox("CompatConfirmationId", true, new object[] { stmts, style });
                    isValid = true;
                    break;
                default:
                    break;
            }

            return isValid;
        }

        /// <summary>
        /// Upload action launch.
        /// </summary>
        /// <param name="arguments">Service arguments.</param>
        /// <returns>True if everything is ok, false otherwise.</returns>
        protected object[] TransfertDeviceConfiguration(object[] arguments)
        {
            object[] result = new object[] { false };
            object[] disconnectParams = null;
            // On the MODBUS_SL_ID protocol, this method opens its own connection using the first
            // user-connection value. disconnectParams is then replaced by the Connect result, so
            // the later Disconnect uses the first element of that result.
            if (this.protocolsManager.GetWorkingPhysicalProtocol() == MODBUS_SL_ID)
            {
                disconnectParams = this.protocolsManager.GetUserConnectionInfoAsObjects();
                if (disconnectParams != null && disconnectParams.Length != 0)
                {
                    // The returned connection data is stored in ConnectionId. If Connect returns
                    // null, disconnectParams becomes null and the closing Disconnect is skipped.
                    disconnectParams = this.protocolsManager.Connect(true, new object[] { disconnectParams[0], 20000 });
                    this.ConnectionId = disconnectParams;
                }
            }
            result[0] = this.UploadParameterFromDevice();
            if (!(bool)result[0])
            {
                // Any failure reported by UploadParameterFromDevice shows the
                // transfer-interruption screen before the connection is closed.
                this.DisplayModalDialogBox(_TransferInterruptionDangerScreenGuiId, false, null);
            }

            if (this.protocolsManager.GetWorkingPhysicalProtocol() == MODBUS_SL_ID
                && disconnectParams != null)
            {
                this.protocolsManager.Disconnect(true, new object[] { disconnectParams[0], 12000 });
            }

            return result;
        }

        private bool UploadParameterFromDevice()
        {
            var firmwareVersion = GetDTMFirmwareVersion();

            string progress = Properties.Resources.UploadingParameters;
            this.NotifyProgress(progress, 100, 0);
            // These byte buffers define the file identifiers to upload. Both softwareFileIds
            // entries are always uploaded; the third buffer is used only for supported firmware.
            byte[] content1 = new byte[] { 0x00, 0x00, 0x0A, 0x00 };
            byte[] content2 = new byte[] { 0x00, 0x00, 0x12, 0x00 };

            FileId ethernetConfigId = new FileId();
            FileId genericizationsId = new FileId();
            ethernetConfigId.FromBuffer(content1, 0);
            genericizationsId.FromBuffer(content2, 0);

            IList<FileId> softwareFileIds = new List<FileId> { ethernetConfigId, genericizationsId };
            // Stays at its default value unless the firmware is in supportedFWList. The same check
            // guards its upload further down, so the default is never sent.
            FileId rolloverCountersId = new FileId();

            if (supportedFWList.Contains(firmwareVersion))
            {
                byte[] content3 = new byte[] { 0x00, 0x00, 0x10, 0x00 };
                rolloverCountersId.FromBuffer(content3, 0);
            }

            bool result = true;
            string file = "V1";
            string file2 = "V2";

            IATH2xxParametersManagerPort parametersManagerPort = null;
            // Without an ATH2xx parameters-manager port, the method fails before any consistency
            // or progress state is changed beyond the first progress notification.
            DeviceBrick ownerDeviceBrick = (this.deviceBrick as DeviceBrick);
            if (ownerDeviceBrick != null)
            {
                parametersManagerPort = (ownerDeviceBrick?.ParametersManager) as IATH2xxParametersManagerPort;
            }

            if (parametersManagerPort == null)
            {
                return false;
            }

            // Consistency and configuration updates stay suspended while raw values and files are
            // written. Both are restored at the end, also when a read, an upload or the group
            // lookup throws.
            parametersManagerPort.DisableConsistency();
            try
            {
                this.NotifyProgress(progress, 100, 1);

                // The first read sets result outright. Later steps can only turn it false, so a
                // failed parameter read is never cleared by successful file uploads.
                object[] tempReadParams = this.ReadNonConsecutiveParameters(this.parametersListToUpload, this.actId);
                if (tempReadParams != null)
                {
                    result = (bool)tempReadParams[0];
                }

                this.NotifyProgress(progress, 100, 30);

                parametersManagerPort.DisableConfigurationUpdate(true);
                bool isUpload = false;
                // On MODBUS_SL_ID no system session is opened. Other protocols need
                // OpenSystemForUpload to return non-null, or no file is uploaded and result keeps
                // the parameter-read outcome.
                if (this.protocolsManager.GetWorkingPhysicalProtocol() == MODBUS_SL_ID)
                {
                    isUpload = true;
                }
                else if (this.OpenSystemForUpload(this.actId) != null)
                {
                    isUpload = true;
                }

                // Progress within the loop is i*5 out of fileCount*10, with i starting at 2. With
                // the two files this reports 10 of 20 and then 15 of 20, that is 50% and 75%.
                uint fileCount = (uint)softwareFileIds.Count;
                uint i = 2;
                if (isUpload)
                {
                    string tempVersion = string.Empty;
                    foreach (FileId dataId in softwareFileIds)
                    {
                        byte[] data = this.UploadFile(1, dataId, this.actId);
                        if (data != null)
                        {
                            this.NotifyProgress(progress, fileCount * 10, i * 5);
                            string id = dataId.ToString();
                            // The file is written under version V1 if the model has it, otherwise
                            // under V2. If it has neither, tempVersion keeps the value from the
                            // previous file, or empty for the first file.
                            if (this.deviceModel.FileExists(id, file))
                            {
                                tempVersion = file;
                            }
                            else if (this.deviceModel.FileExists(id, file2))
                            {
                                tempVersion = file2;
                            }

                            this.UpdateFileWithData(id, tempVersion, data);
                        }
                        else
                        {
                            // A missing file marks the upload failed, but the remaining files are
                            // still attempted.
                            result = false;
                        }
                        i = i + 1;
                    }

                    this.NotifyProgress(progress, 100, 90);
                    if (supportedFWList.Contains(firmwareVersion))
                    {
                        // Uses the tempVersion fallback in the same way as the loop. It inherits
                        // the last file's version when neither V1 nor V2 exists for this
                        // identifier.
                        byte[] data2 = this.UploadFile(1, rolloverCountersId, this.actId);
                        if (data2 != null)
                        {
                            string id2 = rolloverCountersId.ToString();
                            if (this.deviceModel.FileExists(id2, file))
                            {
                                tempVersion = file;
                            }
                            else if (this.deviceModel.FileExists(id2, file2))
                            {
                                tempVersion = file2;
                            }

                            this.UpdateFileWithData(id2, tempVersion, data2);
                        }
                        else
                        {
                            result = false;
                        }
                    }

                    if (currentSelectedOptionBoard != null)
                    {
                        // Only these two PROFINET option boards get the monitoring group read. A
                        // failed read fails the upload too; it clears no earlier failure.
                        if (currentSelectedOptionBoard.AsString() == "PROFINET - VW3A3627"
                            || currentSelectedOptionBoard.AsString() == "PROFINET - VW3A3647")
                        {
                            IList<PMParameter> parametersList = this.pmBrick.GetModel(MODEL_ID).GetGroup(PROFINET_MONITORING_GROUP)
                                                                            .GetParameters();
                            object[] tempListResult = this.ReadNonConsecutiveParameters(parametersList, this.actId);
                            if (tempListResult != null)
                            {
                                result = (bool)tempListResult[0] && result;
                            }
                        }
                    }

                    this.NotifyProgress(progress, 100, 100);
                }

                // CloseSystem is called on every protocol except MODBUS_SL_ID, including when
                // OpenSystemForUpload returned null.
                if (this.protocolsManager.GetWorkingPhysicalProtocol() != MODBUS_SL_ID)
                {
                    this.CloseSystem(this.actId);
                }
            }
            finally
            {
                parametersManagerPort.DisableConfigurationUpdate(false);
                parametersManagerPort.EnableConsistency();
            }
            // Reported after the finally block, so progress reaches 100 even when no files were
            // uploaded.
            this.NotifyProgress(progress, 100, 100);
            return result && parametersManagerPort != null;
        }

        /// <summary>
        /// Checks if the communication must be restricted.
        /// </summary>
        /// <returns>True if the Communication must be restricted, false otherwise.</returns>
        private bool DowngradedCom()
        {
            // Reads the attribute fresh on each call and returns false when it is missing.
            // systemDeviceBrick and its extra-data manager must not be null here.
            PMAttributes.IAttribute attributeDowngradedCom = null;
            bool result = false;
            PMAttributes.IAttribute tempattributeDowngradedCom = this.systemDeviceBrick.ExtraDataParametersManager.GetElement(DOWNGRADEDCOMPATH) as PMAttributes.IAttribute;
            if (tempattributeDowngradedCom != null)
            {
                attributeDowngradedCom = tempattributeDowngradedCom;
            }
            if (attributeDowngradedCom != null)
            {
                result = attributeDowngradedCom.AsBoolean();
            }
            return result;
        }

        /// <summary>
        /// Gets the dowgraded mode.
        /// </summary>
        /// <returns>The downgraded mode.</returns>
        private string DowngradedMode()
        {
            // Returns an empty string when the attribute is missing, so DOWNLOAD_ONLY cannot match
            // in that case.
            PMAttributes.IAttribute attributeDowngradedMode = null;
            PMAttributes.IAttribute tempattributeDowngradedMode = this.systemDeviceBrick.ExtraDataParametersManager.GetElement(DOWNGRADEDMODEPATH) as PMAttributes.IAttribute;
            if (tempattributeDowngradedMode != null)
            {
                attributeDowngradedMode = tempattributeDowngradedMode;
            }
            if (attributeDowngradedMode != null)
            {
                return attributeDowngradedMode.AsString();
            }
            return string.Empty;
        }

        /// <summary>
        /// Gets the compatibility mode.
        /// </summary>
        /// <returns>The compatibility mode.</returns>
        private string CompatibilityMode()
        {
            // Unlike DowngradedMode, a missing attribute yields null rather than an empty string.
            // Callers compare the result with != and switch on it, and both handle null without
            // throwing.
            PMAttributes.IAttribute attributecompatibilityMode = null;
            PMAttributes.IAttribute tempattributeDowngradedMode = this.systemDeviceBrick.ExtraDataParametersManager.GetElement(COMPATIBILITYMODEPATH) as PMAttributes.IAttribute;
            if (tempattributeDowngradedMode != null)
            {
                attributecompatibilityMode = tempattributeDowngradedMode;
            }
            if (attributecompatibilityMode == null)
            {
                return null;
            }

            return attributecompatibilityMode.AsString();
        }

        /// <summary>
        /// Updates the file with new data.
        /// </summary>
        /// <param name="fileIdentifier">The file identifier.</param>
        /// <param name="fileVersion">The file version.</param>
        /// <param name="data">The data to be added on the file.</param>
        private void UpdateFileWithData(string fileIdentifier, string fileVersion, byte[] data)
        {
            // Overwrites the model file content for the given identifier and version with the
            // uploaded bytes.
            this.deviceModel.SetFileContent(fileIdentifier, fileVersion, data);
        }

        /// <summary>
        /// Unlocks the device and its sub-devices if they are locked by password.
        /// </summary>
        /// <param name="device">The device.</param>
        /// <param name="currentAction">The current action.</param>
        /// <returns>If the device is unlocked.</returns>
        protected object[] ProtectionUnlock(IDeviceBrick device, int currentAction, bool askProtectionPassword, bool checkToCloseSession)
        {
            // Defaults to { true } when neither the device nor any sub-device offers the unlock
            // service. Otherwise it holds the result of the last unlock executed, so a
            // sub-device's result overwrites the device's.
            object[] retValues = new object[] { true };

            if (device.SynchronousServiceExists("ATH2xxProtectionUnlock"))
            {
                retValues = device.ExecuteSynchronousDeviceService("ATH2xxProtectionUnlock", new object[] { currentAction, askProtectionPassword, checkToCloseSession });
            }

            // Only direct sub-devices are unlocked, in the order SubDevices.Values enumerates
            // them. Deeper levels are not visited.
            foreach (IDeviceBrick subDevice in device.SubDevices.Values)
            {
                if (subDevice.SynchronousServiceExists("ATH2xxProtectionUnlock"))
                {
                    retValues = subDevice.ExecuteSynchronousDeviceService("ATH2xxProtectionUnlock", new object[] { currentAction, askProtectionPassword, checkToCloseSession });
                }
            }

            return retValues;
        }

        /// <summary>
        /// Relocks the drive device.
        /// </summary>
        /// <param name="device">The device.</param>
        protected void ProtectionRelock(IDeviceBrick device)
        {
            // Relocking, unlike unlocking, recurses. Each sub-device that offers the service is
            // relocked through a recursive call, which then visits its own sub-devices. A
            // sub-device without the service is not descended into.
            if (device.SynchronousServiceExists("ATH2xxProtectionRelock"))
            {
                device.ExecuteSynchronousDeviceService("ATH2xxProtectionRelock", null);
            }

            foreach (IDeviceBrick subDevice in device.SubDevices.Values)
            {
                if (subDevice.SynchronousServiceExists("ATH2xxProtectionRelock"))
                {
                    this.ProtectionRelock(subDevice);
                }
            }
        }
    }
}
