/*
 * Asks the security manager to record a goodbye using the stored callback and reports success as a
 * single bool. Execute ignores its arguments. The encode and decode overrides return null.
 */
using ArchitectureLayer.Architecture;
using RENLAVO.ProtMgr.Communication;
using ZallanexSecurity;

namespace CALSecureCommunication.Handshake_Access
{
    public class RecordGoodbyeRequest : Request
    {
        #region Constants

        private const string RequestId = "RecordGoodbye";

        #endregion

        #region Fields
        private readonly ModbusSecurityManager.SendRequestCallback _sendCommunicationCallback;
        private readonly ModbusSecurityManager _modbusSecurityManager;

        #endregion

        #region Properties



        #endregion

        #region Constructors

        public RecordGoodbyeRequest(IKernel kernel, Protocol ownerProtocol, ModbusSecurityManager.SendRequestCallback communicationCallback, ModbusSecurityManager securityManager)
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
            // False when no callback was supplied and also when RecordGoodbye returns any status
            // other than OK.
            bool goodByeSuccessful = false;
            if (_sendCommunicationCallback != null)
            {
                ModbusSecurityManager.E_SECURITY_CODE exceptionCode = _modbusSecurityManager.RecordGoodbye(_sendCommunicationCallback);

                if (exceptionCode == ModbusSecurityManager.E_SECURITY_CODE.E_SECURITY_STATUS_OK)
                {
                    goodByeSuccessful = true;
                }
            }
            return new object[] { goodByeSuccessful };
        }

        /// <summary>
        /// Encodes in native format.
        /// </summary>
        /// <param name="arguments">The arguments.</param>
        /// <returns></returns>
        public override byte[] EncodeInNativeFormat(params object[] arguments)
        {
            // Returns null because the exchange is done by the security manager through the
            // callback, not by this request's own encoding.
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
