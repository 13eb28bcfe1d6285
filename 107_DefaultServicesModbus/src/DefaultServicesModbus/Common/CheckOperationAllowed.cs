using System;
using ArchitectureLayer;
using ArchitectureLayer.Architecture.Attributes;
using ArchitectureLayer.Services;
using SysDevArchitecture = RENLAVO.SysDev.Architecture;
using ProtMgrArchitecture = RENLAVO.ProtMgr.Architecture;

namespace DefaultServicesModbus.Common
{
    /// <summary>
    /// Service par defaut qui permet de controler si une action demandé par l'utilisateur est valide.
    /// </summary>
    /// <remarks>toujours égal à true dans le modbus.</remarks>
    [DefaultServiceAttribute(true)]
    public class CheckOperationAllowed : SynchronousService
    {
        #region Constants
        /// <summary>
        /// Constante de service.
        /// </summary>
        private const string SERVICE_ID = "CheckOperationAllowed";
        #endregion
        #region Constructor
        ///<summary>
        /// Constructeur par defaut
        ///</summary>
        ///<param name="serviceOwner">Le physicalDevice propriétaire du service</param>
        public CheckOperationAllowed(SysDevArchitecture.IDeviceBrick serviceOwner) : base(SERVICE_ID, serviceOwner)
        {
        }
        #endregion
        #region Service Implementation
        /// <summary>
        /// Méthode d'execution du service
        /// </summary>
        /// <param name="arguments">
        /// Un tableau d'objet tel que
        /// [0] est l'operation demandée.</param>
        /// <exception cref="ArchitectureLayer.Architecture.Exceptions.DynamicalSituationExceedingException">Exception jetée quand le service ne peut s'éxécuter.</exception>
        /// <returns>
        /// Le retour est synthétisé.</returns>
        protected override object[] DoExecute(params object[] arguments)
        {
            // No operation is checked: every request is allowed, whatever is in arguments[0].
            return new object[] { true };
        }
        #endregion
    }
}
