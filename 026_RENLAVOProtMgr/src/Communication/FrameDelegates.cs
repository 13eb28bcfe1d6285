namespace RENLAVO.ProtMgr.Communication
{
    /// <summary>
    /// Sends a frame encapsulated for a parent protocol and returns the answer frame.
    /// </summary>
    public delegate byte[] SendAndReceiveDelegate(byte[] encapsulatedFrame);

    /// <summary>
    /// Extracts the parent protocol's frame from an answer frame.
    /// </summary>
    public delegate byte[] DecapsulateFrameDelegate(byte[] frameToDecapsulate, Request request);

    /// <summary>
    /// Wraps a parent protocol's frame for sending.
    /// </summary>
    public delegate byte[] EncapsulateFrameDelegate(object[] connectionInfo, byte[] frameToEncapsulate, Request request);
}
