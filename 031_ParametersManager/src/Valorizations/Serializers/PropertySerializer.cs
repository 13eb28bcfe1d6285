/*
 * Writes one attribute as a Prop element carrying its id and its string value, and reads the value
 * back. For example, an attribute with id gain and string 3.5 becomes <Prop valueId="gain"
 * value="3.5"/>.
 */
using System.Xml;
using ParametersManager.Valorizations.Attributes;

namespace ParametersManager.Valorizations.Serializers
{
    /// <summary>
    /// Serialization and parsing service for Property instances.
    /// </summary>
    internal sealed class PropertySerializer : Serializer
    {
        public const string _SERIALIZATOR_NAME = "Property";
        private const string _XML_PROPERTY_ID_ATTRIBUTE_NAME = "valueId";
        private const string _XML_PROPERTY_NODE_NAME = "Prop";
        private const string _XML_PROPERTY_VALUE_ATTRIBUTE_NAME = "value";

        public PropertySerializer(ISerializationContext mySerializationContext)
            : base(_SERIALIZATOR_NAME, mySerializationContext)
        {
            lock (lockObject)
            {
                SerializerXmlNodeName = _XML_PROPERTY_NODE_NAME;
                ItemXmlAttributeName = _XML_PROPERTY_ID_ATTRIBUTE_NAME;
            }
        }

        /// <summary>
        /// Create a new XmlElement to serialize the specified property.
        /// If the property is null, return null.
        /// </summary>
        public XmlElement Save(IAttribute property)
        {
            lock (lockObject)
            {
                XmlElement result = null;
                // A null attribute yields null, which callers skip instead of appending.
                if (property != null)
                {
                    result = CreateXmlSerializerElement();

                    XmlAttribute idXmlAttribute = CreateXmlAttribute(_XML_PROPERTY_ID_ATTRIBUTE_NAME);
                    idXmlAttribute.Value = property.Id;
                    result.SetAttributeNode(idXmlAttribute);

                    XmlAttribute valueXmlAttribute = CreateXmlAttribute(
                        _XML_PROPERTY_VALUE_ATTRIBUTE_NAME);
                    // The value is stored in its string form, and Load turns that string back into
                    // a value with ChangeFromString.
                    valueXmlAttribute.Value = property.AsString();
                    result.SetAttributeNode(valueXmlAttribute);
                }
                return result;
            }
        }

        /// <summary>
        /// The node's valueId is not read here; the caller chooses which attribute to fill.
        /// </summary>
        public void Load(Attributes.Attribute property, XmlNode xmlNode)
        {
            lock (lockObject)
            {
                if (xmlNode != null && property != null && CanLoad(xmlNode))
                {
                    // When the node has no value attribute, this is null, and null is passed to
                    // ChangeFromString.
                    string value = _ReadAttributeValue(
                        _XML_PROPERTY_VALUE_ATTRIBUTE_NAME,
                        xmlNode);
                    property.ChangeFromString(null, value);
                }
            }
        }
    }
}
