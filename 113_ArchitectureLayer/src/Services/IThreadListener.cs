namespace ArchitectureLayer.Services
{
    /// <summary>
    /// Thread listener interface
    /// </summary>
    internal interface IThreadListener
    {
        /// <summary>
        /// Callback for when an asynchronous service thread completes. Unlike the public launcher
        /// callback, it carries no result array.
        /// </summary>
        void NotifyAsynchronousServiceExecutionFinished(string serviceId, IServiceOwner serviceOwner);
    }
}
