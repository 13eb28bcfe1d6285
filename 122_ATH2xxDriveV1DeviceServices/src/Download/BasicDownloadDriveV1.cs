/*
 * Stores a drive configuration to a connected device, and only goes ahead when the connection, an
 * optional compatibility check, a safety-status read and the device's download-rights level all
 * allow it. The constructor builds the compatibility checker and the protection manager from the
 * owning DeviceBrick. BeforeExecute and EndExecute set and clear the status-bar operation label
 * around a run. LaunchDownload resolves the status-bar attributes and the RAM configuration
 * parameters into fields, then connects. It reads the safety parameters so that
 * CheckForSafetyStatus can test the stored value attributes. Depending on the DLR level read
 * online, it transfers and relocks, refuses, or asks for an unlock first, before disconnecting and
 * resetting the status bar.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using RENLAVO.SysDev.Architecture;
using ArchitectureLayer.Architecture.Attributes;
using ParametersManager.Valorizations.Attributes;
using ParametersManager.Valorizations.Parameters;
using ParametersManager.Valorizations.Configurations;
using DD.FM;
using DD.FM.Architecture;
using ATH2xxDriveV1DeviceServices.Common;
using ATH2xxProtection;
using System.Windows.Forms;

namespace ATH2xxDriveV1DeviceServices.Download
{
    /// <summary>
    /// Image download basic device service.
    /// </summary>
    [DefaultService(true)]
    public class BasicDownloadDriveV1 : BasicDownloadConfService
    {
        #region Fields

        /// <summary>
        /// Attribute path of the status-bar warning text; LaunchDownload sets it to the upload
        /// warning while it runs and clears it when it leaves.
        /// </summary>
        private const string WARNINGLABEL_PATH = "MDL#Environment|CFG#DTMStatusBar|PRM#WarningMessage_Area|ATB#label.Text";
        private StringAttribute warningLabelAttribute;

        /// <summary>
        /// Attribute path of the status-bar text that reports each step of the download;
        /// BeforeExecute, EndExecute and LaunchDownload all resolve it.
        /// </summary>
        private const string CURRENTOPERATION_LABEL = "MDL#Environment|CFG#DTMStatusBar|PRM#CurrentOperation_Area|ATB#label.Text";
        private StringAttribute currentOperationLabelAttribute;

        /// <summary>
        /// Attribute path of the status-bar progress value, written back as "0" when LaunchDownload
        /// leaves.
        /// </summary>
        private const string PROGRESSBARVALUE_PATH = "MDL#Environment|CFG#DTMStatusBar|PRM#ProgressAction_Area|ATB#progressBar.Value";
        private Int16Attribute progressBarValueAttribute;

        /// <summary>
        /// Attribute path of the applicative Synchronized state; the drive compatibility check runs
        /// only when its string value is exactly "NO".
        /// </summary>
        private const string SYNCHRONIZED_PARAM_PATH = "MDL#Environment|CFG#States|CFG#ApplicativeStates|PRM#Synchronized|ATB#value";
        private IAttribute synchronizedAtt;

        /// <summary>
        /// Service id handed both to the base service and to the compatibility checker.
        /// </summary>
        private const string DOWNLOAD_DEVICE_SERVICE_ID = "DownloadBasicDevice";
        private const string ACTION_ID = "DownloadDriveV1";

        /// <summary>
        /// Created only when the owner is a DeviceBrick; supplies the transfer rights that
        /// LaunchDownload reads online.
        /// </summary>
        private ATH2xxProtectionManager protectionManager;
        /// <summary>
        /// Starts as a fresh TransferRights and is replaced by the online read before the DLR level
        /// is tested.
        /// </summary>
        private TransferRights transferRights;

        // This object checks compatibility of device and image, called to intervene
        private readonly CheckForTransfertCompability checkForTransfertCompatibility;

        // Constants for Ram Configuration
        private const string RAM_CONFIGURATION_NAME = "RAM";
        private const string VALUE_ATTRIBUTE_NAME = "Value";
        /// <summary>
        /// Parameter names looked up in the RAM configuration; SMSS and GDLS may be missing there
        /// and are then skipped.
        /// </summary>
        private const string STOS_PARAMETER_NAME = "STOS";
        private const string SLSS_PARAMETER_NAME = "SLSS";
        private const string SS1S_PARAMETER_NAME = "SS1S";
        private const string SFTY_PARAMETER_NAME = "SFTY";
        private const string SAFF_PARAMETER_NAME = "SAFF";
        private const string SFFE_PARAMETER_NAME = "SFFE";
        private const string SMSS_PARAMETER_NAME = "SMSS";
        private const string GDLS_PARAMETER_NAME = "GDLS";

        // Constants for Protection parameters
        private const string ULR_PARAMETER_NAME = "ULR";
        private const string DLR_PARAMETER_NAME = "DLR";

        // Attribs for ram configuration, to check the status of motor before storing to device.
        private IAttribute stosValueAttrib;
        private IAttribute slssValueAttrib;
        private IAttribute ss1sValueAttrib;
        private IAttribute smssValueAttrib;
        private IAttribute gdlsValueAttrib;
        private IAttribute sftyValueAttrib;
        private IAttribute sffeValueAttrib;

        // Attribs for Protection
        private IAttribute ulrValueAttrib;
        private IAttribute dlrValueAttrib;

        /// <summary>
        /// Rebuilt on every LaunchDownload call from the five mandatory safety parameters, plus
        /// SMSS and GDLS only when both exist; read from the device in one batch before
        /// CheckForSafetyStatus runs.
        /// </summary>
        private IList<IParameter> paramListToCheckBeforeDownload;

        // Enume for ULR Parameter Value
        private enum ULRValue
        {
            ULR0,
            ULR1
        }

        // Enume for DLR Parameter Value
        private enum DLRValue
        {
            /// <summary>
            /// Values follow their ordinal positions 0 to 3 and are compared as ints with
            /// TransferRights.DLR, so a read value of 3 selects the DLR3 branch.
            /// </summary>
            DLR0,
            DLR1,
            DLR2,
            DLR3
        }


        /// <summary>
        /// Element path of the function manager brick; {0} is filled with kernel.DomainId, so a
        /// domain "D1" gives "D1#FunctionModule#FunctionModule.DD.UserFunctions".
        /// </summary>
        private const string cFunctionManagerBrickPath = "{0}#FunctionModule#FunctionModule.DD.UserFunctions";


        #endregion


        #region Constructor

        public BasicDownloadDriveV1(RENLAVO.SysDev.Architecture.IDeviceBrick serviceOwner)
            : base(DOWNLOAD_DEVICE_SERVICE_ID, ACTION_ID, serviceOwner)
        {
            // The compatibility checker and the protection manager are created only when the owner
            // is a RENLAVO DeviceBrick; otherwise both stay null.
            if (deviceBrick != null)
            {
                RENLAVO.SysDev.Architecture.DeviceBrick deviceBrickCpy = deviceBrick as RENLAVO.SysDev.Architecture.DeviceBrick;

                if (deviceBrickCpy != null)
                {
                    // The compatibility check always targets device address 1 under the download
                    // service id.
                    this.checkForTransfertCompatibility = new CheckForTransfertCompability(deviceBrickCpy, deviceAddress: 1, serviceId: DOWNLOAD_DEVICE_SERVICE_ID);
                    protectionManager = new ATH2xxProtectionManager(deviceBrickCpy);
                }
            }

            // Set on every construction, so the field is not null even when no protection manager
            // was created.
            transferRights = new TransferRights();
        }

        #endregion


        #region Service execution

        /// <summary>
        /// Fills the current operation label with the localized downloading message.
        /// </summary>
        public override bool BeforeExecute()
        {
            // The base result is returned unchanged; the label update only adds a side effect.
            bool result = base.BeforeExecute();

            IAttribute attribute = this.systemDeviceBrick.ExtraDataParametersManager.GetAttribute(CURRENTOPERATION_LABEL);

            StringAttribute stringAttribute = attribute as StringAttribute;

            // Check if the IAttribute returned is not null and has the correct type
            if (stringAttribute != null)
            {
                // When the lookup yields no StringAttribute, the attribute stored by an earlier
                // call is kept and written instead.
                currentOperationLabelAttribute = stringAttribute;
            }

            currentOperationLabelAttribute.ChangeFromString(this, Properties.Resources.DownloadingParameters);

            return result;
        }

        public override void EndExecute()
        {
            // The label is cleared before base.EndExecute runs; as in BeforeExecute, a failed
            // lookup falls back to the attribute kept from an earlier call.
            IAttribute attribute = this.systemDeviceBrick.ExtraDataParametersManager.GetAttribute(CURRENTOPERATION_LABEL);

            StringAttribute stringAttribute = attribute as StringAttribute;

            // Check if the IAttribute returned is not null and has the correct type
            if (stringAttribute != null)
            {
                currentOperationLabelAttribute = stringAttribute;
            }

            currentOperationLabelAttribute.ChangeFromString(this, string.Empty);
            base.EndExecute();
        }

        /// <summary>
        /// Implementation call function.
        /// </summary>
        /// <param name="arguments">Index 0: String, path of the file, Index 1: Bool, switch function GET/SET</param>
        /// <returns></returns>
        protected override object[] LaunchDownload(object[] arguments)
        {

            // Default result when nothing is transferred, with index 0 set to false. Transfer
            // paths replace the whole array with TransfertDeviceConfiguration's result, and the
            // unlock branch may replace it with a one-element array.
            object[] result = new object[2] { false, null };

            // These are direct casts, so each path must resolve to the named attribute type; the
            // fields then serve every status update below.
            currentOperationLabelAttribute = (StringAttribute)systemDeviceBrick.ExtraDataParametersManager.GetAttribute(CURRENTOPERATION_LABEL);
            warningLabelAttribute = (StringAttribute)systemDeviceBrick.ExtraDataParametersManager.GetAttribute(WARNINGLABEL_PATH);
            warningLabelAttribute.ChangeFromString(this, Properties.Resources.Upload_Warning);
            progressBarValueAttribute = (Int16Attribute)systemDeviceBrick.ExtraDataParametersManager.GetAttribute(PROGRESSBARVALUE_PATH);

            // May be null, in which case the compatibility check is skipped.
            synchronizedAtt = this.systemDeviceBrick.ExtraDataParametersManager.GetAttribute(SYNCHRONIZED_PARAM_PATH);

            IConfiguration ramConfiguration;

            IParameter stosParameter;
            IParameter slssParameter;
            IParameter ss1sParameter;
            IParameter sftyParameter;
            IParameter saffParameter;
            IParameter sffeParameter;
            IParameter smssParameter;
            IParameter gdlsParameter;

            IParameter ulrParameter;
            IParameter dlrParameter;

            // The connection is reset before connecting, on the safety refusal and again in the
            // final cleanup.
            iocConnection.Reset();

            currentOperationLabelAttribute.ChangeFromString(this, Properties.Resources.ESTABLISHING_CONNECTION);

            // Read RAM configuration parameters STOS, SLSS, SS1S, SMSS, SFTY & SFFE .
            ramConfiguration = deviceModel.GetConfiguration(RAM_CONFIGURATION_NAME);

            // The mandatory parameters are dereferenced without a null check, so each must exist
            // in the RAM configuration.
            stosParameter = ramConfiguration.GetParameter(STOS_PARAMETER_NAME);
            stosValueAttrib = stosParameter.GetAttribute(VALUE_ATTRIBUTE_NAME);

            slssParameter = ramConfiguration.GetParameter(SLSS_PARAMETER_NAME);
            slssValueAttrib = slssParameter.GetAttribute(VALUE_ATTRIBUTE_NAME);

            ss1sParameter = ramConfiguration.GetParameter(SS1S_PARAMETER_NAME);
            ss1sValueAttrib = ss1sParameter.GetAttribute(VALUE_ATTRIBUTE_NAME);

            sftyParameter = ramConfiguration.GetParameter(SFTY_PARAMETER_NAME);
            sftyValueAttrib = sftyParameter.GetAttribute(VALUE_ATTRIBUTE_NAME);

            sffeParameter = ramConfiguration.GetParameter(SFFE_PARAMETER_NAME);
            sffeValueAttrib = sffeParameter.GetAttribute(VALUE_ATTRIBUTE_NAME);

            // ULR and DLR value attributes are kept in fields, but the DLR level tested below
            // comes from the online transfer-rights read.
            ulrParameter = ramConfiguration.GetParameter(ULR_PARAMETER_NAME);
            ulrValueAttrib = ulrParameter.GetAttribute(VALUE_ATTRIBUTE_NAME);

            dlrParameter = ramConfiguration.GetParameter(DLR_PARAMETER_NAME);
            dlrValueAttrib = dlrParameter.GetAttribute(VALUE_ATTRIBUTE_NAME);

            // SMSS and GDLS are optional; when one is missing, its field is left as it was.
            smssParameter = ramConfiguration.GetParameter(SMSS_PARAMETER_NAME);
            if (smssParameter != null)
                smssValueAttrib = smssParameter.GetAttribute(VALUE_ATTRIBUTE_NAME);

            gdlsParameter = ramConfiguration.GetParameter(GDLS_PARAMETER_NAME);
            if (gdlsParameter != null)
                gdlsValueAttrib = gdlsParameter.GetAttribute(VALUE_ATTRIBUTE_NAME);

            paramListToCheckBeforeDownload = new List<IParameter>();
            paramListToCheckBeforeDownload.Add(stosParameter);
            paramListToCheckBeforeDownload.Add(slssParameter);
            paramListToCheckBeforeDownload.Add(ss1sParameter);
            paramListToCheckBeforeDownload.Add(sftyParameter);
            paramListToCheckBeforeDownload.Add(sffeParameter);

            // The two optional parameters are added only as a pair; if just one exists, neither is
            // read.
            if (smssParameter != null && gdlsParameter != null)
            {
                paramListToCheckBeforeDownload.Add(smssParameter);
                paramListToCheckBeforeDownload.Add(gdlsParameter);
            }

            // isDriveCompatible defaults to true, so a synchronized project, or a missing
            // Synchronized attribute, goes straight to the safety check.
            bool connectSucceed = Connect();
            bool isDriveCompatible = true;

            if (connectSucceed)
            {
                currentOperationLabelAttribute.ChangeFromString(this, Properties.Resources.CONNECTION_SUCCEED);

                currentOperationLabelAttribute.ChangeFromString(this, Properties.Resources.CHECKING_DRIVE_COMPATIBILITY);

                // The comparison is exact, so any value other than "NO" skips the drive
                // compatibility check.
                if (synchronizedAtt != null && synchronizedAtt.AsString() == "NO")
                {
                    isDriveCompatible = checkForTransfertCompatibility.CheckDriveCompatibility();
                }

                if (isDriveCompatible)
                {
                    // Reads the listed parameters from the device under the "SafetyStatusCheck"
                    // tag; index 0 of its result is taken as the success flag.
                    object[] finalCheckResult = ReadNonConsecutiveParameters(paramListToCheckBeforeDownload, "SafetyStatusCheck");

                    bool finalSafetyStatusCheckResult = true;

                    // The safety check runs only when reading the safety parameters succeeded. If
                    // the read fails or returns null, the store is refused as for an active
                    // safety function.
                    if (finalCheckResult != null && (bool)finalCheckResult[0])
                    {
                        finalSafetyStatusCheckResult = CheckForSafetyStatus();
                    }

                    // True here means a safety function looks active or the read failed. The user
                    // is told the store is not allowed, the connection is closed and the status
                    // bar reset, and the method returns false without transferring.
                    if (finalSafetyStatusCheckResult)
                    {
                        MsgConf warningStoreToDeviceModeMsg = new MsgConf();
                        warningStoreToDeviceModeMsg.title = Properties.Resources.TITLE_DOWNLOAD;
                        warningStoreToDeviceModeMsg.iconType = MsgIco.WARNING;
                        warningStoreToDeviceModeMsg.buttonsList = MsgStyle.OK;

                        List<string> storeToDeviceMessageLst = new List<string>();
                        storeToDeviceMessageLst.Add(Properties.Resources.STORE_TO_DEVICE_NOT_ALLOWED_IN_SAFETY_MODE);

                        DeviceBrick db = deviceBrick as DeviceBrick;
                        if (db != null)
                        {
                            db.FunctionManager.DisplayMessageDialogBox(warningStoreToDeviceModeMsg, storeToDeviceMessageLst);
                        }

                        Disconnect();

                        iocConnection.Reset();

                        currentOperationLabelAttribute.ChangeFromString(this, string.Empty);
                        warningLabelAttribute.ChangeFromString(this, string.Empty);
                        progressBarValueAttribute.ChangeFromString(this, "0");

                        result[0] = false;
                        return result;
                    }

                    // The DLR level read online picks the path: 3 transfers directly, 2 refuses, 1
                    // or 0 asks for an unlock first, and any other value transfers directly like
                    // 3.
                    transferRights = protectionManager.ReadTransferRightsOnline();

                    int dlrValue = transferRights.DLR;

                    if (dlrValue == (int)DLRValue.DLR3 )
                    {
                        currentOperationLabelAttribute.ChangeFromString(this, Properties.Resources.DownloadingParameters);
                        // Each transfer path calls ProtectionRelock right after
                        // TransfertDeviceConfiguration returns.
                        result = TransfertDeviceConfiguration(arguments);
                        ProtectionRelock(deviceBrick);   
                    }
                    else if (dlrValue == (int)DLRValue.DLR2)
                    {
                        MsgConf configMsg = new MsgConf();
                        configMsg.title = Properties.Resources.PROTECTION;
                        configMsg.iconType = MsgIco.WARNING;
                        configMsg.buttonsList = MsgStyle.OK;

                        List<string> messageList = new List<string>();
                        messageList.Add(Properties.Resources.STORE_TO_DEVICE_NOT_ALLOWED);

                        DeviceBrick db = deviceBrick as DeviceBrick;

                        if (db != null)
                        {
                            db.FunctionManager.DisplayMessageDialogBox(configMsg, messageList);
                        }

                        // Only index 0 is set, so the default two-element array is returned with
                        // nothing transferred.
                        result[0] = false;
                    }
                    else if (dlrValue == (int)DLRValue.DLR1 || dlrValue == (int)DLRValue.DLR0)
                    {
                        // Unlock is requested with argument 2. Its result is used only when it has
                        // at least three elements: index 0 is the unlock success, and index 2 is a
                        // flag that, when true, skips both the transfer and the error dialog.
                        object[] unlockProtectionResult = ProtectionUnlock(deviceBrick, 2);

                        if (unlockProtectionResult != null && unlockProtectionResult.Length > 2)
                        {
                            // The caller then gets a one-element array holding the unlock success
                            // unless a transfer replaces it. For example, an unlock result {false,
                            // x, false} yields {false} and the borderless Error1002 dialog.
                            result = new object[1] { (bool)unlockProtectionResult[0] };

                            if (!(bool)unlockProtectionResult[2])
                            {
                                if ((bool)unlockProtectionResult[0])
                                {
                                    currentOperationLabelAttribute.ChangeFromString(this, Properties.Resources.DownloadingParameters);
                                    result = TransfertDeviceConfiguration(arguments);
                                    ProtectionRelock(deviceBrick);
                                }
                                else
                                {
                                    // The function manager brick is looked up by domain; if it is
                                    // absent, no error is shown.
                                    FunctionsManagerBrick functionsManagerBrick = this.kernel.ElementsProvider.GetElement<FunctionsManagerBrick>(string.Format(cFunctionManagerBrickPath, this.kernel.DomainId));
                                    if (functionsManagerBrick != null)
                                    {
                                        functionsManagerBrick.DisplayComplexDialogBoxNoBorder("ErrorMessageDisplayPanel", new object[] { "Error1002" });
                                    }
                                }
                            }
                        }
                        else
                        {
                            // An unlock result that is null or has fewer than three elements shows
                            // the bordered Error1002 dialog and leaves the default result.
                            FunctionsManagerBrick functionsManagerBrick = this.kernel.ElementsProvider.GetElement<FunctionsManagerBrick>(string.Format(cFunctionManagerBrickPath, this.kernel.DomainId));
                            if (functionsManagerBrick != null)
                            {
                                functionsManagerBrick.DisplayComplexDialogBox("ErrorMessageDisplayPanel", new object[] { "Error1002" });
                            }
                        }
                    }
                    else
                    {
                        currentOperationLabelAttribute.ChangeFromString(this, Properties.Resources.DownloadingParameters);
                        result = TransfertDeviceConfiguration(arguments);
                        ProtectionRelock(deviceBrick);
                    }
                    // Disconnect covers every DLR branch; the safety refusal has already
                    // disconnected and returned.
                    Disconnect();
                }
                else
                {
                    // For an incompatible drive, the connection is closed before the checker shows
                    // its error.
                    this.Disconnect();
                    this.checkForTransfertCompatibility.ShowError();
                    currentOperationLabelAttribute.ChangeFromString(this, string.Empty);
                    warningLabelAttribute.ChangeFromString(this, string.Empty);          
                }
            }
            else
            {
                // This text is overwritten with the empty string by the final cleanup below.
                currentOperationLabelAttribute.ChangeFromString(this, Properties.Resources.CONNECTION_FAILED);
            }

            // Shared cleanup for the transfer, DLR refusal, incompatibility and connection-failure
            // paths.
            iocConnection.Reset();
            
            currentOperationLabelAttribute.ChangeFromString(this, string.Empty);
            warningLabelAttribute.ChangeFromString(this, string.Empty);
            progressBarValueAttribute.ChangeFromString(this, "0");

            return result;
        }

        /// <summary>
        /// Check STOS, SLSS, SS1S, SFTY & SFFE value for motor movement in online.
        /// </summary>
        private bool CheckForSafetyStatus()
        {
            // Returns true, meaning the store must be refused, only when SFTY reads "1", SFFE
            // reads "0" and at least one of STOS, SS1S or SLSS shows activity.
            bool result = false;

            // Values are compared as strings through ToString, so SFTY must be exactly "1" and
            // SFFE exactly "0"; any other pair returns false straight away.
            if (sftyValueAttrib.AsObject().ToString() == "1" && sffeValueAttrib.AsObject().ToString() == "0")
            {
                string stosStatus = stosValueAttrib.AsString();
                string slssStatus = slssValueAttrib.AsString();
                string ss1sStatus = ss1sValueAttrib.AsString();

                string smssStatus = string.Empty;
                string gdlsStatus = string.Empty;

                // SMSS and GDLS statuses are read only when both attribute fields are set;
                // otherwise they stay empty.
                if (gdlsValueAttrib != null && smssValueAttrib != null)
                {
                    smssStatus = smssValueAttrib.AsString();
                    gdlsStatus = gdlsValueAttrib.AsString();
                }
                
                string Idle = "IDLE";
                string No = "NO";

                // STOS counts as active for any value other than "IDLE", and SS1S and SLSS for any
                // value other than "NO" or "IDLE". Example: STOS "IDLE", SS1S "NO" and SLSS "IDLE"
                // give false, while the same with SLSS set to any third value gives true.
                if (stosStatus != Idle || (ss1sStatus != No && ss1sStatus != Idle) || (slssStatus != No && slssStatus != Idle))
                {
                    result = true;
                }
            }
            return result;
        }

        /// <summary>
        /// Warning shown before storing to the device.
        /// </summary>
        private MsgBt WarnOnStoreToDevice()
        {
            // Builds a Yes/No/Cancel warning with the store-to-device text and returns the button
            // chosen; MsgBt.None is returned when the owner is not a DeviceBrick, since no dialog
            // is shown then.
            MsgConf warningUnlockMsg = new MsgConf();
            warningUnlockMsg.title = Properties.Resources.TITLE_DOWNLOAD;
            warningUnlockMsg.iconType = MsgIco.WARNING;
            warningUnlockMsg.buttonsList = MsgStyle.YESNOCANCEL;

            MsgBt msgBoxResult = MsgBt.None;

            List<string> unlockMsgLst = new List<string>();
            unlockMsgLst.Add(Properties.Resources.WARN_ON_STORE_TO_DEVICE);

            DeviceBrick db = deviceBrick as DeviceBrick;
            if (db != null)
            {
                msgBoxResult = db.FunctionManager.DisplayMessageDialogBox(warningUnlockMsg, unlockMsgLst);
            }

            return msgBoxResult;
        }
        #endregion
        
    }
}
