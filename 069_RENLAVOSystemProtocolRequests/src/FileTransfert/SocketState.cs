namespace RENLAVO.SystemProtocol.Requests.FileTransfert
{
    /// <summary>
    /// Represents the SocketState enumeration. Used to find the state of a socket.
    /// </summary>
    internal enum SocketState
    {
        /// <summary>
        /// The Open element
        /// </summary>
        Open = 0,
        /// <summary>
        /// The Close element
        /// </summary>
        Close = 1,
        /// <summary>
        /// The None element
        /// </summary>
        None = 2
    }
}
