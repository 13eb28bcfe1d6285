/*
 * Runs an interactive change-password loop for a device. A worker thread shows the change-password
 * dialog while the calling thread waits for the user's input, checks it against the device through
 * ATH2xxProtectionManager, writes the new password and then lets the dialog close. The fields
 * currentPassword, newPassword, newPasswordAgain, protectionLevel and errorMask are shared with
 * the dialog thread, so each redisplay is prefilled with the previous entries and the error bit of
 * the previous attempt. The loop repeats until a change succeeds or the dialog ends with anything
 * other than OK, and then the level attribute and locking status are refreshed.
 */
using System;
using System.Collections.Generic;
using ArchitectureLayer.Architecture;
using DD.FM;
using DD.FM.Architecture;
using RENLAVO.SysDev.Architecture;
using RENLAVO.SysDev.Device;
using ParametersManager.Architecture;
using System.Threading;
using ATH2xxProtection.DialogBox;

namespace ATH2xxProtection
{
    /// <summary>
    /// Change password class.
    /// </summary>
    public class ATH2xxProtectionChangePassword : FunctionService
    {
        #region constants

        // service name
        public const string _FunctionModelId = "ChangePasswordService";
        public const string _ServiceId = "ChangePasswordService";        

        #endregion        

        #region fileds

        /// <summary>
        /// Last values taken from the dialog. They are kept between passes so that ShowDialogBox
        /// can prefill the next display.
        /// </summary>
        private string currentPassword = "";
        private string newPassword = "";
        private string newPasswordAgain = "";
        private string protectionLevel = "";
        private readonly DeviceBrick deviceBrick;
        readonly IParametersManagerPort parameterManager;
        /// <summary>
        /// Bit set telling the dialog why the last attempt was rejected: 1 means the current
        /// password does not match the device, 2 means the current password has an invalid format,
        /// 4 means the new password has an invalid format, and 8 means the new password and its
        /// confirmation differ. The branches are exclusive, so at most one bit is set per attempt,
        /// and it is cleared before each attempt.
        /// </summary>
        private int errorMask;
        readonly FunctionsManagerBrick functionManager;
        private readonly ATH2xxProtectionManager protectionManager;

        #endregion

        #region Change password implementation

        /// <summary>
        /// Constructor of the class.
        /// </summary>        
        /// <param name="serviceOwner">Parent which owns the service.</param>
        public ATH2xxProtectionChangePassword(IArchitectureElement serviceOwner)
           : base(_FunctionModelId, _ServiceId, serviceOwner)
        {
            // When the owner is not a DeviceBrick, deviceBrick and all three managers stay null,
            // so ExecuteFunction depends on the owner being a DeviceBrick.
            DeviceBrick db = serviceOwner as DeviceBrick;
            if (null != db)
            {
                deviceBrick = db;
            }

            if (null != deviceBrick)
            {
                parameterManager = deviceBrick.ParametersManager;
                // The function manager is looked up by a fixed element path. It is used both to
                // show the input dialog and to display the result messages.
                functionManager = deviceBrick.Kernel.ElementsProvider.GetElement<FunctionsManagerBrick>(@"ATH2xx#FunctionModule#FunctionModule.DD.UserFunctions");
                protectionManager = new ATH2xxProtectionManager(deviceBrick);
            }
        }

        /// <summary>
        /// This function is used to change password.
        /// </summary>
        /// <returns>Success or not.</returns>
        protected override bool ExecuteFunction()
        {
            bool result = false;
            errorMask = 0;
            // The code reads Result and Param only after BeforeClosing is signalled, and the
            // dialog can close only once CloseDialogBox is set. This keeps the dialog open while
            // the input is checked and written to the device.
            var arguments = new DeferredCloseDialogBox.ModalParam(
                ChangePasswordDialogBox.ModalResult.mrOk);
            do
            {
                // A new thread runs the dialog on every pass. The fields it reads are assigned
                // before Start, so each display shows the entries and errorMask left by the
                // previous pass.
                var modalThread = new Thread(ShowDialogBox);
                modalThread.Start(arguments);
                // Wait until modal dialog's BeforeClosing function called.
                arguments.BeforeClosing.WaitOne();
                // A null result or any button other than OK goes to the else branch, which sets
                // result to true and ends the loop, so cancelling is also reported as true.
                if (arguments.Result != null &&
                    (ChangePasswordDialogBox.ModalResult)arguments.Result == ChangePasswordDialogBox.ModalResult.mrOk)
                {
                    errorMask = 0;
                    // Param is an object array in which entries 1 to 4 hold the current password,
                    // the new password, the confirmation and the requested level as strings. Entry
                    // 0 is not read here.
                    currentPassword = (string)((object[])arguments.Param)[1];
                    newPassword = (string)((object[])arguments.Param)[2];
                    newPasswordAgain = (string)((object[])arguments.Param)[3];
                    protectionLevel = (string)((object[])arguments.Param)[4];
                    if (ATH2xxProtectionUtilities.IsValidPassword(currentPassword))
                    {
                        // IsValidPassword has already confirmed that the string parses as a ushort
                        // above 1, so this conversion yields the same number. For example, "0007"
                        // becomes 7.
                        ushort password = System.Convert.ToUInt16(currentPassword);
                        string currentLevel = "";
                        // The manager fills currentLevel with the level of the password stored on
                        // the device. That level is reused when the old password is rewritten or
                        // reset.
                        ushort readPassword = protectionManager.ReadPassword(ref currentLevel);

                        // When the device reports 1, the entered current password is first written
                        // at the current level and then read back, so the comparison below uses
                        // the re-read value.
                        if (readPassword == 1)
                        {
                            protectionManager.WritePassword(currentPassword, currentLevel);
                            readPassword = protectionManager.ReadPassword(ref currentLevel);
                        }

                        // Example: entering "0007" while the device reports 7 passes this check.
                        // Any other device value sets error bit 1.
                        if (readPassword == password)
                        {

                            if (newPassword == newPasswordAgain)
                            {
                                if (ATH2xxProtectionUtilities.IsValidPassword(newPassword))                        
                                {
                                    // If level is different we set 0 to reset both levels
                                    if (currentLevel != protectionLevel)
                                    {
                                        // The outcome of this reset write is overwritten by the
                                        // writes that follow, so only the last write decides
                                        // success.
                                        result = protectionManager.WritePassword("0", currentLevel);
                                    }
                                    // The new password is written at the requested level twice,
                                    // and result keeps only the outcome of the second write.
                                    result = protectionManager.WritePassword(newPassword, protectionLevel);
                                    result = protectionManager.WritePassword(newPassword, protectionLevel);
                                     // A failed write shows the failure message but leaves result
                                     // false with errorMask at 0, so the dialog is shown again
                                     // without an error bit.
                                     if (result)
                                    {
                                        MsgConf mes = new MsgConf(MsgIco.information, MsgStyle.floatsOverDemand, MsgBt.ok,
                                            Properties.Resources.TITLE_CHANGE_PASSWORD);
                                        List<string> textList = new List<string> { Properties.Resources.PASSWORD_MODIFICATION_SUCCESS };
                                        functionManager.DisplayMessageDialogBox(mes, textList);
                                    }
                                    else
                                    {
                                        MsgConf mes = new MsgConf(MsgIco.information, MsgStyle.floatsOverDemand, MsgBt.ok,
                                            Properties.Resources.TITLE_CHANGE_PASSWORD);
                                        List<string> textList = new List<string> { Properties.Resources.PASSWORD_MODIFICATION_FAILED };
                                        functionManager.DisplayMessageDialogBox(mes, textList);
                                    }
                                }
                                else
                                {
                                    errorMask |= 4; //New password does not follow ATV312 password constraints
                                }
                            }
                            else
                            {
                                errorMask |= 8; //Both new passwords are not the same
                            }
                        }
                        else
                        {
                            errorMask |= 1; //Current password is bad for this protection level
                        }
                    }
                    else
                    {
                        errorMask |= 2; //Current password does not follow ATV312 password constraints
                    }
                }
                else
                {
                    result = true;
                }
                //allow to close the windows
                arguments.CloseDialogBox.Set();
                // Joining after CloseDialogBox is set makes sure the dialog thread has finished
                // before the next pass starts another one or the method returns.
                modalThread.Join();

            } while (!result);
            // These two updates run once after the loop, whether the password was changed or the
            // dialog was cancelled.
            protectionManager.UpdateLevelAttribute();
            protectionManager.UpdateLockingStatus();
            return result;
        }

        /// <summary>
        /// This function displays a dialog box.
        /// </summary>
        /// <param name="param">Parameter.</param>
        private void ShowDialogBox(object param)
        {
            // Runs on the dialog thread. param is the shared handshake object from
            // ExecuteFunction, and errorMask together with the stored entries lets the dialog show
            // what was rejected.
            functionManager.DisplayComplexDialogBox("ChangePasswordDialogBox", errorMask, currentPassword, newPassword, newPasswordAgain, protectionLevel, param);
        }

        #endregion
    }
}
