using ArchitectureLayer;
using ArchitectureLayer.Architecture.Attributes;
using ArchitectureLayer.Services;
using ProtMgrArchitecture = RENLAVO.ProtMgr.Architecture;
using Parameters = ParametersManager;
using ParametersManager.Architecture;
using SysDevArchitecture = RENLAVO.SysDev.Architecture;

namespace DefaultServicesModbus.Connect
{
    /// <summary>
    /// Service Asynchrone permettant de synchroniser les paramètres d'état du drive.
    /// </summary>
    /// <remarks>Hérite du service de synchro de parametres de base.</remarks>
    [DefaultServiceAttribute(true)]
    public class DefaultStatesSynchroDrive : DefaultGroupSynchro
    {
        #region Private members
        /// <summary>
        /// Groupe à synchroniser.
        /// </summary>
        private const string TO_SYNCHRONIZE_GROUP = "ModbusSL_StatesSynchro";

        /// <summary>
        /// Constantes de service.
        /// </summary>
        private const string STATES_SYNCHRO_SERVICE_ID = "StatesSynchro";
        #endregion
        #region Constructors
        /// <summary>
        /// Constructeur par défaut.
        /// </summary>
        /// <param name="serviceOwner">Device propriétaire du service.</param>
        public DefaultStatesSynchroDrive(SysDevArchitecture.IDeviceBrick serviceOwner)
            : base(STATES_SYNCHRO_SERVICE_ID, serviceOwner)
        {
        }
        #endregion
        #region DefaultGroupSynchro members
        /// <summary>
        /// Renvoit le nom du groupe à synchroniser.
        /// </summary>
        protected override string GetGroupToUpdate()
        {
            // Only parameters under this group name are polled by the states loop.
            return TO_SYNCHRONIZE_GROUP;
        }
        #endregion
    }
}
