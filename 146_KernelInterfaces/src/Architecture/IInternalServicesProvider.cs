using System.Collections.Generic;
using System.Drawing;

namespace KernelInterfaces.Architecture
{
    /// <summary>
    /// The services of the architecture layer as the techno layer calls them, with XML text
    /// arguments and results.
    /// </summary>
    public interface IInternalServicesProvider
    {
        string ExecuteInternalService(string serviceId, string arguments);

        /// <summary>
        /// Starts an asynchronous service; its end is notified through
        /// ITechnoLayer.NotifyAsynchronousServiceExecutionFinished.
        /// </summary>
        bool ExecuteAsynchronousService(string serviceId, string arguments);

        /// <summary>
        /// Creates a new screen of the graphical service; GetGraphicalServiceLastScreen then gives it.
        /// </summary>
        bool GetGraphicalServiceScreen(string serviceId);

        bool GetGraphicalServiceScreen(string serviceId, out Size controlSize);

        IScreen GetGraphicalServiceLastScreen(string serviceId);

        List<string> GetGraphicalServices();

        List<string> GetSynchronousServices();

        List<string> GetAsynchronousServices();
    }
}
