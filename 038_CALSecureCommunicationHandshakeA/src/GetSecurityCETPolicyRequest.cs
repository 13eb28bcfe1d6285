/*
 * Asks the security manager for the CET connection policy of one channel and maps the returned
 * status to a SecurityCETPolicyResult. Execute reads an optional channel id from its arguments and
 * passes it with the stored callback to GetSecurityCETPolicy. It returns a one-element array
 * holding the result. No encoding or decoding is done here, so those overrides return null.
 */
using ArchitectureLayer.Architecture;
using RENLAVO.ProtMgr.Communication;
using ZallanexSecurity;
using Tools.CyberSecurity;

namespace CALSecureCommunication.Handshake_Access
{
    public class GetSecurityCETPolicyRequest : Request
    {
        #region Constants

        private const string RequestId = "GetSecurityCETPolicy";

        #endregion

        #region Fields
        private ModbusSecurityManager.SendRequestCallback _sendCommunicationCallback;
        private readonly ModbusSecurityManager _modbusSecurityManager;

        #endregion

        #region Properties



        #endregion

        #region Constructors

        public GetSecurityCETPolicyRequest(IKernel kernel, Protocol ownerProtocol, ModbusSecurityManager.SendRequestCallback communicationCallback, ModbusSecurityManager securityManager)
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
            // Stays null when the callback is missing or when the manager returns a status other
            // than OK or CET-not-connected, so null means the policy is unknown.
            SecurityCETPolicyResult result = null;
            if (_sendCommunicationCallback != null)
            {
                // uint.MaxValue is sent when no channel id is given. The cast below unboxes, so
                // the first argument must be a boxed uint; a boxed int throws
                // InvalidCastException.
                uint channelId = uint.MaxValue;
                if (arguments != null && arguments.Length > 0)
                {
                    channelId = (uint)arguments[0];
                }

                bool loginRequired;
                ModbusSecurityManager.E_SECURITY_CODE exceptionCode = _modbusSecurityManager.GetSecurityCETPolicy(_sendCommunicationCallback, channelId, out loginRequired);

                // OK means the connection is allowed, and LoginRequired follows the manager's
                // answer.
                if (exceptionCode == ModbusSecurityManager.E_SECURITY_CODE.E_SECURITY_STATUS_OK)
                {
                    result = new SecurityCETPolicyResult
                    {
                        ConnectionAllowed = true,
                        LoginRequired = loginRequired
                    };
                }
                else if (exceptionCode == ModbusSecurityManager.E_SECURITY_CODE.E_CODE_ERROR_CET_NOT_CONNECTED)
                {
                    // A CET-not-connected status still yields a result rather than null: it
                    // forbids the connection and asks for no login.
                    result = new SecurityCETPolicyResult
                    {
                        ConnectionAllowed = false,
                        LoginRequired = false
                    };
                }
            }
            return new object[] { result };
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
