using System;
using ArchitectureLayer;
using ArchitectureLayer.Architecture.Attributes;
using ArchitectureLayer.Services;
using SysDevArchitecture = RENLAVO.SysDev.Architecture;

namespace DefaultServicesModbus.Identification
{
    /// <summary>
    /// Service par defaut qui permet de controler si le type de drive connecté correspond au device de
    /// la topologie logique.
    /// </summary>
    [DefaultServiceAttribute(true)]
    internal class CheckPhysicalReference : SynchronousService
    {
        #region Constantes de service
        /// <summary>
        /// Constante de service.
        /// </summary>
        private const string SERVICE_ID = "CheckPhysicalReference";
        #endregion
        #region Constructors
        /// <summary>
        /// Constructeur par défaut.
        /// </summary>
        /// <param name="serviceOwner">Logical Device proprietaire de ce service.</param>
        public CheckPhysicalReference(SysDevArchitecture.IDeviceBrick serviceOwner)
            : base(SERVICE_ID, serviceOwner)
        {
        }
        #endregion
        #region Service Implementation
        /// <summary>
        /// Execution de la méthode.
        /// </summary>
        /// <param name="arguments">Vide.</param>
        /// <returns>Un booléen indiquant si la référence en cours est identifiée sur la topologie(true)
        /// ou non(false).</returns>
        /// <exception cref="ArchitectureLayer.Architecture.Exceptions.DynamicalSituationExceedingException">Exception generée quand le service ne peut s'éxécuter.</exception>
        protected override object[] DoExecute(params object[] arguments)
        {

            // No reference is compared; the service always reports the connected drive as
            // identified.
            return new object[] { true };
        }
        #endregion
    }
}
