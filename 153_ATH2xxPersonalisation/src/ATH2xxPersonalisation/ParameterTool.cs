using ArchitectureLayer.Architecture;
using ParametersManager.Architecture;
using ParametersManager.Valorizations.Configurations;
using ParametersManager.Valorizations.Model;
using ParametersManager.Valorizations.Parameters;

namespace ATH2xxPersonalisation
{
    /// <summary>
    /// Reaches the configurations and parameters of the drive's DeviceParameters model.
    /// </summary>
    public static class ParameterTool
    {
        private const string MODEL_PATH = "ATH2xx#DEV#Drive#DeviceModule.CD.ParameterModel";
        private const string MODEL_ID = "DeviceParameters";

        /// <summary>
        /// The configuration, or null when the brick, the model or the configuration is missing.
        /// </summary>
        public static IConfiguration GetConfiguration(string configurationId, IKernel kernel)
        {
            ParametersManagerBrick pmBrick = kernel.ElementsProvider.GetElement<ParametersManagerBrick>(MODEL_PATH);
            IModel model = pmBrick != null ? pmBrick.GetModel(MODEL_ID) : null;
            return model != null ? model.GetConfiguration(configurationId) : null;
        }

        public static IParameter GetParameter(string configurationId, string parameterId, IKernel kernel)
        {
            IConfiguration configuration = GetConfiguration(configurationId, kernel);
            return configuration != null ? configuration.GetParameter(parameterId) : null;
        }
    }
}
