/* UNCLASSIFIED */

using System.Xml;
using ParametersManager.Descriptors.Attributes;
using ParametersManager.Descriptors.Parameters;
using ParametersManager.Descriptors.RemoteAccess;

namespace ParametersManager.Descriptors.Loaders
{
    /// <summary>
    /// A TemplateAttribute element: an attribute other attributes name by templateId.
    /// </summary>
    internal sealed class TemplateAttributeLoader : AttributeBaseLoader
    {
        /// <summary>
        /// Passes "TemplateAttribute" to the base constructor and also matches elements of that
        /// name; templates are read like ordinary attributes, by AttributeBaseLoader.
        /// </summary>
        public TemplateAttributeLoader(ILoadingContext myLoadingContext)
            : base("TemplateAttribute", myLoadingContext)
        {
            LoaderXmlNodeName = "TemplateAttribute";
        }
    }

    /// <summary>
    /// A TemplateConfiguration element: a configuration other configurations name by templateId.
    /// </summary>
    internal sealed class TemplateConfigurationLoader : ConfigurationBaseLoader
    {
        /// <summary>
        /// Same pattern as the template attribute: ConfigurationBaseLoader reads the element, and
        /// only the matched element name differs.
        /// </summary>
        public TemplateConfigurationLoader(ILoadingContext myLoadingContext)
            : base("TemplateConfiguration", myLoadingContext)
        {
            LoaderXmlNodeName = "TemplateConfiguration";
        }
    }

    /// <summary>
    /// A PropertyReference element: id, defaultValue and range of a property of an attribute.
    /// </summary>
    internal sealed class PropertyReferenceLoader : Loader
    {
        public PropertyReferenceLoader(ILoadingContext myLoadingContext)
            : base("PropertyReference", myLoadingContext)
        {
            LoaderXmlNodeName = "PropertyReference";
            // The id attribute names the property, and LoadAttribute reports the property's values
            // under that key.
            ItemXmlAttributeName = "id";
        }
    }

    /// <summary>
    /// A SubConfiguration element: the id of a configuration held by the current one.
    /// </summary>
    internal sealed class SubConfigurationLoader : Loader
    {
        public SubConfigurationLoader(ILoadingContext myLoadingContext)
            : base("SubConfiguration", myLoadingContext)
        {
            LoaderXmlNodeName = "SubConfiguration";
            // The id read here is that of another configuration, not of this element.
            ItemXmlAttributeName = "id";
        }
    }

    /// <summary>
    /// An AttributeLink element: a local id for the attribute found at path.
    /// </summary>
    internal sealed class AttributeLinkLoader : Loader
    {
        public AttributeLinkLoader(ILoadingContext myLoadingContext)
            : base("AttributeLink", myLoadingContext)
        {
            LoaderXmlNodeName = "AttributeLink";
            ItemXmlAttributeName = "id";
        }

        public string ReadPath(XmlReader xmlReader)
        {
            // The path is kept as read, as text; LoadParameter passes it on to the setter together
            // with the local id.
            return ReadAttributeValue("path", xmlReader);
        }
    }

    /// <summary>
    /// An AttributeReference element: an attribute of the model used by a configuration or a
    /// parameter, with its own data type, default value, range, external link and properties.
    /// </summary>
    internal sealed class AttributeReferenceLoader : Loader
    {
        /// <summary>
        /// Receives the properties' default values and ranges.
        /// </summary>
        public interface IPropertyDatasSetter
        {
            void SetPropertyDefaultValue(string propertyId, string propertyValue);

            void SetPropertyRange(string propertyId, string propertyRange);
        }

        private readonly PropertyReferenceLoader propertyReferenceLoader;

        public AttributeReferenceLoader(ILoadingContext myLoadingContext)
            : base("AttributeReference", myLoadingContext)
        {
            LoaderXmlNodeName = "AttributeReference";
            ItemXmlAttributeName = "id";
            // Built with the same loading context and registered as a child, so LoadAttribute can
            // test each node of the attribute's subtree with CanLoad.
            propertyReferenceLoader = new PropertyReferenceLoader(myLoadingContext);
            RegisterLoader(propertyReferenceLoader);
        }

        /// <summary>
        /// Optional: while it is null, LoadAttribute still reads the whole subtree but reports no
        /// property.
        /// </summary>
        public IPropertyDatasSetter PropertyDatasSetter { get; set; }

        public string ReadDataType(XmlReader xmlReader)
        {
            return ReadAttributeValue("dataTypeId", xmlReader);
        }

        public string ReadExternalLinkType(XmlReader xmlReader)
        {
            return ReadAttributeValue("externalLinkType", xmlReader);
        }

        public string ReadRemoteLinkPathType(XmlReader xmlReader)
        {
            return ReadAttributeValue("remoteLinkPath", xmlReader);
        }

        /// <summary>
        /// Reads the PropertyReference children of the attribute (a subtree reader).
        /// </summary>
        public void LoadAttribute(AttributeDescriptor attributeDescriptor, XmlReader xmlReader)
        {
            // Read moves through every node; on a subtree reader the loop stops at the end of this
            // attribute's element, and on a reader over the whole document it would run on into
            // later elements.
            while (xmlReader.Read())
            {
                if (PropertyDatasSetter != null && propertyReferenceLoader.CanLoad(xmlReader))
                {
                    string propertyId = propertyReferenceLoader.ReadItemId(xmlReader);
                    // A PropertyReference without an id is skipped, since its values would have no
                    // key.
                    if (!string.IsNullOrEmpty(propertyId))
                    {
                        // The default value and the range are reported independently, and only the
                        // non-null ones. For example, id="Unit" defaultValue="mm" with no range
                        // gives only SetPropertyDefaultValue("Unit", "mm").
                        string value = propertyReferenceLoader.ReadDefaultValue(xmlReader);
                        if (value != null)
                        {
                            PropertyDatasSetter.SetPropertyDefaultValue(propertyId, value);
                        }
                        string range = propertyReferenceLoader.ReadRange(xmlReader);
                        if (range != null)
                        {
                            PropertyDatasSetter.SetPropertyRange(propertyId, range);
                        }
                    }
                }
            }
        }
    }

    /// <summary>
    /// A ParameterReference element: a parameter of the model held by a configuration, with the
    /// values its attributes take there (AttributeReference children) and links (AttributeLink).
    /// </summary>
    internal sealed class ParameterReferenceLoader : Loader
    {
        /// <summary>
        /// Receives the parameter's attribute values, ranges, external links and links.
        /// </summary>
        public interface IAttributeDatasSetter
        {
            void SetParameterAttributeDefaultValue(string itemId, string value);

            void SetParameterAttributeRange(string itemId, string range);

            void SetAttributeExternalLinkData(string attributeId, ExternalLinkData linkData);

            void SetParameterLinkToAttribute(string localId, string path);
        }

        private readonly AttributeReferenceLoader attributeReferenceLoader;
        private readonly AttributeLinkLoader attributeLinkLoader;

        public ParameterReferenceLoader(ILoadingContext myLoadingContext)
            : base("ParameterReference", myLoadingContext)
        {
            LoaderXmlNodeName = "ParameterReference";
            ItemXmlAttributeName = "id";
            // Both child loaders share this context; LoadParameter compares
            // FindMatchingRegisteredLoader's result against these two exact instances, by
            // reference.
            attributeReferenceLoader = new AttributeReferenceLoader(myLoadingContext);
            attributeLinkLoader = new AttributeLinkLoader(myLoadingContext);
            RegisterLoader(attributeReferenceLoader);
            RegisterLoader(attributeLinkLoader);
        }

        /// <summary>
        /// LoadParameter does not test this for null, so it must be set before LoadParameter reads
        /// a parameter that has AttributeReference or AttributeLink children.
        /// </summary>
        public IAttributeDatasSetter AttributeDatasSetter { get; set; }

        /// <summary>
        /// Reads the children of the parameter (a subtree reader).
        /// </summary>
        public void LoadParameter(ParameterDescriptor parameterDescriptor, XmlReader xmlReader)
        {
            while (xmlReader.Read())
            {
                // A node that neither of the two registered child loaders matches falls through
                // both branches and is skipped.
                Loader loader = FindMatchingRegisteredLoader(xmlReader);
                if (loader == attributeReferenceLoader)
                {
                    // An AttributeReference without an id is ignored entirely, including its link
                    // type.
                    string attributeId = loader.ReadItemId(xmlReader);
                    if (!string.IsNullOrEmpty(attributeId))
                    {
                        string value = loader.ReadDefaultValue(xmlReader);
                        if (value != null)
                        {
                            AttributeDatasSetter.SetParameterAttributeDefaultValue(attributeId, value);
                        }
                        string range = loader.ReadRange(xmlReader);
                        if (range != null)
                        {
                            AttributeDatasSetter.SetParameterAttributeRange(attributeId, range);
                        }
                        // _GetLinkTypeFromString reads the text case-insensitively, so "remote"
                        // gives Remote; a missing or unknown text gives None, and no external link
                        // is set.
                        ExternalLinkData.LinkType linkType = ExternalLinkData._GetLinkTypeFromString(attributeReferenceLoader.ReadExternalLinkType(xmlReader));
                        if (linkType == ExternalLinkData.LinkType.Remote)
                        {
                            // Set even when remoteLinkPath is absent: the constructor treats null
                            // as an empty text, giving an empty DomainId and RemotePath. A text
                            // without the separator becomes the RemotePath, with an empty
                            // DomainId.
                            AttributeDatasSetter.SetAttributeExternalLinkData(attributeId, new ExternalLinkDataRemote(attributeReferenceLoader.ReadRemoteLinkPathType(xmlReader)));
                        }
                        else if (linkType == ExternalLinkData.LinkType.Public)
                        {
                            // Unlike the remote case, a public link needs its path attribute:
                            // XmlReader.GetAttribute returns null when the attribute is absent,
                            // and then no public link is set.
                            string path = xmlReader.GetAttribute(ConstantValues.PUBLIC_LINK_PATH_ATT);
                            if (path != null)
                            {
                                // The domain comes from the loading context rather than from the
                                // file, so every public link read in one load belongs to the same
                                // domain; PublishedFullPath later joins the two.
                                AttributeDatasSetter.SetAttributeExternalLinkData(attributeId, new ExternalLinkDataPublic(Context.DomainId, path));
                            }
                        }
                    }
                }
                else if (loader == attributeLinkLoader)
                {
                    string localId = loader.ReadItemId(xmlReader);
                    // Both the local id and the path are read before the check, and either one
                    // being empty drops the link.
                    string path = attributeLinkLoader.ReadPath(xmlReader);
                    if (!string.IsNullOrEmpty(localId) && !string.IsNullOrEmpty(path))
                    {
                        AttributeDatasSetter.SetParameterLinkToAttribute(localId, path);
                    }
                }
            }
        }
    }
}
