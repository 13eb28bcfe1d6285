/*
 * Base for the XML serializers. It holds the shared context (target XmlDocument, parameters
 * manager port, model descriptor), the element name and id-attribute name that each subclass sets
 * in its constructor, and a list of child serializers. A parent's Load loop calls
 * FindMatchingRegisteredSerializer on each child node, which asks each registered child's CanLoad
 * in registration order; the parent then dispatches on the returned serializer's Name. Elements
 * and attributes are created through the context's XmlDocument but not appended; appending is up
 * to the caller.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using ParametersManager.Architecture;
using ParametersManager.Descriptors.Model;

namespace ParametersManager.Valorizations.Serializers
{
    internal class Serializer
    {
        private readonly ISerializationContext serializationContext;
        private readonly IList<Serializer> registeredSerializers = new List<Serializer>();
        /// <summary>
        /// Each instance has its own lock; subclasses take it in their Save and Load, and child
        /// serializers lock their own objects.
        /// </summary>
        protected object lockObject = new object();
        protected readonly string serializerName = string.Empty;
        /// <summary>
        /// While this stays empty, ReadItemId returns null, because _ReadAttributeValue rejects an
        /// empty name.
        /// </summary>
        protected string itemXmlAttributeName = string.Empty;
        /// <summary>
        /// While this stays empty, CanLoad returns false, so the serializer matches no node.
        /// </summary>
        protected string serializerXmlNodeName = string.Empty;

        protected Serializer(string myName, ISerializationContext mySerializationContext)
        {
            lock (lockObject)
            {
                serializerName = myName;
                serializationContext = mySerializationContext;
            }
        }
        protected ISerializationContext Context
        {
            get
            {
                return serializationContext;
            }
        }

        protected string SerializerXmlNodeName
        {
            get
            {
                return serializerXmlNodeName;
            }
            set
            {
                serializerXmlNodeName = value;
            }
        }

        protected string ItemXmlAttributeName
        {
            get
            {
                return itemXmlAttributeName;
            }
            set
            {
                itemXmlAttributeName = value;
            }
        }
        public virtual string Name
        {
            get
            {
                lock (lockObject)
                {
                    return serializerName;
                }
            }
        }

        /// <summary>
        /// Null is ignored, and the same instance is added only once.
        /// </summary>
        protected void RegisterSerializator(Serializer serializer)
        {
            if (serializer != null && !registeredSerializers.Contains(serializer))
            {
                registeredSerializers.Add(serializer);
            }
        }

        /// <summary>
        /// Returns the first registered serializer whose CanLoad accepts the node, or null when the
        /// node is null or none matches.
        /// </summary>
        protected Serializer FindMatchingRegisteredSerializer(XmlNode xmlNode)
        {
            Serializer result = null;
            if (xmlNode != null)
            {
                int count = registeredSerializers.Count;
                for (int i = 0; i < count; i++)
                {
                    Serializer current = registeredSerializers[i];
                    if (current.CanLoad(xmlNode))
                    {
                        result = current;
                        break;
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// Matching uses only the node type and the element name, compared case-sensitively; for
        /// example, a Prop element matches the property serializer, while a comment or text node
        /// never matches.
        /// </summary>
        public virtual bool CanLoad(XmlNode xmlNode)
        {
            lock (lockObject)
            {
                bool result = false;
                if (xmlNode != null)
                {
                    if (!string.IsNullOrEmpty(serializerXmlNodeName))
                    {
                        if (xmlNode.NodeType == XmlNodeType.Element && xmlNode.Name.Equals(serializerXmlNodeName))
                        {
                            result = true;
                        }
                    }
                }

                return result;
            }
        }

		/// <summary>
		/// Returns null when the name is null or empty, the node is null, or the attribute is
		/// absent; an attribute with an empty value returns an empty string.
		/// </summary>
		protected static string _ReadAttributeValue(
			string attributeName, XmlNode xmlNode)
		{
			string result = null;
            if (attributeName != null && xmlNode != null &&
                !string.IsNullOrEmpty(attributeName))
			{
				XmlAttribute xmlAttribute = xmlNode.Attributes[attributeName];
                if (xmlAttribute != null)
                {
                    result = xmlAttribute.Value;
                }
			}
			return result;
		}

        /// <summary>
        /// Reads the id attribute this serializer declared; for example, the model serializer reads
        /// modelId from a ModelData node.
        /// </summary>
        public virtual string ReadItemId(XmlNode xmlNode)
        {
            lock (lockObject)
            {
                return _ReadAttributeValue(itemXmlAttributeName, xmlNode);
            }
        }

        /// <summary>
        /// The element is named after this serializer's node name, so what CanLoad later accepts is
        /// what Save produces here.
        /// </summary>
        protected XmlElement CreateXmlSerializerElement()
        {
            return CreateXmlElement(SerializerXmlNodeName);
        }

        protected XmlElement CreateXmlElement(string name)
        {
            return Context.XmlDocument.CreateElement(name);
        }

        protected XmlAttribute CreateXmlAttribute(string name)
        {
            return Context.XmlDocument.CreateAttribute(name);
        }

        /// <summary>
        /// One context instance is passed from each parent to the children it builds, so the whole
        /// tree writes into one XmlDocument.
        /// </summary>
        public interface ISerializationContext
        {
            IParametersManagerPort ParameterManagerPort { get; }
            ModelDescriptor ModelDescriptor { get; }
            XmlDocument XmlDocument { get; }
        }

        public class SerializationContext : ISerializationContext
        {
            private ModelDescriptor modelDescriptor;
            private IParametersManagerPort parametersManagerPort;
            private XmlDocument xmlDocument;

            /// <summary>
            /// This overload leaves ModelDescriptor null.
            /// </summary>
            public SerializationContext(
                XmlDocument myXmlDocument, IParametersManagerPort myParameterManagerPort)
            {
                xmlDocument = myXmlDocument;
                parametersManagerPort = myParameterManagerPort;
            }

            public SerializationContext(
                XmlDocument myXmlDocument,
                IParametersManagerPort myParameterManagerPort,
                ModelDescriptor myModelDescriptor)
            {
                xmlDocument = myXmlDocument;
                parametersManagerPort = myParameterManagerPort;
                modelDescriptor = myModelDescriptor;
            }

            public IParametersManagerPort ParameterManagerPort
            {
                get
                {
                    return parametersManagerPort;
                }
                set
                {
                    parametersManagerPort = value;
                }
            }

            public ModelDescriptor ModelDescriptor
            {
                get
                {
                    return modelDescriptor;
                }
                set
                {
                    modelDescriptor = value;
                }
            }

            public XmlDocument XmlDocument
            {
                get
                {
                    return xmlDocument;
                }
                set
                {
                    xmlDocument = value;
                }
            }
        }
    }
}
