namespace CyberSecurityCodeSignVerifier
{
    /// <summary>
    /// Verifier of the code signatures, offered by the kernel to its elements.
    /// </summary>
    public interface ICyberSecuritySignVerifier
    {
    }

    /// <summary>
    /// The kernel's verifier.
    /// </summary>
    public class CyberSecuritySignVerifier : ICyberSecuritySignVerifier
    {
    }
}
