/*
 * Logs a user in through the security manager and returns a success flag together with the status
 * code. Execute expects exactly two arguments, the user name and the password as a SecureString.
 * It forwards them with the stored callback to PasswordLogin and builds no frame of its own.
 */
using System.Security;
using ArchitectureLayer.Architecture;
using RENLAVO.ProtMgr.Communication;
using ZallanexSecurity;

namespace CALSecureCommunication.Handshake_Access
{
    public class PasswordLoginRequest : Request
    {
        #region Constants

        private const string RequestId = "PasswordLogin";

        #endregion

        #region Fields
        private readonly ModbusSecurityManager.SendRequestCallback _sendCommunicationCallback;
        private readonly ModbusSecurityManager _modbusSecurityManager;

        #endregion

        #region Properties



        #endregion

        #region Constructors

        public PasswordLoginRequest(IKernel kernel, Protocol ownerProtocol, ModbusSecurityManager.SendRequestCallback communicationCallback, ModbusSecurityManager securityManager)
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
            // Starts at unknown error, so a missing callback or a wrong argument count yields
            // false with a non-OK code.
            ModbusSecurityManager.E_SECURITY_CODE exceptionCode = ModbusSecurityManager.E_SECURITY_CODE.E_SECURITY_UNKNOWN_ERROR;

            // The as casts turn a mistyped user name or password into null, which is still sent to
            // the manager.
            if (_sendCommunicationCallback != null && arguments != null && arguments.Length == 2)
            {
                string userName = arguments[0] as string;
                SecureString password = arguments[1] as SecureString;

                exceptionCode = _modbusSecurityManager.PasswordLogin(
                    _sendCommunicationCallback,
                    userName,
                    password);

                if (exceptionCode == ModbusSecurityManager.E_SECURITY_CODE.E_SECURITY_STATUS_OK)
                {
                    userLoggedIn = true;
                }
            }

            // Two elements: index 0 is the login flag and index 1 is the status code.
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
