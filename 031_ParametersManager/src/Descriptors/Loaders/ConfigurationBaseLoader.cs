/* UNCLASSIFIED */

using ParametersManager.Descriptors.Attributes;
using ParametersManager.Descriptors.Configurations;
using ParametersManager.Descriptors.RemoteAccess;
using System;
using System.Xml;

namespace ParametersManager.Descriptors.Loaders
{
    /// <summary>
    /// Base loader for one configuration element. LoadConfiguration builds or updates a
    /// ConfigurationDescriptor from the element's XML attributes, and LoadConfigurationDatas then
    /// dispatches each child to a registered reference loader. The class is also the setter that
    /// the attribute and parameter reference loaders call back into, writing their values into the
    /// configuration being loaded.
    /// </summary>
    internal class ConfigurationBaseLoader : Loader, AttributeReferenceLoader.IPropertyDatasSetter, ParameterReferenceLoader.IAttributeDatasSetter
    {
        private const string _XML_CONFIGURATION_ID_ATTRIBUTE_NAME = "id";
        private const string _XML_CONFIGURATION_TEMPLATE_ID_ATTRIBUTE_NAME = "templateId";
        private const string _XML_CONFIGURATION_IS_PERSISTENT = "isPersistent";
        private const string _XML_CONFIGURATION_PERSISTENT_ATTRIBUTES = "persistentAttributes";

        /// <summary>
        /// Child loaders created and registered in the constructor; LoadConfigurationDatas chooses
        /// among them by their Name.
        /// </summary>
        private readonly AttributeReferenceLoader attributeReferenceLoader;
        private readonly ParameterReferenceLoader parameterReferenceLoader;
        private readonly SubConfigurationLoader subConfigurationLoader;
        private readonly AttributeLinkLoader attributeLinkLoader;

        /// <summary>
        /// Composite format string with three slots; the third, the link type, is printed inside
        /// quotes.
        /// </summary>
        protected const string _DebugErrorMsgUnexpectedExternalLinkType = "{0}-{1} : can not manage the external link type \"{2}\".";

        protected const string _FunctionNameLoadConfigurationDatas = "LoadConfigurationDatas";


        public ConfigurationBaseLoader(string myLoaderName, ILoadingContext myLoadingContext)
            : base(myLoaderName, myLoadingContext)
        {
            lock (lockObject)
            {
                ItemXmlAttributeName = _XML_CONFIGURATION_ID_ATTRIBUTE_NAME;

                attributeReferenceLoader = new AttributeReferenceLoader(Context);
                attributeLinkLoader = new AttributeLinkLoader(Context);
                parameterReferenceLoader = new ParameterReferenceLoader(Context);
                subConfigurationLoader = new SubConfigurationLoader(Context);

                // Callbacks from these two loaders come back to this instance. This is why the
                // setter methods below work on the configuration, parameter and attribute
                // currently held in Context.
                attributeReferenceLoader.PropertyDatasSetter = this;
                parameterReferenceLoader.AttributeDatasSetter = this;

                RegisterLoader(attributeReferenceLoader);
                RegisterLoader(parameterReferenceLoader);
                RegisterLoader(subConfigurationLoader);
                RegisterLoader(attributeLinkLoader);
            }
        }

        #region Loading Parameter Functions

        /*******************************************************************/
        /*******************************************************************/
        public void SetAttributeDefaultValue(string attributeId, string attributeValue)
        {
            lock (lockObject)
            {
                // Writes to Context.ConfigurationDescriptor, which is non-null only while
                // LoadConfiguration is processing a configuration's children. A call outside that
                // window throws NullReferenceException.
                Context.ConfigurationDescriptor.SetAttributeDefaultValue(attributeId, attributeValue);
            }
        }

        /*******************************************************************/
        /*******************************************************************/
        public void SetAttributeRange(string attributeId, string attributeRange)
        {
            lock (lockObject)
            {
                Context.ConfigurationDescriptor.SetAttributeRange(attributeId, attributeRange);
            }
        }
        /*******************************************************************/
        /*******************************************************************/
        public void SetAttributeExternalLinkData(string attributeId, Descriptors.RemoteAccess.ExternalLinkData linkData)
        {
            lock (lockObject)
            {
                // Keyed by Context.ParameterDescriptor, which LoadConfigurationDatas sets only
                // while a ParameterReference subtree is being loaded. The parameter-level setters
                // below share this precondition.
                Context.ConfigurationDescriptor.SetParameterAttributeExternalLinkData(Context.ParameterDescriptor.Id, attributeId, linkData);
            }
        }
        /*******************************************************************/
        /*******************************************************************/
        public void SetParameterLinkToAttribute(string localId, string path)
        {
            lock (lockObject)
            {
                // The link is recorded against the current parameter's id under localId, with path
                // passed on unchanged.
                Context.ConfigurationDescriptor.AddParameterLinkToAttribute(Context.ParameterDescriptor.Id, localId, path);
            }
        }
        /*******************************************************************/
        /*******************************************************************/
        public void SetParameterAttributeDefaultValue(string itemId, string value)
        {
            lock (lockObject)
            {
                Context.ConfigurationDescriptor.SetParameterAttributeDefaultValue(Context.ParameterDescriptor.Id, itemId, value);
            }
        }
        /*******************************************************************/
        /*******************************************************************/
        public void SetParameterAttributeRange(string itemId, string range)
        {
            lock (lockObject)
            {
                Context.ConfigurationDescriptor.SetParameterAttributeRange(Context.ParameterDescriptor.Id, itemId, range);
            }
        }

        #endregion

        #region Loading Attribute Functions

        /*******************************************************************/
        /*******************************************************************/
        public void SetPropertyDefaultValue(string propertyId, string propertyValue)
        {
            lock (lockObject)
            {
                // Keyed by Context.AttributeDescriptor, which is set only while an
                // AttributeReference subtree is loaded, so property values land on the attribute
                // being read at that moment.
                Context.ConfigurationDescriptor.SetPropertyDefaultValue(Context.AttributeDescriptor.Id, propertyId, propertyValue);
            }
        }

        /*******************************************************************/
        /*******************************************************************/
        public void SetPropertyRange(string propertyId, string propertyRange)
        {
            lock (lockObject)
            {
                // Same precondition as SetPropertyDefaultValue: Context.AttributeDescriptor must
                // be set.
                Context.ConfigurationDescriptor.SetPropertyRange(Context.AttributeDescriptor.Id, propertyId, propertyRange);
            }
        }

        #endregion

        /// <summary>
        /// Returns the given descriptor, or a new one built for a non-empty id when none was given.
        /// A null reader, a rejected node or a missing id returns the given descriptor unchanged.
        /// </summary>
        public ConfigurationDescriptor LoadConfiguration(ConfigurationDescriptor configurationDescriptor, XmlReader xmlReader)
        {
            lock (lockObject)
            {
                if (xmlReader != null && CanLoad(xmlReader))
                {
                    string itemId = ReadItemId(xmlReader);
                    // Read before the id check. These values only feed the constructor of a new
                    // descriptor and are ignored when a descriptor is passed in.
                    bool isPersistentConfiguration = ReadIsPersistentFlag(xmlReader);
                    string[] attributeIds = ReadPersistentAttributes(xmlReader);

                    if (itemId != null)
                    {
                        ConfigurationDescriptor templateConfigurationDescriptor = null;
                        // An empty id marks a template. No templateId is looked up and nothing new
                        // is created, so only a passed-in descriptor gets its children loaded.
                        bool isItTemplate = string.IsNullOrEmpty(itemId);

                        if (!isItTemplate)
                        {
                            string templateConfigurationId = ReadAttributeValue(_XML_CONFIGURATION_TEMPLATE_ID_ATTRIBUTE_NAME, xmlReader);
                            if (templateConfigurationId != null)
                            {
                                templateConfigurationDescriptor = Context.ModelDescriptor.GetTemplateConfigurationDescriptor(templateConfigurationId);
                            }
                        }

                        if (configurationDescriptor == null && !isItTemplate)
                        {
                            // attributeIds is null when persistentAttributes is missing or empty,
                            // and it can be an empty array for a value such as ";;".
                            configurationDescriptor = new ConfigurationDescriptor(itemId, isPersistentConfiguration, attributeIds, templateConfigurationDescriptor);
                        }
                        if (configurationDescriptor != null)
                        {
                            // Set to inform the search directory descriptors that they belong to the new configuration descriptor.
                            Context.ConfigurationDescriptor = configurationDescriptor;

                            // Context.ConfigurationDescriptor must already point at this
                            // descriptor here, because the setter callbacks and the generated
                            // Public link path read it.
                            LoadConfigurationDatas(configurationDescriptor, xmlReader);

                            // Release configuration descriptor to free the memory.
                            Context.ConfigurationDescriptor = null;
                        }
                    }
                }
                return configurationDescriptor;
            }
        }

        /// <summary>
        /// Reads until the reader runs out, so it needs a reader scoped to one configuration
        /// element, such as the subtree reader ConfigurationsLoader passes in through
        /// LoadConfiguration.
        /// </summary>
        private void LoadConfigurationDatas(ConfigurationDescriptor configurationDescriptor, XmlReader xmlReader)
        {
            lock (lockObject)
            {
                while (xmlReader.Read())
                {
                    Loader loader = FindMatchingRegisteredLoader(xmlReader);

                    if (loader != null)
                    {
                        string loaderName = loader.Name;

                        // Each case is chosen by the matched loader's Name. A node whose loader
                        // has another name, or that has no loader, is stepped over by the next
                        // Read.
                        switch (loaderName)
                        {
                            case "AttributeReference":
                                {
                                    string itemId = attributeReferenceLoader.ReadItemId(xmlReader);
                                    if (itemId != null && !string.IsNullOrEmpty(itemId))
                                    {
                                        // The attribute must already exist in the model. If it
                                        // does not, nothing is added, and because no subtree
                                        // reader is opened, the loop goes on into the element's
                                        // children as ordinary nodes.
                                        AttributeDescriptor acquiredAttributeDescriptor = (AttributeDescriptor)Context.ModelDescriptor.GetAttributeDescriptor(itemId);

                                        if (acquiredAttributeDescriptor != null)
                                        {
                                            // Set to inform the loader that this attribute managed the property descriptors
                                            Context.AttributeDescriptor = acquiredAttributeDescriptor;

                                            // Retrieve the data type
                                            DataTypes.IDataType dataTypeDescriptor = null;
                                            // A missing dataType leaves dataTypeDescriptor null,
                                            // and AddAttribute is still called with it.
                                            string dataTypeId = attributeReferenceLoader.ReadDataType(xmlReader);
                                            if (dataTypeId != null)
                                            {
                                                dataTypeDescriptor = Context.ModelDescriptor.GetDataType(dataTypeId);
                                            }

                                            // Add the attribute to the configuration descriptor
                                            configurationDescriptor.AddAttribute(itemId, acquiredAttributeDescriptor, dataTypeDescriptor);

                                            // Default and range come after AddAttribute and are
                                            // keyed by the same itemId. Only null skips them, so
                                            // an empty string is still applied, unlike the
                                            // empty-range fallback in AttributeBaseLoader.
                                            string attributeDefaultValue = attributeReferenceLoader.ReadDefaultValue(xmlReader);
                                            if (attributeDefaultValue != null)
                                            {
                                                configurationDescriptor.SetAttributeDefaultValue(itemId, attributeDefaultValue);
                                            }

                                            string attributeRange = attributeReferenceLoader.ReadRange(xmlReader);
                                            if (attributeRange != null)
                                            {
                                                configurationDescriptor.SetAttributeRange(itemId, attributeRange);
                                            }

                                            // The link type text is mapped by
                                            // ExternalLinkData._GetLinkTypeFromString; only Public
                                            // and Remote produce link data.
                                            ExternalLinkData.LinkType linkType = ExternalLinkData._GetLinkTypeFromString(attributeReferenceLoader.ReadExternalLinkType(xmlReader));
                                            Descriptors.RemoteAccess.ExternalLinkData externalLinkData = null;

                                            switch (linkType)
                                            {
                                                case ExternalLinkData.LinkType.Public:
                                                    {
                                                        // Keep the compatibility with older version <=> auto-generation of the link.
                                                        string linkDataString = xmlReader.GetAttribute("publicLinkPath");
                                                        // With no publicLinkPath, a path is built from four
                                                        // nodes in fixed order: PMM with the port owner's
                                                        // id, MDL with the model id, CFG with the current
                                                        // configuration's id, and ATB with this attribute's
                                                        // id.
                                                        if (linkDataString == null)
                                                        {
                                                            string nodePMM = Valorizations.ElementPath._CreateNode("PMM", Context.ParameterManagerPort.Owner.Id);
                                                            string nodeMDL = Valorizations.ElementPath._CreateNode("MDL", Context.ModelDescriptor.Id);
                                                            string nodeCFG = Valorizations.ElementPath._CreateNode("CFG", Context.ConfigurationDescriptor.Id);
                                                            string nodeATB = Valorizations.ElementPath._CreateNode("ATB", itemId);
                                                            linkDataString = Valorizations.ElementPath._CreatePathFromNodes(new string[] { nodePMM, nodeMDL, nodeCFG, nodeATB });
                                                        }
                                                        // Public links also carry Context.DomainId, while
                                                        // remote links carry only their path.
                                                        externalLinkData = new RemoteAccess.ExternalLinkDataPublic(Context.DomainId, linkDataString);
                                                        break;
                                                    }
                                                case ExternalLinkData.LinkType.Remote:
                                                    {
                                                        string linkDataString = attributeReferenceLoader.ReadRemoteLinkPathType(xmlReader);
                                                        externalLinkData = new RemoteAccess.ExternalLinkDataRemote(linkDataString);
                                                        break;
                                                    }
                                                case ExternalLinkData.LinkType.None:
                                                    break;
                                            }
                                            if (externalLinkData != null)
                                            {
                                                configurationDescriptor.SetAttributeExternalLinkData(itemId, externalLinkData);
                                            }

                                            // The first Read moves the subtree reader onto the
                                            // element, so the reference loader sees it and its
                                            // children. Closing it leaves the outer reader at the
                                            // element's end, so this loop does not visit those
                                            // children again.
                                            XmlReader attributeSubReader = xmlReader.ReadSubtree();
                                            if (attributeSubReader.Read())
                                            {
                                                // Depends on validity of attribute descriptor instance.
                                                attributeReferenceLoader.LoadAttribute(acquiredAttributeDescriptor, attributeSubReader);
                                            }
                                            attributeSubReader.Close();

                                            // Cleared once the subtree is done, so the next
                                            // AttributeReference starts with no current attribute.
                                            Context.AttributeDescriptor = null; // cleaning up
                                        }
                                    }
                                    break;
                                }
                            case "AttributeLink":
                                {
                                    string itemId = attributeLinkLoader.ReadItemId(xmlReader);
                                    string reference = attributeLinkLoader.ReadPath(xmlReader);
                                    // A link is recorded only when both id and path are non-empty;
                                    // otherwise the element is ignored.
                                    bool isItemIdInvalid = string.IsNullOrEmpty(itemId);
                                    bool isReferenceInvalid = string.IsNullOrEmpty(reference);
                                    if (!isItemIdInvalid && !isReferenceInvalid)
                                    {
                                        configurationDescriptor.AddLinkToAttribute(itemId, reference);
                                    }
                                    break;
                                }
                            case "ParameterReference":
                                {
                                    string itemId = parameterReferenceLoader.ReadItemId(xmlReader);
                                    bool isParameterLoaded = false;
                                    if (itemId != null && !string.IsNullOrEmpty(itemId))
                                    {
                                        ParametersManager.Descriptors.Parameters.ParameterDescriptor paramaterDescriptor = (ParametersManager.Descriptors.Parameters.ParameterDescriptor)Context.ModelDescriptor.GetParameterDescriptor(itemId);
                                        if (paramaterDescriptor != null)
                                        {
                                            // Marks that the subtree is consumed below, so the
                                            // skip step after this block is not needed.
                                            isParameterLoaded = true;

                                            // Set to inform the loader that this parameter managed the attribute descriptors
                                            Context.ParameterDescriptor = paramaterDescriptor;

                                            // Add the also parameter descriptor to the configuration descriptor
                                            configurationDescriptor.AddParameterDescriptor(paramaterDescriptor);

                                            // Callbacks made during LoadParameter reach the
                                            // parameter-level setters above, which read
                                            // Context.ParameterDescriptor.Id. The parameter is
                                            // therefore set before this call and cleared after it.
                                            XmlReader paramaterSubReader = xmlReader.ReadSubtree();
                                            if (paramaterSubReader.Read())
                                            {
                                                // Depends on validity of parameter descriptor instance.
                                                parameterReferenceLoader.LoadParameter(paramaterDescriptor, paramaterSubReader);
                                            }
                                            paramaterSubReader.Close();

                                            Context.ParameterDescriptor = null; // cleaning up
                                        }
                                    }
                                    // Opening and then closing a subtree reader moves the outer
                                    // reader to the element's end without reading the children.
                                    // This differs from an unknown AttributeReference, whose
                                    // children the loop descends into.
                                    if (!isParameterLoaded)
                                    {
                                        // Move past the children of a parameter that is not loaded.
                                        XmlReader skippedSubReader = xmlReader.ReadSubtree();
                                        skippedSubReader.Close();
                                    }
                                    break;
                                }
                            case "SubConfiguration":
                                {
                                    string itemId = subConfigurationLoader.ReadItemId(xmlReader);
                                    if (itemId != null && !string.IsNullOrEmpty(itemId))
                                    {
                                        // The sub-configuration is resolved from the model by id
                                        // at the moment this element is read and is attached as
                                        // is; its own children are not loaded here.
                                        ConfigurationDescriptor subConfigurationDescriptor = (ConfigurationDescriptor)Context.ModelDescriptor.GetConfigurationDescriptor(itemId);
                                        configurationDescriptor.AddSubConfigurationDescriptor(subConfigurationDescriptor);
                                    }

                                    break;
                                }
                        }
                    }
                }
            }
        }

        public virtual bool ReadIsPersistentFlag(XmlReader xmlReader)
        {
            lock (lockObject)
            {
                bool isPersistent = false;
                // bool.TryParse accepts "true" or "False" in any letter case, with surrounding
                // spaces. A missing or unparsable value such as "1" gives false.
                bool.TryParse(ReadAttributeValue(_XML_CONFIGURATION_IS_PERSISTENT, xmlReader), out isPersistent);
                return isPersistent;
            }
        }

        public virtual string[] ReadPersistentAttributes(XmlReader xmlReader)
        {
            lock (lockObject)
            {
                // Stays null when the XML attribute is missing or empty.
                string[] attributeIds = null;
                string persistentAttributesString = ReadAttributeValue(_XML_CONFIGURATION_PERSISTENT_ATTRIBUTES, xmlReader);
                if (!string.IsNullOrEmpty(persistentAttributesString))
                {
                    // Splits on ';', drops empty entries and does not trim. For example, "a;;b;"
                    // gives ["a","b"] and "a; b" gives ["a"," b"].
                    attributeIds = persistentAttributesString.Split(new char[] { ';' }, StringSplitOptions.RemoveEmptyEntries);
                }

                return attributeIds;
            }
        }
    }
}
