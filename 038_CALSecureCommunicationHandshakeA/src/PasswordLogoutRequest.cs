/*
 * Logs a user out through the security manager and reports only whether it succeeded. Execute
 * expects one argument, the user name, and passes it with the stored callback to PasswordLogout.
 */
using ArchitectureLayer.Architecture;
using RENLAVO.ProtMgr.Communication;
using ZallanexSecurity;

namespace CALSecureCommunication.Handshake_Access
{
    public class PasswordLogoutRequest : Request
    {
        #region Constants

        private const string RequestId = "PasswordLogout";

        #endregion

        #region Fields
        private readonly ModbusSecurityManager.SendRequestCallback _sendCommunicationCallback;
        private readonly ModbusSecurityManager _modbusSecurityManager;

        #endregion

        #region Properties



        #endregion

        #region Constructors

        public PasswordLogoutRequest(IKernel kernel, Protocol ownerProtocol, ModbusSecurityManager.SendRequestCallback communicationCallback, ModbusSecurityManager securityManager)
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
            // Stays false for a missing callback, any argument count other than one, or a non-OK
            // status. No status code is returned, so the caller cannot tell these cases apart.
            bool userLoggedOut = false;

            if (_sendCommunicationCallback != null && arguments != null && arguments.Length == 1)
            {
                // A non-string argument becomes null through the as cast and is still passed to
                // the manager.
                string userName = arguments[0] as string;
                ModbusSecurityManager.E_SECURITY_CODE exceptionCode = _modbusSecurityManager.PasswordLogout(_sendCommunicationCallback, userName);

                if (exceptionCode == ModbusSecurityManager.E_SECURITY_CODE.E_SECURITY_STATUS_OK)
                {
                    userLoggedOut = true;
                }
            }

            return new object[] { userLoggedOut };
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
