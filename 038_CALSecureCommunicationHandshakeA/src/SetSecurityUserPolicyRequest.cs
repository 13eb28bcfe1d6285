/*
 * Writes password and PIN rules for a channel through the security manager and returns whether
 * they were accepted. Execute takes a CredentialRules object and an optional channel id. It
 * flattens the rules into single bytes and passes them with the stored callback to
 * SetSecurityUserPolicy in a fixed order. The result is a one-element array holding a bool.
 */
using ArchitectureLayer.Architecture;
using RENLAVO.ProtMgr.Communication;
using ZallanexSecurity;
using Tools.CyberSecurity;

namespace CALSecureCommunication.Handshake_Access
{
    public class SetSecurityUserPolicyRequest : Request
    {
        #region Constants

        private const string RequestId = "SetSecurityUserPolicy";

        #endregion

        #region Fields
        private readonly ModbusSecurityManager.SendRequestCallback _sendCommunicationCallback;
        private readonly ModbusSecurityManager _modbusSecurityManager;

        #endregion

        #region Properties



        #endregion

        #region Constructors

        public SetSecurityUserPolicyRequest(IKernel kernel, Protocol ownerProtocol, ModbusSecurityManager.SendRequestCallback communicationCallback, ModbusSecurityManager securityManager)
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
            // True only for an OK status. A missing callback, a missing first argument, a first
            // argument that is not CredentialRules, or any other status leaves it false.
            bool changePasswordSuccessful = false;
            if (_sendCommunicationCallback != null)
            {
                uint channelId = uint.MaxValue;

                if (arguments != null && arguments.Length >= 1 && arguments[0] != null)
                {
                    // The as cast lets a wrong type fall through to false without throwing, unlike
                    // the channel id cast below.
                    CredentialRules credentialRules = arguments[0] as CredentialRules;

                    if (credentialRules != null)
                    {
                        // Password + Pin Rules
                        byte passwordPolicyMode = (byte)credentialRules.PolicyMode;
                        // Each rule is narrowed to one byte. The enum-typed members are cast, so
                        // their numeric values are what reach the manager.
                        byte passwordHistory = credentialRules.PasswordHistory;
                        byte passwordSpecialCharacter = credentialRules.SpecialCharacter;
                        byte passwordNumericCharacter = credentialRules.NumericCharacters;
                        byte passwordAlphaCharacter = credentialRules.AlphaCharacters;
                        byte passwordMinimumLength = credentialRules.MinimumLength;
                        // The PIN settings and ApplyPolicy are read from the same object and sent
                        // in the same call as the password rules.
                        byte pinPolicyMode = (byte)credentialRules.PinPolicyMode;
                        byte minimumPinNumericCharacter = credentialRules.PinMinimumNumericCharacter;
                        byte applyPolicy = (byte)credentialRules.ApplyPolicy;
                        byte pinActivated = credentialRules.PinActivated;

                        // Read only after the rules are validated. A non-null value that is not a
                        // boxed uint throws InvalidCastException; a missing or null value leaves
                        // uint.MaxValue.
                        if (arguments.Length > 1 && arguments[1] != null)
                        {
                            channelId = (uint) arguments[1];
                        }

                        // Argument order matters: the channel, then the apply flag, the six
                        // password values, the PIN mode, the PIN minimum digits and finally the
                        // PIN activation byte.
                        ModbusSecurityManager.E_SECURITY_CODE exceptionCode =
                            _modbusSecurityManager.SetSecurityUserPolicy(_sendCommunicationCallback, channelId,
                                                                         applyPolicy,
                                                                         passwordPolicyMode, passwordHistory,
                                                                         passwordSpecialCharacter,
                                                                         passwordNumericCharacter,
                                                                         passwordAlphaCharacter, passwordMinimumLength,
                                                                         pinPolicyMode, minimumPinNumericCharacter,
                                                                         pinActivated);

                        if (exceptionCode == ModbusSecurityManager.E_SECURITY_CODE.E_SECURITY_STATUS_OK)
                        {
                            changePasswordSuccessful = true;
                        }
                    }
                }
            }
            return new object[] { changePasswordSuccessful };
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
