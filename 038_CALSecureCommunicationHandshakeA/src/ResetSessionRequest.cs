/*
 * Asks the security manager to reset its session data and returns the outcome as a nullable bool
 * in a one-element array. The stored callback is checked but not passed on, since ResetSessionData
 * takes no arguments.
 */
using ArchitectureLayer.Architecture;
using RENLAVO.ProtMgr.Communication;
using ZallanexSecurity;

namespace CALSecureCommunication.Handshake_Access
{
    public class ResetSessionRequest : Request
    {
        #region Constants

        /// <summary>
        /// This string, not the class name, is what the base constructor receives as the request
        /// id.
        /// </summary>
        private const string RequestId = "ResetSessionData";
        #endregion

        #region Fields
        private ModbusSecurityManager.SendRequestCallback _sendCommunicationCallback;
        private readonly ModbusSecurityManager _modbusSecurityManager;

        #endregion

        #region Properties



        #endregion

        #region Constructors

        public ResetSessionRequest(IKernel kernel, Protocol ownerProtocol, ModbusSecurityManager.SendRequestCallback communicationCallback, ModbusSecurityManager securityManager)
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
            // Only true or null can come back. Null covers both a missing callback and a non-OK
            // status; false is never produced.
            bool? sessionReset = null;

            // The reset itself does not use the callback, but without one the reset is skipped.
            if (_sendCommunicationCallback != null)
            {
                ModbusSecurityManager.E_SECURITY_CODE exceptionCode = _modbusSecurityManager.ResetSessionData();

                if (exceptionCode == ModbusSecurityManager.E_SECURITY_CODE.E_SECURITY_STATUS_OK)
                {
                    sessionReset = true;
                }
            }

            return new object[] { sessionReset };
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
