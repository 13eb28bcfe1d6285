/*
 * Asks the user to confirm an autotune, then either tells the user to run the motor or starts the
 * "ATH2xxAutotuneLoop" asynchronous service behind a wait dialog. When the loop finishes,
 * NotifyAsynchronousServiceExecutionFinished reports the outcome. The "ATH2xxAutotune" functions
 * are disabled when DoExecute starts. They are enabled again on every path that starts no loop, or
 * once the loop reports back. The wait dialog manager is shared between the two methods: DoExecute
 * opens the dialog and the notification closes it.
 */
using System;
using ArchitectureLayer.Services;
using DD.FM.Architecture;
using RENLAVO.SysDev.Architecture;
using ArchitectureLayer.Architecture;
using ParametersManager.Architecture;
using ParametersManager.Valorizations.Attributes;
using ATH2xxFunctionsTools;
using Enum = ParametersManager.Valorizations.Attributes.Enum;


namespace ATH2xxAutotuneServices

{
    /// <summary>
    /// Class of the ATH2xxAutotuneManager service
    /// </summary>
    [ArchitectureLayer.Architecture.Attributes.DefaultService(true)]
    internal class ATH2xxAutotuneManager : SynchronousService, IAsynchronousServiceLauncher
    {
        #region Attributes
        private readonly IDeviceBrick device;
        private readonly DeviceBrick systemDevice ;
        /// <summary>
        /// Created the first time a loop starts and reused for later runs.
        /// </summary>
        private PleaseDialogBoxManager pleaseDialogBoxManager;
        private const string ModelPath = "ATH2xx#DEV#Drive#DeviceModule.CD.ParameterModel";
        private const string _CTTParameterPath = "MDL#DeviceParameters|CFG#RAM|PRM#CTT|ATB#Value";
        private const string _AUTParameterPath = "MDL#DeviceParameters|CFG#RAM|PRM#AUT|ATB#Value";
        private const string _TUSParameterPath = "MDL#DeviceParameters|CFG#RAM|PRM#TUS|ATB#Value";
        /// <summary>
        /// CTT must equal this, AUT must equal _ONE and TUS must be "PEND" for the run-motor path
        /// to be taken.
        /// </summary>
        private const string _SynchronousMotor = "SYN";
        private const string _ONE = "ONE";
        private ParametersManagerBrick pmBrick;       
        #endregion
        #region Constructor
        public ATH2xxAutotuneManager(IDeviceBrick serviceOwner)
            : base("ATH2xxAutotuneManager", serviceOwner)
        {
            if (serviceOwner != null)
            {
                this.device = serviceOwner;

                DeviceBrick deviceBrick = serviceOwner as DeviceBrick;
                if (deviceBrick != null)
                {
                    // The root device carries the functionManager used for every dialog and for
                    // enabling or disabling functions.
                    DeviceBrick systemDevice = GetRootDevice(deviceBrick) as DeviceBrick;
                    if (systemDevice != null)
                    {
                        this.systemDevice= systemDevice;
                        
                    }
                }
            }
        }
        /// <summary>
        /// Returns the root device of a device
        /// </summary>
        protected IDeviceBrick GetRootDevice(DeviceBrick deviceBrick)
        {
            IDeviceBrick root = deviceBrick;

            // Stops at the first device with no parent or with itself as parent; for example, a
            // drive whose parent has no parent resolves to that parent.
            while (root.ParentDevice != null && root.ParentDevice != root)
            {
                root = root.ParentDevice;
            }

            return root;
        }

        protected override object[] DoExecute(params object[] arguments)
        {
            pmBrick = kernel.ElementsProvider.GetElement<ParametersManagerBrick>(ModelPath);
            // Disabled here and enabled again below whenever no loop is started, or in
            // NotifyAsynchronousServiceExecutionFinished.
            systemDevice.functionManager.DisableFunctions("ATH2xxAutotune");
            object[] result = { true };

            // The dialog's first returned element is compared with "1" to detect confirmation; a
            // null reply, any other value or a missing parameter model skips the autotune.
            object[] resultConfirmationMessage = systemDevice.functionManager.DisplayComplexDialogBoxNoBorder("AutotuneConfirmationServiceId");
            if (resultConfirmationMessage != null && resultConfirmationMessage[0].ToString() == "1" && pmBrick != null)
            {
                IAttribute ctt = pmBrick.parameterManagerPort.GetElement(_CTTParameterPath) as IAttribute;
                IAttribute aut = pmBrick.parameterManagerPort.GetElement(_AUTParameterPath) as IAttribute;
                IAttribute tus = pmBrick.parameterManagerPort.GetElement(_TUSParameterPath) as IAttribute;

                if (ctt != null && aut != null && tus != null)
                {
                    // All three values together mean an autotune is already pending, so the user
                    // is only asked to run the motor and no loop is started.
                    if (ctt.AsString() == _SynchronousMotor && aut.AsString() == _ONE && tus.AsString() == "PEND")
                    {
                        systemDevice.FunctionManager.DisplayComplexDialogBoxNoBorder("RunMotorMessageId");
                        systemDevice.functionManager.EnableFunctions("ATH2xxAutotune");
                    }
                    else
                    {
                        // Passing this as the launcher means this object is notified when the loop
                        // ends; the wait dialog opens only if the start succeeded.
                        if (device.ExecuteAsynchronousDeviceService("ATH2xxAutotuneLoop", this, null))  // call ATH2xxAutotuneLoop service 
                        {
                            if (pleaseDialogBoxManager == null)
                            {
                                pleaseDialogBoxManager = new PleaseDialogBoxManager(systemDevice);
                            }
                            pleaseDialogBoxManager.LaunchWaitDialogBox();
                        }
                        else
                        {
                            systemDevice.functionManager.EnableFunctions("ATH2xxAutotune");
                        }
                    }
                }
                else
                {
                    systemDevice.functionManager.EnableFunctions("ATH2xxAutotune");
                }
            }
            else
            {
                this.systemDevice.functionManager.EnableFunctions("ATH2xxAutotune");
            }
                // Always returns true, whichever path was taken.
                return result;
        }



        #endregion
        #region notifydevice service
        /// <summary>
        /// Use this method to notify the end of the execution of an asynchronous service to the owner. 
        /// </summary>
        /// <param name="serviceId">The unique id of the service</param>
        /// <param name="owner_m">The device that owns the service</param>
        /// <param name="result">The result of the execution</param>
        public void NotifyAsynchronousServiceExecutionFinished(string serviceId, IServiceOwner owner_m, object[] result)
        {
            systemDevice.functionManager.EnableFunctions("ATH2xxAutotune");

            // Stays 0 when the result has no second element, and 0 leads to the error message.
            byte status = 0;

            if (result.Length > 1)
            {
                // The loop's AfterRun returns { true, state byte }, so index 1 holds the final
                // autotune state.
                status = (byte)result[1];
            }

            if (pleaseDialogBoxManager != null)
            {
                pleaseDialogBoxManager.CloseWaitDialogBox();
            }

            string errorId = string.Empty;

            // SUCCESS
            switch (status)
            {
                // Only state 4 (done) shows the result dialog; for example, 3 (failed) or 100
                // (timeout) both lead to "Error1022".
                case (byte)ATH2xxAutotuneLoop.autotuneStates.TUS_AUTOTUNE_DONE:
                    systemDevice.functionManager.DisplayComplexDialogBox("AutotuneResultServiceId", status);
                    break;
                default:
                    errorId = "Error1022";
                    break;
            }

            ////Call for error message panel
            if (!string.IsNullOrEmpty(errorId))
            {
                // Runs only when a non-success state has set an error id.
                systemDevice.functionManager.DisplayComplexDialogBoxNoBorder("ErrorMessageDisplayPanel", errorId);
            }
        }

        #endregion
    }
}
