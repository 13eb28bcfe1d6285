/* UNCLASSIFIED */

using ParametersManager.Descriptors.Attributes;
using System.Xml;

namespace ParametersManager.Descriptors.Loaders
{
    /// <summary>
    /// Loads an Attributes section. Each Attribute or TemplateAttribute child is loaded through its
    /// own child loader and is added to the model's attributes or template attributes only if the
    /// model did not already hold it.
    /// </summary>
    internal sealed class AttributesLoader : Loader
    {
        public const string _LOADER_NAME = "Attributes";

        private const string _XML_ATTRIBUTES_NODE_NAME = "Attributes";

        private readonly AttributeLoader attributeLoader;
        private readonly TemplateAttributeLoader templateAttributeLoader;

        public AttributesLoader(ILoadingContext myLoadingContext)
            : base(_LOADER_NAME, myLoadingContext)
        {
            lock (lockObject)
            {
                LoaderXmlNodeName = _XML_ATTRIBUTES_NODE_NAME;

                // Both child loaders get this loader's context, so the descriptors they look up
                // and build go through the same ModelDescriptor.
                attributeLoader = new AttributeLoader(myLoadingContext);
                templateAttributeLoader = new TemplateAttributeLoader(myLoadingContext);
                RegisterLoader(attributeLoader);
                RegisterLoader(templateAttributeLoader);
            }
        }

        // Used to initialize Model descriptor structure
        public void LoadAttributes(XmlReader xmlReader)
        {
            lock (lockObject)
            {
                // A null reader, or one CanLoad rejects, leaves the model unchanged.
                if (xmlReader != null && CanLoad(xmlReader))
                {
                    LoadAttributesDatas(xmlReader);
                }
            }
        }

        /// <summary>
        /// Loops until the reader has no more nodes, not only to the end of the Attributes element.
        /// </summary>
        private void LoadAttributesDatas(XmlReader xmlReader)
        {
            lock (lockObject)
            {
                // Ends true only when the model had no descriptor under the id. In that case the
                // descriptor LoadAttribute returns is new and is added. An existing descriptor is
                // updated in place and is not added twice.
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
                        if (loaderName == "Attribute" || loaderName == "TemplateAttribute") // PRQA S 3358,3385,3387
                        {
                            bool isTemplate = loaderName.Equals("TemplateAttribute");
                            string itemId = loader.ReadItemId(xmlReader);
                            // An element with a missing or empty id is not loaded, and the loop
                            // then steps into its children as ordinary nodes.
                            if (itemId != null && !string.IsNullOrEmpty(itemId))
                            {
                                // PRQA S 3007 ++
                                AttributeDescriptor attributeDescriptor;
                                // PRQA S 3007 --
                                if (!isTemplate)
                                {
                                    // PRQA S 3480 ++
                                    attributeDescriptor = (AttributeDescriptor)Context.ModelDescriptor.GetAttributeDescriptor(itemId);
                                    // PRQA S 3480 --
                                    // PRQA S 3007 ++
                                }
                                else
                                {
                                    // PRQA S 3480 ++
                                    attributeDescriptor = Context.ModelDescriptor.GetTemplateAttributeDescriptor(itemId);
                                    // PRQA S 3480 --
                                    // PRQA S 3007 --
                                }

                                if (attributeDescriptor != null)
                                {
                                    found = false;
                                }

                                // The first Read puts the subtree reader on the element itself, so
                                // LoadAttribute can read its XML attributes. Closing the subtree
                                // reader leaves the outer reader on the element's end, so the next
                                // outer Read moves to the following sibling instead of into
                                // children already consumed.
                                XmlReader subtreeAttributeReader = xmlReader.ReadSubtree();
                                if (subtreeAttributeReader.Read())
                                {
                                    if (!isTemplate)
                                    {
                                        attributeDescriptor = attributeLoader.LoadAttribute(attributeDescriptor, subtreeAttributeReader);
                                    }
                                    else
                                    {
                                        attributeDescriptor = templateAttributeLoader.LoadAttribute(attributeDescriptor, subtreeAttributeReader);
                                    }
                                }
                                subtreeAttributeReader.Close();

                                if (found)
                                {
                                    if (!isTemplate)
                                    {
                                        Context.ModelDescriptor.AddAttributeDescriptor(attributeDescriptor);
                                    }
                                    else
                                    {
                                        Context.ModelDescriptor.AddTemplateAttributeDescriptor(attributeDescriptor);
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
