using System;
using ArchitectureLayer;
using ArchitectureLayer.Architecture.Attributes;
using ArchitectureLayer.Services;
using DefaultServicesModbus.Common;
using ProtMgrArchitecture = RENLAVO.ProtMgr.Architecture;
using SysDevArchitecture = RENLAVO.SysDev.Architecture;

namespace RENLAVO.SysDev.System
{
    /// <summary>
    /// Service par defaut qui permet de construire la topologie logique 
    /// à partir de la topologie physique.
    /// </summary>
    [DefaultServiceAttribute(true)]
    public class DeepIdentifyService : ArchitectureLayer.Services.SynchronousService
    {           
        #region Constants

        /// <summary>
        /// The service registers under this id even though the class is named DeepIdentifyService;
        /// callers look it up by this string.
        /// </summary>
        private const string SERVICE_ID = "UpdateTopologyFromPhysical";

        #endregion
        #region Constructors
        /// <summary>
        /// Constructeur par défaut.
        /// </summary>
        /// <param name="serviceOwner">Le Device auquel appartient ce service.</param>
        public DeepIdentifyService(SysDevArchitecture.IDeviceBrick serviceOwner)
            : base(SERVICE_ID, serviceOwner)
        {
        }
        #endregion

        #region Service Implementation
        /// <summary>
        /// Execute le service.
        /// </summary>
        /// <exception cref="ArgumentException">Les parametres ne correspondent pas à la signature du service.</exception>
        /// <param name="arguments">Les parametres du service.</param>
        /// <returns>Les résultats du service.</returns>
        protected override object[] DoExecute(params object[] arguments)
        {
            // No topology is built here: the service always reports success as a single boolean in
            // slot 0, whatever the arguments.
            return new object[] { true };
        }
        #endregion
    }
}
