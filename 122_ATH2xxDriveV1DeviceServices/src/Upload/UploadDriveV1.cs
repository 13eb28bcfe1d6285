/*
 * Uploads the device configuration (service UploadDevice) inside a connect, unlock, relock and
 * disconnect sequence, with progress shown in status-bar attributes. BeforeExecute stores the
 * extra-data parameters manager, sets the uploading label and resolves the functions manager
 * before deferring to the base check. EndExecute needs that stored manager, so it must follow
 * BeforeExecute. LaunchUpload connects and unlocks protection. After a successful transfer it also
 * calls GetCALFwSecureChannelPolicy and UpdateIPParametersFromRAMToRAM_TMP. It refreshes the
 * protection level, relocks in normal mode, stamps the settings panel and always disconnects.
 * Status cleanup, locking-status refresh and SetCurrentControlParameters run last.
 */
using ArchitectureLayer.Architecture.Attributes;
using ArchitectureLayer.Services;
using ATH2xxDriveV1DeviceServices.Properties;
using DD.FM.Architecture;
using RENLAVO.SysDev.Architecture;
using ParametersManager.Descriptors.DataTypes.Mixed;
using ParametersManager.Tools;
using ParametersManager.Valorizations.Attributes;
using System;
using ATH2xxProtection;

namespace ATH2xxDriveV1DeviceServices.Upload
{
    [DefaultService(true)]
    public partial class UploadDriveV1 : ATH2xxDriveV1DeviceServices.Common.UploadConfService
    {
        private const string WARNINGLABEL_PATH = @"MDL#Environment|CFG#DTMStatusBar|PRM#WarningMessage_Area|ATB#label.Text";
        private StringAttribute warningLabelAttribute;
        //--------------------
        private const string CURRENTOPERATION_LABEL = @"MDL#Environment|CFG#DTMStatusBar|PRM#CurrentOperation_Area|ATB#label.Text";
        /// <summary>
        /// Kept from an earlier call when a later lookup fails, because lookups only overwrite it
        /// on success.
        /// </summary>
        private StringAttribute currentOperationLabelAttribute;
        //--------------------
        private const string PROGRESSBARVALUE_PATH = @"MDL#Environment|CFG#DTMStatusBar|PRM#ProgressAction_Area|ATB#progressBar.Value";
        private Int16Attribute progressBarValueAttribute;
        //--------------------
        
        // Settings Panel Status
        private const string SETTINGSPANELSTATUS_LABEL = @"MDL#Environment|CFG#States|CFG#ApplicativeStates|ATB#SettingPanelStatus";        
        private StringAttribute settingsPanelStatusLabelAttribute;
        //--------------------

        private const string UPLOAD_DEVICE_SERVICE_ID = "UploadDevice";
        private const string ACTION_ID = "UploadDriveV1";
        //--------------------
        const string _ATTRIBUTE_USERFSVALUE = "UserFactoryValue";
        const string _ATTRIBUTE_VALUE = "Value";
        /// <summary>
        /// Stays null when the owner's deviceBrick is not a DeviceBrick, yet LaunchUpload calls it
        /// on every run.
        /// </summary>
        private ATH2xxProtectionManager protectionManager = null; 
        ParametersManager.Architecture.IParametersManagerPort extrDataParametersManager;
        /// <summary>
        /// Resolved in BeforeExecute and reused by both error branches of LaunchUpload; null means
        /// no dialog is shown.
        /// </summary>
        FunctionsManagerBrick functionManager = null;
        const string cFunctionManagerBrickPath = "{0}#FunctionModule#FunctionModule.DD.UserFunctions";
        private readonly ParametersManagerElementCopier modelCopier = new ParametersManagerElementCopier();
        static readonly string[] _DEVICE_CONFIG = {"Conf0", "Conf1", "RAM"};


        //--------------------
        public UploadDriveV1(IDeviceBrick serviceOwner) : base(UPLOAD_DEVICE_SERVICE_ID, ACTION_ID, serviceOwner)
        {
            DeviceBrick sysDevice = this.deviceBrick as DeviceBrick;
            if (sysDevice != null)
            {
                protectionManager = new ATH2xxProtectionManager(sysDevice);
            }
            
        }

        public override bool BeforeExecute()
        {
            // Stored here because EndExecute looks the label up through this field.
            extrDataParametersManager = systemDeviceBrick.ExtraDataParametersManager;

            StringAttribute currentOperationLabelAttributeTmp = extrDataParametersManager.GetAttribute(CURRENTOPERATION_LABEL) as StringAttribute;
            if (currentOperationLabelAttributeTmp != null)
            {
                currentOperationLabelAttribute = currentOperationLabelAttributeTmp;
            }

            //------------------
            currentOperationLabelAttribute.ChangeFromString(this, Resources.UploadingParameters);

            //------------------
            functionManager = kernel.ElementsProvider.GetElement<FunctionsManagerBrick>(string.Format(cFunctionManagerBrickPath, kernel.DomainId));
            // The base check runs after the label and functions manager are set, so they are in
            // place even when it refuses execution.
            return base.BeforeExecute();
        }

        public override void EndExecute()
        {          
            StringAttribute currentOperationLabelAttributeTmp = extrDataParametersManager.GetAttribute(CURRENTOPERATION_LABEL) as StringAttribute;
            if (currentOperationLabelAttributeTmp != null)
            {
                currentOperationLabelAttribute = currentOperationLabelAttributeTmp;
            } 

            //------------------
            currentOperationLabelAttribute.ChangeFromString(this, string.Empty);

            base.EndExecute();
        }

        protected override object[] LaunchUpload(object[] arguments)
        {
            object[] pRes = null;
            //--------------------
            object[] res = { true };

            StringAttribute currentOperationLabelAttributeTmp = systemDeviceBrick.ExtraDataParametersManager.GetAttribute(CURRENTOPERATION_LABEL) as StringAttribute;
            if (currentOperationLabelAttributeTmp != null)
            {
                currentOperationLabelAttribute = currentOperationLabelAttributeTmp;
            }

            StringAttribute warningLabelAttributeTmp = systemDeviceBrick.ExtraDataParametersManager.GetAttribute(WARNINGLABEL_PATH) as StringAttribute;
            if (warningLabelAttributeTmp != null)
            {
                warningLabelAttribute = warningLabelAttributeTmp;
            }

            // Direct cast, so this attribute must exist as an Int16Attribute.
            progressBarValueAttribute = (Int16Attribute)systemDeviceBrick.ExtraDataParametersManager.GetAttribute(PROGRESSBARVALUE_PATH);
            
            // Init..
            warningLabelAttribute.ChangeFromString(this, Resources.Upload_Warning);
                        
            // #01 - Start connection
            iocConnection.Reset();

            // Update Current Operation Area
            currentOperationLabelAttribute.ChangeFrom(this, Resources.ESTABLISHING_CONNECTION);

            // Disconnect in the finally block runs only when Connect succeeded.
            if (Connect())
            {
                try
                {
                    // Update Current Operation Area
                    currentOperationLabelAttribute.ChangeFrom(this, Resources.CONNECTION_SUCCEED);

                    string technoId = currentUCAttribute.AsString();
                    // Update Current Operation Area
                    currentOperationLabelAttribute.ChangeFrom(this, Resources.CHECKING_DRIVE_PROTECTION);

                    // The password is never requested here. The offline-project and home-page
                    // modes change only the action to Connect and turn off the session check.
                    bool bAskProtectionPassword = false, bCheckToCloseSession = true;
                    Common.CurrentAction currentAction = Common.CurrentAction.Upload;

                    //-------------------
                    // Default settings for offine projet and connection from Homepage mode
                    if (technoId.EndsWith(CONNECT_FROM_OFFLINE_PROJECT) || technoId.EndsWith(CONNECT_FROM_HOME_PAGE))
                    {
                        currentAction = Common.CurrentAction.Connect; // we don't want to display again Prot unlock UI
                        bCheckToCloseSession = false;
                        bAskProtectionPassword = false;
                    }
                    //-------------------
                    pRes = ProtectionUnlock(deviceBrick, (int)currentAction, bAskProtectionPassword, bCheckToCloseSession);
                    // An unlock result with fewer than three elements is treated as a failure and
                    // shows Error1002 in the else branch.
                    if ((pRes != null) && (pRes.Length > 2))
                    {
                        // Stays false when element 2 of the unlock result is true or the unlock
                        // fails; only a transfer replaces it.
                        res[0] = false;
                         
                        if (!((bool)pRes[2]))
                        {
                            if((bool)pRes[0])
                            {
                                // Update Current Operation Area
                                currentOperationLabelAttribute.ChangeFromString(this, Resources.UploadParameters);
                                //--------------------
                                res = TransfertDeviceConfiguration(arguments);
								
								// The transfer result's first element must be a bool; the two
								// follow-up steps run only after a successful transfer.
								if ((bool)res[0])
								{
									GetCALFwSecureChannelPolicy();
									UpdateIPParametersFromRAMToRAM_TMP();
								}
                            }
                            else
                            {
                                
                                if(functionManager != null)
                                {
                                    functionManager.DisplayComplexDialogBoxNoBorder("ErrorMessageDisplayPanel", new object[] { "Error1002"});
                                }
                                currentOperationLabelAttribute.ChangeFromString(this, Resources.ERROR_CANNOT_UNLOCK);
                            }
                        }
                        // update mode from drive
                        protectionManager.UpdateLevelAttribute();
                        

                        // Lock the device ... and keep Security 
                        if (!technoId.EndsWith(CONNECT_FROM_OFFLINE_PROJECT) && !technoId.EndsWith(CONNECT_FROM_HOME_PAGE))
                        {
                            ProtectionRelock(deviceBrick);
                        }
                    }
                    else
                    {
                        if (functionManager != null)
                        {
                            functionManager.DisplayComplexDialogBoxNoBorder("ErrorMessageDisplayPanel", new object[] { "Error1002" });
                        }
                        currentOperationLabelAttribute.ChangeFromString(this, Resources.ERROR_CANNOT_UNLOCK);
                    }

                    //-------------------
                    StringAttribute settingsPanelStatusLabelAttributeTmp = systemDeviceBrick.ExtraDataParametersManager.GetElement(SETTINGSPANELSTATUS_LABEL) as StringAttribute;
                    if (settingsPanelStatusLabelAttributeTmp != null)
                    {
                        settingsPanelStatusLabelAttribute = settingsPanelStatusLabelAttributeTmp;
                    }
                    
                    if (settingsPanelStatusLabelAttribute != null)
                    {
                        DateTime dt = DateTime.Now;
                        settingsPanelStatusLabelAttribute.ChangeFromString(this, dt.ToLongTimeString());
                    }
                    //-------------------
                }
                finally
                {
                    // Runs even when unlock or transfer throws.
                    Disconnect();
                }
            }
            else
            {
                currentOperationLabelAttribute.ChangeFrom(this, Resources.CONNECTION_FAILED);
            }



            // Update Current Operation Area
            currentOperationLabelAttribute.ChangeFromString(this, string.Empty);

            // Reset progress bar
            progressBarValueAttribute.ChangeFromString(this, "0"); 
            warningLabelAttribute.ChangeFromString(this, string.Empty);

            // Stop connection
            iocConnection.Reset();

            // update levels
            protectionManager.UpdateLockingStatus();

            if (kernel.ServicesManager.SynchronousServiceRegistered("SetCurrentControlParameters"))
            {
                // Executed only when registered; otherwise it is skipped.
                kernel.ServicesManager.ExecuteInternalService("SetCurrentControlParameters");
            }

            return res;
        }
    }
}
