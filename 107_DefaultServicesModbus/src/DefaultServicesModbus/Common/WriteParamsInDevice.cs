using System.Collections.Generic;
using ArchitectureLayer.Architecture.Attributes;
using ArchitectureLayer.Services;
using ParametersManager.Valorizations.Attributes;
using ParametersManager.Valorizations.Parameters;
using SysDevArchitecture = RENLAVO.SysDev.Architecture;

namespace DefaultServicesModbus.Common
{
    /// <summary>
    /// Service par defaut qui écrit une liste d'attributs dans le device : le paramètre de chacun est écrit
    /// par le service d'écriture d'un paramètre synchronisé du device (WriteSynchronizedParameter).
    /// </summary>
    [DefaultServiceAttribute(true)]
    public class WriteParamsInDevice : SynchronousService
    {
        #region Constants
        /// <summary>
        /// Constantes de service.
        /// </summary>
        private const string SERVICE_ID = "WriteSynchronizedParameters";
        private const string WRITE_PARAM_SERVICE_ID = "WriteSynchronizedParameter";
        #endregion

        #region Private members
        private readonly SysDevArchitecture.IDeviceBrick device;
        #endregion

        #region Constructor
        ///<summary>
        /// Constructeur par defaut
        ///</summary>
        ///<param name="serviceOwner">Le device propriétaire du service</param>
        public WriteParamsInDevice(SysDevArchitecture.IDeviceBrick serviceOwner) : base(SERVICE_ID, serviceOwner)
        {
            device = serviceOwner;
        }
        #endregion

        #region Service Implementation
        /// <summary>
        /// Méthode d'execution du service
        /// </summary>
        /// <param name="arguments">[0] la liste (List&lt;IAttribute&gt;) des attributs à écrire.</param>
        /// <returns>[0] vrai quand des attributs n'ont pas été écrits (ils restent hors ligne), [1] la liste de ces attributs.</returns>
        protected override object[] DoExecute(params object[] arguments)
        {
            List<IAttribute> failedAttributes = new List<IAttribute>();
            foreach (IAttribute attribute in (List<IAttribute>)arguments[0])
            {
                IParameter parameter = attribute.Parent as IParameter;
                object[] result = null;
                if (device.InitSynchronousDeviceService(WRITE_PARAM_SERVICE_ID, parameter))
                {
                    result = device.ExecuteSynchronousDeviceService(WRITE_PARAM_SERVICE_ID, parameter);
                }
                if (result == null || result.Length == 0 || !(result[0] is bool) || !(bool)result[0])
                {
                    failedAttributes.Add(attribute);
                }
            }
            return new object[] { failedAttributes.Count > 0, failedAttributes };
        }
        #endregion
    }
}
