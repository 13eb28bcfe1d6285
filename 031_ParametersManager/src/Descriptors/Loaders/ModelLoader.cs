/* UNCLASSIFIED */

using System.IO;
using System.Xml;
using ParametersManager.Architecture;
using ParametersManager.Descriptors.Attributes;
using ParametersManager.Descriptors.Configurations;
using ParametersManager.Descriptors.DataTypes;
using ParametersManager.Descriptors.File;
using ParametersManager.Descriptors.Groups;
using ParametersManager.Descriptors.Loaders.File;
using ParametersManager.Descriptors.Model;
using ParametersManager.Descriptors.Parameters;

namespace ParametersManager.Descriptors.Loaders
{
    /// <summary>
    /// Reads a model file into a ModelDescriptor. The file is a Model element (id, isPersistent,
    /// descriptorReleaseEnabled) holding, in this order, the sections DataTypes, Attributes,
    /// Parameters, Configurations, Groups and Files; each is optional.
    /// </summary>
    internal sealed class ModelLoader : Loader, ILoadingContext
    {
        public const string _LOADER_NAME = "Model";

        private readonly DataTypesLoader dataTypesLoader;
        private readonly AttributesLoader attributesLoader;
        private readonly ConfigurationsLoader configurationsLoader;
        private ModelDescriptor modelDescriptor;

        /// <summary>
        /// The base gets a null context because this object is the context itself; it answers
        /// ILoadingContext through its own properties.
        /// </summary>
        public ModelLoader(IParametersManagerPort myParametersManagerPort, string myDomainId, DataTypeFactoriesManager myDataTypeFactoriesManager)
            : base(_LOADER_NAME, null)
        {
            LoaderXmlNodeName = "Model";
            ItemXmlAttributeName = "id";
            ParameterManagerPort = myParametersManagerPort;
            DomainId = myDomainId;
            DataTypeFactoriesManager = myDataTypeFactoriesManager;
            // The sub-loaders get this object as their context, so they share the model being
            // filled and the elements currently being read.
            dataTypesLoader = new DataTypesLoader(this);
            attributesLoader = new AttributesLoader(this);
            configurationsLoader = new ConfigurationsLoader(this);
        }

        #region ILoadingContext

        public ModelDescriptor ModelDescriptor
        {
            get { return modelDescriptor; }
        }

        public ConfigurationDescriptor ConfigurationDescriptor { get; set; }

        public ParameterDescriptor ParameterDescriptor { get; set; }

        public AttributeDescriptor AttributeDescriptor { get; set; }

        public DataTypeFactoriesManager DataTypeFactoriesManager { get; private set; }

        public IParametersManagerPort ParameterManagerPort { get; private set; }

        public string DomainId { get; private set; }

        #endregion

        /// <summary>
        /// Reads the model held by the given text; null when it holds no Model element.
        /// </summary>
        public ModelDescriptor LoadModel(string modelBuffer)
        {
            // The lock serialises calls, since modelDescriptor and the current-element properties
            // are shared by the loaders across one whole load.
            lock (lockObject)
            {
                // Reset first, so text with no Model root returns null rather than the model from
                // an earlier call.
                modelDescriptor = null;
                // Comments and whitespace are skipped, so the loop below sees only elements, end
                // tags and text.
                using (XmlReader xmlReader = XmlReader.Create(new StringReader(modelBuffer), new XmlReaderSettings { IgnoreComments = true, IgnoreWhitespace = true }))
                {
                    // Skips the XML declaration and lands on the root element, which CanLoad then
                    // checks for the name Model.
                    xmlReader.MoveToContent();
                    if (CanLoad(xmlReader))
                    {
                        bool isPersistent;
                        bool releaseEnabled;
                        // TryParse yields false when the attribute is absent or is not "true" or
                        // "false", so both flags default to false.
                        bool.TryParse(ReadAttributeValue("isPersistent", xmlReader), out isPersistent);
                        bool.TryParse(ReadAttributeValue("descriptorReleaseEnabled", xmlReader), out releaseEnabled);
                        modelDescriptor = new ModelDescriptor(ReadItemId(xmlReader), isPersistent, releaseEnabled, DataTypeFactoriesManager);
                        // Moves past the Model start tag onto its first child.
                        xmlReader.Read();
                        // Every branch must move the reader forward, or this loop never ends.
                        while (!xmlReader.EOF)
                        {
                            if (xmlReader.NodeType != XmlNodeType.Element)
                            {
                                // Non-element nodes, such as the Model end tag or stray text, are
                                // stepped over.
                                xmlReader.Read();
                            }
                            else if (dataTypesLoader.CanLoad(xmlReader))
                            {
                                // The main reader is not advanced here, so getting past this
                                // section depends entirely on LoadDataTypes.
                                dataTypesLoader.LoadDataTypes(xmlReader);
                            }
                            else
                            {
                                string sectionName = xmlReader.LocalName;
                                // ReadSubtree confines reading to this section; the Read call that
                                // follows puts the sub-reader on the section element itself.
                                XmlReader subReader = xmlReader.ReadSubtree();
                                subReader.Read();
                                switch (sectionName)
                                {
                                    case "Attributes":
                                        attributesLoader.LoadAttributes(subReader);
                                        break;
                                    case "Configurations":
                                        configurationsLoader.LoadConfigurations(subReader);
                                        break;
                                    // Parameters, Groups and Files are loaded into a DOM. A
                                    // section with any other name is loaded the same way, but
                                    // LoadSection matches none of its children, so it adds
                                    // nothing.
                                    default:
                                        XmlDocument section = new XmlDocument();
                                        section.Load(subReader);
                                        LoadSection(section.DocumentElement);
                                        break;
                                }
                                // Closing the sub-reader leaves the main reader on the section's
                                // last node, and the Read call that follows moves on to the next
                                // section.
                                subReader.Close();
                                xmlReader.Read();
                            }
                        }
                    }
                }
                // Null when the root element is not Model.
                return modelDescriptor;
            }
        }

        private void LoadSection(XmlElement section)
        {
            // Text and other non-element children are skipped; each element is dispatched
            // according to the name of the section that holds it.
            foreach (XmlNode node in section.ChildNodes)
            {
                XmlElement element = node as XmlElement;
                if (element == null)
                {
                    continue;
                }
                switch (section.Name)
                {
                    case "Parameters":
                        LoadParameter(element);
                        break;
                    case "Groups":
                        LoadGroup(element);
                        break;
                    case "Files":
                        LoadFile(element);
                        break;
                }
            }
        }

        /// <summary>
        /// Parameter (id, templateId, isPersistent) with AttributeReference children (id,
        /// dataTypeId, defaultValue, range) naming attributes of the Attributes section.
        /// </summary>
        private void LoadParameter(XmlElement element)
        {
            // The template is looked up among the parameters read so far, so it must come earlier
            // in the file. A templateId that names no such parameter gives a null template.
            ParameterDescriptor template = modelDescriptor.GetParameterDescriptor(element.GetAttribute("templateId")) as ParameterDescriptor;
            bool isPersistent;
            if (!bool.TryParse(element.GetAttribute("isPersistent"), out isPersistent))
            {
                // Unlike models and groups, a parameter whose isPersistent is missing or
                // unreadable defaults to persistent.
                isPersistent = true;
            }
            ParameterDescriptor parameter = new ParameterDescriptor(element.GetAttribute("id"), template, isPersistent);
            if (template != null)
            {
                // The template's attributes, defaults and ranges are copied first, so the
                // parameter's own AttributeReference entries are applied after them.
                foreach (string attributeId in template.GetAttributeIds())
                {
                    parameter.AddAttribute(attributeId, template.GetAttributeDescriptor(attributeId), template.GetAttributeDataType(attributeId));
                    parameter.SetAttributeDefaultValue(attributeId, template.GetAttributeDefaultValue(attributeId));
                    parameter.SetAttributeRange(attributeId, template.GetAttributeRange(attributeId));
                }
            }
            LoadAttributeReferences(parameter, element);
            // A parameter id already present replaces the earlier parameter.
            modelDescriptor.AddParameterDescriptor(parameter);
        }

        private void LoadAttributeReferences(AttributeSetDescriptor attributeSet, XmlElement element)
        {
            foreach (XmlNode node in element.ChildNodes)
            {
                XmlElement reference = node as XmlElement;
                if (reference == null)
                {
                    continue;
                }
                string attributeId = reference.GetAttribute("id");
                if (reference.Name == "AttributeReference")
                {
                    // The attribute must already be in the model, declared in the Attributes
                    // section read before; an unknown id is skipped without error.
                    IExtendedAttributeDescriptor attribute = modelDescriptor.GetAttributeDescriptor(attributeId);
                    if (attribute != null)
                    {
                        // GetDataType can return null when dataTypeId names neither a declared
                        // type nor one with a factory.
                        attributeSet.AddAttribute(attributeId, attribute, modelDescriptor.GetDataType(reference.GetAttribute("dataTypeId")));
                        // HasAttribute is checked first so that an absent value leaves any default
                        // copied from the template in place, instead of setting it to an empty
                        // string.
                        if (reference.HasAttribute("defaultValue"))
                        {
                            attributeSet.SetAttributeDefaultValue(attributeId, reference.GetAttribute("defaultValue"));
                        }
                        if (reference.HasAttribute("range"))
                        {
                            attributeSet.SetAttributeRange(attributeId, reference.GetAttribute("range"));
                        }
                    }
                }
                else if (reference.Name == "AttributeLink")
                {
                    // A link keeps only the path to the linked attribute; nothing is resolved
                    // here.
                    attributeSet.AddLinkToAttribute(attributeId, reference.GetAttribute("path"));
                }
            }
        }

        /// <summary>
        /// Group (id, isPersistent) with AttributeReference, AttributeLink, ParameterRef (id, path
        /// of the parameter in the model), ParameterLink (id, path in another model) and SubGroup
        /// (id of a group declared before) children.
        /// </summary>
        private void LoadGroup(XmlElement element)
        {
            bool isPersistent;
            // A missing or unreadable isPersistent leaves the group non-persistent.
            bool.TryParse(element.GetAttribute("isPersistent"), out isPersistent);
            GroupDescriptor group = new GroupDescriptor(element.GetAttribute("id"), isPersistent);
            // Attribute children are handled first. The loop below handles the other children, and
            // each pass ignores the kinds of element the other one deals with.
            LoadAttributeReferences(group, element);
            foreach (XmlNode node in element.ChildNodes)
            {
                XmlElement child = node as XmlElement;
                if (child == null)
                {
                    continue;
                }
                switch (child.Name)
                {
                    case "ParameterRef":
                        group.AddParameterFullPath(child.GetAttribute("id"), child.GetAttribute("path"));
                        break;
                    case "ParameterLink":
                        group.AddLinkToParameter(child.GetAttribute("id"), child.GetAttribute("path"));
                        break;
                    case "SubGroup":
                        // The sub-group must be declared earlier in the file. An unknown id, or a
                        // group of another type, gives null, which AddSubgroupDescriptor ignores.
                        group.AddSubgroupDescriptor(modelDescriptor.GetGroupDescriptor(child.GetAttribute("id")) as GroupDescriptor);
                        break;
                }
            }
            // The group is added only after its children are read, so it cannot name itself as one
            // of its own sub-groups.
            modelDescriptor.AddGroupDescriptor(group);
        }

        /// <summary>
        /// File (name, version, encoder: the FileEncoder's full type name) with Reference children:
        /// path of an attribute, or group plus attribute for each parameter of a group.
        /// </summary>
        private void LoadFile(XmlElement element)
        {
            FileDescriptor file = new FileDescriptor(element.GetAttribute("name"), element.GetAttribute("version"), element.GetAttribute("encoder"));
            foreach (XmlNode node in element.ChildNodes)
            {
                XmlElement reference = node as XmlElement;
                if (reference != null && reference.Name == "Reference")
                {
                    // Missing group and configuration attributes stay null rather than empty,
                    // since a null GroupPath means the reference names an attribute directly.
                    string groupPath = reference.HasAttribute("group") ? reference.GetAttribute("group") : null;
                    string configurationPath = reference.HasAttribute("configuration") ? reference.GetAttribute("configuration") : null;
                    file.AddContent(new ReferenceDescription(reference.GetAttribute("path"), groupPath, configurationPath));
                }
            }
            // Files are appended in the order read; a repeated name is kept as a second entry.
            modelDescriptor.AddFileDescriptor(file);
        }
    }
}
