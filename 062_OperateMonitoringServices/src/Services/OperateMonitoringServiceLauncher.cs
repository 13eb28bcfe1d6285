using ArchitectureLayer.Architecture;
using ArchitectureLayer.Architecture.Attributes;
using ArchitectureLayer.Services;
using RENLAVO.SysDev.Architecture;
using ParametersManager.Architecture;
using ParametersManager.Valorizations;

namespace Operate.MonitoringServices.Services
{
    /// <summary>
    /// Service de lancement du service de surveillance de l'opération
    /// </summary>
    public class OperateMonitoringServiceLauncher : SynchronousService, IAsynchronousServiceLauncher
    {
        private readonly IDeviceBrick deviceBrick;
        /// <summary>
        /// Must match OperateMonitoringService.ServiceId, or the existence checks never find the
        /// service.
        /// </summary>
        private const string OperatingMonitoringServiceId = "OperateMonitoringService";

        /// <summary>
        /// ID du service provider
        /// </summary>
        public const string ServiceId = "OperateMonitoringServiceLauncher";

        /// <summary>
        /// Retourne l'ID du service de surveillance de l'opération, <see cref="OperatingMonitoringServiceId"/>
        /// </summary>
        protected string MonitoringServiceId
        {
            get { return OperateMonitoringServiceLauncher.OperatingMonitoringServiceId; }
        }

        /// <summary>
        /// Constructeur du service OperateMonitoringServiceLauncher
        /// </summary>
        /// <param name="serviceId">Id du service</param>
        /// <param name="serviceOwner">CD propriétaire du service</param>
        public OperateMonitoringServiceLauncher(string serviceId, IDeviceBrick serviceOwner) : base(serviceId, serviceOwner)
        {
            this.deviceBrick = serviceOwner;
        }

        /// <summary>
        /// Appelée pour signaler la fin de l'exécution du service
        /// </summary>
        public override void EndExecute()
        {
            // Nothing is done when the device no longer holds the monitoring service.
            if (this.deviceBrick.AsynchronousServiceExists(this.MonitoringServiceId))
            {
                // The service is paused, resumed and then stopped, in that order.
                kernel.ServicesManager.Pause(this.MonitoringServiceId);
                kernel.ServicesManager.Continue(this.MonitoringServiceId);
                this.deviceBrick.StopAsynchronousDeviceService(this.MonitoringServiceId);
            }
        }

        protected override object[] DoExecute(params object[] arguments)
        {
            // The result stays false when the monitoring service does not exist on the device.
            var results = new object[1] { false };

            if (this.deviceBrick.AsynchronousServiceExists(this.MonitoringServiceId))
            {
                // This launcher is passed to the started service. The slot receives whatever the
                // device returns.
                results[0] = this.deviceBrick.ExecuteAsynchronousDeviceService(this.MonitoringServiceId, this, null);
            }

            return results;
        }

        /// <summary>
        /// Notifie le lanceur que le service est terminé
        /// </summary>
        public void NotifyAsynchronousServiceExecutionFinished(string serviceId, IServiceOwner owner, object[] result)
        {

        }
    }
}
