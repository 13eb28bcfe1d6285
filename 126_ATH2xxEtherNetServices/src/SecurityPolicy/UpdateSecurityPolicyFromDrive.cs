using ArchitectureLayer.Architecture;
using ArchitectureLayer.Architecture.Attributes;
using ArchitectureLayer.SecureCommunication;
using ArchitectureLayer.Services;
using RENLAVO.SysDev.Architecture;
using ParametersManager.Valorizations.Attributes;

namespace ATH2xxEtherNetServices.SecurityPolicy
{
    /// <summary>
    /// A synchronous service that executes the UpdateSecurityPolicyFromDrive logic.
    /// </summary>
    [DefaultServiceAttribute(true)]
    public class UpdateSecurityPolicyFromDrive : SynchronousService
    {
        /// <summary>
        /// The service Id
        /// </summary>
        private const string serviceId = "UpdateSecurityPolicyFromDrive";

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
        /// Initialize the instance of the UpdateSecurityPolicyFromDrive
        /// </summary>
        /// <param name="serviceOwner"></param>
        public UpdateSecurityPolicyFromDrive(IDeviceBrick serviceOwner) : base(serviceId, serviceOwner)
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
            // The attribute is resolved again on each run; if the model is missing, the field
            // keeps any attribute found on an earlier run.
            var deviceParamModel = deviceBrick?.ParametersManager.GetModel(DeviceParametersModel);
            if(deviceParamModel != null)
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
            // BeforeExecute is called here so the attribute is resolved before use; its return
            // value is not checked.
            this.BeforeExecute();
            if (this.deviceBrick != null && this.securityPolicyAttribute != null)
            {
                // The policy is read from the drive, then copied both to the SecureChannelPolicy
                // parameter and to the shared login credentials.
                var securityPolicy = this.GetSecureChannelPolicyInfo();
                // The parameter stores the enum's numeric value.
                this.securityPolicyAttribute.ChangeFrom(this, (int)securityPolicy);
                this.UpdateInLoginCredialInfo(securityPolicy);
            }

            // This service always returns null.
            return null;
        }

        /// <summary>
        /// Update the security policy in LoginCredentailInfo
        /// </summary>
        /// <param name="securityEnableStatus">security policy</param>
        private void UpdateInLoginCredialInfo(LoginCredentialInfo.SecurityState securityEnableStatus)
        {
            if (this.kernel is not null)
            {
                ArchitectureLayer.SecureCommunication.LoginCredentialInfoCollection? loginCredCollection = null;
                // The collection is created on first use under "CALLoginCredentials";
                // UpdateSecurityPolicyInDrive uses the same key, so both services update the same
                // Drive entry.
                if (!this.kernel.ElementsProvider.ContainsElement("CALLoginCredentials"))
                {
                    loginCredCollection = new ArchitectureLayer.SecureCommunication.LoginCredentialInfoCollection();
                    this.kernel.ElementsProvider.RegisterElement("CALLoginCredentials", loginCredCollection);
                }
                else
                {
                    loginCredCollection = this.kernel.ElementsProvider.GetElement<ArchitectureLayer.SecureCommunication.LoginCredentialInfoCollection>("CALLoginCredentials");
                }
                loginCredCollection.GetLoginCredentialInfo(SlotId.Drive).SecurityEnabled = securityEnableStatus;
            }
        }

        /// <summary>
        /// Get the secure channel policy or security policy value 
        /// </summary>
        /// <returns>the security policy information</returns>
        private LoginCredentialInfo.SecurityState GetSecureChannelPolicyInfo()
        {
            // The result is Default when the secure-connect service is not registered or returns
            // nothing, and Unsupported when the first result is null or not a SecurityState.
            var securityPolicy = LoginCredentialInfo.SecurityState.Default;
            if (this.deviceBrick != null)
            {
                if (this.kernel?.ServicesManager is not null && this.kernel.ServicesManager.SynchronousServiceRegistered("SecureConnectManagerService"))
                {
                    var result = this.kernel.ServicesManager.ExecuteInternalService("SecureConnectManagerService", new object[] { "GetSecureChannelPolicy", ArchitectureLayer.SecureCommunication.SlotId.Drive });

                    if ((result != null) && (result.Length > 0))
                    {
                        securityPolicy = result[0] as LoginCredentialInfo.SecurityState? ?? LoginCredentialInfo.SecurityState.Unsupported;
                    }
                }
            }
            return securityPolicy;
        }
    }
}
