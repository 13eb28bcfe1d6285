using System.Security.Cryptography.X509Certificates;
using ArchitectureLayer.Architecture.ElementsProvider;

namespace ArchitectureLayer.SecureCommunication
{
    /// <summary>
    /// Represents certificate info for X509 certificate. It also implements the default certificate's file extension.
    /// </summary>
    public class X509CertificateInfo : ICertificateInfo
    {
        /// <summary>
        /// Creates a new instance of <seealso cref="X509CertificateInfo"/>, where the certificate file default extension is of type '.crt', properties should be set later.
        /// </summary>
        /// <param name="fileExtension">The certificate file default extension, '.crt' by default if not specified.</param>
        public X509CertificateInfo(string fileExtension = ".crt")
        {
            // Only the extension is set; both certificate getters throw until their bytes are
            // assigned, since the fields are null.
            CertificateFileExtension = fileExtension;
        }

        /// <summary>
        /// Creates a new instance of <seealso cref="X509CertificateInfo"/> with the certificates and certificate file default extension all together.
        /// </summary>
        /// <param name="privateCertificate"></param>
        /// <param name="publicCertificate"></param>
        /// <param name="fileExtension">The certificate file default extension, '.crt' by default if not specified.</param>
        public X509CertificateInfo(X509Certificate privateCertificate, X509Certificate publicCertificate, string fileExtension = ".crt")
        {
            _privateCertificate = privateCertificate;
            _publicCertificate = publicCertificate;
            CertificateFileExtension = fileExtension;
        }
        #region Fields
        private X509Certificate _privateCertificate = null;
        private X509Certificate _publicCertificate = null;
        #endregion
        #region ICertificateInfo Members

        /// <summary>
        /// Gets or sets the certificate's private key bytes.
        /// </summary>
        public byte[] PrivateCertificateBytes
        {
            // Throws NullReferenceException when no private certificate has been supplied.
            get { return _privateCertificate.GetRawCertData(); }
            set
            {
                // A certificate object is created on first assignment, then the bytes are imported
                // into it.
                if (_privateCertificate == null)
                    _privateCertificate = new X509Certificate(); 
                _privateCertificate.Import(value);
            }
        }

        /// <summary>
        /// Gets or sets the certificate's public key bytes.
        /// </summary>
        public byte[] PublicCertificateBytes
        {
            // Throws NullReferenceException when no public certificate has been supplied.
            get { return _publicCertificate.GetRawCertData(); }
            set
            {
                if (_publicCertificate == null)
                    _publicCertificate = new X509Certificate(); 
                _publicCertificate.Import(value);
            }
        }

        /// <summary>
        /// Gets the file extension of the certificate file.
        /// </summary>
        public string CertificateFileExtension { get; }

        #endregion
    }
}
