/*
 * Reads the password policy of a channel from the security manager and packs it into a
 * CredentialRules object. Execute takes an optional channel id and passes it with the stored
 * callback to GetSecurityUserPolicy, which returns eight values through out parameters. Only an OK
 * status produces a result; otherwise the one-element array holds null.
 */
using ArchitectureLayer.Architecture;
using RENLAVO.ProtMgr.Communication;
using ZallanexSecurity;
using Tools.CyberSecurity;

namespace CALSecureCommunication.Handshake_Access
{
    public class GetSecurityUserPolicyRequest : Request
    {
        #region Constants

        private const string RequestId = "GetSecurityUserPolicy";

        #endregion

        #region Fields
        private readonly ModbusSecurityManager.SendRequestCallback _sendCommunicationCallback;
        private readonly ModbusSecurityManager _modbusSecurityManager;

        #endregion

        #region Properties



        #endregion

        #region Constructors

        public GetSecurityUserPolicyRequest(IKernel kernel, Protocol ownerProtocol, ModbusSecurityManager.SendRequestCallback communicationCallback, ModbusSecurityManager securityManager)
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
            // Null when the callback is missing or the manager reports anything but OK, so callers
            // must check for null before reading the rules.
            CredentialRules credentialRules = null;
            if (_sendCommunicationCallback != null)
            {
                // uint.MaxValue is used when no argument is given. A first argument that is not a
                // boxed uint makes the cast throw InvalidCastException.
                uint channelId = uint.MaxValue;
                if (arguments != null && arguments.Length > 0)
                {
                    channelId = (uint)arguments[0];
                }

                byte policyMode;
                byte passwordHistory;
                byte specialCaracter;
                byte numericCaracter;
                byte alphaCaracter;
                byte minimumLength;
                bool resetRequired;
                bool verityDefaultPasswordUsed;

                // The out values are used only after an OK status; on any other status they are
                // ignored.
                ModbusSecurityManager.E_SECURITY_CODE exceptionCode = _modbusSecurityManager.GetSecurityUserPolicy(
                    _sendCommunicationCallback,
                    channelId,
                    out policyMode,
                    out passwordHistory,
                    out specialCaracter,
                    out numericCaracter,
                    out alphaCaracter,
                    out minimumLength,
                    out resetRequired,
                    out verityDefaultPasswordUsed);

                if (exceptionCode == ModbusSecurityManager.E_SECURITY_CODE.E_SECURITY_STATUS_OK)
                {
                    // Each byte is copied as it is. policyMode is cast straight to PolicyMode with
                    // no range check, so an unknown byte becomes an unnamed enum value. Only the
                    // password fields and the two flags are set here; any other members of
                    // CredentialRules are left untouched.
                    credentialRules = new CredentialRules
                    {
                        AlphaCharacters = alphaCaracter,
                        MinimumLength = minimumLength,
                        NumericCharacters = numericCaracter,
                        PasswordHistory = passwordHistory,
                        PolicyMode = (PolicyMode)policyMode,
                        SpecialCharacter = specialCaracter,
                        PasswordResetRequested = resetRequired,
                        DefaultPasswordUsed = verityDefaultPasswordUsed
                    };
                }
            }

            return new object[] { credentialRules };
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
