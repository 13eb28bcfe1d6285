/*
 * Runs a create-password function. The password dialog runs on its own thread, and the calling
 * thread waits on the shared ModalParam until the dialog sets BeforeClosing. On an OK result, the
 * entered password and protection level are read back and written through the protection manager.
 * The level is also stored in the device protection parameter attribute, and a success or failure
 * message follows. Only then is CloseDialogBox set and the dialog thread joined, so the dialog
 * thread stays alive while the write runs. Level and locking status are refreshed after any dialog
 * result.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using ATH2xxProtection.DialogBox;
using ArchitectureLayer.Architecture;
using ArchitectureLayer.Services;
using DD.FM;
using DD.FM.Architecture;
using RENLAVO.SysDev.Architecture;
using RENLAVO.SysDev.Device;
using KernelInterfaces.Architecture;
using ParametersManager.Architecture;
using ParametersManager.Valorizations;
using ParametersManager.Valorizations.Attributes;

namespace ATH2xxProtection
{
    /// <summary>
    /// Create password service.
    /// </summary>
    public class ATH2xxProtectionCreatePassword : FunctionService
    {
        /// <summary>
        /// Model ID of this service and service ID.
        /// </summary>
        public const string _FunctionModelId = "CreatePasswordService";
        public const string _ServiceId = "CreatePasswordService";

        /// <summary>
        /// Set only when the owner is a DeviceBrick, and the two managers below are built only
        /// then. ExecuteFunction uses all three, so the service needs a DeviceBrick owner.
        /// </summary>
        readonly DeviceBrick  deviceBrick;
        readonly ATH2xxProtectionManager protectionManager;
        readonly FunctionsManagerBrick functionManager;
        /// <summary>
        /// These are passed to the dialog as its starting values and overwritten after each OK. A
        /// later run therefore starts from the previous entries, and the first run starts from
        /// "Level1".
        /// </summary>
        string  strPassword = "";
        string  protectionLevel = "Level1";

        public ATH2xxProtectionCreatePassword(ArchitectureLayer.Architecture.IArchitectureElement serviceOwner) :
            base(_FunctionModelId, _ServiceId, serviceOwner)
        {
            if( serviceOwner is DeviceBrick deviceBrickP)
                deviceBrick = deviceBrickP;

            if (deviceBrick != null)
            {
                // Looked up by a fixed element path. It shows both the complex password dialog and
                // the message boxes.
                functionManager = deviceBrick.Kernel.ElementsProvider.GetElement<FunctionsManagerBrick>("ATH2xx#FunctionModule#FunctionModule.DD.UserFunctions");
                protectionManager = new ATH2xxProtectionManager(deviceBrick);
            }
        }

        #region Delegates

        private delegate int UnlockDel();
        
        #endregion
        /// <summary>
        /// Thread entry point. The ModalParam given to Start is forwarded as the third element,
        /// next to the current password and level.
        /// </summary>
        private void ShowDialogBox(object param)
        {
            functionManager.DisplayComplexDialogBox(CreatePasswordDialogBox._UsedModalDialogBoxId, new object[] { strPassword, protectionLevel, param });
        }

        /// <summary>
        /// Executes the associated task.
        /// </summary>
        /// <returns>True if the function succeeded, false otherwise.</returns>
        protected override bool ExecuteFunction()
        {
            // Status
            bool    execStatus = false;

            // This one object is shared with the dialog thread. It carries Result, the entered
            // values in Param, and the BeforeClosing and CloseDialogBox events used to hand
            // control back and forth.
            DeferredCloseDialogBox.ModalParam param = new DeferredCloseDialogBox.ModalParam(CreatePasswordDialogBox.ModalResult.mrOk);
            Thread ReadPasswordThread = new Thread(ShowDialogBox);
            ReadPasswordThread.Start(param);
            // Result and Param are read only after the dialog signals this event.
            param.BeforeClosing.WaitOne();
            // A null Result skips all writes, so execStatus stays false.
            if (param.Result != null)
            {
                if ((CreatePasswordDialogBox.ModalResult)param.Result == CreatePasswordDialogBox.ModalResult.mrOk)
                {
                    // Param holds an object array with the password at index 0 and the level at
                    // index 1.
                    strPassword = (string)((object[])param.Param)[0];
                    protectionLevel = (string)((object[])param.Param)[1];
                    protectionManager.WritePassword(strPassword, protectionLevel);
                    // This result alone decides which message is shown and what the method
                    // returns.
                    bool passwordChanged = protectionManager.WritePassword(strPassword, protectionLevel);
                    // If the attribute path cannot be resolved, the level is not stored there, but
                    // the password write result still decides the outcome.
                    IAttribute attribute = ParametersManager.Valorizations.ElementPath.GetAttribute("MDL#DeviceParameters|CFG#DeviceProtection|PRM#DeviceProtectionPrm|ATB#Value", this.kernel);
                    if (attribute != null)
                    {
                        attribute.ChangeFromString(this, protectionLevel);
                    }
                    
                    if (passwordChanged)
                    {
                        DD.FM.MsgConf msgConfig = new DD.FM.MsgConf(MsgIco.mbInformation, MsgStyle.Modal, MsgBt.btOK, ATH2xxProtection.Properties.Resources.TITLE_CREATE_PASSWORD);
                        List<String> listMessageP = new List<String>() { ATH2xxProtection.Properties.Resources.PASSWORD_CREATE_SUCCESS };
                        functionManager.DisplayMessageDialogBox(msgConfig, listMessageP);
                        execStatus = true;
                    }
                    else
                    {
                        DD.FM.MsgConf msgConfig = new DD.FM.MsgConf(MsgIco.mbInformation, MsgStyle.Modal, MsgBt.btOK, ATH2xxProtection.Properties.Resources.TITLE_CREATE_PASSWORD);
                        List<String> listMessageP = new List<String>() { ATH2xxProtection.Properties.Resources.PASSWORD_CREATE_FAILED };
                        functionManager.DisplayMessageDialogBox(msgConfig, listMessageP);
                        execStatus = false;
                    }
                }
                else
                {
                    execStatus = false;
                }
            }
            // CloseDialogBox is set and the thread joined, so the dialog thread has ended before
            // the level and locking status are refreshed.
            param.CloseDialogBox.Set();
            ReadPasswordThread.Join();
            protectionManager.UpdateLevelAttribute();
            protectionManager.UpdateLockingStatus();
            return execStatus;
        }

        
    }
}
