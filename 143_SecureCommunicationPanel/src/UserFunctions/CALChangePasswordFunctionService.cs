using ArchitectureLayer.Architecture;
using ArchitectureLayer.SecureCommunication;
using RENLAVO.SysDev.Architecture;
using RENLAVO.SysDev.Device;
using System.Linq;
using Tools.CyberSecurity;

namespace SecureCommunicationPanel.UserFunctions
{
    /// <summary>
    /// CALChangePasswordFunctionService
    /// gets the security policy from the secure connect manager service, applies it to the
    /// login credential rules and then calls the password change service
    /// </summary>
    public class CALChangePasswordFunctionService : FunctionService
    {
        private const string ServiceId = "CALChangePasswordFunctionService";
        private const string FunctionalModelId = "CALChangePasswordFunctionService";
        private readonly IDeviceBrick _systemDevice = null;

        public CALChangePasswordFunctionService(IArchitectureElement serviceOwner) : base(ServiceId,
            FunctionalModelId, serviceOwner)
        {            
            //Get system device model by passing device brick as service owner
            var deviceBrickModel = serviceOwner as IDeviceBrick;
            // If the service owner is not an IDeviceBrick, this stays null and ExecuteFunction
            // always returns false.
            _systemDevice = GetRootDevice(deviceBrickModel);
        }

        /// <summary>
        /// Iterates over the parent devices until the root level is found
        /// </summary>
        /// <param name="deviceBrick"></param>
        /// <returns></returns>
        private IDeviceBrick GetRootDevice(IDeviceBrick deviceBrick)
        {
            IDeviceBrick rootDevice = deviceBrick;
            // Stops at a device with no parent or one that is its own parent, so a
            // self-referencing root does not loop forever.
            while (rootDevice?.ParentDevice != null && rootDevice?.ParentDevice != rootDevice)
            {
                rootDevice = rootDevice?.ParentDevice;
            }
            return rootDevice;
        }
        /// <summary>
        /// gets the secure user policy from the SecureConnectManagerService
        /// and calls the password change service
        /// </summary>
        protected override bool ExecuteFunction()
        {
            // Any missing service, empty output, wrong rules type or missing credential entry
            // leaves this false.
            bool result = false;
            //check that the secure connect manager service exists
            if (_systemDevice != null && _systemDevice.SynchronousServiceExists("SecureConnectManagerService"))
            {
                var serviceOutputs = _systemDevice.ExecuteSynchronousDeviceService("SecureConnectManagerService", new object[] { "GetSecureUserPolicy" });

                if (null != serviceOutputs && serviceOutputs.Length != 0)
                {
                    // A first output that is not CredentialRules leaves the credentials unchanged.
                    var rules = serviceOutputs[0] as CredentialRules;
                    if (rules != null)
                    {
                        var slotId = SlotId.AssetSlot;
                        var loginCredential = kernel.ElementsProvider.GetElement<LoginCredentialInfoCollection>("CALLoginCredentials");
                        // Only the AssetSlot entry receives the policy; other slots keep their
                        // rules.
                        LoginCredentialInfo loginInfo = loginCredential?.GetLoginCredentialInfo(slotId);

                        // The new rules stay on this entry even when the password change service
                        // is missing or returns nothing.
                        if (null != loginInfo)
                        {
                            //update the validation rules with the secure user policy
                            loginInfo.LoginCredentialRules = rules;

                            //call the password change service
                            if (_systemDevice.SynchronousServiceExists("CALPasswordChangeService"))
                            {
                                var serviceOutputResult = _systemDevice.ExecuteSynchronousDeviceService("CALPasswordChangeService", new object[] { true });
                                if (null != serviceOutputResult && serviceOutputResult.Length != 0)
                                {
                                    // Unboxing throws if the first output is null or not a bool.
                                    result = (bool)serviceOutputResult[0];
                                }
                            }
                        }
                    }
                }
            }
            return result;
        }
    }
}
