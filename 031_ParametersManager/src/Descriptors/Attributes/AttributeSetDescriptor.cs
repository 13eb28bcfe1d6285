/*
 * Describes the attributes one element holds and what each takes there. Attributes are kept by id,
 * in order of first addition. Separate maps hold per-id overrides of data type, default value,
 * range and external link, and per-property overrides keyed by the attribute id, the path
 * separator and the property id together. Each getter returns an override when one is stored and
 * otherwise falls back to the attribute descriptor or its data type. Links from other model nodes
 * are stored as local id to path and handed back as they are.
 */
using System.Collections.Generic;
using ParametersManager.Descriptors.DataTypes;
using ParametersManager.Descriptors.RemoteAccess;

namespace ParametersManager.Descriptors.Attributes
{
    /// <summary>
    /// The attributes an element holds, with the data type, default value, range, external link
    /// and property values each takes there (falling back to the attribute's own), and the
    /// attributes linked from elsewhere in the model by local id.
    /// </summary>
    public class AttributeSetDescriptor : IAttributeSetDescriptor
    {
        private readonly Dictionary<string, IExtendedAttributeDescriptor> attributes = new Dictionary<string, IExtendedAttributeDescriptor>();
        /// <summary>
        /// Records ids in first-add order; adding an existing id again replaces its descriptor but
        /// keeps its position.
        /// </summary>
        private readonly List<string> order = new List<string>();
        /// <summary>
        /// Holds only types passed explicitly to AddAttribute. Whether an id is present here
        /// decides how default value and range fall back.
        /// </summary>
        private readonly Dictionary<string, IDataType> dataTypes = new Dictionary<string, IDataType>();
        private readonly Dictionary<string, string> defaultValues = new Dictionary<string, string>();
        private readonly Dictionary<string, string> ranges = new Dictionary<string, string>();
        private readonly Dictionary<string, ExternalLinkData> externalLinks = new Dictionary<string, ExternalLinkData>();
        /// <summary>
        /// Keys join attribute id, ElementPathNodeSeparator and property id, so one flat map serves
        /// every attribute's properties.
        /// </summary>
        private readonly Dictionary<string, string> propertyValues = new Dictionary<string, string>();
        private readonly Dictionary<string, string> propertyRanges = new Dictionary<string, string>();
        private readonly Dictionary<string, string> linksToAttribute = new Dictionary<string, string>();

        public IExtendedAttributeDescriptor this[string attributeId]
        {
            get { return GetAttributeDescriptor(attributeId); }
        }

        public void AddAttribute(string attributeId, IExtendedAttributeDescriptor attributeDescriptor, IDataType dataType)
        {
            if (!attributes.ContainsKey(attributeId))
            {
                order.Add(attributeId);
            }
            attributes[attributeId] = attributeDescriptor;
            // A null dataType leaves any earlier type override for this id in place.
            if (dataType != null)
            {
                dataTypes[attributeId] = dataType;
            }
        }

        public IDictionary<IExtendedAttributeDescriptor, IDataType> GetAttributeDescriptors()
        {
            // The result is keyed by descriptor, so one instance added under two ids gives one
            // entry, holding the type resolved for the later id.
            Dictionary<IExtendedAttributeDescriptor, IDataType> result = new Dictionary<IExtendedAttributeDescriptor, IDataType>();
            foreach (string attributeId in order)
            {
                result[attributes[attributeId]] = GetAttributeDataType(attributeId);
            }
            return result;
        }

        public IList<string> GetAttributeIds()
        {
            // The live order list, not a copy.
            return order;
        }

        public IExtendedAttributeDescriptor GetAttributeDescriptor(string attributeId)
        {
            IExtendedAttributeDescriptor result;
            // A null id gives null here instead of the ArgumentNullException that TryGetValue
            // would throw.
            return attributeId != null && attributes.TryGetValue(attributeId, out result) ? result : null;
        }

        public IDataType GetAttributeDataType(string attributeId)
        {
            IDataType result;
            // The id must not be null, because the dictionary lookup comes before any descriptor
            // lookup. Without an override it uses the attribute's own type, or null if the id is
            // unknown.
            if (!dataTypes.TryGetValue(attributeId, out result))
            {
                IExtendedAttributeDescriptor attribute = GetAttributeDescriptor(attributeId);
                result = attribute != null ? attribute.GetDataType() : null;
            }
            return result;
        }

        public void SetAttributeDefaultValue(string attributeId, string value)
        {
            defaultValues[attributeId] = value;
        }

        /// <summary>
        /// Resolution order: a stored default first. Next, when the attribute exists with no type
        /// override, the attribute's own value. Otherwise the effective type's default. For
        /// example, "speed" added with an override type T and no stored default gives
        /// T.GetDefaultValue(), not the descriptor's value, which came from its own type. An
        /// unknown id with no stored default gives null.
        /// </summary>
        public string GetAttributeDefaultValue(string attributeId)
        {
            string result;
            if (!defaultValues.TryGetValue(attributeId, out result))
            {
                IExtendedAttributeDescriptor attribute = GetAttributeDescriptor(attributeId);
                if (attribute != null && !dataTypes.ContainsKey(attributeId))
                {
                    result = attribute.GetValue();
                }
                else
                {
                    IDataType dataType = GetAttributeDataType(attributeId);
                    result = dataType != null ? dataType.GetDefaultValue() : null;
                }
            }
            return result;
        }

        public void SetAttributeRange(string attributeId, string range)
        {
            ranges[attributeId] = range;
        }

        /// <summary>
        /// Follows the same three steps as GetAttributeDefaultValue: a stored range, then the
        /// attribute's own range when no type override exists, then the effective type's range.
        /// </summary>
        public string GetAttributeRange(string attributeId)
        {
            string result;
            if (!ranges.TryGetValue(attributeId, out result))
            {
                IExtendedAttributeDescriptor attribute = GetAttributeDescriptor(attributeId);
                if (attribute != null && !dataTypes.ContainsKey(attributeId))
                {
                    result = attribute.GetRange();
                }
                else
                {
                    IDataType dataType = GetAttributeDataType(attributeId);
                    result = dataType != null ? dataType.GetRange() : null;
                }
            }
            return result;
        }

        public void SetPropertyDefaultValue(string attributeId, string propertyId, string value)
        {
            propertyValues[attributeId + ConstantValues.ElementPathNodeSeparator + propertyId] = value;
        }

        /// <summary>
        /// Falls back to the attribute's GetPropertyDefaultValue, which checks its own overrides
        /// and then the property descriptor, so the value set on the element comes first.
        /// </summary>
        public string GetPropertyDefaultValue(string attributeId, string propertyId)
        {
            string result;
            if (!propertyValues.TryGetValue(attributeId + ConstantValues.ElementPathNodeSeparator + propertyId, out result))
            {
                IExtendedAttributeDescriptor attribute = GetAttributeDescriptor(attributeId);
                result = attribute != null ? attribute.GetPropertyDefaultValue(propertyId) : null;
            }
            return result;
        }

        public void SetPropertyRange(string attributeId, string propertyId, string range)
        {
            propertyRanges[attributeId + ConstantValues.ElementPathNodeSeparator + propertyId] = range;
        }

        public string GetPropertyRange(string attributeId, string propertyId)
        {
            string result;
            if (!propertyRanges.TryGetValue(attributeId + ConstantValues.ElementPathNodeSeparator + propertyId, out result))
            {
                IExtendedAttributeDescriptor attribute = GetAttributeDescriptor(attributeId);
                result = attribute != null ? attribute.GetPropertyRange(propertyId) : null;
            }
            return result;
        }

        public void SetAttributeExternalLinkData(string attributeId, ExternalLinkData linkData)
        {
            externalLinks[attributeId] = linkData;
        }

        public ExternalLinkData GetAttributeExternalLinkData(string attributeId)
        {
            ExternalLinkData result;
            // External links have no fallback: an id with no stored link gives null.
            return externalLinks.TryGetValue(attributeId, out result) ? result : null;
        }

        public void AddLinkToAttribute(string localId, string path)
        {
            // A second link under the same local id replaces the first path.
            linksToAttribute[localId] = path;
        }

        public IDictionary<string, string> GetLinksToAttribute()
        {
            // The live map, so callers' changes affect this descriptor.
            return linksToAttribute;
        }
    }
}
