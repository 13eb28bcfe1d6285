/*
 * Immutable holder for two byte arrays of cipher suites and extension suites. The arrays are kept
 * by reference, not copied.
 */
namespace ArchitectureLayer.SecureCommunication
{
    public class CipherSuiteInfo
    {
        #region Ctors
        public CipherSuiteInfo(byte[] cipherSuites, byte[] extensionSuites)
        {
            CipherSuites = cipherSuites;
            ExtensionSuites = extensionSuites;
        }
        #endregion
        public byte[] CipherSuites { get; }
        public byte[] ExtensionSuites { get; }
    }
}
