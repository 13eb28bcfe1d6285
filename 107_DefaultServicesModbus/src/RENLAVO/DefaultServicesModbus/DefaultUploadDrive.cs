using ArchitectureLayer;
using ArchitectureLayer.Architecture.Attributes;
using ArchitectureLayer.Services;
using SysDevArchitecture = RENLAVO.SysDev.Architecture;


namespace RENLAVO.DefaultServicesModbus
{
    /// <summary>
    /// Service de up download. Récupère l'état enregistré dans le drive.
    /// </summary>
    [DefaultServiceAttribute(true)]
    public class DefaultUploadDrive : AsynchronousServiceSingle
    {
        #region Private members
        /// <summary>
        /// Constantes de service.
        /// </summary>
        private const string SERVICE_ID = "UploadSystem";
        /// <summary>
        /// Device proprietaire du service.
        /// </summary>
        private readonly SysDevArchitecture.IDeviceBrick systemDevice;
        /// <summary>
        /// Résultat de la démarche d'upload.
        /// </summary>
        private bool uploadSuceeded;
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
        public DefaultUploadDrive(SysDevArchitecture.IDeviceBrick serviceOwner)
            : base(SERVICE_ID, serviceOwner)
        {
            // Kept so OnRun can start the recursive upload from the device that owns the service.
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
            // Reports the last value set by OnRun; it stays false if OnRun never finished.
            return new object[] { uploadSuceeded };
        }
        /// <summary>
        /// Lance le service UploadSystem
        /// </summary>
        /// <param name="arguments">Arguments du service.</param>
        protected override void OnRun(params object[] arguments)
        {
            // The whole device tree is uploaded in one pass, and the combined result is kept for
            // AfterRun.
            this.uploadSuceeded = LaunchUpload(systemDevice);
        }
        #endregion
        #region Private methods
        /// <summary>
        /// Methode recursive pour faire un upload. Le device est uploadé avec ses paramètres avant ses subdevices.
        /// </summary>
        /// <param name="device">Le device courrant appelé.</param>
        /// <returns>Le resultat de l'opération d'upload.</returns>
        private bool LaunchUpload(SysDevArchitecture.IDeviceBrick device)
        {
            // A device without an UploadDevice service counts as a success; only its subdevices
            // decide the result.
            object[] deviceResult = new object[] { true };
            if (device.SynchronousServiceExists("UploadDevice"))
            {
                // The device service is prepared (BeforeExecute) and ended around its run; one
                // that refuses to start counts as a failure.
                deviceResult = device.InitSynchronousDeviceService("UploadDevice") ? device.ExecuteSynchronousDeviceService("UploadDevice") : new object[] { false };
                device.EndSynchronousDeviceService("UploadDevice");
            }
            // UploadDevice must return a boolean in slot 0, or this cast throws.
            bool result = (bool)deviceResult[0];
            foreach (SysDevArchitecture.IDeviceBrick subDevice in device.SubDevices.Values)
            {
                // The non-short-circuit &= uploads every subdevice even after a failure; any
                // failure makes the whole result false.
                result &= LaunchUpload(subDevice);
            }
            return result;
        }
        #endregion
    }
}
