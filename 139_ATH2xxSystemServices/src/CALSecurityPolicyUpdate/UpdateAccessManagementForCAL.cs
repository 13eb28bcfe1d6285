using RENLAVO.SysDev.Architecture;
using ArchitectureLayer.Services;
using System;
using System.Linq;
using ParametersManager.Valorizations.Attributes;
using ArchitectureLayer.SecureCommunication;
using System.Security;

namespace ATH2xxSystemServices.CALSecurityPolicyUpdate
{
    /// <summary>
    /// Updates the CAL access management state attribute from a security state.
    /// </summary>
    public class UpdateAccessManagementForCAL : SynchronousService
    {
        /// <summary>
        /// The service ID
        /// </summary>
        private const string serviceId = "UpdateAccessManagementForCAL";

        /// <summary>
        /// The system device
        /// </summary>
        private RENLAVO.SysDev.Architecture.SystemDeviceBrick systemDevice = null;

        /// <summary>
        /// The CAL access management attribute
        /// </summary>
        private IAttribute _accessManagementCalAttribute;
        private const string ACCESS_MANAGEMENT_ATTRIB_PATH = "MDL#Environment|CFG#AdditionnalStates|CFG#ProtectionStates|ATB#AccessManagementCAL";

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="serviceOwner">The service owner</param>
        public UpdateAccessManagementForCAL(IDeviceBrick serviceOwner)
            : base(serviceId, serviceOwner)
        {
            // When the owner is not a SystemDeviceBrick, systemDevice stays null, so the attribute
            // is never found and updates return false.
            SystemDeviceBrick systemDevice = serviceOwner as SystemDeviceBrick;

            if (systemDevice != null)
            {
                this.systemDevice = systemDevice;
            }
        }

        /// <summary>
        /// Before execute
        /// </summary>
        /// <returns>True if success, false othewise</returns>
        public override bool BeforeExecute()
        {
            // The attribute is resolved on every execution, and the result is null if the device,
            // its manager or the path is missing.
            _accessManagementCalAttribute = this.systemDevice?.ExtraDataParametersManager?.GetAttribute(ACCESS_MANAGEMENT_ATTRIB_PATH);
            return base.BeforeExecute();
        }

        /// <summary>
        /// Execute the service
        /// Overriden interface (IExecutable)
        /// </summary>
        /// <param name="arguments">The security state as first argument</param>
        /// <returns>[isUpdated], or null without arguments</returns>
        protected override object[] DoExecute(params object[] arguments)
        {
            object[] result = null;
            // This is called explicitly so that the attribute is resolved before the update uses
            // it.
            this.BeforeExecute();

            if (arguments != null && arguments.Length > 0)
            {
                // The first argument must be a boxed SecurityState, or the cast throws
                // InvalidCastException.
                bool isUpdated = this.UpdateChannelPolicyFromLoginCredentialInfo((ArchitectureLayer.SecureCommunication.LoginCredentialInfo.SecurityState)arguments[0]);
                result = new object[]{
                     isUpdated,
                };
            }
            // This is null when no arguments are given, and otherwise a single-element array
            // holding the update outcome.
            return result;
        }

        /// <summary>
        /// Update the CAL access management attribute
        /// </summary>
        /// <param name="securityState">The security state</param>
        /// <returns>true if the attribute is updated, false otherwise</returns>
        private bool UpdateChannelPolicyFromLoginCredentialInfo(ArchitectureLayer.SecureCommunication.LoginCredentialInfo.SecurityState securityState)
        {
            bool result = false;
            if (_accessManagementCalAttribute != null)
            {
               // The attribute stores the enum's integer value rather than the enum itself.
               result = _accessManagementCalAttribute.ChangeFrom(this, (int)securityState);
            }
            return result;
        }
    }
}
