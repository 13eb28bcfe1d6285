/*
 * Runs the handshake recall through the security manager with the same certificate and
 * cipher-suite data that the full handshake uses. Execute reads the CalSupportedSecuritySuitesInfo
 * element from the kernel, extracts four byte arrays, and passes them with the stored callback to
 * RecordHandshakeRecall. It returns a two-element array when the element exists and a one-element
 * array otherwise.
 */
using ArchitectureLayer.Architecture;
using RENLAVO.ProtMgr.Communication;
using ZallanexSecurity;
using ArchitectureLayer.SecureCommunication;

namespace CALSecureCommunication.Handshake_Access
{
    public class TryRecallHandshakeRequest : Request
    {
        #region Constants

        private const string RequestId = "TryRecallHandshake";

        #endregion

        #region Fields
        private readonly ModbusSecurityManager.SendRequestCallback _sendCommunicationCallback;
        private readonly ModbusSecurityManager _modbusSecurityManager;

        #endregion

        #region Properties



        #endregion

        #region Constructors

        public TryRecallHandshakeRequest(IKernel kernel, Protocol ownerProtocol, ModbusSecurityManager.SendRequestCallback communicationCallback, ModbusSecurityManager securityManager)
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
            // Stays false unless RecordHandshakeRecall returns OK.
            bool recallHandshakeSuccessful = false;
            CalSupportedSecuritySuitesInfo supportedSecuritySuitesInfo = null;
            // This is the same key the full handshake uses, so both requests read one shared
            // element. If the element was never registered, no recall is attempted.
            if (kernel.ElementsProvider.ContainsElement("CalSupportedSecuritySuitesInfoInfo"))
            {
                supportedSecuritySuitesInfo = kernel.ElementsProvider.GetElement<CalSupportedSecuritySuitesInfo>("CalSupportedSecuritySuitesInfoInfo");
            }
            if (supportedSecuritySuitesInfo != null)
            {
                // A missing CertificateInfo or CipherSuiteInfo gives null arrays, which are passed
                // on unchanged. The public certificate comes before the private one in the call.
                byte[] privateCertificate = supportedSecuritySuitesInfo.CertificateInfo?.PrivateCertificateBytes;
                byte[] publicCertificate = supportedSecuritySuitesInfo.CertificateInfo?.PublicCertificateBytes;
                byte[] cipherSuite = supportedSecuritySuitesInfo.CipherSuiteInfo?.CipherSuites;
                byte[] clientExtension = supportedSecuritySuitesInfo.CipherSuiteInfo?.ExtensionSuites;

                ModbusSecurityManager.E_SECURITY_CODE exceptionCode = _modbusSecurityManager.RecordHandshakeRecall(_sendCommunicationCallback, publicCertificate, privateCertificate, cipherSuite, clientExtension);

                if (exceptionCode == ModbusSecurityManager.E_SECURITY_CODE.E_SECURITY_STATUS_OK)
                {
                    recallHandshakeSuccessful = true;
                }

                // Index 1 carries the status so callers can see why a recall failed; the path
                // below returns no code.
                return new object[] { recallHandshakeSuccessful, exceptionCode };
            }
            return new object[] { recallHandshakeSuccessful };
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
