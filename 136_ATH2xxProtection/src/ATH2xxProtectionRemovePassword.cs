/*
 * Runs a remove-password function that reopens the password dialog until the password is cleared
 * or the dialog returns a null or non-OK result. Each round shows the dialog on its own thread and
 * waits on the shared ModalParam's BeforeClosing. It then checks the entry, sets CloseDialogBox
 * and joins the thread before the next round starts. errorMask carries the outcome of the previous
 * attempt into the next dialog, together with the last entered password.
 */
using System;
using System.Collections.Generic;
using ATH2xxProtection.DialogBox;
using ArchitectureLayer.Architecture;
using DD.FM;
using DD.FM.Architecture;
using RENLAVO.SysDev.Architecture;
using RENLAVO.SysDev.Device;
using KernelInterfaces.Architecture;
using ParametersManager.Architecture;
using ParametersManager.Valorizations;
using System.Threading;
using ArchitectureLayer.Services;


namespace ATH2xxProtection
{
    public class ATH2xxProtectionRemovePassword : FunctionService
    {
        public const string _FunctionModelId = "RemovePasswordService";
        public const string _ServiceId = "RemovePasswordService";

        private readonly DeviceBrick deviceBrick;
        /// <summary>
        /// Assigned from the DeviceBrick in the constructor.
        /// </summary>
        private IParametersManagerPort parameterManager;
        private string currentPassword = string.Empty;
        private readonly FunctionsManagerBrick functionManager;
        readonly ATH2xxProtectionManager protectionManager;
        /// <summary>
        /// Bit 1 means the entered value did not match the value read back, and bit 2 means
        /// IsValidPassword rejected the entry.
        /// </summary>
        private int errorMask;

        public ATH2xxProtectionRemovePassword(ArchitectureLayer.Architecture.IArchitectureElement serviceOwner) :
            base(_FunctionModelId, _ServiceId, serviceOwner)
        {
            if (serviceOwner is DeviceBrick deviceBrickP)
                deviceBrick = deviceBrickP;

            if (deviceBrick != null)
            {
                protectionManager = new ATH2xxProtectionManager(deviceBrick);
                parameterManager = deviceBrick.ParametersManager;
                functionManager = deviceBrick.Kernel.ElementsProvider.GetElement<FunctionsManagerBrick>("ATH2xx#FunctionModule#FunctionModule.DD.UserFunctions");
            }
        }

        protected override bool ExecuteFunction()
        {
            // Status
            bool    modalResultO  = false;

            // Cleared so the first dialog opens without an error.
            errorMask = 0;

            // One ModalParam is reused for every round of the loop.
            DeferredCloseDialogBox.ModalParam param = new DeferredCloseDialogBox.ModalParam(RemovePasswordDialogBox.ModalResult.mrOk);
            do
            {
                Thread ReadPasswordThread = new Thread(ShowDialogBox);
                ReadPasswordThread.Start(param);
                param.BeforeClosing.WaitOne();
                if (param.Result != null && (RemovePasswordDialogBox.ModalResult)param.Result == RemovePasswordDialogBox.ModalResult.mrOk)
                {
                    // The previous round's error is dropped before the new entry is checked.
                    errorMask = 0;
                    currentPassword = (string)((object[])param.Param)[0];
                    if (ATH2xxProtectionUtilities.IsValidPassword(currentPassword))
                    {
                        // This runs only after IsValidPassword accepted the string. The comparison
                        // below is numeric, so an entry of "0042" becomes 42 and matches a
                        // read-back value of 42.
                        ushort    numPassE = Convert.ToUInt16(currentPassword);
                        string encrItemOnString = "";
                        // The ushort result is what gets compared with the entry, and
                        // encrItemOnString is filled by ref but not used here.
                        ushort    pwdRet =  protectionManager.ReadPassword(ref encrItemOnString);
                        // When the read gives 1, the entered password is first written with level
                        // "None" and read again, so the comparison uses the value after that
                        // write.
                        if (pwdRet == 1 )
                        {
                            protectionManager.WritePassword(currentPassword, "None");
                            pwdRet =  protectionManager.ReadPassword(ref encrItemOnString);
                        }

                        if (pwdRet == numPassE)
                        { 
                            // Clearing writes "0" with level "None". If the final write fails,
                            // modalResultO stays false, the failure message is shown and the
                            // dialog reopens with errorMask 0.
                            modalResultO  = protectionManager.WritePassword("0", "None");

                            modalResultO  = protectionManager.WritePassword("0", "None");

                            if (modalResultO)
                            {
                                // Status is refreshed here before the success message and again
                                // after the loop.
                                protectionManager.UpdateLevelAttribute();
                                protectionManager.UpdateLockingStatus();
                                DD.FM.MsgConf msgConfig         = new DD.FM.MsgConf(MsgIco.mbInformation, MsgStyle.Modal, MsgBt.btOK, ATH2xxProtection.Properties.Resources.TITLE_REMOVE_PASSWORD);
                                List<String> listMessageR       = new List<String>() { ATH2xxProtection.Properties.Resources.PASSWORD_DELETION_SUCCESS };
                                functionManager.DisplayMessageDialogBox(msgConfig, listMessageR);
                            }
                            else
                            {
                                DD.FM.MsgConf msgConfig         = new DD.FM.MsgConf(MsgIco.mbInformation, MsgStyle.Modal, MsgBt.btOK, ATH2xxProtection.Properties.Resources.TITLE_REMOVE_PASSWORD);
                                List<String> listMessageR       = new List<String>() { ATH2xxProtection.Properties.Resources.PASSWORD_DELETE_FAILED};
                                functionManager.DisplayMessageDialogBox(msgConfig, listMessageR);
                            }
                        }
                        else
                        {
                            // The loop repeats and the next dialog receives bit 1.
                            errorMask |= 1;
                        }
                    }
                    else
                    {
                        // The loop repeats and the next dialog receives bit 2.
                        errorMask |= 2;
                    }
                }
                else
                {
                    // Ends the loop without removing anything, and the method then returns true.
                    modalResultO = true;
                }
                // Each round's thread has ended before the next one starts, since all rounds share
                // param.
                param.CloseDialogBox.Set();
                ReadPasswordThread.Join();
            } while (!modalResultO);

            // Runs after any exit from the loop.
            protectionManager.UpdateLevelAttribute();
            protectionManager.UpdateLockingStatus();
            return modalResultO;
        }

        /// <summary>
        /// errorMask and currentPassword are read when the thread starts, so the dialog shows the
        /// outcome and entry of the previous round.
        /// </summary>
        private void ShowDialogBox(object param)
        {
            functionManager.DisplayComplexDialogBox(RemovePasswordDialogBox._UsedModalDialogBoxId, new object[] { errorMask, currentPassword, param });
        }
    }
}
