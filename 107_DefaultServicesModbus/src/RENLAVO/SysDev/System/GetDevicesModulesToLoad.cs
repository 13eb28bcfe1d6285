using System.Collections;
using System.Collections.Generic;
using ArchitectureLayer.Architecture.Attributes;
using ArchitectureLayer.Services;
using ParametersManager.Valorizations.Attributes;
using SysDevArchitecture = RENLAVO.SysDev.Architecture;

namespace RENLAVO.SysDev.System
{
    /// <summary>
    /// Service par défaut qui choisit le module à charger pour chaque device de la topologie : le
    /// premier module dont tous les paramètres d'identification ont une valeur de leur liste est
    /// écrit dans l'attribut "module à charger" (liste de chaînes) de son device.
    /// Résultat : la liste des modules choisis.
    /// </summary>
    [DefaultServiceAttribute(true)]
    public abstract class GetDevicesModulesToLoad : SynchronousService
    {
        #region Constants
        private const string SERVICE_ID = "GetDevicesModulesToLoad";
        #endregion

        #region Fields
        /// <summary>
        /// Le device système auquel appartient ce service.
        /// </summary>
        protected readonly SysDevArchitecture.IDeviceBrick systemDevice;

        /// <summary>
        /// Les modules connus, dans l'ordre où ils sont essayés.
        /// </summary>
        protected readonly List<TopologyModule> topologyModulesList = new List<TopologyModule>();
        #endregion

        #region Constructors
        protected GetDevicesModulesToLoad(SysDevArchitecture.IDeviceBrick serviceOwner)
            : base(SERVICE_ID, serviceOwner)
        {
            systemDevice = serviceOwner;
        }
        #endregion

        #region Service Implementation
        /// <summary>
        /// Enregistre les modules connus dans topologyModulesList.
        /// </summary>
        protected abstract void RegisterTopologyData();

        protected override object[] DoExecute(params object[] arguments)
        {
            if (topologyModulesList.Count == 0)
            {
                RegisterTopologyData();
            }
            List<string> modulesToLoad = new List<string>();
            List<string> setPaths = new List<string>();
            foreach (TopologyModule module in topologyModulesList)
            {
                if (!setPaths.Contains(module.ModuleToLoadPath) && module.Configuration.Matches(systemDevice))
                {
                    IAttribute moduleToLoad = systemDevice.ParametersManager.GetAttribute(module.ModuleToLoadPath);
                    if (moduleToLoad != null)
                    {
                        moduleToLoad.ChangeFromString(this, "{" + module.ModuleName + "}");
                    }
                    setPaths.Add(module.ModuleToLoadPath);
                    modulesToLoad.Add(module.ModuleName);
                }
            }
            return new object[] { modulesToLoad };
        }
        #endregion
    }

    /// <summary>
    /// Un module de device et l'attribut où son nom est écrit quand il est choisi.
    /// </summary>
    public class TopologyModule
    {
        public TopologyModule(string moduleName, string moduleToLoadPath, TopologyConfiguration configuration)
        {
            ModuleName = moduleName;
            ModuleToLoadPath = moduleToLoadPath;
            Configuration = configuration;
        }

        public string ModuleName { get; private set; }

        public string ModuleToLoadPath { get; private set; }

        public TopologyConfiguration Configuration { get; private set; }
    }

    /// <summary>
    /// Les paramètres d'identification qu'un module demande.
    /// </summary>
    public class TopologyConfiguration
    {
        private readonly List<TopologyParameter> parameters = new List<TopologyParameter>();

        public TopologyConfiguration(IEnumerable topologyParameters)
        {
            foreach (TopologyParameter parameter in topologyParameters)
            {
                parameters.Add(parameter);
            }
        }

        /// <summary>
        /// Vrai quand chaque attribut existe et que sa valeur est dans la liste de son paramètre.
        /// </summary>
        public bool Matches(SysDevArchitecture.IDeviceBrick device)
        {
            foreach (TopologyParameter parameter in parameters)
            {
                IAttribute attribute = device.ParametersManager.GetAttribute(parameter.Path);
                if (attribute == null || !parameter.Values.Contains(attribute.AsString()))
                {
                    return false;
                }
            }
            return true;
        }
    }

    /// <summary>
    /// Un attribut d'identification et les valeurs qu'il peut prendre.
    /// </summary>
    public class TopologyParameter
    {
        public TopologyParameter(string path, List<string> values)
        {
            Path = path;
            Values = values;
        }

        public string Path { get; private set; }

        public List<string> Values { get; private set; }
    }
}
