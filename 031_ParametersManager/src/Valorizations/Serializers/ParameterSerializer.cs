using System;
using System.Collections.Generic;
using System.Xml;
using ParametersManager.Valorizations.Attributes;
using ParametersManager.Valorizations.Parameters;

namespace ParametersManager.Valorizations.Serializers
{
    /// <summary>
    /// Serialization and parsing service for Parameter instances.
    /// </summary>
    internal sealed class ParameterSerializer : Serializer
    {
        public const string _SERIALIZATOR_NAME = "Parameter";
        private const string _XML_PARAMETER_ID_ATTRIBUTE_NAME = "setId";
        private const string _XML_PARAMETER_NODE_NAME = "Par";
        private readonly AttributeSerializer attributeSerializer;

        public ParameterSerializer(ISerializationContext mySerializationContext)
            : base(_SERIALIZATOR_NAME, mySerializationContext)
        {
            lock (lockObject)
            {
                SerializerXmlNodeName = _XML_PARAMETER_NODE_NAME;
                ItemXmlAttributeName = _XML_PARAMETER_ID_ATTRIBUTE_NAME;

                attributeSerializer = new AttributeSerializer(mySerializationContext);
                RegisterSerializator(attributeSerializer);
            }
        }

        /// <summary>
        /// Returns null unless the parameter is persisted and differs from its default. A null
        /// persistentAttributes writes every attribute stored under its own id. Otherwise only the
        /// listed ids are written, in array order.
        /// </summary>
        public XmlElement Save(
			IParameter parameter, string[] persistentAttributes)
        {
            lock (lockObject)
            {
                // If the parameter is not persisted or not modified, returns null.
                XmlElement result = null;
                if (parameter != null && parameter.Persisted &&
                    parameter.IsModifiedFromDefault)
                {
                    result = CreateXmlSerializerElement();

                    XmlAttribute idXmlAttribute = CreateXmlAttribute(_XML_PARAMETER_ID_ATTRIBUTE_NAME);
                    idXmlAttribute.Value = parameter.Id;
                    result.SetAttributeNode(idXmlAttribute);

					if (persistentAttributes == null)
					{
						Dictionary<string, IExtendedAttribute> extendedAttributes = parameter.GetAttributes();
						if (extendedAttributes != null)
						{
							foreach (KeyValuePair<string, IExtendedAttribute> currentMapItem in extendedAttributes)
							{
								IExtendedAttribute currentItem = currentMapItem.Value;
								// Beware here : attributes from source params may now be stored with a renamed id.
								// We must use it to read the attribute value but we must save it with its real id.
								if (currentItem.Id == currentMapItem.Key)
								{
									XmlElement attributeXml = attributeSerializer.Save(currentItem);
									if (attributeXml != null)
									{
										result.AppendChild(attributeXml);
									}
								}
							}
						}
					}
					else
					{
						foreach (string attributeId in persistentAttributes)
						{
							// Listed ids the parameter does not know are skipped. An id listed
							// twice is written twice.
							IExtendedAttribute attribute = parameter.GetAttribute(attributeId);
							if (attribute != null)
							{
								XmlElement attributeXml;
								// The lookup id is not the attribute's own Id here, so the element
								// is written under the id that was requested.
								if (attributeId != attribute.Id)
								{
									//here attribute has been renamed and we must save the new name !
									attributeXml = attributeSerializer.Save(attribute, attributeId);
								}
								else
								{
									attributeXml = attributeSerializer.Save(attribute);
								}
								if (attributeXml != null)
								{
									result.AppendChild(attributeXml);
								}
							}
						}
					}
				}
				return result;
			}
		}

        /// <summary>
        /// Fills a Parameter with attributes values taken in the Xml node out of
        /// which Parameter properties were extracted.
        /// </summary>
		/// <param name="parameter">The specified Parameter to fill with xml datas.</param>
		/// <param name="xmlNode">The xml node out of which datas were serialized.</param>
		public void Load(Parameter parameter, XmlNode xmlNode)
        {
            lock (lockObject)
            {
                if (xmlNode != null && parameter != null && CanLoad(xmlNode))
                {
                    for (XmlNode cur = xmlNode.FirstChild; cur != null; cur = cur.NextSibling)
                    {
                        Serializer serializer = FindMatchingRegisteredSerializer(cur);
                        // Non-attribute children are ignored, so the Par element carries only
                        // attribute values.
                        if (serializer != null && serializer.Name == "Attribute")
                        {
                            string attributeId = attributeSerializer.ReadItemId(cur);
                            // An unknown id gives null, and the attribute loader receives null.
                            var attributeToFill = (Attributes.Attribute)parameter.GetAttribute(attributeId);
                            attributeSerializer.Load(attributeToFill, cur);
                        }
                    }

                }
            }
        }
    }
}
