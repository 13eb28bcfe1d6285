/*
 * Writes one attribute to an XML element and reads it back. The element carries the attribute id
 * and its string value as XML attributes, and each property of the attribute becomes a child
 * element produced by the registered property serializer. Load reverses this: it sets the value
 * from its string form, then passes each recognised child node to the property serializer for the
 * property with the same id. All work runs under the base serializer's shared lockObject.
 */
using System.Xml;
using ParametersManager.Valorizations.Attributes;
using Serializer = ParametersManager.Valorizations.Serializers.Serializer;

namespace ParametersManager.Valorizations.Serializers
{
    internal sealed class AttributeSerializer : Serializer
    {
        public const string _SERIALIZATOR_NAME = "Attribute";

        private const string _XML_ATTRIBUTE_ID_ATTRIBUTE_NAME = "valueId";

        private const string _XML_ATTRIBUTE_NODE_NAME = "Att";

        private const string _XML_ATTRIBUTE_VALUE_ATTRIBUTE_NAME = "value";

        private readonly PropertySerializer propertySerializer;

        public AttributeSerializer(ISerializationContext mySerializationContext) : base(_SERIALIZATOR_NAME,
            mySerializationContext)
        {
            // The node name and id attribute name are set here, so the base class creates and
            // recognises Att elements keyed by valueId. The property serializer is registered so
            // that child nodes can be matched to it during Load.
            lock (lockObject)
            {
                SerializerXmlNodeName = _XML_ATTRIBUTE_NODE_NAME;
                ItemXmlAttributeName = _XML_ATTRIBUTE_ID_ATTRIBUTE_NAME;
                propertySerializer = new PropertySerializer(mySerializationContext);
                RegisterSerializator(propertySerializer);
            }
        }

        /// <summary>
        /// Writes attribute.Id as the valueId; the overload below writes a caller-chosen id instead
        /// and is otherwise identical. A null attribute yields null.
        /// </summary>
        public XmlElement Save(IExtendedAttribute attribute)
        {
            lock (lockObject)
            {
                XmlElement result = null;
                if (attribute != null)
                {
                    result = CreateXmlSerializerElement();
                    XmlAttribute xmlAttribute = CreateXmlAttribute(_XML_ATTRIBUTE_ID_ATTRIBUTE_NAME);
                    xmlAttribute.Value = attribute.Id;
                    result.SetAttributeNode(xmlAttribute);
                    XmlAttribute xmlValueAttribute = CreateXmlAttribute(_XML_ATTRIBUTE_VALUE_ATTRIBUTE_NAME);
                    xmlValueAttribute.Value = attribute.AsString();
                    result.SetAttributeNode(xmlValueAttribute);
                    XmlElement propertyElement;
                    IAttribute property;
                    var properties = attribute.GetProperties();
                    int length = properties.Count;
                    // Properties for which the property serializer returns null are left out of
                    // the element.
                    for (int i = 0; i < length; i++)
                    {
                        property = properties[i];
                        propertyElement = propertySerializer.Save(property);
                        if (propertyElement != null)
                        {
                            result.AppendChild(propertyElement);
                        }
                    }
                }

                return result;
            }
        }

        /// <summary>
        /// Lets the caller store an attribute under a different id from its own, such as the local
        /// id by which a linked attribute is known.
        /// </summary>
        public XmlElement Save(IExtendedAttribute attribute, string attributeId)
        {
            lock (lockObject)
            {
                XmlElement result = null;
                if (attribute != null)
                {
                    result = CreateXmlSerializerElement();
                    XmlAttribute xmlAttribute = CreateXmlAttribute(_XML_ATTRIBUTE_ID_ATTRIBUTE_NAME);
                    xmlAttribute.Value = attributeId;
                    result.SetAttributeNode(xmlAttribute);
                    XmlAttribute xmlValueAttribute = CreateXmlAttribute(_XML_ATTRIBUTE_VALUE_ATTRIBUTE_NAME);
                    xmlValueAttribute.Value = attribute.AsString();
                    result.SetAttributeNode(xmlValueAttribute);
                    XmlElement propertyElement;
                    IAttribute property;
                    var properties = attribute.GetProperties();
                    int length = properties.Count;
                    for (int i = 0; i < length; i++)
                    {
                        property = properties[i];
                        propertyElement = propertySerializer.Save(property);
                        if (propertyElement != null)
                        {
                            result.AppendChild(propertyElement);
                        }
                    }
                }

                return result;
            }
        }

        public void Load(Attribute attribute, XmlNode xmlNode)
        {
            lock (lockObject)
            {
                // A null node or attribute, or a node that CanLoad rejects, leaves the attribute
                // unchanged.
                if (xmlNode != null && attribute != null)
                {
                    if (CanLoad(xmlNode))
                    {
                        var attributeValue = _ReadAttributeValue(_XML_ATTRIBUTE_VALUE_ATTRIBUTE_NAME, xmlNode);
                        attribute.ChangeFromString(null, attributeValue);
                        for (XmlNode childNode = xmlNode.FirstChild; childNode != null; childNode = childNode.NextSibling)
                        {
                            // Child nodes with no matching registered serializer are skipped. Only
                            // the property serializer is registered, so Property is the only case
                            // handled.
                            Serializer subSerializer = FindMatchingRegisteredSerializer(childNode);
                            if (subSerializer != null)
                            {
                                switch (subSerializer.Name)
                                {
                                    case "Property":
                                        var propertyId = propertySerializer.ReadItemId(childNode);
                                        // The property is looked up by the id stored on the child
                                        // node and cast to Attribute for loading.
                                        var attributeProperty = (Attribute) attribute.GetProperty(propertyId);
                                        propertySerializer.Load(attributeProperty, childNode);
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
