using System.Collections.Generic;
using ArchitectureLayer.Architecture;
using ArchitectureLayer.Architecture.Attributes;
using ArchitectureLayer.Services;
using ParametersManager.Valorizations.Attributes;
using KernelServiceResult = ArchitectureLayer.Services.ServiceResult;
using SysDevArchitecture = RENLAVO.SysDev.Architecture;

namespace RENLAVO.SysDev.System
{
    /// <summary>
    /// Service par défaut que le gestionnaire de services interroge avant de lancer un service
    /// ("CheckIsServiceAuthorized"). Un service sans règle propre est autorisé ; pour un service
    /// qui en a une, la règle dit s'il est possible, impossible ou sans objet (annulé).
    /// </summary>
    [DefaultServiceAttribute(true)]
    public class CheckIsServiceAuthorized : SynchronousService
    {
        #region Types
        /// <summary>
        /// Réponse d'une règle d'autorisation.
        /// </summary>
        public enum ServiceResult
        {
            ServicePossible,
            ServiceImpossible,
            NotApplicable
        }

        /// <summary>
        /// Règle d'autorisation d'un service.
        /// </summary>
        protected delegate ServiceResult ServiceAuthorization(string serviceId, object[] serviceArgs);
        #endregion

        #region Constants
        private const string SERVICE_ID = "CheckIsServiceAuthorized";
        private const string DEVICE_STATES_PATH = "MDL#Environment|CFG#States|CFG#DeviceStates|PRM#{0}|ATB#value";
        private const string COMMAND_STATES_PATH = "MDL#Environment|CFG#ATVCommandState|PRM#{0}|ATB#command.state";
        #endregion

        #region Fields
        /// <summary>
        /// Le device système auquel appartient ce service.
        /// </summary>
        protected readonly SysDevArchitecture.ISystemDevice systemDevice;

        // Etats du device, lus dans les données d'environnement.
        protected IAttribute motorRunning;
        protected IAttribute currentInjection;
        protected IAttribute inFault;
        protected IAttribute localModeForced;
        protected IAttribute autotuneRunning;
        protected IAttribute isControlPanelActive;

        private readonly Dictionary<string, ServiceAuthorization> customizedAuthorizations = new Dictionary<string, ServiceAuthorization>();
        #endregion

        #region Constructors
        /// <summary>
        /// Constructeur par défaut.
        /// </summary>
        /// <param name="serviceOwner">Le device système auquel appartient ce service.</param>
        public CheckIsServiceAuthorized(IArchitectureElement serviceOwner)
            : base(SERVICE_ID, serviceOwner)
        {
            systemDevice = (SysDevArchitecture.ISystemDevice)serviceOwner;
        }
        #endregion

        #region Methods
        /// <summary>
        /// Donne la règle d'autorisation d'un service.
        /// </summary>
        protected void AddCustomizedServiceAutorization(string serviceId, ServiceAuthorization authorization)
        {
            customizedAuthorizations[serviceId] = authorization;
        }

        /// <summary>
        /// Arguments : l'identifiant du service et ses arguments. Résultat : false quand le service
        /// n'a pas de règle, sinon true suivi de la réponse pour le gestionnaire de services.
        /// </summary>
        protected override object[] DoExecute(params object[] arguments)
        {
            string serviceId = (string)arguments[0];
            object[] serviceArgs = arguments.Length > 1 ? arguments[1] as object[] : null;
            ServiceAuthorization authorization;
            if (!customizedAuthorizations.TryGetValue(serviceId, out authorization))
            {
                return new object[] { false };
            }
            ReadDeviceStates();
            KernelServiceResult result;
            switch (authorization(serviceId, serviceArgs))
            {
                case ServiceResult.ServicePossible:
                    result = KernelServiceResult.Accepted;
                    break;
                case ServiceResult.NotApplicable:
                    result = KernelServiceResult.Cancelled;
                    break;
                default:
                    result = KernelServiceResult.Rejected;
                    break;
            }
            return new object[] { true, result };
        }

        private void ReadDeviceStates()
        {
            SysDevArchitecture.IDeviceBrick device = systemDevice;
            if (device.ExtraDataParametersManager != null)
            {
                motorRunning = device.ExtraDataParametersManager.GetAttribute(string.Format(DEVICE_STATES_PATH, "MotorRunning"));
                currentInjection = device.ExtraDataParametersManager.GetAttribute(string.Format(DEVICE_STATES_PATH, "CurrentInjection"));
                inFault = device.ExtraDataParametersManager.GetAttribute(string.Format(DEVICE_STATES_PATH, "InFault"));
                localModeForced = device.ExtraDataParametersManager.GetAttribute(string.Format(DEVICE_STATES_PATH, "LocalModeForced"));
                autotuneRunning = device.ExtraDataParametersManager.GetAttribute(string.Format(COMMAND_STATES_PATH, "Command_Autotune"));
                isControlPanelActive = device.ExtraDataParametersManager.GetAttribute(string.Format(COMMAND_STATES_PATH, "State_ActiveCommandAllowed"));
            }
        }
        #endregion
    }
}
