namespace ArchitectureLayer.SecureCommunication
{
    /// <summary>
    /// Represents certificate info for generic client ID certificate. It also implements the default certificate's file extension.
    /// </summary>
    public class GenericClientIdInfo : ICertificateInfo
    {
        /// <summary>
        /// Creates a new instance of GenericClientIdInfo. properties should be set later.
        /// </summary>
        public GenericClientIdInfo() { }
        /// <summary>
        /// Creates a new instance of GenericClientIdInfo, properties are initialised all together.
        /// </summary>
        /// <param name="privateKey"></param>
        /// <param name="publicKey"></param>
        public GenericClientIdInfo(byte[] privateKey, byte[] publicKey)
        {
            // Stores the given arrays as they are, with no length or null check.
            PrivateCertificateBytes = privateKey;
            PublicCertificateBytes = publicKey;
        }

        #region ICertificateInfo Members

        /// <summary>
        /// Gets or sets the certificate's private key bytes.
        /// </summary>
        public byte[] PrivateCertificateBytes { get; set; }
        /// <summary>
        /// Gets or sets the certificate's public key bytes.
        /// </summary>
        public byte[] PublicCertificateBytes { get; set; }
        /// <summary>
        /// Gets the file extension of the certificate file.
        /// </summary>
        public string CertificateFileExtension => ".bcert";

        #endregion
    }
}
