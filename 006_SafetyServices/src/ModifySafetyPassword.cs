using ArchitectureLayer.Architecture.Attributes;
using ArchitectureLayer.Services;
using ATH2xxFunctionsTools;
using RENLAVO.SysDev.Architecture;
using DD.FM;
using ParametersManager.Valorizations.Attributes;
using System;
using System.Collections.Generic;
using System.Security.Cryptography;
using System.Windows.Forms;
using SafetyServices.Properties;
namespace SafetyServices
{
    #region Modify Safety Password Service Presentation
    /// <summary>
    /// This service is used to allow the user to modify password at any
    /// point after the safety has been configured.
    /// </summary>
    [DefaultService(true)]
    public class ModifySafetyPassword : SynchronousService
    {
        /// <summary>
        /// String ID of ModifySafetyPassword Service.
        /// </summary>
        private const string SERVICE_ID = "ModifySafetyPassword";

        /// <summary>
        /// DDT parameter address
        /// </summary>
        uint _SSSParameterAddress = 15341; //3BADh

        /// <summary>
        /// Device brick object containing DD interfaces.
        /// </summary>
        private DeviceBrick deviceBrick;

        /// <summary>
        /// Safety Password Manager object.
        /// </summary>
        private SafetyPasswordManager passwordManager;

        /// <summary>
        /// Safety Session Manager object.
        /// </summary>
        private SafetySessionManager sessionManager;

        /// <summary>
        /// Output arguments holder object.
        /// </summary>
        private object[] serviceRes;

        /// <summary>
        /// States Manager object which holds DD interface
        /// references, operational states of the drive
        /// and global variables.
        /// </summary>
        private SafetyUtils.StatesManager statesManager;

        /// <summary>
        /// Indicates if the async session is still open.
        /// </summary>
        private bool isSessionOpen;

        /// <summary>
        /// Indicates if the password is set or not.
        /// </summary>
        private bool isPasswordSet;

        /// <summary>
        /// Object holder for modify function safety password dialog result.
        /// </summary>
        private object[] modifySafetyPasswordDialogResult;

        /// <summary>
        /// SafetyParameters Manager object which holds the
        /// tuple attributes of all the safety parameters.
        /// </summary>
        private SafetyUtils.SafetyParametersManager safetyParametersManager;

        /// <summary>
        /// Constructor of ModifySafetyPassword Service object.
        /// </summary>
        /// <param name="serviceOwner">Device brick object containing 
        /// Designer DD interfaces.</param>
        public ModifySafetyPassword(IDeviceBrick serviceOwner)
            : base(SERVICE_ID, serviceOwner)
        {
            // Only a DeviceBrick owner gets the managers; any other owner leaves deviceBrick,
            // passwordManager and sessionManager null, so DoExecute would then fail on the first
            // use of them.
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
            // The result starts as a one-element array holding false, so every early return
            // reports failure unless the dialog result replaces it.
            serviceRes = new object[1];
            serviceRes[0] = false;

            // arguments[0] must be a SafetyUtils.StatesManager; the cast throws on any other type
            // and indexing throws on an empty argument list.
            statesManager = (SafetyUtils.StatesManager)arguments[0];
            safetyParametersManager = new SafetyUtils.SafetyParametersManager(statesManager);
            IAttribute iAttrMotorRunning = statesManager.ExtraDataParameterManagerBrick.parameterManagerPort
                                           .GetAttribute("MDL#Environment|CFG#States|CFG#DeviceStates|PRM#MotorRunning|ATB#value");

            IAttribute injectionEnableAttr = statesManager.ExtraDataParameterManagerBrick.parameterManagerPort
                                           .GetAttribute("MDL#Environment|CFG#States|CFG#DeviceStates|PRM#CurrentInjection|ATB#value");

            // The three state strings are read before the SAFF_DF604 check even though they are
            // only compared when that flag is false.
            string STOSValue = safetyParametersManager.STOSValAttr.AsString();
            string SLSSValue = safetyParametersManager.SLSSValAttr.AsString();
            string SS1SValue = safetyParametersManager.SS1SValAttr.AsString();
            bool SAFF_DF604Set = safetyParametersManager.SAFF_DF604Prm_ValAttr.AsBoolean();
            //If SAFF_DF604Prm is OFF ( 0 ) ERROR , Can't execute password reset function. & send back to ALTIVAR - Safety & Security Configuration page
            //If  STO_S, SS1_S and SLS_S doesn't have value IDLE and NO ERROR , Can't execute password modifier. & send back to ALTIVAR - Safety & Security Configuration page
            //If value of SAFF_DF604Set is false , then enter the loop, op/w skip the check
            if (!SAFF_DF604Set)
            {
                // STO_S must be exactly "IDLE"; SS1_S and SLS_S may be "IDLE" or "NO". For example
                // STO_S "IDLE", SS1_S "NO", SLS_S "IDLE" passes, while STO_S "NO" is rejected.
                string IDLEValue = "IDLE";
                string NOValue = "NO";
                if ((STOSValue != IDLEValue) || ((SS1SValue != NOValue) && (SS1SValue != IDLEValue)) || ((SLSSValue != NOValue) && (SLSSValue != IDLEValue)))
                {
                    ShowSafetyPasswordCannotBeModifiedMessage();
                    return serviceRes;
                }
            }

            //If any one of them is ACTIVE , Error / warning message
            if (iAttrMotorRunning.AsBoolean() || injectionEnableAttr.AsBoolean())
            {
                // This check runs after the safety state check, so when both conditions fail the
                // user only sees the state message.
                ShowSafetyCannotBeConfiguredDueToFBlockOrMotorRunning();
                return serviceRes;
            }

            //Check the session status first to confirm that if it was closed due to timeout or overwrite
            isSessionOpen = sessionManager.ReadSessionStatusOnline(_SSSParameterAddress);
            // The dialog loop only runs when a password is already set; with no password the
            // service returns the initial false result without showing any dialog.
            isPasswordSet = passwordManager.ReadPasswordStatus();
            if (isPasswordSet)//Enter if password is already set
            {
                bool createNewPasswordBoolVal = true;
                // The loop repeats while ExecuteModifyPassword returns true, which it does only
                // when a session check fails after OK. Cancel or success ends the loop.
                while (createNewPasswordBoolVal)
                {
                    createNewPasswordBoolVal = ExecuteModifyPassword();
                }
                // The result is the raw output of the last dialog, not a single success flag; its
                // element 0 is 1 only when the last round was OK.
                serviceRes = modifySafetyPasswordDialogResult;
            }
            return serviceRes;
        }

        /// <summary>
        /// Update Safety states in parameter manager brick
        /// </summary>
        /// <param name="statesManager_m"></param>
        private void UpdateSafetyParamsInParameterManagerBrick(SafetyUtils.StatesManager statesManager_m)
        {
            //Receive global enum and store it in passwordStatusAttr.
            statesManager_m.passwordStatusAttr.ChangeFrom(this, (int)SafetyUtils.Utils.PasswordStatus.IN_PASSWORD);
        }

        /// <summary>
        /// Execute the Modify Password.
        /// </summary>
        /// <returns>Returns true if user clicks 'Cancel', 'X' or error screens.</returns>
        private bool ExecuteModifyPassword()
        {
            bool runAgainSafetyPasswordModify = true;
            ushort newPasswordReceived = 0;
            // Element 0 of the dialog result is the button (1 means OK), element 1 is the current
            // password and element 2 is the new password. Both are parsed with Convert.ToUInt16,
            // so text outside 0 to 65535 throws OverflowException.
            modifySafetyPasswordDialogResult = deviceBrick.functionManager.DisplayComplexDialogBox("ModifySafetyPasswordDialogBox", statesManager, isSessionOpen);
            //After clicking OK in modify Safety Password window.
            if (((int)modifySafetyPasswordDialogResult[0]) == 1)
            {
                //Save the current password to EEPROM and check if the safety session is open/close
                newPasswordReceived = Convert.ToUInt16(modifySafetyPasswordDialogResult[1].ToString());

                //It is mandatory to write the new password with ALTIVAR current PWD on old SPWD address to EEPROM, before writing in SPWDEEPROM address. 
                //If it is not done, Session CANDataManager will not allow writes to EEPROM params for some time.
                //NOTE: = Eventhough writing the new password to EEPROM, The ALTIVAR current SPWD is CURRENT
                passwordManager.WritePasswordOnLine(newPasswordReceived);

                // The password write is saved to EEPROM before the session is read back, so the
                // session status reflects the saved write.
                safetyParametersManager.SaveToEEPROM();

                //checking session status on line 
                isSessionOpen = sessionManager.ReadSessionStatusOnline(_SSSParameterAddress);
                // A closed session after the current password was written means that password was
                // rejected. SSS is stored as invalid and true is returned so the dialog is shown
                // again.
                if (!isSessionOpen)
                {
                    //When session is invalid (SSS = 0 ), save the value to EEPROM, 
                    //will be used in next place while triggering all the safety services.
                    Settings.Default.SSS = (int)SafetyUtils.Utils.SESSION_STATUS.SESSION_INVALID;
                    Settings.Default.Save();

                    ShowInvalidCurrentPasswordMessage();
                    return runAgainSafetyPasswordModify;
                }

                //Save the new password to EEPROM and check if the safety session is open/close
                newPasswordReceived = Convert.ToUInt16(modifySafetyPasswordDialogResult[2].ToString());
                // The new password is written only after the current password has opened the
                // session.
                passwordManager.WritePasswordOnLine(newPasswordReceived);

                safetyParametersManager.SaveToEEPROM();

                isSessionOpen = sessionManager.ReadSessionStatusOnline(_SSSParameterAddress);
                // A session that closes after the new password is written makes the dialog open
                // again. Settings.Default.SPWD keeps its earlier value because it is only updated
                // further down.
                if (!isSessionOpen)
                {
                    //When session is invalid (SSS = 0 ), save the value to EEPROM.
                    Settings.Default.SSS = (int)SafetyUtils.Utils.SESSION_STATUS.SESSION_INVALID;
                    Settings.Default.Save();

                    ShowInvalidPasswordMessage();
                    return runAgainSafetyPasswordModify;
                }

                //When session is valid (SSS = 1 ), save the value to EEPROM, 
                //will be used in next place while triggering all the safety services.
                Settings.Default.SPWD = newPasswordReceived;
                Settings.Default.SSS = (int)SafetyUtils.Utils.SESSION_STATUS.SESSION_VALID;
                Settings.Default.Save();

                // The session is closed before the final EEPROM save, and the success dialog is
                // shown only after both.
                sessionManager.CloseSessionStatus();
                safetyParametersManager.SaveToEEPROM();

                ShowPasswordModifiedMessage();
                runAgainSafetyPasswordModify = false;
            }
            else
            {
                // Cancel or X ends the loop without writing anything to the drive.
                runAgainSafetyPasswordModify = false;
            }
            return runAgainSafetyPasswordModify;
        }

        /// <summary>
        /// Triggers error message if safety goes to configured state or
        /// if modify password clicked from  ALTIVAR - Safety & Security Configuration page
        /// while any of STO_S, SS1_S & SLS_S are not in IDLE state.
        /// </summary>
        private void ShowSafetyPasswordCannotBeModifiedMessage()
        {
            MsgConf configMessage = new MsgConf();
            configMessage.title = ResourceFile.SAFETY_ERR;
            configMessage.iconType = MsgIco.MSG_ICON_ERROR;
            configMessage.buttonsList = MsgStyle.MSG_OK;
            List<string> message = new List<string>();
            message.Add(ResourceFile.CANNOT_MODIFY_SAFETYPASSWORD);
            deviceBrick.functionManager.DisplayMessageDialogBox(configMessage, message);
        }

        /// <summary>
        /// Displays a error message saying Safety password cannot be modified as motor is under running state
        /// </summary>
        private void ShowSafetyPasswordCannotBeModifiedDueToMotorRunningMessage()
        {
            MsgConf configMessage = new MsgConf();
            configMessage.title = ResourceFile.SAFETY_ERR;
            configMessage.iconType = MsgIco.MSG_ICON_ERROR;
            configMessage.buttonsList = MsgStyle.MSG_OK;
            List<string> message = new List<string>();
            message.Add(ResourceFile.CANNOT_MODIFY_SAFETYPASSWORD_SINCE_MOTOR_RUNNING);
            deviceBrick.functionManager.DisplayMessageDialogBox(configMessage, message);
        }

        /// <summary>
        /// Triggers error message if FBlock or Motor Running.
        /// </summary>
        private void ShowSafetyCannotBeConfiguredDueToFBlockOrMotorRunning()
        {
            MsgConf configMessage = new MsgConf();
            configMessage.title = ResourceFile.SAFETY_ERR;
            configMessage.iconType = MsgIco.MSG_ICON_ERROR;
            configMessage.buttonsList = MsgStyle.MSG_OK;
            List<string> message = new List<string>();
            message.Add(ResourceFile.CANNOT_MODIFY_SAFETY_PASSWORD_SINCE_FBLOCK_OR_MOTOR_RUNNING);
            deviceBrick.functionManager.DisplayMessageDialogBox(configMessage, message);
        }

        /// <summary>
        /// Displays a message saying Safety password cannot be modified as FBlock is running.
        /// </summary>
        private void ShowSafetyPasswordCannotBeModifiedDueToFBlockRunningMessage()
        {
            MsgConf configMessage = new MsgConf();
            configMessage.title = ResourceFile.SAFETY_INFORMATION;
            configMessage.iconType = MsgIco.MSG_ICON_ERROR;
            configMessage.buttonsList = MsgStyle.MSG_OK;
            List<string> message = new List<string>();
            message.Add(ResourceFile.CANNOT_MODIFY_SAFETYPASSWORD_SINCE_FBLOCK_RUNNING);
            deviceBrick.functionManager.DisplayMessageDialogBox(configMessage, message);
        }

        /// <summary>
        /// Displays a error message saying Modify Safety Password cannot be performed 
        /// since communication channel is already occupied
        /// </summary>
        private void ShowSessionClosedMessage()
        {
            MsgConf configMessage = new MsgConf();
            configMessage.title = ResourceFile.SAFETY_ERR;
            configMessage.iconType = MsgIco.MSG_ICON_ERROR;
            configMessage.buttonsList = MsgStyle.MSG_OK;
            List<string> message = new List<string>();
            message.Add(ResourceFile.SESSION_LOST_MESSAGE);
            deviceBrick.functionManager.DisplayMessageDialogBox(configMessage, message);
        }

        /// <summary>
        /// Triggers a screen to pop up saying that user entered invalid password.
        /// </summary>
        private void ShowInvalidPasswordMessage()
        {
            // This shows the same panel and error code as ShowInvalidCurrentPasswordMessage, so
            // the user cannot tell whether the current or the new password failed.
            deviceBrick.functionManager.DisplayComplexDialogBoxNoBorder("ErrorMessageDisplayPanel", "Error1008");
        }

        /// <summary>
        /// Triggers a screen to pop up saying that user password has been changed successfully.
        /// </summary>
        private void ShowPasswordModifiedMessage()
        {
            MsgConf configMessage = new MsgConf();
            configMessage.title = ResourceFile.SAFETY_INFORMATION;
            configMessage.iconType = MsgIco.MSG_ICON_ERROR;
            configMessage.buttonsList = MsgStyle.MSG_OK;
            List<string> message = new List<string>();
            message.Add(ResourceFile.PASSWORD_MODIFIED_MESSAGE);
            deviceBrick.functionManager.DisplayMessageDialogBox(configMessage, message);
        }

        /// <summary>
        /// Triggers a screen to pop up saying that user entered wrong current password.
        /// </summary>
        private void ShowInvalidCurrentPasswordMessage()
        {
            deviceBrick.functionManager.DisplayComplexDialogBoxNoBorder("ErrorMessageDisplayPanel", "Error1008");
        }

        /// <summary>
        /// Triggers a screen to pop up when the connection between Altivar and
        /// PC is lost during an safety password modification operation.
        /// </summary>
        private void ShowConnectionLostMessage()
        {
            MsgConf configMessage = new MsgConf();
            configMessage.title = ResourceFile.SAFETY_ERR;
            configMessage.iconType = MsgIco.MSG_ICON_QUESTION;
            configMessage.buttonsList = MsgStyle.MSG_OK;
            List<string> message = new List<string>();
            message.Add(ResourceFile.CONN_LOST_WHILE_MODIFY_SAFETY_PASSWORD);
            deviceBrick.functionManager.DisplayMessageDialogBox(configMessage, message);
        }
    }
    #endregion
}
