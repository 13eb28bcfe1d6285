/* UNCLASSIFIED */

namespace ParametersManager.Descriptors.Loaders
{
    /// <summary>
    /// Concrete loader for "Configuration" elements that only fixes the names. Its _LOADER_NAME
    /// must match the "Configuration" literal that ConfigurationsLoader compares against.
    /// </summary>
    internal sealed class ConfigurationLoader : ConfigurationBaseLoader
    {
        public const string _LOADER_NAME = "Configuration";

        private const string _XML_CONFIGURATION_NODE_NAME = "Configuration";

        public ConfigurationLoader(ILoadingContext myLoadingContext)
            : base(_LOADER_NAME, myLoadingContext)
        {
            lock (lockObject)
            {
                LoaderXmlNodeName = _XML_CONFIGURATION_NODE_NAME;
            }
        }
    }
}
