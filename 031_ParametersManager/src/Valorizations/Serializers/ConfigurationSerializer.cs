/*
 * Writes a configuration to a Config element keyed by setId and reads it back into an existing
 * configuration. Saving emits only attributes stored under their own id, then every parameter
 * together with the configuration's persistent parameter attributes, through the registered
 * attribute and parameter serializers. Loading walks the child nodes, picks the sub-serializer
 * that recognises each one, and loads into the attribute or parameter found by the stored id. The
 * configuration must therefore already contain those items.
 */
using System.Collections.Generic;
using System.Xml;
using ParametersManager.Valorizations.Attributes;
using ParametersManager.Valorizations.Configurations;
using ParametersManager.Valorizations.Parameters;

namespace ParametersManager.Valorizations.Serializers
{
    internal sealed class ConfigurationSerializer : Serializer
    {
        public const string _SERIALIZATOR_NAME = "Configuration";

        private const string _XML_CONFIGURATION_ID_ATTRIBUTE_NAME = "setId";

        private const string _XML_CONFIGURATION_NODE_NAME = "Config";

        private readonly AttributeSerializer attributeSerializer;

        private readonly ParameterSerializer parameterSerializer;

        public ConfigurationSerializer(ISerializationContext mySerializationContext) : base(_SERIALIZATOR_NAME,
            mySerializationContext)
        {
            // Both sub-serializers share this serializer's context. They are registered so that
            // FindMatchingRegisteredSerializer can choose between them while loading.
            lock (lockObject)
            {
                SerializerXmlNodeName = _XML_CONFIGURATION_NODE_NAME;
                ItemXmlAttributeName = _XML_CONFIGURATION_ID_ATTRIBUTE_NAME;
                attributeSerializer = new AttributeSerializer(mySerializationContext);
                parameterSerializer = new ParameterSerializer(mySerializationContext);
                RegisterSerializator(attributeSerializer);
                RegisterSerializator(parameterSerializer);
            }
        }

        public XmlElement Save(IConfiguration configuration)
        {
            lock (lockObject)
            {
                XmlElement result = null;
                // A non-persistent configuration produces null, so the caller gets no element for
                // it.
                if (configuration != null && configuration.IsPersistent)
                {
                    result = CreateXmlSerializerElement();
                    XmlAttribute xmlAttribute = CreateXmlAttribute(_XML_CONFIGURATION_ID_ATTRIBUTE_NAME);
                    xmlAttribute.Value = configuration.Id;
                    result.SetAttributeNode(xmlAttribute);
                    Dictionary<string, IExtendedAttribute> attributes = configuration.GetAttributes();
                    if (attributes != null)
                    {
                        foreach (KeyValuePair<string, IExtendedAttribute> attributePair in attributes)
                        {
                            IExtendedAttribute attribute = attributePair.Value;
                            // GetAttributes also returns linked attributes under their local ids.
                            // Only entries whose key equals the attribute's own Id are written, so
                            // a link stored under a different local id is left out.
                            if (attribute.Id == attributePair.Key)
                            {
                                XmlElement attributeElement = attributeSerializer.Save(attribute);
                                if (attributeElement != null)
                                {
                                    result.AppendChild(attributeElement);
                                }
                            }
                        }
                    }

                    foreach (IParameter parameter in configuration.GetParameters())
                    {
                        // PersistentParameterAttributes tells the parameter serializer which
                        // parameter attributes to include.
                        XmlElement parameterElement = parameterSerializer.Save(parameter,
                            configuration.PersistentParameterAttributes);
                        if (parameterElement != null)
                        {
                            result.AppendChild(parameterElement);
                        }
                    }
                }

                return result;
            }
        }

        public void Load(Configuration configuration, XmlNode xmlNode)
        {
            lock (lockObject)
            {
                if (xmlNode != null && configuration != null)
                {
                    if (CanLoad(xmlNode))
                    {
                        for (XmlNode childNode = xmlNode.FirstChild; childNode != null; childNode = childNode.NextSibling)
                        {
                            Serializer subSerializer = FindMatchingRegisteredSerializer(childNode);

                            if (subSerializer != null)
                            {
                                // The case labels match the _SERIALIZATOR_NAME values of the two
                                // registered serializers.
                                switch (subSerializer.Name)
                                {
                                    case "Attribute":
                                        var attributeId = attributeSerializer.ReadItemId(childNode);
                                        // GetAttribute checks own attributes first and then linked
                                        // ones, so a saved entry can load into either.
                                        var attribute = configuration.GetAttribute(attributeId);
                                        attributeSerializer.Load((Attributes.Attribute) attribute, childNode);
                                        break;
                                    case "Parameter":
                                        var parameterId = parameterSerializer.ReadItemId(childNode);
                                        // Parameters are looked up by id in this configuration
                                        // only; loading never creates new ones.
                                        var parameter = configuration.GetParameter(parameterId);
                                        parameterSerializer.Load((Parameter) parameter, childNode);
                                        break;
                                }
                            }
                        }
                    }
                }
            }
        }
    }
}
