/*
 * Changes a user's password through the security manager and returns both a success flag and the
 * raw status code. Execute expects exactly three arguments: the user name, then the old and new
 * passwords as SecureString. It forwards them with the stored callback to PasswordLoginChange. The
 * encode and decode overrides return null.
 */
using System.Security;
using ArchitectureLayer.Architecture;
using RENLAVO.ProtMgr.Communication;
using ZallanexSecurity;

namespace CALSecureCommunication.Handshake_Access
{
    public class PasswordLoginChangeRequest : Request
    {
        #region Constants

        private const string RequestId = "PasswordLoginChange";

        #endregion

        #region Fields
        private readonly ModbusSecurityManager.SendRequestCallback _sendCommunicationCallback;
        private readonly ModbusSecurityManager _modbusSecurityManager;

        #endregion

        #region Properties



        #endregion

        #region Constructors

        public PasswordLoginChangeRequest(IKernel kernel, Protocol ownerProtocol, ModbusSecurityManager.SendRequestCallback communicationCallback, ModbusSecurityManager securityManager)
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
            bool userLoggedIn = false;
            // Starts at OK and is returned unchanged when the guard below fails, so in that case
            // the array holds false together with OK.
            ModbusSecurityManager.E_SECURITY_CODE exceptionCode = ModbusSecurityManager.E_SECURITY_CODE.E_SECURITY_STATUS_OK;

            // Any argument count other than three skips the call. The as casts give null for
            // values of the wrong type, and those nulls are passed to the manager unchanged.
            if (_sendCommunicationCallback != null && arguments != null && arguments.Length == 3)
            {
                string userName = arguments[0] as string;
                SecureString oldPassword = arguments[1] as SecureString;
                SecureString newPassword = arguments[2] as SecureString;

                exceptionCode = _modbusSecurityManager.PasswordLoginChange(
                    _sendCommunicationCallback,
                    userName,
                    oldPassword,
                    newPassword);

                // userLoggedIn is true only for an OK status. The code is returned as well, so
                // callers can see why a change failed.
                if (exceptionCode == ModbusSecurityManager.E_SECURITY_CODE.E_SECURITY_STATUS_OK)
                {
                    userLoggedIn = true;
                }
            }

            return new object[] { userLoggedIn, exceptionCode };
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
