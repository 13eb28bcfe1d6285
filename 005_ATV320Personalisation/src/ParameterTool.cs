/*
 * Finds the parameters manager brick of the current domain and, through its DeviceParameters
 * model, the drive's groups, configurations, parameters and attributes. Each lookup asks the
 * kernel for the brick again and chains null checks. A missing brick, model, configuration or
 * parameter therefore yields null rather than an exception. SaveDataModel only raises a save event
 * and does not touch the model.
 */
namespace ATV320Personalisation
{
    using ArchitectureLayer.Architecture;
    using ParametersManager.Architecture;
    using ParametersManager.Valorizations.Attributes;
    using ParametersManager.Valorizations.Configurations;
    using ParametersManager.Valorizations.Groups;
    using ParametersManager.Valorizations.Model;
    using ParametersManager.Valorizations.Parameters;

    /// <summary>
    /// Reaches the groups, configurations, parameters and attributes of the drive's DeviceParameters model
    /// (the domain's device parameter model); each answers null when what it names is missing.
    /// </summary>
    public static class ParameterTool
    {
        /// <summary>
        /// {0} is the kernel's DomainId; a domain "D" gives
        /// "D#DEV#Drive#DeviceModule.CD.ParameterModel".
        /// </summary>
        private const string MODEL_PATH = "{0}#DEV#Drive#DeviceModule.CD.ParameterModel";
        private const string MODEL_ID = "DeviceParameters";
        /// <summary>
        /// Event payload that asks for an immediate save.
        /// </summary>
        private const string SAVE_REQUIRED = @"<SaveRequest saveNow = ""true""/>";

        public static ParametersManagerBrick GetParameterManager(IKernel kernel)
        {
            return kernel.ElementsProvider.GetElement<ParametersManagerBrick>(string.Format(MODEL_PATH, kernel.DomainId));
        }

        public static IGroup GetGroup(string groupId, IKernel kernel)
        {
            IModel model = GetModel(GetParameterManager(kernel));
            return model != null ? model.GetGroup(groupId) : null;
        }

        public static IConfiguration GetConfiguration(string configurationId, IKernel kernel)
        {
            IModel model = GetModel(GetParameterManager(kernel));
            return model != null ? model.GetConfiguration(configurationId) : null;
        }

        public static IParameter GetParameter(string configurationId, string parameterId, IKernel kernel)
        {
            return GetParameter(configurationId, parameterId, GetParameterManager(kernel));
        }

        /// <summary>
        /// Lets a caller that already holds the brick skip the kernel lookup.
        /// </summary>
        public static IParameter GetParameter(string configurationId, string parameterId, ParametersManagerBrick pmBrick)
        {
            IModel model = GetModel(pmBrick);
            IConfiguration configuration = model != null ? model.GetConfiguration(configurationId) : null;
            // A null parameterId gives null before the configuration is queried.
            return configuration != null && parameterId != null ? configuration.GetParameter(parameterId) : null;
        }

        public static IAttribute GetAttribute(string configurationId, string parameterId, string attributeId, IKernel kernel)
        {
            IParameter parameter = GetParameter(configurationId, parameterId, kernel);
            return parameter != null ? parameter.GetAttribute(attributeId) : null;
        }

        /// <summary>Asks the host to save the data of the model now.</summary>
        public static void SaveDataModel(IKernel kernel)
        {
            // Sent as a "SaveRequest" event through the services manager.
            kernel.ServicesManager.NotifyEvent("SaveRequest", SAVE_REQUIRED);
        }

        /// <summary>
        /// A null brick gives a null model, and every caller above checks for that.
        /// </summary>
        private static IModel GetModel(ParametersManagerBrick pmBrick)
        {
            return pmBrick != null ? pmBrick.GetModel(MODEL_ID) : null;
        }
    }
}
