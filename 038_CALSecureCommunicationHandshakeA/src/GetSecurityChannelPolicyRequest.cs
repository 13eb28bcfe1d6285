/*
 * Makes sure a shared login-credential collection exists in the kernel, then asks the security
 * manager whether the given channel needs a login. The answer is reported as a
 * LoginCredentialInfo.SecurityState. The collection is kept under the key "CALLoginCredentials" in
 * the kernel's element provider: the first caller registers it and later callers get the same
 * instance. Execute returns a one-element array holding the state.
 */
using ArchitectureLayer.Architecture;
using RENLAVO.ProtMgr.Communication;
using ZallanexSecurity;
using Tools.CyberSecurity;
using ArchitectureLayer.SecureCommunication;

namespace CALSecureCommunication.Handshake_Access
{
    public class GetSecurityChannelPolicyRequest : Request
    {
        #region Constants

        private const string RequestId = "GetSecurityChannelPolicy";

        #endregion

        #region Fields
        private ModbusSecurityManager.SendRequestCallback _sendCommunicationCallback;
        private readonly ModbusSecurityManager _modbusSecurityManager;

        #endregion

        #region Properties



        #endregion

        #region Constructors

        public GetSecurityChannelPolicyRequest(IKernel kernel, Protocol ownerProtocol, ModbusSecurityManager.SendRequestCallback communicationCallback, ModbusSecurityManager securityManager)
            : base(RequestId, ownerProtocol, kernel)
        {
            _sendCommunicationCallback = communicationCallback;
            _modbusSecurityManager = securityManager;
        }
        #endregion

        #region Methods

        /// <summary>
        /// Executes this instance.
        /// </summary>
        /// <returns></returns>
        public override object[] Execute(params object[] arguments)
        {
            // NotHandled is returned when the callback is missing or the manager's status is not
            // OK; only an OK reply changes it.
            LoginCredentialInfo.SecurityState logincredStateOnCurrentSlot = LoginCredentialInfo.SecurityState.NotHandled;
            LoginCredentialInfoCollection credentialInfoCollection = null;
            #region LoginCredential on Current Slot
            // The registration runs before the callback check, so the shared collection is created
            // even when no query is sent.
            if (!kernel.ElementsProvider.ContainsElement("CALLoginCredentials"))
            {
                credentialInfoCollection = new LoginCredentialInfoCollection();
                kernel.ElementsProvider.RegisterElement("CALLoginCredentials",
                    credentialInfoCollection);
            }
            else
            {
                credentialInfoCollection = kernel.ElementsProvider.GetElement<LoginCredentialInfoCollection>(
                    "CALLoginCredentials");
            }
            credentialInfoCollection.GetLoginCredentialInfo(SlotId.SlotCoupler);
            #endregion

            if (_sendCommunicationCallback != null)
            {
                // Defaults to uint.MaxValue when no argument is passed. Otherwise the first
                // argument must be a boxed uint, or the unboxing cast throws.
                uint channelId = uint.MaxValue;
                if (arguments != null && arguments.Length > 0)
                {
                    channelId = (uint)arguments[0];
                }

                bool isLoginNeeded;
                ModbusSecurityManager.E_SECURITY_CODE exceptionCode = _modbusSecurityManager.GetSecurityChannelPolicy(_sendCommunicationCallback, channelId, out isLoginNeeded);

                if (exceptionCode == ModbusSecurityManager.E_SECURITY_CODE.E_SECURITY_STATUS_OK)
                {
                    // Example: an OK reply with isLoginNeeded true gives LoginRequired; with false
                    // it gives NotNeeded.
                    logincredStateOnCurrentSlot = isLoginNeeded ? LoginCredentialInfo.SecurityState.LoginRequired : LoginCredentialInfo.SecurityState.NotNeeded;
                }
            }

            return new object[] { logincredStateOnCurrentSlot };
        }

        /// <summary>
        /// Encodes in native format.
        /// </summary>
        /// <param name="arguments">The arguments.</param>
        /// <returns></returns>
        public override byte[] EncodeInNativeFormat(params object[] arguments)
        {
            return null;
        }

        #region Communication Interface

        /// <summary>
        /// Decodes from native format.
        /// </summary>
        /// <param name="response">The response.</param>
        /// <returns></returns>
        public override object[] DecodeFromNativeFormat(byte[] response)
        {
            return null;
        }

        #endregion

        #endregion
    }
}
