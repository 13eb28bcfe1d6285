using RENLAVO.SysDev.Architecture;
using ArchitectureLayer.Services;
using System;
using ParametersManager.Valorizations.Attributes;
using ArchitectureLayer.SecureCommunication;
using System.Security;

namespace ATH2xxSystemServices.CALSecurityPolicyUpdate
{
    /// <summary>
    /// Updates the state attribute telling whether the option board supports CAL.
    /// </summary>
    public class UpdateIsCalSupportedOptionBoard : SynchronousService
    {
        /// <summary>
        /// The service ID
        /// </summary>
        private const string ServiceId = "UpdateIsCALOptionBoardStateService";

        /// <summary>
        /// The system device
        /// </summary>
        private RENLAVO.SysDev.Architecture.SystemDeviceBrick systemDevice = null;

        /// <summary>
        /// The "is CAL supported by option board" attribute
        /// </summary>
        private IAttribute _isCalSupportedObAttribute;
        private const string IsCalSupportedObStateAttribPath = "MDL#Environment|CFG#AdditionnalStates|CFG#ProtectionStates|ATB#IsCALSupportedOB";

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="serviceOwner">The service owner</param>
        public UpdateIsCalSupportedOptionBoard(IDeviceBrick serviceOwner)
            : base(ServiceId, serviceOwner)
        {
            // When the owner is not a SystemDeviceBrick, systemDevice stays null, the attribute
            // lookup yields null and every update returns false.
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
            // The attribute is looked up again on each execution, and the null-conditional chain
            // gives null when the device or its manager is missing.
            _isCalSupportedObAttribute = this.systemDevice?.ExtraDataParametersManager?.GetAttribute(IsCalSupportedObStateAttribPath);
            return base.BeforeExecute();
        }

        /// <summary>
        /// Execute the service
        /// Overriden interface (IExecutable)
        /// </summary>
        /// <param name="arguments">The new state as first argument</param>
        /// <returns>[isUpdated], or null without arguments</returns>
        protected override object[] DoExecute(params object[] arguments)
        {
            object[] result = null;
            // This is called explicitly so that the attribute is resolved before the update uses
            // it.
            this.BeforeExecute();

            if (arguments != null && arguments.Length > 0)
            {
                // The first argument must be a boxed bool, or the cast throws
                // InvalidCastException.
                bool isUpdated = this.UpdateChannelPolicyFromLoginCredentialInfo((bool)arguments[0]);
                result = new object[]{
                    isUpdated,
                };
            }
            // This is null when no arguments are given, and otherwise a single-element array
            // holding the update outcome.
            return result;
        }

        /// <summary>
        /// Update the "is CAL supported by option board" attribute
        /// </summary>
        /// <param name="isCalSupportedOb">The new state</param>
        /// <returns>true if the attribute is updated, false otherwise</returns>
        private bool UpdateChannelPolicyFromLoginCredentialInfo(bool isCalSupportedOb)
        {
            bool result = false;
            if (_isCalSupportedObAttribute != null)
            {
                // This service is passed as the source of the change. The result is false when the
                // attribute was not found.
                result = _isCalSupportedObAttribute.ChangeFrom(this, isCalSupportedOb);
            }
            return result;
        }
    }
}
