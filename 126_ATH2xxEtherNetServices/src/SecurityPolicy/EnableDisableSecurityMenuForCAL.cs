using ArchitectureLayer.Architecture;
using ArchitectureLayer.Architecture.Attributes;
using ArchitectureLayer.Services;
using RENLAVO.SysDev.Architecture;
using KernelInterfaces.Architecture;
using ParametersManager.Valorizations.Attributes;
using ParametersManager.Valorizations.Configurations;
using ParametersManager.Valorizations.Model;
using ParametersManager.Valorizations.Parameters;
using System;
using System.Collections.Generic;
using System.Linq;

namespace ATH2xxEtherNetServices.SecurityPolicy
{
    /// <summary>
    /// A synchronous service that executes the EnableDisableSecurityMenuForCAL logic.
    /// </summary>
    [DefaultServiceAttribute(true)]
    public class EnableDisableSecurityMenuForCAL : SynchronousService
    {
        /// <summary>
        /// Service id.
        /// </summary>
        private const string serviceId = "EnableDisableSecurityMenuForCAL";

        /// <summary>
        /// The full path for accessing accessmanagement
        /// </summary>
        private const string ACCESS_MANAGEMENT_ATTRIB_PATH = "MDL#Environment|CFG#AdditionnalStates|CFG#ProtectionStates|ATB#AccessManagementCAL";

        /// <summary>
        /// The Device brick.
        /// </summary>
        private readonly DeviceBrick _deviceBrick;

        /// <summary>
        /// System Device Brick
        /// </summary>
        private readonly IDeviceBrick _systemDevice;

        /// <summary>
        /// Attribute Connected with CAL Access Management
        /// </summary>
        private IAttribute? _accessManagementCalAttribute;

        /// <summary>
        /// ContinueInLockedMode attribute
        /// </summary>
        private IAttribute? _continueInLockedModeAttribute;

        /// <summary>
        /// Initializes a new instance of the <see cref="EnableDisableSecurityMenuForCAL"/> class.
        /// </summary>
        /// <param name="serviceOwner">Service owner.</param>
        public EnableDisableSecurityMenuForCAL(IDeviceBrick serviceOwner) : base("EnableDisableSecurityMenuForCAL", serviceOwner)
        {
            // Validate serviceOwner dependencies
            if (serviceOwner is DeviceBrick deviceBrick)
            {
                // If the owner is not a concrete DeviceBrick, both bricks stay null and executing
                // the service changes nothing.
                this._deviceBrick = deviceBrick;
            }

            // Try to get ems device for other device.
            if (this._deviceBrick is not null)
            {
                // The root device supplies the working protocol and the extra-data access
                // management attribute.
                _systemDevice = GetRootDevice(serviceOwner);
            }
        }

        /// <summary>
        /// Represents the method used to obtain the root device from the given device brick.
        /// </summary>
        /// <param name="deviceBrick">device brick or instance of Device brick</param>
        /// <returns>the root device</returns>
        private IDeviceBrick GetRootDevice(IDeviceBrick deviceBrick)
        {
            var rootDevice = deviceBrick;
            // The walk stops at a device with no parent or one that is its own parent, so a
            // self-referencing root does not loop.
            while (rootDevice.ParentDevice != null && rootDevice.ParentDevice != rootDevice)
            {
                rootDevice = rootDevice.ParentDevice;
            }
            return rootDevice;
        }

        /// <summary>
        /// Method to enable or disable the CAL change password function
        /// </summary>
        private void EnableDisableCALChangePassword()
        {
            object? secureChannelPolicy = GetCALFwSecureChannelPolicy();
            var isObserverMode = this.IsObserverMode();
            var lockedStatus = GetLockedModeStatus();

            // The menu is enabled only when the policy value converts to exactly 1, the device is
            // not in locked mode, and the user is not an observer; a value that cannot convert to
            // Int16 throws here.
            if (secureChannelPolicy != null && Convert.ToInt16(secureChannelPolicy).Equals((short)1) && !lockedStatus && !isObserverMode)
            {
                // Even with the policy on, the function stays disabled unless the working physical
                // protocol is one of the listed ids.
                if (this.CurrentProtocolSupportsCAL())
                {
                    this._deviceBrick?.FunctionManager?.EnableFunctions("Security", "CALChangePasswordFunctionService");
                }
                else
                {
                    this._deviceBrick?.FunctionManager?.DisableFunctions("Security", "CALChangePasswordFunctionService");
                }
            }
            else
            {
                // A missing policy value also disables the function.
                this._deviceBrick?.FunctionManager?.DisableFunctions("Security", "CALChangePasswordFunctionService");
            }
        }

        private bool IsObserverMode()
        {
            // Without a kernel, the user is treated as not being an observer.
            IKernel? kernel = this.kernel;
            if (kernel is null)
            {
                return false;
            }
            return kernel.UserLevel == UserLevel.Observer;
        }

        /// <summary>
        /// Method to get the ContinueInLockedMode attribute
        /// </summary>
        /// <returns>return the ContinueInLockedMode attribute's value</returns>
        private bool GetLockedModeStatus()
        {
            bool lockedMode = false;
            // Locked mode is read from the parent device, not from this device or the root; a
            // missing attribute counts as not locked.
            this._continueInLockedModeAttribute = this._deviceBrick?.ParentDevice?.ParametersManager?.GetModel("DeviceParameters").GetConfiguration("DeviceProtection")
                                                                        .GetParameter("DeviceProtectionPrm").GetAttribute("ContinueInLockedMode");

            if (this._continueInLockedModeAttribute != null)
            {
                lockedMode = this._continueInLockedModeAttribute.AsBoolean();
            }

            return lockedMode;
        }

        /// <summary>
        /// Method to check if the CAL protocol is used or not
        /// </summary>
        /// <returns>Returns true if CAL protocol is used</returns>
        private bool CurrentProtocolSupportsCAL()
        {
            List<string> listOfCommDevicesHavingPhyProtoId = new List<string>();
            // These are exact, case-sensitive string matches; a null working protocol matches none
            // of them.
            listOfCommDevicesHavingPhyProtoId.Add("59629a41-285f-11db-a98b-0800200c9a66");
            listOfCommDevicesHavingPhyProtoId.Add("6cd80f51-019d-4e60-aeac-b10144943b4b");
            var currrentProtocol = this._systemDevice?.ProtocolsManager?.GetWorkingPhysicalProtocol();
            return listOfCommDevicesHavingPhyProtoId.Contains(currrentProtocol);
        }

        /// <summary>
        /// Method to get the access management parameter value
        /// </summary>
        /// <returns>Return the access management parameter value</returns>
        private object? GetCALFwSecureChannelPolicy()
        {
            // The attribute is re-read on every call, so the latest policy value is used.
            this._accessManagementCalAttribute = this._systemDevice?.ExtraDataParametersManager?.GetAttribute(ACCESS_MANAGEMENT_ATTRIB_PATH);
            return this._accessManagementCalAttribute?.AsObject();
        }

        /// <summary>
        /// Method that execute the service.
        /// </summary>
        /// <param name="arguments">Arguments of a method to be executed.</param>
        /// <returns>
        /// An array containing the result of the operation.
        /// </returns>
        protected override object[]? DoExecute(params object[] arguments)
        {
            // The result is always true, whatever state the function ends up in.
            this.EnableDisableCALChangePassword();

            return new object[] { true };
        }
    }
}
