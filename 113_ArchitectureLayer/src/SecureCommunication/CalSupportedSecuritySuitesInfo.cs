/*
 * Read-only pairing of a cipher suite set with the certificate info used alongside it. Both
 * references are stored as given and cannot change after construction.
 */
using ArchitectureLayer.Architecture.ElementsProvider;

namespace ArchitectureLayer.SecureCommunication
{
    public class CalSupportedSecuritySuitesInfo : IAccessible
    {
        #region Ctors
        public CalSupportedSecuritySuitesInfo(CipherSuiteInfo cipherSuiteInfo, ICertificateInfo certificateInfo)
        {
            CipherSuiteInfo = cipherSuiteInfo;
            CertificateInfo = certificateInfo;
        }
        #endregion
        public ICertificateInfo CertificateInfo { get; }
        public CipherSuiteInfo CipherSuiteInfo { get; }
    }
}
