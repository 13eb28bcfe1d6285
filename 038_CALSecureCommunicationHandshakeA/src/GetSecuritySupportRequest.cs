/*
 * Asks the security manager whether the device supports security and returns the answer as a
 * nullable bool in a one-element array. The stored callback is passed to GetSecuritySupport, which
 * carries out the exchange, so the encode and decode overrides return null.
 */
using ArchitectureLayer.Architecture;
using RENLAVO.ProtMgr.Communication;
using ZallanexSecurity;
using Tools.CyberSecurity;

namespace CALSecureCommunication.Handshake_Access
{
    public class GetSecuritySupportRequest : Request
    {
        #region Constants

        private const string RequestId = "GetSecuritySupport";

        #endregion

        #region Fields
        private ModbusSecurityManager.SendRequestCallback _sendCommunicationCallback;
        private readonly ModbusSecurityManager _modbusSecurityManager;

        #endregion

        #region Properties



        #endregion

        #region Constructors

        public GetSecuritySupportRequest(IKernel kernel, Protocol ownerProtocol, ModbusSecurityManager.SendRequestCallback communicationCallback, ModbusSecurityManager securityManager)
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
            // Three outcomes are possible. An OK reply gives true or false. A
            // function-not-supported status also gives true. A missing callback or any other
            // status gives null.
            bool? supportSecurity = null;
            if (_sendCommunicationCallback != null)
            {
                bool securitySupported;
                ModbusSecurityManager.E_SECURITY_CODE exceptionCode =_modbusSecurityManager.GetSecuritySupport(_sendCommunicationCallback, out securitySupported);

                if (exceptionCode == ModbusSecurityManager.E_SECURITY_CODE.E_SECURITY_STATUS_OK)
                {
                    supportSecurity = securitySupported;
                }
                else if (exceptionCode == ModbusSecurityManager.E_SECURITY_CODE.E_CODE_ERROR_FUNCTION_NOT_SUPPORTED)
                {
                    // A function-not-supported status maps to true, not to false or null, so
                    // callers cannot tell it apart from an OK reply that reports support.
                    supportSecurity = true;
                }
            }

            return new object[] { supportSecurity };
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
