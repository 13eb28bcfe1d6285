/* UNCLASSIFIED */
using ParametersManager.Descriptors.Configurations;
using System.Xml;

namespace ParametersManager.Descriptors.Loaders
{
    /// <summary>
    /// Loads a Configurations section. Each Configuration or TemplateConfiguration child is loaded
    /// through its own child loader and is added to the model only when the model held nothing
    /// under that id.
    /// </summary>
    internal sealed class ConfigurationsLoader : Loader
    {
        public const string _LOADER_NAME = "Configurations";

        private const string _XML_CONFIGURATIONS_NODE_NAME = "Configurations";

        private readonly ConfigurationLoader configurationLoader;
        private readonly TemplateConfigurationLoader templateConfigurationLoader;

        public ConfigurationsLoader(ILoadingContext myLoadingContext)
            : base(_LOADER_NAME, myLoadingContext)
        {
            lock (lockObject)
            {
                LoaderXmlNodeName = _XML_CONFIGURATIONS_NODE_NAME;

                // Both child loaders get the same loading context, so the configurations they
                // build are looked up in and added to the same ModelDescriptor.
                configurationLoader = new ConfigurationLoader(myLoadingContext);
                templateConfigurationLoader = new TemplateConfigurationLoader(myLoadingContext);
                RegisterLoader(configurationLoader);
                RegisterLoader(templateConfigurationLoader);
            }
        }

        // Used to initialize Model descriptor structure
        public void LoadConfigurations(XmlReader xmlReader)
        {
            lock (lockObject)
            {
                // A null reader, or one rejected by CanLoad, leaves the model unchanged.
                if (xmlReader != null && CanLoad(xmlReader))
                {
                    LoadConfigurationsDatas(xmlReader);
                }
            }
        }

        /// <summary>
        /// Loops until the reader has no more nodes, not just to the end of the Configurations
        /// element.
        /// </summary>
        private void LoadConfigurationsDatas(XmlReader xmlReader)
        {
            lock (lockObject)
            {
                // Ends true only when the model lookup found nothing for the id. Then the returned
                // descriptor is new and is added. An existing descriptor is updated in place by
                // LoadConfiguration and is not added again.
                bool found;
                while (xmlReader.Read())
                {
                    Loader loader = FindMatchingRegisteredLoader(xmlReader);
                    if (loader != null)
                    {
                        found = true;
                        string loaderName = loader.Name;
                        // These literals must match the Name of the two child loaders; any other
                        // matched node is ignored.
                        if (loaderName == "Configuration" || loaderName == "TemplateConfiguration")  // PRQA S 3358,3385,3387
                        {
                            bool isTemplate = loaderName.Equals("TemplateConfiguration");
                            string itemId = loader.ReadItemId(xmlReader);
                            // An element with a missing or empty id is not loaded, and the loop
                            // then reads into its children as ordinary nodes.
                            if (itemId != null && !string.IsNullOrEmpty(itemId))
                            {
                                // PRQA S 3007 ++
                                ConfigurationDescriptor configurationDescriptor;
                                // PRQA S 3007 --
                                if (!isTemplate)
                                {
                                    // PRQA S 3480 ++ 
                                    configurationDescriptor = (ConfigurationDescriptor)Context.ModelDescriptor.GetConfigurationDescriptor(itemId);
                                    // PRQA S 3480 --
                                }
                                else
                                {
                                    // PRQA S 3480 ++
                                    configurationDescriptor = Context.ModelDescriptor.GetTemplateConfigurationDescriptor(itemId);
                                    // PRQA S 3480 --
                                }

                                if (configurationDescriptor != null)
                                {
                                    found = false;
                                }

                                // The first Read puts the subtree reader on the element, so
                                // LoadConfiguration can read its XML attributes. Close then leaves
                                // the outer reader at the element's end, so the children consumed
                                // here are not revisited.
                                XmlReader subtreeConfigurationReader = xmlReader.ReadSubtree();
                                if (subtreeConfigurationReader.Read())
                                {
                                    if (!isTemplate)
                                    {
                                        configurationDescriptor = configurationLoader.LoadConfiguration(configurationDescriptor, subtreeConfigurationReader);
                                    }
                                    else
                                    {
                                        configurationDescriptor = templateConfigurationLoader.LoadConfiguration(configurationDescriptor, subtreeConfigurationReader);
                                    }
                                }
                                subtreeConfigurationReader.Close();

                                if (found)
                                {
                                    if (!isTemplate)
                                    {
                                        Context.ModelDescriptor.AddConfigurationDescriptor(configurationDescriptor);
                                    }
                                    else
                                    {
                                        Context.ModelDescriptor.AddTemplateConfigurationDescriptor(configurationDescriptor);
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }
    }
}
