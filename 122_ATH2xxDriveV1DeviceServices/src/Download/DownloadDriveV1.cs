/*
 * Runs the guarded "store to device" sequence for a drive and reports the outcome through status
 * bar attributes. LaunchDownload looks up the status bar labels and the RAM safety parameters and
 * connects to the drive. When the drive is not synchronized, it then checks drive compatibility.
 * Next it reads the safety parameters from the drive and refuses the store if they show a safety
 * fault. It then asks the user to confirm, warning about any change of drive type found by
 * CheckPWTValueAndDeviceType. Finally it dispatches on the DLR transfer right to transfer
 * directly, refuse, or unlock protection first. The attribute fields are filled in LaunchDownload
 * before CheckForSafetyStatus reads them, so that order must hold. BeforeExecute and EndExecute
 * only set and clear the current operation label around the run.
 */
using System;
using ArchitectureLayer.Services;
using ArchitectureLayer.Architecture;
using ArchitectureLayer.Architecture.States;
using ArchitectureLayer.Architecture.Attributes;
using ParametersManager.Valorizations.Parameters;
using ParametersManager.Valorizations.Configurations;
using System.Collections.Generic;
using ParametersManager.Valorizations.Attributes;
using System.IO;
using System.Runtime.InteropServices; 
using ATH2xxDriveV1DeviceServices.Common;
using ATH2xxDriveV1DeviceServices.Properties;
using ATH2xxProtection;
using System.Windows.Forms;
using RENLAVO.SysDev.Architecture;
using DD.FM;
using DD.FM.Architecture;

namespace ATH2xxDriveV1DeviceServices.Download
{
    /// <summary>
    /// Manages the store to device.
    /// </summary>
    [DefaultService(true)]
    public class DownloadDriveV1 : DownloadConfService
    {
        /// <summary>
        /// Defines the current action for the Download Service
        /// </summary>
        public enum CurrentAction
        {
            /// <summary>
            /// Numbering starts at 1, so default(CurrentAction), which is 0, matches none of the
            /// named members.
            /// </summary>
            Upload = 1,
            Download = 2,
            Connect = 3,
            UnKnown = 4
        }

#region Private Constants

        #region Parameters Constants

        /// <summary>
        /// Contains the value of DLR parameter
        /// </summary>
        private enum DLRValue
        {
            /// <summary>
            /// Compared with TransferRights.DLR in LaunchDownload. DLR0 transfers at once, DLR2
            /// refuses the store, DLR1 and DLR3 unlock protection first, and any other value falls
            /// into the final branch, which transfers without unlocking.
            /// </summary>
            DLR0 = 0x00,
            DLR1 = 0x01,
            DLR2 = 0x02,
            DLR3 = 0x03
        }

        /// <summary>
        /// Contains the value of ULR parameter
        /// </summary>
        private enum ULRValue
        {
            ULR0 = 0x00, 
            ULR1 = 0x01 
        }
#endregion

#region Texts Constants
        /// <summary>
        /// Contains the path for the Warning parameter access
        /// </summary>
        private const string WARNINGLABEL_PATH = "MDL#Environment|CFG#DTMStatusBar|PRM#WarningMessage_Area|ATB#label.Text";

        /// <summary>
        /// Contains the Warning label attribute
        /// </summary>
        private StringAttribute warningLabelAttribute;

        /// <summary>
        /// Contains the path to access the current operation label
        /// </summary>
        private const string CURRENTOPERATION_LABEL = "MDL#Environment|CFG#DTMStatusBar|PRM#CurrentOperation_Area|ATB#label.Text";


        /// <summary>
        /// Contains the current operation label attribute
        /// </summary>
        private StringAttribute currentOperationLabelAttribute;

        /// <summary>
        /// contains the path of the progress bar value
        /// </summary>
        private const string PROGRESSBARVALUE_PATH = "MDL#Environment|CFG#DTMStatusBar|PRM#ProgressAction_Area|ATB#progressBar.Value";


        /// <summary>
        /// Contains the progressBarValue  
        /// </summary>
        private Int16Attribute progressBarValueAttribute;

        /// <summary>
        /// Contains the path of the Synchronized state parameter
        /// </summary>
        private const string SYNCHRONIZED_PARAM_PATH = "MDL#Environment|CFG#States|CFG#ApplicativeStates|PRM#Synchronized|ATB#value";
        

        /// <summary>
        /// Contains the Synchronized state attribute
        /// </summary>
        private IAttribute synchronizedAtt;
#endregion

#region Service Ids
        /// <summary>
        /// Identifies the synchronous download service device.
        /// </summary>
        private const string DOWNLOAD_DEVICE_SERVICE_ID = "DownloadDevice";

        /// <summary>
        /// Identifies the download action.
        /// </summary>
        private const string ACTION_ID = "DownloadDriveV1";

        /// <summary>
        /// Path of the functions manager brick.
        /// </summary>
        private const string cFunctionManagerBrickPath = "{0}#FunctionModule#FunctionModule.DD.UserFunctions";
#endregion
#endregion
#region Member Attributes
        /// <summary>
        /// Contains the protection manager object
        /// </summary>
        private ATH2xxProtectionManager protectionManager;

        /// <summary>
        /// Contains the protection transfer rights 
        /// </summary>
        private TransferRights transferRights;

        /// <summary>
        /// Verifies compatibility between PC and GATE.
        /// </summary>
        private readonly CheckForTransfertCompability checkForTransfertCompatibility;
#endregion

#region ParametersAttributes

#region RAM ipart PATH
        #region Configuration 
        /// <summary>
        /// Name of RAM configuration.
        /// </summary>
        private const string RAM_CONFIGURATION_NAME = "RAM";

        /// <summary>
        /// Name of Value attribute.
        /// </summary>
        private const string VALUE_ATTRIBUTE_NAME = "Value";
        #endregion

        #region Parameters
        /// <summary>
        /// STOS parameter name
        /// </summary>
        private const string STOS_PARAMETER_NAME = "STOS";

        /// <summary>
        /// SLSS parameter name
        /// </summary>
        private const string SLSS_PARAMETER_NAME = "SLSS";

        /// <summary>
        /// SS1S parameter name
        /// </summary>
        private const string SS1S_PARAMETER_NAME = "SS1S";

        /// <summary>
        /// SFTY parameter name
        /// </summary>
        private const string SFTY_PARAMETER_NAME = "SFTY";

        /// <summary>
        /// SAFF parameter name
        /// </summary>
        private const string SAFF_PARAMETER_NAME = "SAFF";

        /// <summary>
        /// SFFE parameter name
        /// </summary>
        private const string SFFE_PARAMETER_NAME = "SFFE";

        /// <summary>
        /// SMSS parameter name
        /// </summary>
        private const string SMSS_PARAMETER_NAME = "SMSS";

        /// <summary>
        /// GDLS parameter name
        /// </summary>
        private const string GDLS_PARAMETER_NAME = "GDLS";

        /// <summary>
        /// ULR parameter name
        /// </summary>
        private const string ULR_PARAMETER_NAME = "ULR";

        /// <summary>
        /// DLR parameter name
        /// </summary>
        private const string DLR_PARAMETER_NAME = "DLR";
        #endregion
        #endregion 
        /// <summary>
        /// STOS Value Attributes
        /// </summary> 
        private IAttribute stosValueAttrib;

        /// <summary>
        /// SLSS Value Attributes
        /// </summary> 
        private IAttribute slssValueAttrib;

        /// <summary>
        /// SS1S Value Attributes
        /// </summary> 
        private IAttribute ss1sValueAttrib;

        /// <summary>
        /// SMSS Value Attributes
        /// </summary> 
        private IAttribute smssValueAttrib;

        /// <summary>
        /// GDLS Value Attributes
        /// </summary> 
        private IAttribute gdlsValueAttrib;

        /// <summary>
        /// SFTY Value Attributes
        /// </summary> 
        private IAttribute sftyValueAttrib;

        /// <summary>
        /// SFFE Value Attributes
        /// </summary>
        private IAttribute sffeValueAttrib;

        /// <summary>
        /// ULR Value Attributes
        /// </summary> 
        private IAttribute ulrValueAttrib;

        /// <summary>
        /// DLR Value Attributes
        /// </summary> 
        private IAttribute dlrValueAttrib;
#endregion

#region Attributes
        /// <summary>
        /// Parameter list to check before download
        /// </summary>
        private IList<IParameter> paramListToCheckBeforeDownload;
        #endregion
#region Constructors
        /// <summary>
        /// Initializes a new instance of the <see cref="DownloadDriveV1"/> class.
        /// </summary>
        /// <param name="serviceOwner">The service owner.</param>
        public DownloadDriveV1(IDeviceBrick serviceOwner)
            : base(DOWNLOAD_DEVICE_SERVICE_ID, ACTION_ID, serviceOwner)
        {
            // Gives transferRights a value before LaunchDownload replaces it with the rights read
            // online from the drive.
            this.transferRights = new TransferRights();
           
            if (this.deviceBrick != null)
            {
                // Both helpers need the concrete DeviceBrick type. When the owner is null or
                // another IDeviceBrick, checkForTransfertCompatibility and protectionManager stay
                // null, and LaunchDownload uses both without checks, so this service expects that
                // concrete owner.
                RENLAVO.SysDev.Architecture.DeviceBrick deviceBrickService = this.deviceBrick as RENLAVO.SysDev.Architecture.DeviceBrick;
                
                if (deviceBrickService != null)
                {
                    this.checkForTransfertCompatibility = new CheckForTransfertCompability(deviceBrickService, 1, DOWNLOAD_DEVICE_SERVICE_ID);
                    this.protectionManager = new ATH2xxProtectionManager(deviceBrickService);
                }
            }
        }
#endregion

#region Service Execution

        /// <summary>
        /// Method reacts before execute.
        /// </summary>
        /// <returns></returns>
        public override bool BeforeExecute()
        {
            // The label attribute is looked up again on each call. A failed lookup keeps whatever
            // an earlier call stored, and on a first call the field is still null when it is used
            // below.
            StringAttribute strAttribute = this.systemDeviceBrick.ExtraDataParametersManager.GetAttribute(CURRENTOPERATION_LABEL) as StringAttribute;
            
            if (strAttribute != null)
            {
                this.currentOperationLabelAttribute = strAttribute;
            }

            // Show current operation message
            this.currentOperationLabelAttribute.ChangeFromString(this, Resources.DownloadingParameters);

            // The label is set before the base class runs, so it is visible for the whole
            // execution.
            return base.BeforeExecute();
        }

        /// <summary>
        /// Method reacts at EndExecute
        /// </summary>
        public override void EndExecute()
        {
            StringAttribute strAttribute = this.systemDeviceBrick.ExtraDataParametersManager.GetAttribute(CURRENTOPERATION_LABEL) as StringAttribute;

            if (strAttribute != null)
            {
                this.currentOperationLabelAttribute = strAttribute;
            }

            // Clears the text shown by BeforeExecute before the base class completes.
            this.currentOperationLabelAttribute.ChangeFromString(this, string.Empty);
            base.EndExecute();
        }

         /// <summary>
        /// Launch the download of file parameters.(FunctionsManager Capsulated Method)
        /// </summary>
        /// <param name="arguments">
        /// Contains the arguments.
        /// arguments[0] (bool) Flag for speed scope. 
        /// arguments[1] (byte []) List of file ids.
        /// </param>
        /// <remarks></remarks>
        ///<returns>
        ///arguments[0] - Returns true if successfully ended, else false
        ///</returns>
        protected override object[] LaunchDownload(object[] arguments)
        {
            // Holds the compatibility result. It becomes true once connected and is overwritten
            // only when the Synchronized attribute reads "NO".
            bool statusSignal = false;
            // Filled only on the DLR1/DLR3 branch with the array returned by ProtectionUnlock.
            object[] protectionUnlockResult = null; 

            // Same refetch rule as in BeforeExecute: on a failed lookup the previously stored
            // attribute is reused.
            StringAttribute strAttribute = this.systemDeviceBrick.ExtraDataParametersManager.GetAttribute(CURRENTOPERATION_LABEL) as StringAttribute;
            if (strAttribute != null)
            {
                this.currentOperationLabelAttribute = strAttribute;
            }

            StringAttribute strWarningAttribute = this.systemDeviceBrick.ExtraDataParametersManager.GetAttribute(WARNINGLABEL_PATH) as StringAttribute;
            if (strWarningAttribute != null)
            {
                this.warningLabelAttribute = strWarningAttribute;
            }

            // This warning stays visible for the whole operation and is cleared on every exit path
            // below.
            this.warningLabelAttribute.ChangeFromString(this, Resources.Upload_Warning);
            // A direct cast: a null lookup leaves the field null, and an attribute of another type
            // throws InvalidCastException.
            this.progressBarValueAttribute = (Int16Attribute)this.systemDeviceBrick.ExtraDataParametersManager.GetAttribute(PROGRESSBARVALUE_PATH);

            // When the Synchronized attribute is missing, synchronizedAtt keeps an earlier value
            // or stays null, and in that case the compatibility check is skipped.
            IAttribute syncValue = this.systemDeviceBrick.ExtraDataParametersManager.GetAttribute(SYNCHRONIZED_PARAM_PATH);
            if (syncValue != null)
            {
                this.synchronizedAtt = syncValue;
            }
                        
            //Object Status
            object[] status = new object[2];

            // status[0] is false by default. The transfer and unlock branches below may replace
            // the whole array with the one they return.
            status[0] = false;

            //Initialize connection state to false 
            this.iocConnection.Reset();

            //Establish connection to the drive
            this.currentOperationLabelAttribute.ChangeFromString(this, Resources.ESTABLISHING_CONNECTION);

            //Get the parameters to manipulate
            IConfiguration ramConfiguration = this.deviceModel.GetConfiguration(RAM_CONFIGURATION_NAME);

            // STOS, SLSS, SS1S, SFTY, SFFE, ULR and DLR are used without null checks, so all seven
            // must exist in the RAM configuration. Only SMSS and GDLS are optional.
            IParameter stosParam = ramConfiguration.GetParameter(STOS_PARAMETER_NAME);
            this.stosValueAttrib = stosParam.GetAttribute(VALUE_ATTRIBUTE_NAME);

            IParameter slssParam = ramConfiguration.GetParameter(SLSS_PARAMETER_NAME);
            this.slssValueAttrib = slssParam.GetAttribute(VALUE_ATTRIBUTE_NAME);

            IParameter ss1sParam = ramConfiguration.GetParameter(SS1S_PARAMETER_NAME);
            this.ss1sValueAttrib = ss1sParam.GetAttribute(VALUE_ATTRIBUTE_NAME);

            IParameter sftyParam = ramConfiguration.GetParameter(SFTY_PARAMETER_NAME);
            this.sftyValueAttrib = sftyParam.GetAttribute(VALUE_ATTRIBUTE_NAME);

            IParameter sffeParam = ramConfiguration.GetParameter(SFFE_PARAMETER_NAME);
            this.sffeValueAttrib = sffeParam.GetAttribute(VALUE_ATTRIBUTE_NAME);

            IParameter ulrParam = ramConfiguration.GetParameter(ULR_PARAMETER_NAME);
            this.ulrValueAttrib = ulrParam.GetAttribute(VALUE_ATTRIBUTE_NAME);

            IParameter dlrParam = ramConfiguration.GetParameter(DLR_PARAMETER_NAME);
            this.dlrValueAttrib= dlrParam.GetAttribute(VALUE_ATTRIBUTE_NAME);

            // When SMSS or GDLS is absent, its attribute field keeps its previous value.
            // CheckForSafetyStatus reads the pair only when both fields are non-null.
            IParameter smssParam = ramConfiguration.GetParameter(SMSS_PARAMETER_NAME);
            if (smssParam != null)
            {
                this.smssValueAttrib = smssParam.GetAttribute(VALUE_ATTRIBUTE_NAME);
            }

            IParameter gdlsParam = ramConfiguration.GetParameter(GDLS_PARAMETER_NAME);
            if (gdlsParam != null)
            {
                this.gdlsValueAttrib = gdlsParam.GetAttribute(VALUE_ATTRIBUTE_NAME);
            }

            // This list is read from the drive before the safety check so that the cached
            // attribute values are current. ULR and DLR are not included.
            List<IParameter> pList = new List<IParameter>();
            pList.Add(stosParam);
            pList.Add(slssParam);
            pList.Add(ss1sParam);
            pList.Add(sftyParam);
            pList.Add(sffeParam);
            // The optional pair is added only together. If only one of SMSS and GDLS exists,
            // neither is refreshed from the drive.
            if(smssParam != null && gdlsParam != null)
            {
                pList.Add(smssParam);
                pList.Add(gdlsParam);
            }
            
            // When the connection fails, only the CONNECTION_FAILED label is shown. The common
            // tail below then clears it at once, and status[0] stays false.
            if (this.Connect())
            {
                this.currentOperationLabelAttribute.ChangeFromString(this, Resources.CONNECTION_SUCCEED);
                // Shown right after CONNECTION_SUCCEED, which it overwrites at once.
                this.currentOperationLabelAttribute.ChangeFromString(this, Resources.CHECKING_DRIVE_COMPATIBILITY);
                statusSignal = true;
                
                if (this.synchronizedAtt != null)
                {
                    // The compatibility check runs only for an unsynchronized project. When the
                    // attribute reads anything else or is missing, statusSignal stays true.
                    if (this.synchronizedAtt.AsString() == "NO")
                    {
                        //Check drive compatibility
                        statusSignal = this.checkForTransfertCompatibility.CheckDriveCompatibility();                        
                    }                    
                }
                                
                if (statusSignal)
                {
                    this.currentOperationLabelAttribute.ChangeFromString(this, Resources.CHECKING_DRIVE_PROTECTION);

                    //Check drive protection status
                    string driveProtectionStatus = this.currentUCAttribute.AsString();

                    // The safety parameters are refreshed from the drive before
                    // CheckForSafetyStatus reads their cached attributes; when this read fails,
                    // the store is refused as for a safety module fault.
                    object[] resultObjectParam = this.ReadNonConsecutiveParameters(pList, "SafetyStatusCheck");

                    bool checkSafetyStatusSuccess = true;

                    // Only a result whose first element is the bool true lets the refreshed safety
                    // values decide.
                    if ((resultObjectParam != null) && ((bool)resultObjectParam[0] == true))
                    {
                        checkSafetyStatusSuccess = this.CheckForSafetyStatus();
                    }

                    // A true result means a safety fault. The user gets an OK-only error dialog,
                    // and the method returns early. Because it returns here, it repeats the
                    // disconnect, reset and label cleanup that the common tail would otherwise do.
                    if (checkSafetyStatusSuccess)
                    {
                        // DownLoading can't be performed if a safety module fault is detected.
                        MsgConf Output = new MsgConf();
                        Output.title = Resources.TITLE_DOWNLOAD;
                        Output.iconType = MsgIco.Icon_Error;
                        Output.buttonsList = MsgStyle.MsgStyle_OK;
                        List<string> text = new List<string>();
                        text.Add(Resources.STORE_TO_DEVICE_NOT_ALLOWED_IN_SAFETY_MODE);
                        
                        // The dialog is shown only when the owner is the concrete DeviceBrick.
                        // Otherwise the refusal happens silently.
                        DeviceBrick devBrick = this.deviceBrick as DeviceBrick;
                        if (devBrick != null)
                        {
                            devBrick.FunctionManager.DisplayMessageDialogBox(Output, text);
                        }

                        this.Disconnect();
                        iocConnection.Reset();
                        //Refresh the operation details label to blank 
                        this.currentOperationLabelAttribute.ChangeFromString(this, string.Empty);
                        this.warningLabelAttribute.ChangeFromString(this, string.Empty);
                        // Progress is reset through its string form; "0" is parsed by the Int16
                        // attribute.
                        this.progressBarValueAttribute.ChangeFromString(this, "0");
                        
                        status[0] = false;
                        return status;
                    }
                    
                    //Warn The User.
                    if (this.WarnOnStoreToDevice() == DD.FM.MsgBt.MsgBt_No)
                    {
                        // Only an explicit No aborts here. Any other result continues to the
                        // rights check, including default(MsgBt), which WarnOnStoreToDevice
                        // returns when no dialog could be shown.
                        this.Disconnect();
                        iocConnection.Reset();
                        //Refresh the operation details label to blank 
                        this.currentOperationLabelAttribute.ChangeFromString(this, string.Empty);
                        this.warningLabelAttribute.ChangeFromString(this, string.Empty);
                        this.progressBarValueAttribute.ChangeFromString(this, "0");
                        status[0] = false;
                        return status;
                    }

                      {
                        //Read Drive Rights From the new conception
                        this.transferRights = this.protectionManager.ReadTransferRightsOnline();
                        // The rights are read online after the user has confirmed. Each branch
                        // below ends at the shared Disconnect.
                        if (this.transferRights.DLR == (int)DLRValue.DLR0)
                        {
                            this.currentOperationLabelAttribute.ChangeFromString(this, Resources.DownloadingParameters);

                            // The transfer result replaces status, so status[0] now reflects the
                            // file transfer. ProtectionRelock then runs whatever that result is.
                            status = this.TransfertDeviceConfiguration(arguments);

                            //Make The Drive In Off Line Mode
                            this.ProtectionRelock(deviceBrick);
                        }
                        else if (this.transferRights.DLR == (int)DLRValue.DLR2)
                        {
                            //Display an error message : 
                            //Store To Device is not allowed.
                            MsgConf Output = new MsgConf();
                            // DLR2 refuses with an OK-only dialog. No relock is done, because
                            // nothing was unlocked.
                            Output.title = Resources.PROTECTION;
                            Output.iconType = MsgIco.Icon_Error;
                            Output.buttonsList = MsgStyle.MsgStyle_OK;
                            List<string> text = new List<string>() { Resources.STORE_TO_DEVICE_NOT_ALLOWED};

                            DeviceBrick devBrick = this.deviceBrick as DeviceBrick;
                            if (devBrick != null)
                            {
                                devBrick.FunctionManager.DisplayMessageDialogBox(Output, text);
                            }

                            status[0] = false;
                        }
                        else if ((this.transferRights.DLR == (int)DLRValue.DLR1) || (this.transferRights.DLR == (int)DLRValue.DLR3))
                        {
                            //Make Protection UC Unlock & Wait For Validation.
                            protectionUnlockResult = this.ProtectionUnlock(deviceBrick, (int)this.transferRights.DLR);

                            // The unlock result must have at least three elements. [0] is the
                            // unlock success flag, which becomes the new single-element status,
                            // and [2] is a flag that, when true, skips both the transfer and the
                            // error dialog.
                            if (protectionUnlockResult != null && protectionUnlockResult.Length > 2)
                            {
                                //Pass the unlock result to status[0]
                                status = new object[] { (bool)protectionUnlockResult[0] };
                                
                                // Example: a result of {true, _, false} transfers and relocks;
                                // {false, _, false} shows the error panel with status[0] false;
                                // {x, _, true} only leaves status[0] equal to x.
                                if (!(bool)protectionUnlockResult[2])
                                {
                                    if ((bool)protectionUnlockResult[0])
                                    {
                                        this.currentOperationLabelAttribute.ChangeFromString(this, Resources.DownloadingParameters);

                                        status = this.TransfertDeviceConfiguration(arguments);

                                        //Make The Drive In Off Line Mode
                                        this.ProtectionRelock(deviceBrick);
                                    }
                                    else
                                    {
                                        // The functions manager brick path is built by inserting
                                        // the kernel domain id into cFunctionManagerBrickPath.
                                        FunctionsManagerBrick FMB = kernel.ElementsProvider.GetElement<FunctionsManagerBrick>(String.Format(cFunctionManagerBrickPath, kernel.DomainId));                                        
                                        //Display Dialog Box  
                                        if (FMB != null)
                                        {
                                            // The borderless panel is used when the unlock ran but
                                            // failed. A null or too-short result uses the bordered
                                            // variant below with the same panel and key.
                                            FMB.DisplayComplexDialogBoxNoBorder("ErrorMessageDisplayPanel", new object[] { "Error1002" });
                                        }
                                    }
                                }
                            }
                            else
                            {
                                // Reached when ProtectionUnlock returned null or fewer than three
                                // elements. status keeps its default {false, null}.
                                FunctionsManagerBrick FMB = kernel.ElementsProvider.GetElement<FunctionsManagerBrick>(String.Format(cFunctionManagerBrickPath, kernel.DomainId));
                                
                                if (FMB != null)
                                {
                                    FMB.DisplayComplexDialogBox("ErrorMessageDisplayPanel", new object[] { "Error1002" });
                                }
                            }
                        }
                        else
                        {
                            // DXA Transfer Rights
                            this.currentOperationLabelAttribute.ChangeFromString(this, Resources.DownloadingParameters);
                            // Any DLR value outside 0 to 3 transfers without an unlock step but
                            // still relocks afterwards.
                            status = this.TransfertDeviceConfiguration(arguments);

                            //Make The Drive In Off Line Mode
                            this.ProtectionRelock(deviceBrick);
                        }

                        // Runs after every rights branch, including the refusals. Label cleanup is
                        // left to the common tail.
                        this.Disconnect();
                    }
                }
                else
                {
                    // Compatibility failed. The helper shows its own error after disconnecting,
                    // and status[0] stays false.
                    this.Disconnect();
                    this.checkForTransfertCompatibility.ShowError();
                    this.currentOperationLabelAttribute.ChangeFromString(this, string.Empty);
                    this.warningLabelAttribute.ChangeFromString(this, string.Empty);
                }
            }
            else
            {
                // This text is cleared a few lines later by the common tail, so it is visible only
                // briefly.
                this.currentOperationLabelAttribute.ChangeFromString(this, Resources.CONNECTION_FAILED);
            }

            //Initialize connection state to false 
            this.iocConnection.Reset();

            //Refresh the operation details label to blank            
            this.currentOperationLabelAttribute.ChangeFromString(this, string.Empty);
            this.warningLabelAttribute.ChangeFromString(this, string.Empty);
            // Every path that reaches this point resets the connection state, the labels and the
            // progress bar.
            this.progressBarValueAttribute.ChangeFromString(this, "0");

            // status[0] is true only if a transfer branch, or an unlock result passed through, set
            // it.
            return status;
        }

        /// <summary>
        /// Reads the PWT value. 
        /// </summary>
        public ushort ReadPWTValue()
        {
            // Returns 0 when the protocol lock is refused or when the read fails, so callers
            // cannot tell a failure from a drive value of 0.
            ushort PWTValue = 0;

            //Locking Protocol 
            if (this.protocolsManager.LockProtocol())
            {
                // The try/finally releases the lock even if the service call or the conversion
                // throws.
                try
                {
                    //read PWT
                    object[] resultObject = null;

                    string serviceCommunication = "IocReadObject";
                    // The object arguments are passed through unchanged to IocReadObject. A usable
                    // reply is exactly two elements: a success bool and the value bytes.
                    resultObject = this.protocolsManager.ExecuteCommunicationService(serviceCommunication, new object[] { 2031u, (byte)1, (byte)2, (byte)1, (byte)0, 
                                                                                                                                    ACTION_ID});
                    if ((resultObject != null) && (resultObject.Length == 2) && ((bool)resultObject[0] == true))
                    {
                        // The returned bytes are converted by ConvertToInt and narrowed to ushort.
                        PWTValue = (ushort)this.ConvertToInt((byte[])resultObject[1]);
                    }
                }
                finally
                {
                    //Unlock Protocol  
                    this.protocolsManager.ReleaseProtocolLock();
                }
            }

            //return the PWT value in the drive
            return PWTValue;
        }
        
        /// <summary>
        /// Check if the device is within the same DeviceType 
        /// </summary>
        /// <returns></returns>
        private DownloadDriveV1.StoreToDriveBetweenDriveType CheckPWTValueAndDeviceType()
        {
             // Equal is the default and is also returned for every gate and product pair not
             // matched below.
             DownloadDriveV1.StoreToDriveBetweenDriveType transferStatus = DownloadDriveV1.StoreToDriveBetweenDriveType.Equal;
             const string PWD_ID_PATH = "MDL#Topology|CFG#System_Current|CFG#Drive_Current|PRM#Drive_Identification|ATB#Drive_PWT";
             const string PRD_ID_PATH = "MDL#Topology|CFG#System_Current|CFG#Drive_Current|PRM#Drive_Identification|ATB#Drive_PRT";
             // The project side comes from the Topology attributes of the parent device, and the
             // drive side from the two online reads.
             const ushort W_GATE = 2;
             const ushort ILLVL_GATE = 3;
             const ushort COMPACT_PRODUCT_CODE = 253;
             const ushort STANDARD_AND_REDUCED_PRODUCT_CODE = 255;
             
            // Get the String Value of the PWT parameter from the Drive
             ushort driveValue = this.ReadPWTValue();
             ushort driveProductCode = this.ReadPRTValue();
             ushort deviceValue = 0;
             
             // Both project values are read as strings and parsed below.
             IAttribute driveValueAttribute = this.deviceBrick.ParentDevice.ParametersManager.GetAttribute(PWD_ID_PATH);
             ushort deviceProductCode = 0;
             IAttribute deviceProductCodeAttribute = this.deviceBrick.ParentDevice.ParametersManager.GetAttribute(PRD_ID_PATH);

            if (driveValueAttribute != null)
            {
                // A failed parse sets the out value to 0, which matches neither gate constant, so
                // the result stays Equal unless the other values differ.
                ushort.TryParse(driveValueAttribute.AsString(), out deviceValue);
            }

            if (deviceProductCodeAttribute != null)
            {
                ushort.TryParse(deviceProductCodeAttribute.AsString(), out deviceProductCode);
            }

            // Example: project gate 2 and drive gate 3 give WToBook when the project product code
            // is 253, else CompactToBook. This branch tests the project product code, while the
            // reverse branch tests the drive product code.
            if (deviceValue != driveValue)
            {
                if ((deviceValue == W_GATE) && (driveValue == ILLVL_GATE))
                {
                    // From a W To BOOK Drive
                    if (deviceProductCode == COMPACT_PRODUCT_CODE)
                    {
                        transferStatus = DownloadDriveV1.StoreToDriveBetweenDriveType.WToBook;
                    }
                    else
                    {
                        transferStatus = DownloadDriveV1.StoreToDriveBetweenDriveType.CompactToBook;
                    }
                }
                else if ((deviceValue == ILLVL_GATE) && (driveValue == W_GATE))
                {
                    // From a BOOK To W Drive
                    if (driveProductCode == COMPACT_PRODUCT_CODE)
                    {
                        transferStatus = DownloadDriveV1.StoreToDriveBetweenDriveType.BookToW;
                    }
                    else
                    {
                        transferStatus = DownloadDriveV1.StoreToDriveBetweenDriveType.BookToCompact;
                    }
                }
            }
            else
            {
                //Are they Both W Gate 
                if ((deviceValue == W_GATE) && (driveValue == W_GATE))
                {
                    if ((deviceProductCode == COMPACT_PRODUCT_CODE) 
                        && (driveProductCode == STANDARD_AND_REDUCED_PRODUCT_CODE))
                    {
                        transferStatus = DownloadDriveV1.StoreToDriveBetweenDriveType.WToCompact;
                    }
                    else if ((deviceProductCode == STANDARD_AND_REDUCED_PRODUCT_CODE) 
                        && (driveProductCode == COMPACT_PRODUCT_CODE))
                    {
                        transferStatus = DownloadDriveV1.StoreToDriveBetweenDriveType.CompactToW;
                    }
                }
            }

            return transferStatus;
        }
        
        /// <summary>
        /// Reads the PRT value. 
        /// </summary>
        private ushort ReadPRTValue()
        {
            // Same lock, read and conversion pattern as ReadPWTValue, for a different object. It
            // returns 0 on any failure.
            ushort PRTValue = 0;

            //Locking Protocol 
            if (this.protocolsManager.LockProtocol())
            {
                try
                {
                    //read PRT
                    object[] resultObject = null;

                    string serviceCommunication = "IocReadObject";
                    resultObject = this.protocolsManager.ExecuteCommunicationService(serviceCommunication, new object[] { 0x0BC1u, (byte)1, (byte)2, (byte)1, (byte)0, 
                                                                                                                                    ACTION_ID});
                    if ((resultObject != null) && (resultObject.Length == 2) && ((bool)resultObject[0] == true))
                    {
                        PRTValue = (ushort)this.ConvertToInt((byte[])resultObject[1]);
                    }
                }
                finally
                {
                    //Unlock Protocol  
                    this.protocolsManager.ReleaseProtocolLock();
                }
            }

            //return the PRT value in the drive
            return PRTValue;
        }

        /// <summary>
        /// Verify configurations of RAM IPART before download 
        /// For safety 
        /// </summary>
        /// <returns></returns>
        private bool CheckForSafetyStatus()
        {
            // Drive protection status allow safety parameter update
            bool safetyModuleFault = false;

            // Start Checking Process
            if ((this.sftyValueAttrib.AsObject()).ToString() == "1")
            {
                // The check applies only when SFTY is "1" and SFFE is "0". Any other combination
                // reports no fault without looking at the other parameters.
                if ((this.sffeValueAttrib.AsObject()).ToString() == "0")
                {
                    // These use the attributes' string labels, so the comparisons below are exact,
                    // case-sensitive string matches.
                    string stosValue = this.stosValueAttrib.AsString();
                    string slssValue = this.slssValueAttrib.AsString();
                    string ss1sValue = this.ss1sValueAttrib.AsString();
                    // Both stay empty unless both optional attributes are present.
                    string smssValue = string.Empty;
                    string gdlsValue = string.Empty;

                    if ((this.gdlsValueAttrib != null) && (this.smssValueAttrib != null))
                    {
                        smssValue = this.smssValueAttrib.AsString();
                        gdlsValue = this.gdlsValueAttrib.AsString();
                    }

                    // IDLE -1 & NO -0
                    string idleValueFromEnumeration = "IDLE";
                    string NoValueFromEnumeration = "NO";

                    // A fault is reported when STOS is not "IDLE", or when SS1S or SLSS is neither
                    // "NO" nor "IDLE". Example: "IDLE", "NO", "IDLE" gives no fault, while "IDLE",
                    // "NO" with SLSS set to any other label gives a fault.
                    if ((stosValue != idleValueFromEnumeration) ||
                        ((ss1sValue != NoValueFromEnumeration) && (ss1sValue != idleValueFromEnumeration)) ||
                        ((slssValue != NoValueFromEnumeration) && (slssValue != idleValueFromEnumeration)))
                    {
                        safetyModuleFault = true;
                    }
                }
            }

            // true means a fault. LaunchDownload then refuses the store.
            return safetyModuleFault;
        }

        /// <summary>
        /// Represents the Store To drive beetween drive Type.
        /// </summary>
        private enum StoreToDriveBetweenDriveType
        {
            /// <summary>
            /// Equal is the default member, returned when no drive-type change is found.
            /// </summary>
            Equal, 
            BookToCompact,
            CompactToBook,
            CompactToW,
            WToCompact,
            WToBook,
            BookToW
        }

        /// <summary>
        /// Warn On Store to Device.
        /// </summary>
        private MsgBt WarnOnStoreToDevice()
        {
            // This initial value is replaced by the result of CheckPWTValueAndDeviceType.
            DownloadDriveV1.StoreToDriveBetweenDriveType transferType = DownloadDriveV1.StoreToDriveBetweenDriveType.Equal;

            // Determine the transfer type
            transferType = this.CheckPWTValueAndDeviceType();

            string storeToDeviceMessage = string.Empty;

            // Every non-Equal case formats the same resource with two family names, in the order
            // the case name gives them (for example, CompactToBook passes ATH2xxC then ATH2xxB),
            // and then appends the standard warning on a new line.
            switch (transferType)
            {
                case StoreToDriveBetweenDriveType.Equal:
                    storeToDeviceMessage = Resources.WARN_ON_STORE_TO_DEVICE;
                    break;

                case StoreToDriveBetweenDriveType.CompactToBook:
                    storeToDeviceMessage = string.Format(Resources.WARN_ON_TRANSFER_FROM_BOOK_TO_COMPACT, "ATH2xxC", "ATH2xxB")
                        + "\n" + Resources.WARN_ON_STORE_TO_DEVICE;
                    break;

                case StoreToDriveBetweenDriveType.BookToCompact:
                    storeToDeviceMessage = string.Format(Resources.WARN_ON_TRANSFER_FROM_BOOK_TO_COMPACT, "ATH2xxB", "ATH2xxC")
                        + "\n" + Resources.WARN_ON_STORE_TO_DEVICE;
                    break;

                case StoreToDriveBetweenDriveType.CompactToW:
                    storeToDeviceMessage = string.Format(Resources.WARN_ON_TRANSFER_FROM_BOOK_TO_COMPACT, "ATH2xxC", "ATH2xxW")
                        + "\n" + Resources.WARN_ON_STORE_TO_DEVICE;
                    break;

                case StoreToDriveBetweenDriveType.BookToW:
                    storeToDeviceMessage = string.Format(Resources.WARN_ON_TRANSFER_FROM_BOOK_TO_COMPACT, "ATH2xxB", "ATH2xxW")
                        + "\n" + Resources.WARN_ON_STORE_TO_DEVICE;
                    break;

                case StoreToDriveBetweenDriveType.WToBook:
                    storeToDeviceMessage = string.Format(Resources.WARN_ON_TRANSFER_FROM_BOOK_TO_COMPACT, "ATH2xxW", "ATH2xxB")
                        + "\n" + Resources.WARN_ON_STORE_TO_DEVICE;
                    break;
                
                case StoreToDriveBetweenDriveType.WToCompact:
                    storeToDeviceMessage = string.Format(Resources.WARN_ON_TRANSFER_FROM_BOOK_TO_COMPACT, "ATH2xxW", "ATH2xxC")
                        + "\n" + Resources.WARN_ON_STORE_TO_DEVICE;
                    break;

                default:
                    storeToDeviceMessage = Resources.WARN_ON_STORE_TO_DEVICE;
                    break;
            }

            MsgConf Output = new MsgConf();
            Output.title = Resources.TITLE_DOWNLOAD;
            Output.iconType = MsgIco.Icon_Error;
            // A Yes/No dialog. The caller aborts only on No.
            Output.buttonsList = MsgStyle.MsgStyle_YesNo;

            // Stays default(MsgBt) when the owner is not the concrete DeviceBrick and no dialog
            // can be shown.
            MsgBt retourConf = default(MsgBt);
            
            List<string> text = new List<string>();
            text.Add(storeToDeviceMessage);
            DeviceBrick device = this.deviceBrick as DeviceBrick;

            if (device != null)
            {
                retourConf = device.FunctionManager.DisplayMessageDialogBox(Output, text);
            }

            return retourConf;
        }
#endregion
    }
}
