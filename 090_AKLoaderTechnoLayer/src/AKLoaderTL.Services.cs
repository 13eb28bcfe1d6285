namespace AKLoaderTechnoLayer
{
    using System.Collections.Generic;
    using KernelInterfaces.Architecture;

    /// <summary>
    /// The services of the started architecture, reached through the kernel's service provider.
    /// These members need a started architecture.
    /// </summary>
    public partial class AKLoaderTL
    {
        #region IAKLoaderTL Members

        /// <summary>
        /// The data of the architecture, to be given back to StartArchi; empty when the save is
        /// refused.
        /// </summary>
        public string Save()
        {
            return this.archiLayer.GetDataToSave();
        }

        /// <summary>
        /// A new screen of the graphical service, or null when it cannot be built.
        /// </summary>
        public IScreen GetGraphicalServiceScreen(string serviceId)
        {
            IScreen screen = null;
            if (GetServicesProvider().GetGraphicalServiceScreen(serviceId))
            {
                screen = this.servicesProvider.GetGraphicalServiceLastScreen(serviceId);
            }
            return screen;
        }

        public List<string> GetGraphicalServices()
        {
            return GetServicesProvider().GetGraphicalServices();
        }

        public List<string> GetSynchronousServices()
        {
            return GetServicesProvider().GetSynchronousServices();
        }

        public List<string> GetAsynchronousServices()
        {
            return GetServicesProvider().GetAsynchronousServices();
        }

        public string ExecuteInternalService(string serviceId, string arguments)
        {
            return GetServicesProvider().ExecuteInternalService(serviceId, arguments);
        }

        /// <summary>
        /// Tells whether the service started; its result comes through
        /// NotifyAsynchronousServiceExecutionFinished.
        /// </summary>
        public string ExecuteAsynchronousService(string serviceId, string arguments)
        {
            return GetServicesProvider().ExecuteAsynchronousService(serviceId, arguments).ToString();
        }

        #endregion

        private IInternalServicesProvider GetServicesProvider()
        {
            if (this.servicesProvider == null)
            {
                this.servicesProvider = this.archiLayer.GetServiceProvider();
            }
            return this.servicesProvider;
        }
    }
}
