using ArchitectureLayer.Architecture.Attributes;
using ArchitectureLayer.Services;
using RENLAVO.SysDev.Architecture;
using DD.FM;
using ParametersManager.Valorizations.Attributes;
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using SafetyServices.Properties;
using ATH2xxFunctionsTools;

namespace SafetyServices
{
    #region Safety Reset Service Presentation
    /// <summary>
    /// This service is used to reset the safety function and to 
    /// allow the user to select to define a safety password.
    /// </summary>
    [DefaultService(true)]
    public class ResetSafety : SynchronousService
    {
        /// <summary>
        /// String ID of ResetSafety Service.
        /// </summary>
        private const string SERVICE_ID = "ResetSafety";

        /// <summary>
        /// DDT parameter address
        /// </summary>
        uint _SSSParameterAddress = 15341; //3BADh

        /// <summary>
        /// Device brick object containing DD interfaces
        /// </summary>
        private DeviceBrick deviceBrick;

        /// <summary>
        /// Safety Password Manager object.
        /// </summary>
        private SafetyPasswordManager passwordManager;

        /// <summary>
        /// SafetyParamter Manager object.
        /// </summary>
        private SafetyUtils.SafetyParametersManager safetyParametersManager;

        /// <summary>
        /// Safety Session Manager object.
        /// </summary>
        private SafetySessionManager sessionManager;

        /// <summary>
        /// States Manager object which holds DD references,
        /// operational states of the drive and global variables.
        /// </summary>
        private SafetyUtils.StatesManager statesManager;

        /// <summary>
        /// Object holder for enter password dialog.
        /// </summary>
        private object[] enterPasswordDialogResult;

        /// <summary>
        /// Object holder for define password dialog.
        /// </summary>
        private object[] definePasswordDialogResult;

        /// <summary>
        /// Output arguments holder object.
        /// </summary>
        private object[] serviceRes;

        /// <summary>
        /// Please wait dialog box manager to launch please wait dialog.
        /// </summary>
        private PleaseDialogBoxManager plsWaitDialogBoxManager;

        /// <summary>
        /// Indicates if the async session is still open.
        /// </summary>
        private bool isSessionOpen;

        /// <summary>
        /// This path is used to look up the drive firmware version attribute from the system
        /// brick's parameters manager.
        /// </summary>
        private const string firmwareVersionPath = "MDL#Topology|CFG#System_Temp|CFG#Drive_Temp|PRM#Drive_Identification|ATB#Drive_Firmware Version";
        private IAttribute firmwareVersionAttribute;

        public DeviceBrick SystemBrick { get; set; }

        /// <summary>
        /// Constructor of ResetSafety Service object.
        /// </summary>
        /// <param name="serviceOwner">Device brick object containing 
        /// Designer DD interfaces.</param>
        public ResetSafety(IDeviceBrick serviceOwner)
            : base(SERVICE_ID, serviceOwner)
        {
            // Only a DeviceBrick owner gets the managers; for any other owner the fields stay null
            // and DoExecute would fail when it uses deviceBrick.
            if ((serviceOwner != null) && (serviceOwner is DeviceBrick))
            {
                DeviceBrick device = serviceOwner as DeviceBrick;
                deviceBrick = device;
                passwordManager = new SafetyPasswordManager(device);
                sessionManager = new SafetySessionManager(device);
            }
        }

        /// <summary>
        /// Service invoke method.
        /// </summary>
        /// <param name="arguments">Service parameters(not utilized).</param>
        /// <returns>Instance of service execution result.</returns>
        protected override object[] DoExecute(params object[] arguments)
        {
            serviceRes = new object[1];
            serviceRes[0] = false;

            // arguments[0] must be a SafetyUtils.StatesManager. The null check below does not
            // protect the GetAttribute calls that follow it, which dereference statesManager
            // regardless.
            statesManager = (SafetyUtils.StatesManager)arguments[0];
            safetyParametersManager = new SafetyUtils.SafetyParametersManager(statesManager);
            // A new wait-dialog manager is created on every run, so the Launch and Close calls in
            // ResetSafetyParameters act on this run's dialog.
            plsWaitDialogBoxManager = new PleaseDialogBoxManager(deviceBrick);

            if (statesManager != null)
            {
                SystemBrick = statesManager.SystemDeviceBrick;
            }

            IAttribute iAttrMotorRunning = statesManager.ExtraDataParameterManagerBrick.parameterManagerPort
                                           .GetAttribute("MDL#Environment|CFG#States|CFG#DeviceStates|PRM#MotorRunning|ATB#value");

            IAttribute injectionEnableAttr = statesManager.ExtraDataParameterManagerBrick.parameterManagerPort
                                           .GetAttribute("MDL#Environment|CFG#States|CFG#DeviceStates|PRM#CurrentInjection|ATB#value");

            // SystemBrick is only set when statesManager is not null, so it must already hold a
            // value here. A missing firmware element leaves firmwareVersionAttribute with its
            // earlier value.
            IAttribute firmwareVersion = SystemBrick.ParametersManager.GetElement(firmwareVersionPath) as IAttribute;
            if (firmwareVersion != null)
            {
                firmwareVersionAttribute = firmwareVersion;
            }

            //If value of SAFF_DF604Set is false , then enter the loop, op/w skip the check
            if (!safetyParametersManager.SAFF_DF604Prm_ValAttr.AsBoolean())
            {
                //If STO_S, SS1_S and SLS_S doesn't have value IDLE and NO ERROR , 
                //-Can't execute Function reset & send back to ALTIVAR - Safety & Security Configuration page
                string STOSValue = safetyParametersManager.STOSValAttr.AsString();
                string SLSSValue = safetyParametersManager.SLSSValAttr.AsString();
                string SS1SValue = safetyParametersManager.SS1SValAttr.AsString();
                string IDLEValue = "IDLE";
                string NOValue = "NO";
                // STO_S must be "IDLE"; SS1_S and SLS_S may be "IDLE" or "NO". Unlike
                // ModifySafetyPassword, the states are read only when the SAFF_DF604 flag is
                // false.
                if ((STOSValue != IDLEValue) || ((SS1SValue != NOValue) && (SS1SValue != IDLEValue)) || ((SLSSValue != NOValue) && (SLSSValue != IDLEValue)))
                {
                    ShowSafetyCannotBeResetMessage();
                    return serviceRes;
                }
            }

            //If any one of them is ACTIVE , Error / warning message
            if (iAttrMotorRunning.AsBoolean() || injectionEnableAttr.AsBoolean())
            {
                // This is checked after the state check and before the reset warning dialog, so
                // nothing is written while the motor is running or current injection is active.
                ShowSafetyCannotBeConfiguredDueToFBlockOrMotorRunning();
                return serviceRes;
            }

            //Open a 'Expert Safety' warning in a dialog box.
            object[] executeSafetyFunctionReset = deviceBrick.functionManager.DisplayComplexDialogBox("ResetSafetyFunctionDialogBox", statesManager, safetyParametersManager, deviceBrick);
            //When user clicks Ok , start reset 
            if (((int)executeSafetyFunctionReset[0]) == 1)
            {
                //Start execution once user clicks OK 
                bool isPasswordSet = passwordManager.ReadPasswordStatus();
                // Element 0 of each dialog result is 1 when the user pressed OK.
                bool enterPasswordBoolVal = true;
                bool defineNewPasswordBoolVal = true;

                if (isPasswordSet)//Password is already set
                {
                    // Both branches lock on downloadStatus, so a reset cannot overlap other code
                    // that locks the same object. The dialogs run while the lock is held.
                    object safetyPasswordExecutionLock = safetyParametersManager.downloadStatus;
                    lock (safetyPasswordExecutionLock)
                    {
                        //Enter the loop until the user enters the correct password
                        //When user enters valid password and Safety function reset completes breaks from the loop
                        while (enterPasswordBoolVal)//loop till the user clicks on 'X' or enters correct password
                        {
                            enterPasswordBoolVal = ExecuteEnterSafetyPassword();
                            // The loop ends either on Cancel (element 0 is not 1) or after a
                            // correct password. Only in the second case does the reset run,
                            // exactly once.
                            if (!enterPasswordBoolVal && (((int)enterPasswordDialogResult[0]) == 1))
                            {
                                //As user entered correct password , go to Reset Parameters function
                                ResetSafetyParameters();
                            }
                        }
                    }
                    // serviceRes[0] has been set by ResetSafetyParameters if the reset ran, and is
                    // still false if the user cancelled.
                    return serviceRes;
                }
                else if (!isPasswordSet)//Password not set
                {
                    object safetyPasswordExecutionLock = safetyParametersManager.downloadStatus;
                    lock (safetyPasswordExecutionLock)
                    {
                        while (defineNewPasswordBoolVal)
                        {
                            // DEF_PASS[2] (hidden password definition window)
                            defineNewPasswordBoolVal = ExecuteDefineSafetyPassword(statesManager);
                            // The password status attribute is set to IN_PASSWORD only after the
                            // new password has opened a session, and always before the parameters
                            // are reset.
                            if (!defineNewPasswordBoolVal && (((int)definePasswordDialogResult[0]) == 1))
                            {
                                //As user succesfully entered new password , go to Reset Parameters function
                                //DEF_PASS[3] (propagation of password to local device)
                                UpdateSafetyParamsInParameterManagerBrick(statesManager);
                                ResetSafetyParameters();
                            }
                        }
                    }
                }
            }
            return serviceRes;
        }

        /// <summary>
        /// This function is used for safety function reset
        /// "SLS_S", "SS1_S" and "STO_S" will be in "IDLE" after solving the condition of not having faults 
        /// in "PDIR_BF1[Configuration Fault No.1] etc... (15643... 15650) and PDIR_BF2[Configuration Fault No.2] (15651)".
        /// </summary>
        private void ResetSafetyParameters()
        {
            bool resultSafetyReset;

            // These values define the reset configuration: the activation values and the SMLS,
            // SMSA and GDLA values are cleared, LIDT is set to 50, and SSRT, GLLD and GLSD are set
            // to 1. They are written to the drive below and mirrored locally by
            // UpdateCurrentInformation.
            safetyParametersManager.STOAValue = 0;
            safetyParametersManager.SS1AValue = 0;
            safetyParametersManager.SLSAValue = 0;
            safetyParametersManager.SMLSValue = 0;
            safetyParametersManager.SMSAValue = 0;
            safetyParametersManager.GDLAValue = 0;
            safetyParametersManager.LIDTValue = 50;
            safetyParametersManager.SSRTValue = 1;
            safetyParametersManager.GLLDValue = 1;
            safetyParametersManager.GLSDValue = 1;

            if (safetyParametersManager.SMLLValAttr != null)
            {
                IAttribute lowSpeedThresholdSettingValAtt = safetyParametersManager.LSPValAttr;
            }

            //While resetting the safety function user password should be applied to the the below DDT write paramters
            bool updateParameterInRAMStatus = false;

            // If LockProtocol returns false, nothing is written, the status stays false and the
            // data-corrupted message is shown.
            if (safetyParametersManager.LockProtocol())
            {
                // launch WAIT DIALOB BOX - download on going
                plsWaitDialogBoxManager.LaunchWaitDialogBox();
                bool isProtocolLocked = true;

                try
                {
                    // FIRST PART OF PARAMETERS => SEND BY DDT_WRITES
                    if ((safetyParametersManager.smsgdlTabSupportAttribute != null) && (safetyParametersManager.smsgdlTabSupportAttribute.AsBoolean()))
                    {
                        updateParameterInRAMStatus = safetyParametersManager.WriteSafetyParametersOnlineVersionBased(Settings.Default.SPWD);
                    }
                    else
                    {
                        updateParameterInRAMStatus = safetyParametersManager.WriteSafetyParametersOnline(Settings.Default.SPWD);
                    }

                    //Released Protocol lock as all DDT read/write completed  
                    safetyParametersManager.ReleaseProtocolLock();
                    isProtocolLocked = false;

                    safetyParametersManager.SaveToEEPROM();
                }
                catch (Exception exc)
                {
                    updateParameterInRAMStatus = false;
                    if (isProtocolLocked)
                    {
                        safetyParametersManager.ReleaseProtocolLock();
                    }
                }
            }
            // In both branches the wait dialog is closed before the message box, so the two
            // dialogs never stay open together.
            resultSafetyReset = updateParameterInRAMStatus;

            if (resultSafetyReset == false)
            {
                plsWaitDialogBoxManager.CloseWaitDialogBox();
                ShowDataCorruptedMessage();
                serviceRes[0] = false;
            }
            else
            {
                UpdateCurrentInformation(safetyParametersManager);
                serviceRes[0] = true;
                plsWaitDialogBoxManager.CloseWaitDialogBox();
                ShowSafetyResetMessage();
            }
            // SSS is always reset to invalid after a reset, whether it succeeded or failed, so the
            // next safety service has to open a new session.
            Settings.Default.SSS = (int)SafetyUtils.Utils.SESSION_STATUS.SESSION_INVALID;
            Settings.Default.Save();
        }

        /// <summary>
        /// Update the educated value in parameter manager bricks
        /// </summary>
        /// <param name="statesManager_m"></param>
        private void UpdateSafetyParamsInParameterManagerBrick(SafetyUtils.StatesManager statesManager_m)
        {
            // The states manager itself is passed as the change source here, whereas
            // ModifySafetyPassword passes the service.
            statesManager_m.passwordStatusAttr.ChangeFrom(statesManager_m, (int)SafetyUtils.Utils.PasswordStatus.IN_PASSWORD);
        }

        /// <summary>
        /// Execute the Enter safety password.
        /// </summary>
        /// <returns>Returns true if user clicks 'Cancel', 'X' or error screens.</returns>
        private bool ExecuteEnterSafetyPassword()
        {
            bool runAgainSafetyPasswordReset = true;
            ushort newPasswordReceived = 0;
            // Element 1 of the result is parsed with Convert.ToUInt16, which throws on text that
            // is not a number in the range 0 to 65535.
            enterPasswordDialogResult = deviceBrick.functionManager.DisplayComplexDialogBox("EnterSafetyPasswordDialogBox", statesManager, safetyParametersManager);
            //After clicking OK in Enter Safety Password window.
            if (((int)enterPasswordDialogResult[0]) == 1)
            {
                //Save the current password to EEPROM and check if the safety session is open/close
                newPasswordReceived = Convert.ToUInt16(enterPasswordDialogResult[1].ToString());
                passwordManager.WritePasswordOnLine(newPasswordReceived);

                safetyParametersManager.SaveToEEPROM();

                isSessionOpen = sessionManager.ReadSessionStatusOnline(_SSSParameterAddress);

                // A closed session means the drive rejected the password. True is returned so the
                // enter dialog is shown again; SPWD is left unchanged.
                if (!isSessionOpen)
                {
                    //While session is invalid (SSS = 0 ), save the value to EEPROM
                    Settings.Default.SSS = (int)SafetyUtils.Utils.SESSION_STATUS.SESSION_INVALID;
                    Settings.Default.Save();

                    ShowInvalidPasswordMessage();

                    return runAgainSafetyPasswordReset;
                }
                //While session is valid (SSS = 1 ), save the value to EEPROM
                Settings.Default.SSS = (int)SafetyUtils.Utils.SESSION_STATUS.SESSION_VALID;
                Settings.Default.SPWD = newPasswordReceived;
                Settings.Default.Save();

                runAgainSafetyPasswordReset = false;
            }
            else
            {
                runAgainSafetyPasswordReset = false;
            }
            return runAgainSafetyPasswordReset;
        }

        /// <summary>
        /// Execute the Define safety password.
        /// </summary>
        /// <returns>Returns true if user clicks 'Cancel', 'X' or error screens.</returns>
        private bool ExecuteDefineSafetyPassword(SafetyUtils.StatesManager statesManager_m)
        {
            bool runAgainSafetyPasswordReset = true;
            ushort newPasswordReceived = 0;
            // With no password set, the new password itself opens the session, so it is written
            // and checked in one step.
            definePasswordDialogResult = deviceBrick.functionManager.DisplayComplexDialogBox("DefineSafetyPasswordDialogBox", statesManager_m);
            //After clicking OK in Define Safety Password window.
            if (((int)definePasswordDialogResult[0]) == 1)
            {
                //Save the new password to EEPROM and check if the safety session is open/close
                newPasswordReceived = Convert.ToUInt16(definePasswordDialogResult[1].ToString());

                passwordManager.WritePasswordOnLine(newPasswordReceived);

                safetyParametersManager.SaveToEEPROM();

                isSessionOpen = sessionManager.ReadSessionStatusOnline(_SSSParameterAddress);
                if (!isSessionOpen)
                {
                    //When session is invalid (SSS = 0 ), save the value to EEPROM.
                    Settings.Default.SSS = (int)SafetyUtils.Utils.SESSION_STATUS.SESSION_INVALID;
                    Settings.Default.Save();

                    ShowInvalidPasswordMessage();

                    return runAgainSafetyPasswordReset;
                }
                //When session is valid (SSS = 1 ), save the value to EEPROM.
                Settings.Default.SSS = (int)SafetyUtils.Utils.SESSION_STATUS.SESSION_VALID;
                Settings.Default.SPWD = newPasswordReceived;
                Settings.Default.Save();
                runAgainSafetyPasswordReset = false;
            }
            else
            {
                runAgainSafetyPasswordReset = false;
            }
            return runAgainSafetyPasswordReset;
        }

        /// <summary>
        /// This function is used to update the local Parameter bricks with the values from EEPROM
        /// after the reset operation
        /// </summary>
        /// <param name="safetyParam"></param>
        private void UpdateCurrentInformation(SafetyUtils.SafetyParametersManager safetyParam)
        {
            // The local attributes are set from the values just written to the drive, so the
            // interface matches the drive without reading every parameter back.
            safetyParam.SPWDValAttr.ChangeFrom(this, Settings.Default.SPWD);
            safetyParam.SLSAValAttr.ChangeFrom(this, 0);
            safetyParam.SS1AValAttr.ChangeFrom(this, 0);
            safetyParam.STOAValAttr.ChangeFrom(this, 0);
            safetyParam.SLTValAttr.ChangeFrom(this, safetyParam.SLTValue);
            safetyParam.SLSPValAttr.ChangeFrom(this, safetyParam.SLSPValue);
            safetyParam.SLTTValAttr.ChangeFrom(this, safetyParam.SLTTValue);
            safetyParam.SLWTValAttr.ChangeFrom(this, safetyParam.SLWTValue);

            // The SMS/GDL attributes are updated only for drives that support them, which follows
            // the same rule as the write branch.
            if ((safetyParametersManager.smsgdlTabSupportAttribute != null) && (safetyParametersManager.smsgdlTabSupportAttribute.AsBoolean()))
            {
                safetyParam.SMLSValAttr.ChangeFrom(this, 0);
                safetyParam.SMSAValAttr.ChangeFrom(this, 0);
                safetyParam.GDLAValAttr.ChangeFrom(this, 0);
                safetyParam.SMLLValAttr.ChangeFrom(this, safetyParam.SMLLValue);
                safetyParam.SMLHValAttr.ChangeFrom(this, safetyParam.SMLHValue);
                safetyParam.GLLDValAttr.ChangeFrom(this, safetyParam.GLLDValue);
                safetyParam.GLSDValAttr.ChangeFrom(this, safetyParam.GLSDValue);
            }
            
            safetyParam.SSRTValAttr.ChangeFrom(this, safetyParam.SSRTValue);
            safetyParam.SSRUValAttr.ChangeFrom(this, safetyParam.SSRUValue);
            safetyParam.SSTTValAttr.ChangeFrom(this, safetyParam.SSTTValue);
            safetyParam.SSSLValAttr.ChangeFrom(this, safetyParam.SSSLValue);
            safetyParam.LIDTValAttr.ChangeFrom(this, safetyParam.LIDTValue);
            safetyParam.LIRTValAttr.ChangeFrom(this, safetyParam.LIRTValue);
            ushort paramValue = 0;
            bool readSafetyParameterStatus = false;

            // The states are read back from the drive under the protocol lock. A failed read keeps
            // the previously saved setting, which is still applied below.
            if (safetyParam.LockProtocol())
            {
                try
                {
                // paramValue is shared between reads, so after a failed read it still holds the
                // previous read's value. This is why SFTY below is applied only if its own read
                // succeeded.
                readSafetyParameterStatus = safetyParam.ReadSafetyParameter(safetyParam.STOSAddress, "ReadSTOS", ref paramValue);
                if (readSafetyParameterStatus)
                {
                    Settings.Default.STOS = paramValue;
                    Settings.Default.Save();
                }
                readSafetyParameterStatus = safetyParam.ReadSafetyParameter(safetyParam.SLSSAddress, "ReadSLSS", ref paramValue);
                if (readSafetyParameterStatus)
                {
                    Settings.Default.SLSS = paramValue;
                    Settings.Default.Save();
                }
                readSafetyParameterStatus = safetyParam.ReadSafetyParameter(safetyParam.SS1SAddress, "ReadSS1S", ref paramValue);
                if (readSafetyParameterStatus)
                {
                    Settings.Default.SS1S = paramValue;
                    Settings.Default.Save();
                }

                if ((safetyParametersManager.smsgdlTabSupportAttribute != null) && (safetyParametersManager.smsgdlTabSupportAttribute.AsBoolean()))
                {
                    readSafetyParameterStatus = safetyParam.ReadSafetyParameter(safetyParam.SMSSAddress, "ReadSMSS", ref paramValue);
                    if (readSafetyParameterStatus)
                    {
                        Settings.Default.SMSS = paramValue;
                        Settings.Default.Save();
                    }

                    readSafetyParameterStatus = safetyParam.ReadSafetyParameter(safetyParam.GDLSAddress, "ReadGDLS", ref paramValue);
                    if (readSafetyParameterStatus)
                    {
                        Settings.Default.GDLS = paramValue;
                        Settings.Default.Save();
                    }
                }

                // This is the last read before the lock is released, and readSafetyParameterStatus
                // and paramValue below refer to it alone.
                readSafetyParameterStatus = safetyParam.ReadSafetyParameter(safetyParam.SFTYAddress, "ReadSFTY", ref paramValue);

                }
                finally
                {
                    //Released Protocol lock as all DDT read completed  
                    safetyParam.ReleaseProtocolLock();
                }
            }
            safetyParam.STOSValAttr.ChangeFrom(this, Settings.Default.STOS);
            safetyParam.SLSSValAttr.ChangeFrom(this, Settings.Default.SLSS);
            safetyParam.SS1SValAttr.ChangeFrom(this, Settings.Default.SS1S);
            safetyParam.SCRCValAttr.ChangeFrom(this, safetyParam.SCRCValue);
            if (readSafetyParameterStatus)
            {
                safetyParam.SFTYValAttr.ChangeFrom(this, paramValue);
            }

            // SSS is mirrored from the setting, which is still the value set by the password
            // dialog at this point. ResetSafetyParameters sets it to invalid only after this
            // method returns.
            safetyParam.SSSValAttr.ChangeFrom(this, Settings.Default.SSS);
        }

        /// <summary>
        /// Triggers error message if any of STO_S, SS1_S & SLS_S are not in IDLE state.
        /// </summary>
        private void ShowSafetyCannotBeResetMessage()
        {
            MsgConf configMessage = new MsgConf();
            configMessage.title = ResourceFile.RESET_NOT_ALLOWED;
            configMessage.iconType = MsgIco.MSG_ICON_ERROR;
            configMessage.buttonsList = MsgStyle.MSG_OK;
            List<string> message = new List<string>();
            message.Add(ResourceFile.CANNOT_RESET_SAFETY);
            deviceBrick.functionManager.DisplayMessageDialogBox(configMessage, message);
        }

        /// <summary>
        /// Displays a error message saying Safety  cannot be Reset as motor is under running state
        /// </summary>
        private void ShowSafetyCannotBeResetDueToMotorRunningMessage()
        {
            MsgConf configMessage = new MsgConf();
            configMessage.title = ResourceFile.RESET_NOT_ALLOWED;
            configMessage.iconType = MsgIco.MSG_ICON_ERROR;
            configMessage.buttonsList = MsgStyle.MSG_OK;
            List<string> message = new List<string>();
            message.Add(ResourceFile.CANNOT_RESET_SAFETY_SINCE_MOTOR_RUNNING);
            deviceBrick.functionManager.DisplayMessageDialogBox(configMessage, message);
        }

        /// <summary>
        /// Triggers error message if FBlock is running.
        /// </summary>
        private void ShowSafetyCannotBeResetDueToFBlockRunningMessage()
        {
            MsgConf configMessage = new MsgConf();
            configMessage.title = ResourceFile.RESET_NOT_ALLOWED;
            configMessage.iconType = MsgIco.MSG_ICON_ERROR;
            configMessage.buttonsList = MsgStyle.MSG_OK;
            List<string> message = new List<string>();
            message.Add(ResourceFile.CANNOT_RESET_SAFETY_SINCE_FBLOCK_RUNNING);
            deviceBrick.functionManager.DisplayMessageDialogBox(configMessage, message);
        }

        /// <summary>
        /// Triggers error message if FBlock or Motor Running.
        /// </summary>
        private void ShowSafetyCannotBeConfiguredDueToFBlockOrMotorRunning()
        {
            MsgConf configMessage = new MsgConf();
            configMessage.title = ResourceFile.RESET_NOT_ALLOWED;
            configMessage.iconType = MsgIco.MSG_ICON_ERROR;
            configMessage.buttonsList = MsgStyle.MSG_OK;
            List<string> message = new List<string>();
            message.Add(ResourceFile.CANNOT_RESET_SAFETY_SINCE_FBLOCK_OR_MOTOR_RUNNING);
            deviceBrick.functionManager.DisplayMessageDialogBox(configMessage, message);
        }

        /// <summary>
        /// Triggers a screen to pop up when data is corrupted
        /// while saving in EEPROM
        /// </summary>
        private void ShowDataCorruptedMessage()
        {
            MsgConf configMessage = new MsgConf();
            configMessage.title = ResourceFile.SAFETY_ERR;
            configMessage.iconType = MsgIco.MSG_ICON_ERROR;
            configMessage.buttonsList = MsgStyle.MSG_OK;
            List<string> message = new List<string>();
            message.Add(ResourceFile.DATACORRUPT_WHILE_CONFIGURE_SAFETY);
            deviceBrick.functionManager.DisplayMessageDialogBox(configMessage, message);
        }

        /// <summary>
        /// Triggers a screen to pop up saying that user entered the invalid password.
        /// </summary>
        private void ShowInvalidPasswordMessage()
        {
            // The same panel and error code are used for every rejected password in this service.
            deviceBrick.functionManager.DisplayComplexDialogBoxNoBorder("ErrorMessageDisplayPanel", "Error1008");
        }

        /// <summary>
        /// Triggers a screen to pop up saying the Safety has been reset.
        /// </summary>
        private void ShowSafetyResetMessage()
        {
            MsgConf configMessage = new MsgConf();
            configMessage.title = ResourceFile.RESET_OF_CONFIGURATION;
            configMessage.iconType = MsgIco.MSG_ICON_ERROR;
            configMessage.buttonsList = MsgStyle.MSG_OK;
            List<string> message = new List<string>();
            message.Add(ResourceFile.SAFETY_RESET_MESSAGE);
            deviceBrick.functionManager.DisplayMessageDialogBox(configMessage, message);
        }
    }
    #endregion
}
