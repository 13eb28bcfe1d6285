/*
 * Turns security on or off for a channel through the security manager and returns whether the
 * manager accepted the change. Execute reads a required flag and an optional channel id from its
 * arguments. It forwards them with the stored callback to SetSecurityChannelPolicy.
 */
using ArchitectureLayer.Architecture;
using RENLAVO.ProtMgr.Communication;
using ZallanexSecurity;

namespace CALSecureCommunication.Handshake_Access
{
    public class SetSecurityChannelPolicyRequest : Request
    {
        #region Constants

        private const string RequestId = "SetSecurityChannelPolicy";

        #endregion

        #region Fields
        private readonly ModbusSecurityManager.SendRequestCallback _sendCommunicationCallback;
        private readonly ModbusSecurityManager _modbusSecurityManager;

        #endregion

        #region Properties



        #endregion

        #region Constructors

        public SetSecurityChannelPolicyRequest(IKernel kernel, Protocol ownerProtocol, ModbusSecurityManager.SendRequestCallback communicationCallback, ModbusSecurityManager securityManager)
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
            // True only when SetSecurityChannelPolicy returns OK. A missing callback, a missing or
            // null first argument, or any other status leaves it false.
            bool goodPasswordAttempt = false;
            if (_sendCommunicationCallback != null)
            {
                uint channelId = uint.MaxValue;

                // The first argument must be a non-null boxed bool. A value of another type makes
                // the unboxing cast throw InvalidCastException instead of returning false.
                if (arguments != null && arguments.Length >= 1 && arguments[0] != null)
                {
                    bool securityActivated = (bool) arguments[0];

                    // The channel id is optional and may be null; in either case uint.MaxValue is
                    // sent. Example: arguments {true} send channel uint.MaxValue, while {true, 3u}
                    // send channel 3.
                    if (arguments.Length > 1 && arguments[1] != null)
                    {
                        channelId = (uint) arguments[1];
                    }

                    ModbusSecurityManager.E_SECURITY_CODE exceptionCode =
                        _modbusSecurityManager.SetSecurityChannelPolicy(_sendCommunicationCallback, channelId,
                                                                        securityActivated);

                    if (exceptionCode == ModbusSecurityManager.E_SECURITY_CODE.E_SECURITY_STATUS_OK)
                    {
                        goodPasswordAttempt = true;
                    }
                }
            }
            return new object[] { goodPasswordAttempt };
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
