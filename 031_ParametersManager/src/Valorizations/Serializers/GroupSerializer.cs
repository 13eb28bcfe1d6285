using System;
using System.Collections.Generic;
using System.Xml;
using ParametersManager.Valorizations.Attributes;
using ParametersManager.Valorizations.Groups;
using ParametersManager.Valorizations.Model;
using ParametersManager.Valorizations.Parameters;

namespace ParametersManager.Valorizations.Serializers
{
    /// <summary>
    /// Serialization and parsing service for Group instances.
    /// </summary>
    internal sealed class GroupSerializer : Serializer
    {
        /// <summary>
        /// GroupSerializer.Load and ModelSerializer.Load compare serializer names against this
        /// value to pick the branch, so changing it changes which nodes are loaded as groups.
        /// </summary>
        public const string _SERIALIZATOR_NAME = "Group";
        private const string _XML_GROUP_ID_ATTRIBUTE_NAME = "setId";
        private const string _XML_GROUP_NODE_NAME = "Group";
        private readonly AttributeSerializer attributeSerializer;

        public GroupSerializer(ISerializationContext mySerializationContext)
            : base(_SERIALIZATOR_NAME, mySerializationContext)
        {
            lock (lockObject)
            {
                SerializerXmlNodeName = _XML_GROUP_NODE_NAME;
                ItemXmlAttributeName = _XML_GROUP_ID_ATTRIBUTE_NAME;

                // Registering the attribute serializer as a child lets
                // FindMatchingRegisteredSerializer recognise attribute elements nested inside a
                // Group element.
                attributeSerializer = new AttributeSerializer(mySerializationContext);
                RegisterSerializator(attributeSerializer);
            }
        }

        /// <summary>
        /// Create a new XmlElement to serialize the specified Group.
        /// If the Group is not persistent, return <c>null</c>.
        /// </summary>
        /// <seealso cref="PropertySerializer.Save(IAttribute)"/>
        /// <param name="group">The Group to serialize.</param>
        /// <returns>The XmlElement created to serialize the specified Group.</returns>
        public XmlElement Save(IGroup group)
        {
            lock (lockObject)
            {
                XmlElement result = null;
                // A null or non-persistent group produces null, and callers skip null results
                // instead of appending them.
                if (group != null && group.IsPersistent)
                {
                    result = CreateXmlSerializerElement();

                    XmlAttribute idXmlAttribute = CreateXmlAttribute(_XML_GROUP_ID_ATTRIBUTE_NAME);
                    idXmlAttribute.Value = group.Id;
                    result.SetAttributeNode(idXmlAttribute);

                    Dictionary<string, IExtendedAttribute> extendedAttributes = group.GetAttributes();
                    if (extendedAttributes != null)
                    {
                        foreach (KeyValuePair<string, IExtendedAttribute> currentMapItem in extendedAttributes)
                        {
                            IExtendedAttribute currentItem = currentMapItem.Value;
                            // Only entries whose key equals the attribute's own Id are written, so
                            // an attribute also stored under another key is saved once, under its
                            // real id.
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

                    // The output order is attributes, then ParamRef, then SubGroupRef. Load
                    // dispatches on each child's name, so it does not depend on this order.
                    SaveParamsRef(group, result);
                    SaveSubGroupsRef(group, result);
                }
                return result;
            }
        }

        /// <summary>
        /// Saves the parameters references of the group.
        /// </summary>
        /// <param name="groupToSave">The Group to save the parameters references of.</param>
        /// <param name="savedGroup">The matching Xml element the references will be serialized to.</param>
        private void SaveParamsRef(IGroup groupToSave, XmlElement savedGroup)
        {
            foreach (KeyValuePair<string, IParameter> paramRef in groupToSave.GetParametersByLocalId())
            {
                XmlElement paramRefXml = CreateXmlElement("ParamRef");
                paramRefXml.SetAttribute("localId", paramRef.Key);
                // The first node of the path is dropped. On load the remaining path is resolved
                // through model.GetChild, so it is relative to the model.
                string fullPath = ElementPath._RemoveFirstNode(paramRef.Value.Path);
                paramRefXml.SetAttribute("fullPath", fullPath);
                savedGroup.AppendChild(paramRefXml);
            }
        }

        /// <summary>
        /// Saves the subgroups references of the group.
        /// </summary>
        /// <param name="groupToSave">The Group to save the subgroups references of.</param>
        /// <param name="savedGroup">The matching Xml element the references will be serialized to.</param>
        private void SaveSubGroupsRef(IGroup groupToSave, XmlElement savedGroup)
        {
            // Only the subgroup id is stored. The subgroup itself is written separately by
            // ModelSerializer, so it must exist in the model before references are resolved.
            foreach (IGroup subGroup in groupToSave.GetSubgroups())
            {
                XmlElement subGroupRefXml = CreateXmlElement("SubGroupRef");
                subGroupRefXml.SetAttribute("refId", subGroup.Id);
                savedGroup.AppendChild(subGroupRefXml);
            }
        }

		/// <summary>
		/// Fills a Group with attributes values taken in the Xml node out of
		/// which Group properties were extracted.
		/// </summary>
		/// <param name="group">The specified Group to fill with xml datas.</param>
		/// <param name="xmlNode">The xml node out of which datas were serialized.</param>
        /// <param name="model">The model containing the group and its children hierarchy.</param>
        public void Load(Group group, XmlNode xmlNode, IModel model)
        {
            lock (lockObject)
            {
                if (xmlNode != null && group != null && CanLoad(xmlNode))
                {
                    // Children that no registered serializer matches are checked by name, and
                    // children with unknown names are ignored.
                    for (XmlNode cur = xmlNode.FirstChild; cur != null; cur = cur.NextSibling)
                    {
                        Serializer serializer = FindMatchingRegisteredSerializer(cur);
                        if (serializer != null)
                        {
                            if (serializer.Name == "Attribute")
                            {
                                string attributeId = attributeSerializer.ReadItemId(cur);
                                // GetAttribute may return null for an unknown id, and
                                // AttributeSerializer.Load is then given null. A non-Attribute
                                // implementation makes this cast throw.
                                Attributes.Attribute attributeToFill = (Attributes.Attribute)group.GetAttribute(attributeId);
                                attributeSerializer.Load(attributeToFill, cur);
                            }
                        }
                        else
                        {
                            if (cur.Name == "ParamRef")
                            {
                                ParseParamRef(cur, group, model);
                            }
                            else if (cur.Name == "SubGroupRef")
                            {
                                ParseSubGroupRef(cur, group, model);
                            }
                        }

                    }

                }
            }
        }

        private void ParseParamRef(
            XmlNode paramRefElt,
            Group toLoad,
            IModel currentModel)
        {
            // Both XML attributes must be present. A missing one throws when its Value is read.
            var fullPath = paramRefElt.Attributes["fullPath"].Value;
            var localId = paramRefElt.Attributes["localId"].Value;
            // The resolved child must be an IParameter, or the cast throws.
            var referencedPar = (IParameter)currentModel.GetChild(fullPath);
            // Creates the references.
            toLoad.AddParameter(referencedPar, localId);
        }

        private void ParseSubGroupRef(
            XmlNode subGroupElt,
            Group toLoad,
            IModel currentModel)
        {
            var subGroupId = subGroupElt.Attributes["refId"].Value;
            var subGroup = currentModel.GetGroup(subGroupId);

            // Creates the reference.
            toLoad.AddSubGroup(subGroup);
        }
    }
}
