using System;
using System.Xml;
using ArchitectureLayer.Architecture.Attributes;
using KernelInterfaces.Architecture;
using ParametersManager.Valorizations.Attributes;
using SysDevArchitecture = RENLAVO.SysDev.Architecture;

namespace RENLAVO.SysDev.System
{
    /// <summary>
    /// Service par défaut du device système que la couche technologique lance au démarrage
    /// ("SetUserInfo", arguments SetUserInfoArgs) : le niveau de l'utilisateur connecté est écrit
    /// dans les données d'environnement et donné au noyau.
    /// </summary>
    [DefaultServiceAttribute(true)]
    public class SetUserInfo : InputService
    {
        #region Constants
        private const string SERVICE_ID = "SetUserInfo";
        private const string USER_LEVEL_XPATH = "/SetUserInfoArgs/@userLevel";
        private const string USER_LEVEL_PATH = "MDL#Environment|CFG#ProjectInformation|PRM#UserInformation|ATB#UserLevel";
        private const string RESULT = "<SetUserInfoResult userLevel=\"{0}\" />";
        private const string RESULT_NOT_SUPPORTED = "<Error type=\"notSupported\" />";
        #endregion

        #region Fields
        private readonly SysDevArchitecture.IDeviceBrick systemDevice;
        #endregion

        #region Constructors
        /// <summary>
        /// Constructeur par défaut.
        /// </summary>
        /// <param name="serviceOwner">Le device système auquel appartient ce service.</param>
        public SetUserInfo(SysDevArchitecture.SystemDeviceBrick serviceOwner)
            : base(SERVICE_ID, serviceOwner)
        {
            systemDevice = serviceOwner;
        }
        #endregion

        #region Service Implementation
        /// <summary>
        /// Argument : le XML SetUserInfoArgs. Résultat : le niveau de l'utilisateur qu'il donne.
        /// </summary>
        protected override object[] DecodeParameters(object[] parameters)
        {
            XmlDocument args = new XmlDocument();
            args.LoadXml((string)parameters[0]);
            XmlNode userLevel = args.SelectSingleNode(USER_LEVEL_XPATH);
            return new object[] { userLevel == null ? null : userLevel.Value };
        }

        /// <summary>
        /// Le niveau est donné au noyau et écrit dans l'attribut UserLevel des données
        /// d'environnement. Résultat : le niveau, ou null quand il n'est pas connu.
        /// </summary>
        protected override object[] ExecuteService(object[] parameters)
        {
            string userLevel = (string)parameters[0];
            UserLevel level;
            if (userLevel == null || !Enum.TryParse(userLevel, true, out level))
            {
                return new object[] { null };
            }
            kernel.UserLevel = level;
            IAttribute userLevelAttribute = systemDevice.ExtraDataParametersManager == null ? null : systemDevice.ExtraDataParametersManager.GetAttribute(USER_LEVEL_PATH);
            if (userLevelAttribute != null)
            {
                userLevelAttribute.ChangeFromString(this, userLevel);
            }
            return new object[] { userLevel };
        }

        protected override object[] EncodeResult(object[] parameters)
        {
            string userLevel = (string)parameters[0];
            return new object[] { userLevel == null ? RESULT_NOT_SUPPORTED : string.Format(RESULT, userLevel) };
        }
        #endregion
    }
}
