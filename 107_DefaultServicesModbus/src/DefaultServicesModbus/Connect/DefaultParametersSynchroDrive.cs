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
    /// Service Asynchrone permettant de synchroniser les paramètres de réglages du drive.
    /// </summary>
    [DefaultServiceAttribute(true)]
    public class DefaultParametersSynchroDrive : DefaultGroupSynchro
    {
        #region Private members
        /// <summary>
        /// Groupe à synchroniser.
        /// </summary>
        private const string TO_SYNCHRONIZE_GROUP = "ModbusSL_ParametersSynchro";
        /// <summary>
        /// Constantes de service.
        /// </summary>
        private const string PARAMETERS_SYNCHRO_SERVICE_ID = "ParametersSynchro";
        #endregion
        #region Constructors
        /// <summary>
        /// Constructeur par défaut.
        /// </summary>
        /// <param name="serviceOwner">Device propriétaire du service.</param>
        public DefaultParametersSynchroDrive(SysDevArchitecture.IDeviceBrick serviceOwner)
            : base(PARAMETERS_SYNCHRO_SERVICE_ID, serviceOwner)
        {
            
        }
        #endregion
        #region DefaultGroupSynchro members
        /// <summary>
        /// Renvoit le nom du groupe à synchroniser.
        /// </summary>
        protected override string GetGroupToUpdate()
        {
            // Only parameters under this group name are polled by the parameters loop.
            return TO_SYNCHRONIZE_GROUP;
        }
        #endregion
    }
}
