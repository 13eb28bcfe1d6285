using ArchitectureLayer;
using ArchitectureLayer.Architecture.Attributes;
using ArchitectureLayer.Services;
using SysDevArchitecture = RENLAVO.SysDev.Architecture;

namespace RENLAVO.DefaultServicesModbus
{
    /// <summary>
    /// Service permettant de télécharger l'état du drive dans le drive.
    /// </summary>
    [DefaultServiceAttribute(true)]
    public class DefaultDownloadDrive : AsynchronousServiceSingle
    {
        #region Private members
        /// <summary>
        /// Constantes de service.
        /// </summary>
        private const string SERVICE_ID = "DownloadSystem";
        /// <summary>
        /// Device proprietaire du service.
        /// </summary>
        private readonly SysDevArchitecture.IDeviceBrick systemDevice;
        /// <summary>
        /// Résultat de la démarche de téléchargement.
        /// </summary>
        private bool downloadSuceeded;
        /// <summary>
        /// Délégué réalisant l'appel d'un service (permet d'appeler récursivement sur tout les devices.
        /// </summary>
        private delegate object[] ExecSyncService(string serviceId, params object[] arguments);

        #endregion
        #region Constructors
        /// <summary>
        /// Constructeur par défaut.
        /// </summary>
        /// <param name="serviceOwner">Device propriétaire.</param>
        public DefaultDownloadDrive(SysDevArchitecture.IDeviceBrick serviceOwner)
            : base(SERVICE_ID, serviceOwner)
        {
            // Kept so OnRun can start the recursive download from the device that owns the
            // service.
            this.systemDevice = serviceOwner;
        }
        #endregion
        #region Service Implementation
        /// <summary>
        /// Execution avant appel du service.
        /// </summary>
        /// <param name="arguments">Arguments d'entrée du service.</param>
        /// <returns>Vrai.</returns>
        public override bool BeforeRun(params object[] arguments)
        {
            // Nothing to prepare; the service always agrees to run.
            return true;
        }

        /// <summary>
        /// Renvoit le résultat du service.
        /// </summary>
        /// <param name="interupted">Indique si le service est terminé.</param>
        /// <param name="arguments">Les paramètres de retour du service.</param>
        /// <returns></returns>
        public override object[] AfterRun(bool interupted, params object[] arguments)
        {
            // Reports the last value set by OnRun; if the run was interrupted before OnRun
            // finished, this is still the previous or default value (false).
            return new object[] { downloadSuceeded };
        }
        /// <summary>
        /// Lance le service de téléchargement
        /// </summary>
        /// <param name="arguments">Arguments du service.</param>
        protected override void OnRun(params object[] arguments)
        {
            // The whole device tree is downloaded in one pass, and the combined result is kept for
            // AfterRun.
            this.downloadSuceeded = LaunchDownload(systemDevice);
        }
        #endregion
        #region Private methods
        /// <summary>
        /// Methode recursive pour faire un download. Le device est téléchargé avant ses subdevices.
        /// </summary>
        /// <param name="device">Le device courrant appelé.</param>
        /// <returns>Le resultat de l'opération de telechargement.</returns>
        private bool LaunchDownload(SysDevArchitecture.IDeviceBrick device)
        {
            // A device without a DownloadDevice service counts as a success, so only its
            // subdevices decide the result.
            object[] deviceResult = new object[] { true };
            if (device.SynchronousServiceExists("DownloadDevice"))
            {
                // The device service is prepared (BeforeExecute) and ended around its run; one
                // that refuses to start counts as a failure.
                deviceResult = device.InitSynchronousDeviceService("DownloadDevice") ? device.ExecuteSynchronousDeviceService("DownloadDevice") : new object[] { false };
                device.EndSynchronousDeviceService("DownloadDevice");
            }
            // The DownloadDevice service must return a boolean in slot 0, or this cast throws.
            bool result = (bool)deviceResult[0];
            foreach (SysDevArchitecture.IDeviceBrick subDevice in device.SubDevices.Values)
            {
                // The non-short-circuit &= keeps downloading every subdevice even after a failure;
                // one failure anywhere makes the whole result false.
                result &= LaunchDownload(subDevice);
            }
            return result;
        }
        #endregion
    }
}
