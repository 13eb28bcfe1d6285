/*
 * Holds the private and public certificates, either as X509Certificate objects from the
 * constructor or as raw bytes from Initialise, and exposes both as byte arrays. Each getter
 * prefers the certificate object's raw data and falls back to the stored bytes. It returns null
 * when neither was supplied.
 */
using System.Security;
using System.Security.Cryptography.X509Certificates;
using ArchitectureLayer.Architecture.ElementsProvider;

namespace ArchitectureLayer.SecureCommunication
{
    /// <summary>
    /// Manager for all certificate related settings and information.
    /// </summary>
    public class CertificatesManager : IAccessible
    {
        #region Fields
        private X509Certificate _publicCertificate = null;
        private X509Certificate _privateCertificate = null;
        private byte[] _rawPrivateCertificate = null;
        private byte[] _rawPublicCertificate = null;
        #endregion

        #region Ctors
        public CertificatesManager()
        {
        }

        public CertificatesManager(X509Certificate publicCertificate, X509Certificate privateCertificate)
        {
            _publicCertificate = publicCertificate;
            _privateCertificate = privateCertificate;
        }
        #endregion
        /// <summary>
        /// Does not clear certificate objects given to the constructor. For an instance built with
        /// certificates, the bytes stored here are therefore never returned.
        /// </summary>
        public void Initialise(byte[] rawPrivateCertificate, byte[] rawPublicCertificate)
        {
            _rawPrivateCertificate = rawPrivateCertificate;
            _rawPublicCertificate = rawPublicCertificate;
        }
        /// <summary>
        /// Private Certificate
        /// </summary>
        public byte[] PrivateCertificate
        {
            get 
            {
                // GetRawCertData returns the encoded certificate itself, which does not include a
                // private key.
                if(_privateCertificate!=null)
                    return _privateCertificate.GetRawCertData();
                else
                    return _rawPrivateCertificate;
            }
        }
        /// <summary>
        /// Public Certificate
        /// </summary>
        public byte[] PublicCertificate
        {
            get
            {
                if(_publicCertificate!=null)
                    return _publicCertificate.GetRawCertData();
                else
                    return _rawPublicCertificate;
            }
        }
    }
}
