using ArchitectureLayer.Services;
using SysDevArchitecture = RENLAVO.SysDev.Architecture;

namespace RENLAVO.SysDev.System
{
    /// <summary>
    /// Service d'entrée d'un device : les paramètres reçus sont décodés, le service est exécuté,
    /// puis son résultat est encodé.
    /// </summary>
    public abstract class InputService : SynchronousService
    {
        #region Constructors
        /// <summary>
        /// Constructeur par défaut.
        /// </summary>
        /// <param name="serviceId">Identifiant du service.</param>
        /// <param name="serviceOwner">Le Device auquel appartient ce service.</param>
        protected InputService(string serviceId, SysDevArchitecture.IDeviceBrick serviceOwner)
            : base(serviceId, serviceOwner)
        {
        }
        #endregion

        #region Service Implementation
        protected override object[] DoExecute(params object[] arguments)
        {
            return EncodeResult(ExecuteService(DecodeParameters(arguments)));
        }

        protected abstract object[] DecodeParameters(object[] parameters);

        protected abstract object[] ExecuteService(object[] parameters);

        protected abstract object[] EncodeResult(object[] parameters);
        #endregion
    }
}
