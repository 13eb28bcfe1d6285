/*
 * Runs the secure handshake through the security manager using certificates and cipher suites
 * stored in the kernel. Execute looks up a CalSupportedSecuritySuitesInfo element, takes its
 * certificate and suite byte arrays, and passes them with the stored callback to RecordHandshake.
 * Whether that element is found decides the shape of the returned array.
 */
using ArchitectureLayer.Architecture;
using ArchitectureLayer.SecureCommunication;
using RENLAVO.ProtMgr.Communication;
using ZallanexSecurity;

namespace CALSecureCommunication.Handshake_Access
{
    public class TryHandshakeRequest : Request
    {
        #region Constants

        private const string RequestId = "TryHandshake";

        #endregion

        #region Fields
        private readonly ModbusSecurityManager.SendRequestCallback _sendCommunicationCallback;
        private readonly ModbusSecurityManager _modbusSecurityManager;
        #endregion

        #region Properties




        #endregion

        #region Constructors

        public TryHandshakeRequest(IKernel kernel, Protocol ownerProtocol, ModbusSecurityManager.SendRequestCallback communicationCallback, ModbusSecurityManager securityManager)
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
            bool handshakeSuccessful = false;

            CalSupportedSecuritySuitesInfo supportedSecuritySuitesInfo = null;
            // The key must match the one used when the element was registered exactly; if it does
            // not, no handshake is attempted and only false is returned.
            if (kernel.ElementsProvider.ContainsElement("CalSupportedSecuritySuitesInfoInfo"))
            {
                supportedSecuritySuitesInfo = kernel.ElementsProvider.GetElement<CalSupportedSecuritySuitesInfo>("CalSupportedSecuritySuitesInfoInfo");
            }

            if(supportedSecuritySuitesInfo != null)
            {
                // The null-conditional reads give null arrays when CertificateInfo or
                // CipherSuiteInfo is missing, and those nulls are passed on as they are. The
                // manager takes the public certificate before the private one.
                byte[] privateCertificate = supportedSecuritySuitesInfo.CertificateInfo?.PrivateCertificateBytes;
                byte[] publicCertificate = supportedSecuritySuitesInfo.CertificateInfo?.PublicCertificateBytes;
                byte[] cipherSuite = supportedSecuritySuitesInfo.CipherSuiteInfo?.CipherSuites;
                byte[] clientExtension = supportedSecuritySuitesInfo.CipherSuiteInfo?.ExtensionSuites;

                // The callback is forwarded as stored; this method does not check it for null.
                ModbusSecurityManager.E_SECURITY_CODE exceptionCode = _modbusSecurityManager.RecordHandshake(_sendCommunicationCallback, publicCertificate, privateCertificate, cipherSuite, clientExtension);

                if (exceptionCode == ModbusSecurityManager.E_SECURITY_CODE.E_SECURITY_STATUS_OK)
                {
                    handshakeSuccessful = true;
                }
                // This path returns two elements, the flag and the status code. When the element
                // is absent only the false flag is returned, so callers must check the array
                // length before reading index 1.
                return new object[] { handshakeSuccessful, exceptionCode };
            }
            return new object[] { handshakeSuccessful };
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
