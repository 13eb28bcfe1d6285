/*
 * Writes a model to XML and reads it back. Save builds a ModelData element holding one child per
 * configuration and group, produced by the registered child serializers. It then compresses that
 * element's inner XML with FilesManager.Compress and returns a ZippedModelData element carrying
 * the model id and the compressed text. Load walks the children of a ModelData element, finds the
 * registered serializer matching each one, looks up the configuration or group with the same id in
 * the model, and fills it in place. Load accepts only ModelData nodes; given a ZippedModelData
 * element, it does nothing.
 */
using System.Collections.Generic;
using System.Xml;
using CommonTools.IO;
using ParametersManager.Architecture;
using ParametersManager.Valorizations.Configurations;
using ParametersManager.Valorizations.Groups;
using ParametersManager.Valorizations.Model;

namespace ParametersManager.Valorizations.Serializers
{
    /// <summary>
    /// Serialization and parsing service for Model instances.
    /// </summary>
    internal sealed class ModelSerializer : Serializer
    {
        /// <summary>
        /// Parent serializers compare a serializer's Name with this value to decide that a child
        /// node is a model.
        /// </summary>
        public const string SERIALIZATOR_NAME = "Model";
        public const string XML_MODEL_ID_ATTRIBUTE_NAME = "modelId";
        public const string XML_MODEL_NODE_NAME = "ModelData";
        /// <summary>
        /// Element name of what Save actually returns, in place of the ModelData element.
        /// </summary>
        public const string XML_ZIPPED_MODEL_NODE_NAME = "ZippedModelData";
        private readonly ConfigurationSerializer configurationSerializer;
        private readonly GroupSerializer groupSerializer;

        /// <summary>
        /// Both child serializers share this context, so their elements are created in the same
        /// XmlDocument; FindMatchingRegisteredSerializer tries them in registration order.
        /// </summary>
        public ModelSerializer(ISerializationContext mySerializationContext)
            : base(SERIALIZATOR_NAME, mySerializationContext)
        {
            lock (lockObject)
            {
                SerializerXmlNodeName = XML_MODEL_NODE_NAME;
                ItemXmlAttributeName = XML_MODEL_ID_ATTRIBUTE_NAME;

                configurationSerializer = new ConfigurationSerializer(mySerializationContext);
                groupSerializer = new GroupSerializer(mySerializationContext);


                // Registers the serializers.
                RegisterSerializator(configurationSerializer);
                RegisterSerializator(groupSerializer);
            }
        }

        /// <summary>
        /// Create a new XmlElement to serialize the specified Model.
        /// If the Model is not persistent, return <c>null</c>.
        /// </summary>
        /// <seealso cref="ModelSerializer.Save(IModel)"/>
        /// <param name="model">The Model to serialize.</param>
        /// <returns>
        /// The XmlElement created to serialize the specified Model.
        /// </returns>
        public XmlElement Save(IModel model)
        {
            lock (lockObject)
            {
                XmlElement result = null;
                // A null or non-persistent model yields null, and callers skip null results.
                if (model != null && model.IsPersistent)
                {
                    result = CreateXmlSerializerElement();
                    XmlAttribute idXmlAttribute = CreateXmlAttribute(XML_MODEL_ID_ATTRIBUTE_NAME);
                    idXmlAttribute.Value = model.Id;
                    result.SetAttributeNode(idXmlAttribute);

                    // Saves configurations :
                    XmlElement configurationXml;
                    IList<IConfiguration> configurations = model.GetConfigurations();
                    int configurationCount = configurations.Count;
                    // Configurations are written before groups; each list's count is read once
                    // before its loop starts.
                    for (int configurationIndex = 0;
                         configurationIndex < configurationCount;
                         configurationIndex++)
                    {
                        IConfiguration currentConf = configurations[configurationIndex];
                        // A null result from the configuration serializer is left out of the model
                        // element.
                        configurationXml = configurationSerializer.Save(currentConf);
                        if (configurationXml != null)
                        {
                            result.AppendChild(configurationXml);
                        }
                    }

                    // Saves groups :
                    XmlElement subGroupXml;
                    IList<IGroup> subGroups = model.GetGroups();
                    int subGroupCount = subGroups.Count;
                    for (int subGroupIndex = 0; subGroupIndex < subGroupCount;
                         subGroupIndex++)
                    {
                        IGroup currentSubGroup = subGroups[subGroupIndex];
                        // GroupSerializer.Save returns null for a null or non-persistent group, so
                        // such groups are not written.
                        subGroupXml = groupSerializer.Save(currentSubGroup);
                        if (subGroupXml != null)
                        {
                            result.AppendChild(subGroupXml);
                        }
                    }

                    // Compress the content of the model.
                    var zipped = FilesManager.Compress(result.InnerXml);
                    // InnerXml covers only the children, so the compressed text holds the
                    // configuration and group elements but not the ModelData wrapper; the id is
                    // therefore repeated as an attribute on the new element.
                    var elt = CreateXmlElement(XML_ZIPPED_MODEL_NODE_NAME);
                    elt.SetAttribute(
                        ModelSerializer.XML_MODEL_ID_ATTRIBUTE_NAME,
                        model.Id);
                    elt.InnerText = zipped;
                    // The uncompressed element is dropped; only the zipped element reaches the
                    // caller.
                    result = elt;
                }
                return result;
            }
        }

        /// <summary>
        /// Fills a Model with attributes values taken in the Xml node out of
        /// which Model properties were extracted.
        /// </summary>
		/// <param name="model">The specified Model to fill with xml datas.</param>
		/// <param name="xmlNode">The xml node out of which datas were serialized.</param>
        public void Load(Model.Model model, XmlNode xmlNode)
        {
            lock (lockObject)
            {
                // CanLoad requires an element named ModelData; anything else, including a
                // ZippedModelData element, is ignored.
                if (model != null && xmlNode != null && CanLoad(xmlNode))
                {
                    for (XmlNode cur = xmlNode.FirstChild; cur != null; cur = cur.NextSibling)
                    {
                        Serializer serializer = FindMatchingRegisteredSerializer(cur);
                        if (serializer != null)
                        {
                            string serializerName = serializer.Name;
                            if (serializerName == "Configuration")
                            {
                                string confId = configurationSerializer.ReadItemId(cur);
                                // Items are looked up by the id read from the node and filled in
                                // place; Load never creates configurations or groups.
                                var confToFill = (Configurations.Configuration)model.GetConfiguration(confId);
                                configurationSerializer.Load(confToFill, cur);
                            }
                            else if (serializerName == GroupSerializer._SERIALIZATOR_NAME)
                            {
                                string groupId = groupSerializer.ReadItemId(cur);
                                var groupToFill = (Groups.Group)model.GetGroup(groupId);
                                // The model is passed on so the group loader can resolve parameter
                                // paths and subgroup ids within this same model.
                                groupSerializer.Load(groupToFill, cur, model);
                            }
                        } // End if (serializer != null)
                    } // End for Cur
                }
            }
        }

    }
}
