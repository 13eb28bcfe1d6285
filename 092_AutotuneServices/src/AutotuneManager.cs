using System;
using ATV71Dtm.Drive.DeviceServices.Common.Modbus.Tools;
using ATV71Dtm.Drive.DeviceServices.Common.Tools;
using ArchitectureLayer.Architecture;
using ArchitectureLayer.Services;
using DD.FM.Architecture;
using RENLAVO.SysDev.Architecture;
using ParametersManager.Valorizations;
using ParametersManager.Valorizations.Attributes;
using AutotuneDialogBoxes;

namespace AutotuneServices
{
    /// <summary>
    /// SynchronousService for manage the autotune services
    /// </summary>
    [ArchitectureLayer.Architecture.Attributes.DefaultService(true)]
    internal class AutotuneManager : SynchronousService, IAsynchronousServiceLauncher
    {

        #region Const
        /// <summary>
        /// ServiceId
        /// </summary>
        private static readonly string SERVICE_ID = "AutotuneManager";

        /// <summary>
        /// Functions Manager format
        /// </summary>
        private static readonly string _fmPath = "{0}#FunctionModule#FunctionModule.DD.UserFunctions";

        /// <summary>
        /// Path of stop confirm parameter
        /// </summary>
        private static readonly string _stopConfirmPath = "MDL#Environment|CFG#States|CFG#AdditionnalStates|CFG#AutotuneStates|PRM#StopConfirm|ATB#value";

        #endregion

        #region Attibutes
        /// <summary>
        /// The device
        /// </summary>
        private readonly IDeviceBrick device;

        // Attribute that store the system device
        private readonly DeviceBrick systemDevice;

        /// <summary>
        /// The functions manager.
        /// </summary>
        private readonly FunctionsManagerBrick functionManager;

        /// <summary>
        /// Attribute that store the parameter Panel set to stop with action 
        /// </summary>
        private readonly UInt16Attribute parameterStopAttribute;

        /// <summary>
        /// Same object as device, kept as DeviceBrick to reach FunctionManager.
        /// </summary>
        private readonly DeviceBrick m_deviceBrick;

        /// <summary>
        /// Set either by the loop's completion callback or, when the launch fails, from the panel
        /// attribute.
        /// </summary>
        ResultDialogBox.eAutotuneMessageError autotuneServiceResult;
        #endregion

        #region Methods
        /// <summary>
        /// Method returning the root device
        /// </summary>
        /// <param name="deviceBrick"></param>
        /// <returns></returns>
        protected IDeviceBrick GetRootDevice(DeviceBrick deviceBrick)
        {
            IDeviceBrick currentBrick = deviceBrick;
            while ((currentBrick.ParentDevice != null) && (currentBrick.ParentDevice != currentBrick))
                currentBrick = currentBrick.ParentDevice;
            return currentBrick;
        }
        #endregion

        #region Constructors

        /// <summary>
        /// Constructor
        /// </summary>
        public AutotuneManager(IDeviceBrick serviceOwner)
            : base(SERVICE_ID, serviceOwner)
        {
            device = serviceOwner;
            m_deviceBrick = (DeviceBrick)serviceOwner;
            systemDevice = (DeviceBrick)GetRootDevice((DeviceBrick)device);
            functionManager = systemDevice.Kernel.ElementsProvider.GetElement<FunctionsManagerBrick>(string.Format(_fmPath, systemDevice.Kernel.DomainId));
            
            this.parameterStopAttribute = (UInt16Attribute)systemDevice.extraDataParametersManager.GetAttribute(_stopConfirmPath);
        }

        #endregion

        #region Overrides
        /// <summary>
        /// Execution of service
        /// </summary>
        protected override object[] DoExecute(params object[] arguments)
        {
                        // Always returns true, so a declined, failed or cancelled tune does not
                        // make the launcher report failure.
                        object[] result = new object[] { true };

            object[] clickResult = functionManager.DisplayComplexDialogBoxNoBorder("AutotuneConfirmationID");
           
            // A null result, such as a dialog closed without a choice, skips tuning.
            if(null != clickResult)
            {
                int clickId = (int)clickResult[0];

                //user has agreed.  only stop autotune when user agree to perform autotune.
                if (clickId == (int)FunctionsManagerBrick.eSelectedButton.YES)
                {
                    // Factory reset is blocked for the whole tune and enabled again only after the
                    // wait dialog closes.
                    m_deviceBrick.FunctionManager.DisableFunctions("ATV71FactorySettingsFunction");
                    // The panel action is cleared before starting, so a value left from an earlier
                    // run cannot close the wait dialog or be read as a launch error.
                    this.parameterStopAttribute.ChangeFrom(this, AutotuneLoop.eAutotuneAction.noAction);
                    bool commandResult = device.ExecuteAsynchronousDeviceService("AutotuneLoop", this);
                    // This dialog blocks until the loop's completion callback sets
                    // askCloseWaitingDialog, so it is shown only when the loop started.
                    if (commandResult)
                    {
                        functionManager.DisplayComplexDialogBoxNoBorder("AutotuneWaitServiceId");
                    }
                    else
                    {
                        // If the launch fails, the error codes that the loop wrote to the panel
                        // attribute (10 and above) are mapped onto result messages through the
                        // shared numbering.
                        autotuneServiceResult =  (ResultDialogBox.eAutotuneMessageError)(AutotuneLoop.eAutotuneAction)this.parameterStopAttribute.Value;         
                    }
                    m_deviceBrick.FunctionManager.EnableFunctions("ATV71FactorySettingsFunction");
                    // If neither the callback nor a launch failure has set a value, the result
                    // shown is the one left from the previous run or the default.
                    functionManager.DisplayComplexDialogBox("AutotuneResultServiceId", autotuneServiceResult);
                }
            }
            return result;
        }
        #endregion

        #region ServiceOwner implementation
        /// <summary>
        /// Call back infomation
        /// </summary>
        /// <param name="serviceId">serviceid</param>
        /// <param name="owner">owner</param>
        /// <param name="result">result</param>
        public void NotifyAsynchronousServiceExecutionFinished(string serviceId, IServiceOwner owner, object[] result)
        {
            // Any other result shape is ignored, and the earlier result stays.
            if(null != result && result.Length > 0 && result[0] is ResultDialogBox.eAutotuneMessageError)
            {
                autotuneServiceResult = (ResultDialogBox.eAutotuneMessageError)result[0];
            }
            UInt16Attribute stopAttribute = (UInt16Attribute)systemDevice.extraDataParametersManager.GetAttribute(AutotuneManager._stopConfirmPath);
            // This attribute is set after the result is stored, so the result is already in place
            // when the wait dialog closes.
            stopAttribute.ChangeFrom(this, AutotuneLoop.eAutotuneAction.askCloseWaitingDialog);
        }
        #endregion
    }
}
