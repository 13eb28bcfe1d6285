/*
 * Resets the device's safety password as a synchronous service. DoExecute takes a StatesManager
 * and refuses the reset with a warning dialog in two cases: when any safety function reads as
 * active (this check is skipped when the SAFF flag is set), or when the motor-running or
 * current-injection attribute is true. Otherwise it asks for the new password in a dialog and
 * writes it online through SafetyPasswordManager. It then saves to EEPROM and reads the session
 * and password status back to decide the outcome. Either way the stored SSS setting becomes
 * SESSION_INVALID; on failure the device session is also closed.
 */
using ArchitectureLayer.Architecture.Attributes;
using ArchitectureLayer.Services;
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using SafetyServices.Properties;
using ParametersManager.Architecture;
using ParametersManager.Valorizations;
using ParametersManager.Valorizations.Attributes;
using SafetyUtils;

namespace SafetyServices
{
    [DefaultService(true)]
    public class ResetSafetyPassword:SynchronousService
    {
        /// <summary>
        /// Passed to the base service as its identifier; SafetyServicesManager runs this service
        /// through the same string.
        /// </summary>
        private const string SERVICE_ID = "ResetSafetyPassword";

        private RENLAVO.SysDev.Architecture.DeviceBrick deviceBrick;
        private SafetyPasswordManager passwordManager;
        private SafetySessionManager sessionManager;
        private SafetyParametersManager safetyParametersManager;
        /// <summary>
        /// Session status address handed to SafetySessionManager.ReadSessionStatusOnline; it equals
        /// that class's own default session address.
        /// </summary>
        private uint _SSSParameterAddress = 15341;
        /// <summary>
        /// This constructor can only be called by the services owner(s).
        /// </summary>
        public ResetSafetyPassword(RENLAVO.SysDev.Architecture.IDeviceBrick serviceOwner)
            : base(SERVICE_ID, serviceOwner)
        {
            // With a null owner or one that is not a DeviceBrick, deviceBrick and both managers
            // stay null, and DoExecute dereferences them, so this service needs a DeviceBrick
            // owner.
            if (serviceOwner != null)
            {
                if (serviceOwner is RENLAVO.SysDev.Architecture.DeviceBrick)
                {
                    this.deviceBrick = (RENLAVO.SysDev.Architecture.DeviceBrick)serviceOwner;
                    this.passwordManager = new SafetyPasswordManager(deviceBrick);
                    this.sessionManager = new SafetySessionManager(deviceBrick);
                }
            }
        }
        protected override object[] DoExecute(params object[] arguments)
        {
            // Every early return hands back this array still holding false; only the success
            // branch sets it to true.
            object[] resultValueList = new object[1] { false };
            // The caller must pass a StatesManager first; any other type makes the cast throw.
            StatesManager statesManager = (StatesManager)arguments[0];
            // Built on each call so the safety values below come from the states manager passed in
            // this time.
            safetyParametersManager = new SafetyParametersManager(statesManager);
            IAttribute isRunning, FaultThroned;
            isRunning = statesManager.ExtraDataParameterManagerBrick.parameterManagerPort.GetAttribute("MDL#Environment|CFG#States|CFG#DeviceStates|PRM#MotorRunning|ATB#value");
            FaultThroned = statesManager.ExtraDataParameterManagerBrick.parameterManagerPort.GetAttribute("MDL#Environment|CFG#States|CFG#DeviceStates|PRM#CurrentInjection|ATB#value");

            string STOValue, SLSSValue;
            string SS1ValueSaff;
            string idleValue = "IDLE";
            string noValue = "NO";

            STOValue = safetyParametersManager.STOSValAttr.AsString();
            SLSSValue = safetyParametersManager.SLSSValAttr.AsString();
            SS1ValueSaff = safetyParametersManager.SS1SValAttr.AsString();
            bool isSaffParam = safetyParametersManager.SAFF_DF604Prm_ValAttr.AsBoolean();
            if (!isSaffParam) 
            { 
                    // STO must be exactly "IDLE", while SS1 and SLS may be "NO" or "IDLE". For
                    // example, STO "IDLE", SS1 "NO", SLS "IDLE" passes; STO "NO" blocks. The
                    // string comparison is ordinal, so "idle" would also block.
                    if (STOValue != idleValue || ((SS1ValueSaff != noValue && SS1ValueSaff != idleValue) ||
                            (SLSSValue != noValue && SLSSValue != idleValue)))
                    {
                        ShowSafetyPasswordCannotBeResetMessage();
                        return resultValueList;        
                    }
            }

            // Applies whatever the SAFF flag is, after the safety-function check has passed or
            // been skipped.
            if (isRunning.AsBoolean() || FaultThroned.AsBoolean())
            {
                ShowSafetyCannotBeConfiguredDueToFBlockOrMotorRunning();
                return resultValueList;
            }
            // Element 0 of the reply is the dialog's return code and element 1 the entered
            // password.
            object[] resultSafetyPasswordValueList = deviceBrick.functionManager.DisplayComplexDialogBox("ResetSafetyPasswordDialogBox", new object[] { statesManager });
            // Any other return code, such as a cancel, skips everything below and returns false
            // without a message.
            if ((int)resultSafetyPasswordValueList[0] == (int)DD.FM.RetMsg.OK)
            {
                // Convert.ToUInt16 throws on text that is not a number or lies outside 0 to 65535,
                // for example "70000".
                ushort password = Convert.ToUInt16(resultSafetyPasswordValueList[1].ToString());
                // A write that gets no answer (link lost, protocol lock not taken) ends the reset
                // here: the status reads that follow would get no data either, which reads as 0.
                if (!passwordManager.WritePasswordOnLine(password))
                {
                    ShowConnectionLostMessage();
                    return resultValueList;
                }
                // Reached only after the write reported success.
                safetyParametersManager.SaveToEEPROM();
                bool isSessionOpen = sessionManager.ReadSessionStatusOnline(_SSSParameterAddress);
                bool isPasswordSet = passwordManager.ReadPasswordStatus();
                // Success needs both reads to be false. A session value equal to SESSION_INVALID
                // together with a password status of 0 gives success; a password status of 1, or
                // any session value other than SESSION_INVALID, goes to the failure branch.
                if (isSessionOpen == false && isPasswordSet == false)
                {
                    // Written and saved in both branches, so the local session record is invalid
                    // after any attempt that gets this far.
                    SafetyServices.Properties.Settings.Default.SSS = (int)SafetyUtils.Utils.SESSION_STATUS.SESSION_INVALID;
                    SafetyServices.Properties.Settings.Default.Save();
                    // Mirrors the device's cleared password into the states manager's password
                    // status attribute.
                    UpdateSafetyParamsInParameterManagerBrick(statesManager);
                    ShowResetSafetyPasswordSuccessMessage();
                    resultValueList[0] = true;
                }
                else
                {
                    SafetyServices.Properties.Settings.Default.SSS = (int)SafetyUtils.Utils.SESSION_STATUS.SESSION_INVALID;
                    SafetyServices.Properties.Settings.Default.Save();
                    ShowResetSafetyPasswordFiledMessage();
                    resultValueList[0] = false;
                    // Writes 0 to the session address on the device; its return value does not
                    // change the false result.
                    sessionManager.CloseSessionStatus();
                    safetyParametersManager.SaveToEEPROM();
                }
            }
            return resultValueList;
        }
        /// <summary>
        /// Sets the password status attribute to 0, with the states manager as the source of the
        /// change.
        /// </summary>
        private void UpdateSafetyParamsInParameterManagerBrick(StatesManager statesManager)
        {
            statesManager.passwordStatusAttr.ChangeFrom(statesManager, 0);
        }

        /// <summary>
        /// Each message helper below builds a dialog with a single OK button, a resource title, an
        /// icon and one resource text line, and shows it through the device's function manager.
        /// </summary>
        private void ShowSafetyPasswordCannotBeResetMessage()
        {
            DD.FM.MsgConf msgConf = new DD.FM.MsgConf();
            msgConf.title = SafetyServices.Properties.ResourceFile.RESET_NOT_ALLOWED;
            msgConf.iconType = DD.FM.MsgIco.WARN;
            msgConf.buttonsList = DD.FM.MsgStyle.OK;
            List<string> parameters = new List<string>();
            parameters.Add(SafetyServices.Properties.ResourceFile.CANNOT_RESET_SAFETYPASSWORD);
            deviceBrick.functionManager.DisplayMessageDialogBox(msgConf, parameters);
        }

        private void ShowSafetyPasswordCannotBeResetDueToMotorRunningMessage()
        {
            DD.FM.MsgConf msgConf = new DD.FM.MsgConf();
            msgConf.title = SafetyServices.Properties.ResourceFile.RESET_NOT_ALLOWED;
            msgConf.iconType = DD.FM.MsgIco.WARN;
            msgConf.buttonsList = DD.FM.MsgStyle.OK;
            List<string> parameters = new List<string>();
            parameters.Add(SafetyServices.Properties.ResourceFile.CANNOT_RESET_SAFETYPASSWORD_SINCE_MOTOR_RUNNING);
            deviceBrick.functionManager.DisplayMessageDialogBox(msgConf, parameters);
        }
        private void ShowSafetyPasswordCannotBeResetDueToFBlockRunningMessage()
        {
            DD.FM.MsgConf msgConf = new DD.FM.MsgConf();
            msgConf.title = SafetyServices.Properties.ResourceFile.RESET_NOT_ALLOWED;
            msgConf.iconType = DD.FM.MsgIco.WARN;
            msgConf.buttonsList = DD.FM.MsgStyle.OK;
            List<string> parameters = new List<string>();
            parameters.Add(SafetyServices.Properties.ResourceFile.CANNOT_RESET_SAFETYPASSWORD_SINCE_FBLOCK_RUNNING);
            deviceBrick.functionManager.DisplayMessageDialogBox(msgConf, parameters);
        }
         
        /// <summary>
        /// The dialog DoExecute shows when the motor is running or current injection is on.
        /// </summary>
        private void ShowSafetyCannotBeConfiguredDueToFBlockOrMotorRunning()
        {
            DD.FM.MsgConf msgConf = new DD.FM.MsgConf();
            msgConf.title = SafetyServices.Properties.ResourceFile.RESET_NOT_ALLOWED;
            msgConf.iconType = DD.FM.MsgIco.WARN;
            msgConf.buttonsList = DD.FM.MsgStyle.OK;
            List<string> parameters = new List<string>();
            parameters.Add(SafetyServices.Properties.ResourceFile.CANNOT_RESET_SAFETY_PASSWORD_SINCE_FBLOCK_OR_MOTOR_RUNNING);
            deviceBrick.functionManager.DisplayMessageDialogBox(msgConf, parameters);
        }
        /// <summary>
        /// Shown only after both status reads confirm the reset.
        /// </summary>
        private void ShowResetSafetyPasswordSuccessMessage()
        {
            DD.FM.MsgConf msgConf = new DD.FM.MsgConf();
            msgConf.title = SafetyServices.Properties.ResourceFile.RESET_CONF_PWD;
            msgConf.iconType = DD.FM.MsgIco.WARN;
            msgConf.buttonsList = DD.FM.MsgStyle.OK;
            List<string> parameters = new List<string>();
            parameters.Add(SafetyServices.Properties.ResourceFile.SAFETY_PASSWORD_RESET_MESSAGE);
            deviceBrick.functionManager.DisplayMessageDialogBox(msgConf, parameters);
        }

        /// <summary>
        /// Error dialog for the case where the write succeeded but the status read back does not
        /// show a cleared password and closed session.
        /// </summary>
        private void ShowResetSafetyPasswordFiledMessage()
        {
            DD.FM.MsgConf msgConf = new DD.FM.MsgConf();
            msgConf.title = SafetyServices.Properties.ResourceFile.SAFETY_ERR;
            msgConf.iconType = DD.FM.MsgIco.ERR;
            msgConf.buttonsList = DD.FM.MsgStyle.OK;
            List<string> parameters = new List<string>();
            parameters.Add(SafetyServices.Properties.ResourceFile.SAFETY_PASSWORD_RESET_FAIL_MESSAGE);
            deviceBrick.functionManager.DisplayMessageDialogBox(msgConf, parameters);
        }

        /// <summary>
        /// Shown when WritePasswordOnLine returns false, before anything is saved or read back.
        /// </summary>
        private void ShowConnectionLostMessage()
        {
            DD.FM.MsgConf msgConf = new DD.FM.MsgConf();
            msgConf.title = SafetyServices.Properties.ResourceFile.SAFETY_ERR;
            msgConf.iconType = DD.FM.MsgIco.ERR;
            msgConf.buttonsList = DD.FM.MsgStyle.OK;
            List<string> parameters = new List<string>();
            parameters.Add(SafetyServices.Properties.ResourceFile.CONN_LOST_WHILE_RESET_SAFETY_PASSWORD);
            deviceBrick.functionManager.DisplayMessageDialogBox(msgConf, parameters);
        }
    }
}
