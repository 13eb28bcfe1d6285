namespace ArchitectureLayer.Services
{
    /// <summary>
    /// IHM asynchronous service access interfac
    /// </summary>
    public interface IAsynchronousServiceLauncher
    {
        /// <summary>
        /// Notify asynchronous service execution finished
        /// </summary>
        /// <param name="serviceId">Service id</param>
        /// <param name="owner">Service owner</param>
        /// <param name="result">Service execution result</param>
        void NotifyAsynchronousServiceExecutionFinished(string serviceId, IServiceOwner owner, object[] result);
    }
}
