namespace RENLAVO.ProtMgr.CommunicationData
{
    using System.Diagnostics.CodeAnalysis;
    using System.IO.Ports;

    /// <summary>
    /// Interface to deal with special messages with header in protocols
    /// </summary>
    public interface ISpecialHeaderManagement
    {
        /// <summary>
        /// Encapsulates the in parent header frame.
        /// </summary>
        /// <param name="frameToEncapsulate">The frame to encapsulate.</param>
        /// <returns></returns>
        byte[] EncapsulateInParentHeaderFrame(byte[] frameToEncapsulate);

        /// <summary>
        /// Extracts from parent header frame.
        /// </summary>
        /// <param name="frameToDecapsulate">The frame to decapsulate.</param>
        /// <returns></returns>
        byte[] DecapsulateInParentHeaderFrame(byte[] frameToDecapsulate);
    }
}
