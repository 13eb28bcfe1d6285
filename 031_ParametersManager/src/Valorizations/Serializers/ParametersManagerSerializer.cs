using System.Collections.Generic;
using System.Xml;
using ParametersManager.Valorizations.Model;

namespace ParametersManager.Valorizations.Serializers
{
    /// <summary>
    /// Serialization and parsing service for all the Parameters Manager data.
    /// </summary>
    internal sealed class ParametersManagerSerializer : Serializer
    {
        public const string _SERIALIZATOR_NAME = "ParametersManager";
        public const string _PARAMETERS_MANAGER_XML_VERSION_ATTRIBUTE_NODE_NAME = "version";
        public const string _XML_PARAMETERS_MANAGER_XML_DATAS_NODE_NAME = "ParametersManagerData";
        private readonly ModelSerializer modelSerializer;

        /// <summary>
        /// This is written as the version attribute on save. Load does not read it back.
        /// </summary>
        private readonly string serializerCurrentVersion = "1.0.0.0";

        public ParametersManagerSerializer(ISerializationContext mySerializationContext)
            : base(_SERIALIZATOR_NAME, mySerializationContext)
        {
            lock (lockObject)
            {
                // No ItemXmlAttributeName is set, so ReadItemId on this serializer always yields
                // null.
                SerializerXmlNodeName = _XML_PARAMETERS_MANAGER_XML_DATAS_NODE_NAME;

                modelSerializer = new ModelSerializer(mySerializationContext);
                RegisterSerializator(modelSerializer);
            }
        }

        /// <summary>
        /// Create a new XmlElement to serialize the all objects of the PM.
        /// If the PM has no serializable objects, then return an empty element.
        /// </summary>
        /// <returns>The XmlElement created to serialize the PM.</returns>
        public XmlElement Save()
        {
            lock (lockObject)
            {
                // An element is always returned, even with no models or when every model is
                // skipped. It then holds only the version attribute.
                XmlElement result = CreateXmlSerializerElement();

                XmlAttribute versionXmlAttribute = CreateXmlAttribute(_PARAMETERS_MANAGER_XML_VERSION_ATTRIBUTE_NODE_NAME);
                versionXmlAttribute.Value = serializerCurrentVersion;
                result.SetAttributeNode(versionXmlAttribute);

                // Saves models.
                XmlElement modelXml;
                IList<IModel> models = Context.ParameterManagerPort.GetModels();
                int modelCount = models.Count;
                for (int modelIndex = 0; modelIndex < modelCount;
                     modelIndex++)
                {
                    IModel currentModel = models[modelIndex];
                    modelXml = modelSerializer.Save(currentModel);
                    // Non-persistent models yield null and are left out.
                    if (modelXml != null)
                    {
                        result.AppendChild(modelXml);
                    }
                } // End For Models

                return result;
            }
        }

        /// <summary>
        /// Fills a ParameterManager with attributes values taken in the Xml node out of
        /// which ParametersManager elements were extracted.
        /// </summary>
		/// <param name="xmlNode">The xml node out of which datas were serialized.</param>
        public void Load(XmlNode xmlNode)
        {
            lock (lockObject)
            {
                if (xmlNode != null && CanLoad(xmlNode))
                {
                    for (XmlNode cur = xmlNode.FirstChild; cur != null; cur = cur.NextSibling)
                    {
                        Serializer serializer = FindMatchingRegisteredSerializer(cur);
                        if (serializer != null && serializer.Name ==
                                                  ModelSerializer.SERIALIZATOR_NAME)
                        {
                            // The value read is the model id, looked up through the port. A model
                            // the port does not know is passed on as null and is not loaded.
                            string confId = modelSerializer.ReadItemId(cur);
                            var modelToFill = (Model.Model)Context.ParameterManagerPort.GetModel(
                                confId);
                            modelSerializer.Load(modelToFill, cur);
                        }
                    } // End for cur
                } // End (xmlNode != null && CanLoad(xmlNode))
            }
        }
    }
}
