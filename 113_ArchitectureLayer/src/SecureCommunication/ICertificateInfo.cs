namespace ArchitectureLayer.SecureCommunication
{
    /// <summary>
    /// Enumeration of the different types of certificates handled by the system
    /// </summary>
    public enum CertificateTypes
    {
        /// <summary>
        /// ZMD Bcert certificate
        /// </summary>
        Bcert = 0,

        /// <summary>
        /// X509 Case security certificate
        /// </summary>
        X509
    }

    /// <summary>
    /// Enum describing the available certificate slot ids
    /// </summary>
    public enum SlotId
    {
        /// <summary>
        /// Zero is the default slot.
        /// </summary>
        Default = 0,
        /// <summary>
        /// Slot for the embedded certificate.
        /// </summary>
        Embedded = 1,
        /// <summary>
        /// Additional slot A.
        /// </summary>
        SlotA = 2,
        /// <summary>
        /// Slot of the communication coupler.
        /// </summary>
        SlotCoupler,
        /// <summary>
        /// Names the callers use: no slot given and the asset itself are the default slot, the
        /// drive is the embedded slot, an option board is additional slot A.
        /// </summary>
        None = Default,
        AssetSlot = Default,
        Drive = Embedded,
        Option = SlotA,
    }

    /// <summary>
    /// Interface providing access to certificate specific properties and behaviors
    /// </summary>
    public interface ICertificateInfo
    {
        /// <summary>
        /// The associated certificate file extension
        /// </summary>
        string CertificateFileExtension { get; }

        /// <summary>
        /// The private certificate data
        /// </summary>
        byte[] PrivateCertificateBytes { get; set; }

        /// <summary>
        /// The public certificate data
        /// </summary>
        byte[] PublicCertificateBytes { get; set; }
    }
}
