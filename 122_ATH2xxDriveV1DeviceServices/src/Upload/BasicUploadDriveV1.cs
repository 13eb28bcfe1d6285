/*
 * Uploads the device configuration (service UploadBasicDevice) inside a connect, unlock, relock
 * and disconnect sequence, and mirrors progress in status-bar attributes. BeforeExecute runs the
 * base check, stores the extra-data parameters manager and shows the uploading label. EndExecute
 * relies on that manager and clears the label, so BeforeExecute must run first. LaunchUpload finds
 * the label, warning and progress attributes and connects. It unlocks protection with settings
 * that depend on the current use case, and transfers the configuration only after a successful
 * unlock. It always disconnects, then resets the status bar, refreshes protection state and runs
 * SetCurrentControlParameters when that service is registered.
 */
using ArchitectureLayer.Architecture.Attributes;
using ArchitectureLayer.Services;
using ATH2xxDriveV1DeviceServices.Properties;
using DD.FM.Architecture;
using RENLAVO.SysDev.Architecture;
using System;
using ParametersManager.Valorizations.Attributes;
using ATH2xxProtection;


namespace ATH2xxDriveV1DeviceServices.Upload
{
    [DefaultService(true)]
    public class BasicUploadDriveV1 : ATH2xxDriveV1DeviceServices.Common.BasicUploadConfService
    {
        /// <summary>
        /// These paths address attributes in the extra-data parameters manager; the same paths are
        /// used each time an attribute is looked up.
        /// </summary>
        private const string WARNINGLABEL_PATH = @"MDL#Environment|CFG#DTMStatusBar|PRM#WarningMessage_Area|ATB#label.Text";
        /// <summary>
        /// Kept from an earlier call when a later lookup finds nothing, because lookups only
        /// overwrite it on success.
        /// </summary>
        private StringAttribute warningLabelAttribute;
        //--------------------
        private const string CURRENTOPERATION_LABEL = @"MDL#Environment|CFG#DTMStatusBar|PRM#CurrentOperation_Area|ATB#label.Text";
        private StringAttribute currentOperationLabelAttribute;
        //--------------------
        private const string PROGRESSBARVALUE_PATH = @"MDL#Environment|CFG#DTMStatusBar|PRM#ProgressAction_Area|ATB#progressBar.Value";
        private Int16Attribute progressBarValueAttribute;
        //--------------------
        // Settings Panel Status
        private const string SETTINGSPANELSTATUS_LABEL = @"MDL#Environment|CFG#States|CFG#ApplicativeStates|ATB#SettingPanelStatus";        
        private StringAttribute settingsPanelStatusLabelAttribute;
        //-------------------- 
        private const string UPLOAD_DEVICE_SERVICE_ID = "UploadBasicDevice";
        private const string ACTION_ID = "UploadDriveV1";
        //--------------------
        private ATH2xxProtectionManager protectionManager = null;
        ParametersManager.Architecture.IParametersManagerPort extrDataParametersManager;
        /// <summary>
        /// {0} is filled with kernel.DomainId to locate the functions manager.
        /// </summary>
        const string cFunctionManagerBrickPath = "{0}#FunctionModule#FunctionModule.DD.UserFunctions";

        //--------------------
        public BasicUploadDriveV1(IDeviceBrick serviceOwner) : base(UPLOAD_DEVICE_SERVICE_ID, ACTION_ID, serviceOwner)
        {
            DeviceBrick sysDevice = this.deviceBrick as DeviceBrick;
            if (sysDevice != null)
            {
                protectionManager = new ATH2xxProtectionManager(sysDevice);
            }
        }

        public override bool BeforeExecute()
        {
            // The base result is returned unchanged; the label is set whatever it is.
            bool toReturn = base.BeforeExecute();

            // Stored for EndExecute, which reads the label through this field.
            extrDataParametersManager = systemDeviceBrick.ExtraDataParametersManager;

            // A failed lookup keeps any earlier attribute. If none was ever found, the
            // ChangeFromString call below throws NullReferenceException.
            StringAttribute currentOperationLabelAttributeTmp = extrDataParametersManager.GetAttribute(CURRENTOPERATION_LABEL) as StringAttribute;
            if (currentOperationLabelAttributeTmp != null)
            {
                currentOperationLabelAttribute = currentOperationLabelAttributeTmp;
            }
            
            //------------------
            currentOperationLabelAttribute.ChangeFromString(this, Resources.UploadingParameters);

            return toReturn;
        }

        public override void EndExecute()
        {
            // Unlike the other lookups, this is a direct cast, so an element of another type
            // throws InvalidCastException.
            currentOperationLabelAttribute = (StringAttribute)extrDataParametersManager.GetAttribute(CURRENTOPERATION_LABEL);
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

            // Direct cast, so this attribute must exist at that path as an Int16Attribute.
            progressBarValueAttribute = (Int16Attribute)systemDeviceBrick.ExtraDataParametersManager.GetAttribute(PROGRESSBARVALUE_PATH);
            
            // Init..
            warningLabelAttribute.ChangeFromString(this, Resources.Upload_Warning);
                        
            // #01 - Start connection
            iocConnection.Reset();

            // Update Current Operation Area
            currentOperationLabelAttribute.ChangeFrom(this, Resources.ESTABLISHING_CONNECTION);

            // The try/finally starts only after a successful Connect, so a failed connect is never
            // followed by Disconnect.
            if (Connect())
            {
                try
                {
                    // Update Current Operation Area
                    currentOperationLabelAttribute.ChangeFrom(this, Resources.CONNECTION_SUCCEED);

                    // By default the user is asked for the password, the session check runs and
                    // the action is Upload. When the use case ends with the offline-project or
                    // home-page suffix, there is no prompt, no session check, and the action is
                    // Connect.
                    bool bAskProtectionPassword = true, bCheckToCloseSession = true;
                    string technoId = currentUseCaseAttribute.AsString();
                    Common.CurrentAction currentAction = Common.CurrentAction.Upload;

                    //-------------------
                    // Default settings for offine projet and connection from Homepage mode                    
                    if (technoId.EndsWith(CONNECT_FROM_OFFLINE_PROJECT) || technoId.EndsWith(CONNECT_FROM_HOME_PAGE))
                    {
                        bAskProtectionPassword = false;
                        bCheckToCloseSession = false;
                        currentAction = Common.CurrentAction.Connect;
                    }
                    //-------------------
                    pRes = ProtectionUnlock(deviceBrick, (int)currentAction, bAskProtectionPassword, bCheckToCloseSession);
                    // Needs at least three elements. Element 2 being true skips both transfer and
                    // error handling. Otherwise element 0 chooses between transferring and showing
                    // the Error1002 dialog.
                    if ((pRes != null) && (pRes.Length > 2))
                    {
                        // A fresh { true } that the transfer result replaces when unlock succeeds.
                        res = new object[] { true };
                        if (!((bool)pRes[2]))
                        {
                            if ((bool)pRes[0])
                            {
                                // Update Current Operation Area
                                currentOperationLabelAttribute.ChangeFromString(this, Resources.UploadParameters);
                                //--------------------
                                res = TransfertDeviceConfiguration(arguments);
                            }
                            else
                            {
                                // Looked up on each failed unlock; if missing, only the status
                                // label reports the failure.
                                FunctionsManagerBrick functionManager = kernel.ElementsProvider.GetElement<FunctionsManagerBrick>(string.Format(cFunctionManagerBrickPath, kernel.DomainId));
                                if (functionManager != null)
                                {
                                    functionManager.DisplayComplexDialogBoxNoBorder("ErrorMessageDisplayPanel", new object[] { "Error1002" });
                                }
                                currentOperationLabelAttribute.ChangeFromString(this, Resources.ERROR_CANNOT_UNLOCK);
                            }

                            // Direct cast of the element. The stamp is the current local time in
                            // the culture's long time format, and it is written after either
                            // branch.
                            settingsPanelStatusLabelAttribute = (StringAttribute)systemDeviceBrick.ExtraDataParametersManager.GetElement(SETTINGSPANELSTATUS_LABEL);
                                                    
                            if (settingsPanelStatusLabelAttribute != null)
                            {
                                DateTime dt = DateTime.Now;
                                settingsPanelStatusLabelAttribute.ChangeFromString(this, dt.ToLongTimeString());
                            }
                        }

                        // Lock the device ... and keep Security 
                        if (!technoId.EndsWith(CONNECT_FROM_OFFLINE_PROJECT) && !technoId.EndsWith(CONNECT_FROM_HOME_PAGE))
                        {
                            ProtectionRelock(deviceBrick);
                        }
                    }
                }
                finally
                {
                    // Runs even if unlock or transfer throws, so the connection is always released
                    // once opened.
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
            // From here the cleanup runs on both the connected and the failed path.
            warningLabelAttribute.ChangeFromString(this, string.Empty);

            // Stop connection
            iocConnection.Reset();

            // update levels
            protectionManager.UpdateLevelAttribute();
            // Protection level and locking status are refreshed after every attempt, whether or
            // not the upload ran.
            protectionManager.UpdateLockingStatus();

            if (kernel.ServicesManager.SynchronousServiceRegistered("SetCurrentControlParameters"))
            {
                // Executed only when registered, so a missing service is skipped silently.
                kernel.ServicesManager.ExecuteInternalService("SetCurrentControlParameters");
            }

            return res;
        }
    }
}
