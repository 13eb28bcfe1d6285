/*
 * Holds one attribute of the model: its id, data type, flags, template and current value and
 * range. The value and range start from the data type and can later be replaced. It keeps a list
 * of property descriptors, plus per-property overrides of default value and range keyed by
 * property id. Property lookups check those overrides first and otherwise ask the property
 * descriptor itself, so an override set here hides what the property would give on its own.
 */
using System.Collections.Generic;
using ParametersManager.Descriptors.DataTypes;
using ParametersManager.Descriptors.Properties;
using ParametersManager.Valorizators;

namespace ParametersManager.Descriptors.Attributes
{
    /// <summary>
    /// Describes an attribute of the model: its data type, default value, range and the
    /// properties (sub-attributes) it carries.
    /// </summary>
    public class AttributeDescriptor : IExtendedAttributeDescriptor
    {
        private readonly string id;
        private readonly IDataType dataType;
        private readonly bool isStatic;
        private readonly bool notLoaded;
        private readonly AttributeDescriptor template;
        private readonly bool rangeCheckRequired;
        private string value;
        private string range;
        private readonly List<IAttributeDescriptor> properties = new List<IAttributeDescriptor>();
        private readonly Dictionary<string, string> propertyValues = new Dictionary<string, string>();
        private readonly Dictionary<string, string> propertyRanges = new Dictionary<string, string>();

        public AttributeDescriptor(string myId, IDataType myDataType, bool asStatic, bool asNotLoaded, AttributeDescriptor myTemplate, bool myRangeCheckRequired)
        {
            id = myId;
            dataType = myDataType;
            isStatic = asStatic;
            notLoaded = asNotLoaded;
            template = myTemplate;
            rangeCheckRequired = myRangeCheckRequired;
            // The default value and range are read from the data type once, at construction; later
            // changes to the type are not reflected, and SetValue or SetRange replace them. With a
            // null data type both start as null.
            value = myDataType != null ? myDataType.GetDefaultValue() : null;
            range = myDataType != null ? myDataType.GetRange() : null;
        }

        public string Id
        {
            get { return id; }
        }

        /// <summary>
        /// The brick that valorizes the model, set when the model is loaded.
        /// </summary>
        public IValorizator RootValorizator { get; set; }

        public IDataType GetDataType()
        {
            return dataType;
        }

        public string GetValue()
        {
            return value;
        }

        public void SetValue(string myValue)
        {
            value = myValue;
        }

        public string GetRange()
        {
            return range;
        }

        public void SetRange(string myRange)
        {
            range = myRange;
        }

        public bool IsStaticAttribute()
        {
            return isStatic;
        }

        public bool RangeCheckRequired()
        {
            return rangeCheckRequired;
        }

        public bool NotLoadedAttribute()
        {
            return notLoaded;
        }

        public IValorizator GetRootValorizator()
        {
            return RootValorizator;
        }

        /// <summary>
        /// The template given at construction, which may be null; nothing here copies its values.
        /// </summary>
        public IExtendedAttributeDescriptor GetTemplate()
        {
            return template;
        }

        public void AddSubAttribute(IAttributeDescriptor property)
        {
            // Contains compares with Equals, so the same instance is added only once. Two
            // different descriptors with the same Id are both kept, and GetPropertyDescriptor
            // finds only the first.
            if (!properties.Contains(property))
            {
                properties.Add(property);
            }
        }

        public void SetSubAttributeDefaultValue(string propertyId, string propertyValue)
        {
            // Keyed by property id alone, the last write wins, and the id need not belong to an
            // added property.
            propertyValues[propertyId] = propertyValue;
        }

        public void SetSubAttributeRange(string propertyId, string propertyRange)
        {
            propertyRanges[propertyId] = propertyRange;
        }

        public IList<IAttributeDescriptor> GetPropertyDescriptors()
        {
            // Returns the live list, so items added through it skip the duplicate check in
            // AddSubAttribute.
            return properties;
        }

        public IAttributeDescriptor GetPropertyDescriptor(string propertyId)
        {
            return properties.Find(p => p.Id == propertyId);
        }

        /// <summary>
        /// An override wins, else the property descriptor's own value, else null. For example, with
        /// "5" set for "gain" the result is "5"; without it, it is the "gain" descriptor's
        /// GetValue. A stored null override counts as found and comes back as null without falling
        /// back.
        /// </summary>
        public string GetPropertyDefaultValue(string propertyId)
        {
            string result;
            if (!propertyValues.TryGetValue(propertyId, out result))
            {
                IAttributeDescriptor property = GetPropertyDescriptor(propertyId);
                result = property != null ? property.GetValue() : null;
            }
            return result;
        }

        /// <summary>
        /// Resolves ranges the same way as GetPropertyDefaultValue: stored override first, then the
        /// property descriptor's GetRange, then null.
        /// </summary>
        public string GetPropertyRange(string propertyId)
        {
            string result;
            if (!propertyRanges.TryGetValue(propertyId, out result))
            {
                IAttributeDescriptor property = GetPropertyDescriptor(propertyId);
                result = property != null ? property.GetRange() : null;
            }
            return result;
        }
    }
}
