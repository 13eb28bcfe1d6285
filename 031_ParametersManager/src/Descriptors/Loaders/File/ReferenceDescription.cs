namespace ParametersManager.Descriptors.Loaders.File
{
    /// <summary>
    /// One element of a model file: the attribute it holds, the group it comes from (when the file
    /// lists a group's parameters) and the configuration the path starts from.
    /// </summary>
    public sealed class ReferenceDescription
    {
        public ReferenceDescription(string myAttributePath, string myGroupPath, string myConfigurationPath)
        {
            AttributePath = myAttributePath;
            GroupPath = myGroupPath;
            ConfigurationPath = myConfigurationPath;
        }

        /// <summary>
        /// Path of the attribute in the model, e.g. CFG#RAM|PRM#ETHM|ATB#Value.
        /// </summary>
        public string AttributePath { get; private set; }

        /// <summary>
        /// Path of a group whose parameters' attribute AttributePath names (ATB#Value), or null.
        /// </summary>
        public string GroupPath { get; private set; }

        public string ConfigurationPath { get; private set; }
    }
}
