using ArchitectureLayer.Architecture;
using ArchitectureLayer.Architecture.Attributes;
using ArchitectureLayer.SecureCommunication;
using ArchitectureLayer.Services;
using RENLAVO.SysDev.Architecture;
using ParametersManager.Valorizations.Attributes;

namespace ATH2xxEtherNetServices.SecurityPolicy
{
    /// <summary>
    /// A synchronous service that executes the UpdateSecurityPolicyInDrive logic.
    /// </summary>
    [DefaultServiceAttribute(true)]
    public class UpdateSecurityPolicyInDrive : SynchronousService
    {
        /// <summary>
        /// Service identifier.
        /// </summary>
        private const string serviceId = "UpdateSecurityPolicyInDrive";

        /// <summary>
        /// The device brick.
        /// </summary>
        private readonly IDeviceBrick deviceBrick;

        /// <summary>
        /// Device Parameters ParameterModel.
        /// </summary>
        private const string DeviceParametersModel = "DeviceParameters";

        /// <summary>
        /// The Security Policy attribute
        /// </summary>
        private IAttribute? securityPolicyAttribute;

        /// <summary>
        /// Initialize the instance of the UpdateSecurityPolicyInDrive
        /// </summary>
        /// <param name="serviceOwner">Service owner</param>
        public UpdateSecurityPolicyInDrive(IDeviceBrick serviceOwner) : base(serviceId, serviceOwner)
        {
            this.deviceBrick = serviceOwner;
        }


        /// <summary>
        /// Executes before this service.
        /// </summary>
        /// <returns>
        ///   <c>true</c> if [BeforeExecute] is passed; otherwise, <c>false</c>.
        /// </returns>
        public override bool BeforeExecute()
        {
            var deviceParamModel = deviceBrick?.ParametersManager.GetModel(DeviceParametersModel);
            if (deviceParamModel is not null)
            {
                var spParameter = deviceParamModel.GetConfiguration("AccessManagement").GetParameter("SecureChannelPolicy");
                securityPolicyAttribute = spParameter.GetAttribute("Value");
            }
            return base.BeforeExecute();
        }

        /// <summary>
        /// Method that executes the logic for the service.
        /// </summary>
        /// <param name="arguments">Arguments of a method to be executed.</param>
        /// <returns>
        /// An array containing the result of the operation.
        /// </returns>
        protected override object[]? DoExecute(params object[] arguments)
        {
            // The result is null unless SecureConnectManagerService runs, in which case its result
            // is passed on as returned.
            object[]? serviceResult = null;
            this.BeforeExecute();
            if (this.deviceBrick != null && this.securityPolicyAttribute != null)
            {
                int securityPolicy;
                // If the text does not parse, securityPolicy is left at 0, which means the policy
                // is off.
                int.TryParse(this.securityPolicyAttribute.AsObject().ToString(), System.Globalization.NumberStyles.Integer, System.Globalization.CultureInfo.InvariantCulture, out securityPolicy);
                // Only exactly 1 turns the policy on; for example "1" gives true, while "2" or "0"
                // give false.
                var secureChannelPolicy = securityPolicy == 1;
                // If the service is not registered, nothing is sent to the drive, but the login
                // credentials below are still updated.
                if (this.kernel is not null && this.kernel.ServicesManager.SynchronousServiceRegistered("SecureConnectManagerService"))
                {
                    serviceResult = this.kernel.ServicesManager.ExecuteInternalService("SecureConnectManagerService", new object[] { "SetSecureChannelPolicy", secureChannelPolicy, SlotId.Drive });
                }
                // The credentials follow the parameter value; the result from the service is not
                // inspected.
                this.UpdateInLoginCredialInfo(secureChannelPolicy);
            }

            return serviceResult;
        }

        /// <summary>
        /// Update the security policy in LoginCredentailInfo
        /// </summary>
        /// <param name="securityEnableStatus">security policy</param>
        private void UpdateInLoginCredialInfo(bool securityEnableStatus)
        {
            if (this.kernel is not null)
            {
                ArchitectureLayer.SecureCommunication.LoginCredentialInfoCollection? loginCredCollection = null;
                // This is the same shared collection and key used by
                // UpdateSecurityPolicyFromDrive.
                if (!this.kernel.ElementsProvider.ContainsElement("CALLoginCredentials"))
                {
                    loginCredCollection = new ArchitectureLayer.SecureCommunication.LoginCredentialInfoCollection();
                    this.kernel.ElementsProvider.RegisterElement("CALLoginCredentials", loginCredCollection);
                }
                else
                {
                    loginCredCollection = this.kernel.ElementsProvider.GetElement<ArchitectureLayer.SecureCommunication.LoginCredentialInfoCollection>("CALLoginCredentials");
                }

                // Only Enabled or Disabled is ever set here, never Default or Unsupported.
                loginCredCollection.GetLoginCredentialInfo(SlotId.Drive).SecurityEnabled = securityEnableStatus ? LoginCredentialInfo.SecurityState.Enabled : LoginCredentialInfo.SecurityState.Disabled;
            }
        }
    }
}
