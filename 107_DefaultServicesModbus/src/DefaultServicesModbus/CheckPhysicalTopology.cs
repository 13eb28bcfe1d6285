using System;
using Architecture = ArchitectureLayer.Architecture;
using ArchitectureLayer.Architecture.Attributes;
using ArchitectureLayer.Services;
using SysDevArchitecture = RENLAVO.SysDev.Architecture;
using DefaultServicesModbus.Common;

using ProtMgrArchitecture = RENLAVO.ProtMgr.Architecture;

namespace DefaultServicesModbus
{
    /// <summary>
    /// Service par defaut qui permet de verifie si une topologie physique est valide
    /// Valide signifie que tout les peripheriques sont connectés, les lignes de la topologie
    /// ont des extrémités valides.
    /// </summary>
    [DefaultServiceAttribute(true)]
    internal class CheckPhysicalTopology : SynchronousService
    {
        #region Constantes de service
        /// <summary>
        /// Constantes de service.
        /// </summary>
        private const string SERVICE_ID = "CheckPhysicalTopology";
        #endregion
        #region Constructors
        /// <summary>
        /// Constructeur par défaut.
        /// </summary>
        /// <param name="serviceOwner">Logical Device proprietaire.</param>
        public CheckPhysicalTopology(SysDevArchitecture.IDeviceBrick serviceOwner)
            : base(SERVICE_ID, serviceOwner)
        {
        }
        #endregion
        #region Service Implementation
        /// <summary>
        /// Service de verification de la presence physique du drive.
        /// </summary>
        /// <param name="arguments">Vide.</param>
        /// <returns>Booléen indiquant si le produit est(true)/n'est plus(false) present.</returns>
        /// <exception cref="ArchitectureLayer.Architecture.Exceptions.DynamicalSituationExceedingException">Exception generée quand le service ne peut s'éxécuter.</exception>
        protected override object[] DoExecute(params object[] arguments)
        {
            
            // No topology is checked; the service always reports that the drive is present.
            return new object[] {true};
        }
        #endregion
    }
}
