/* UNCLASSIFIED */
// PRQA S 3070 EOF

using ParametersManager.Descriptors.Attributes;
using System.Xml;

namespace ParametersManager.Descriptors.Loaders
{
    /// <summary>
    /// Base loader for one attribute element. LoadAttribute reads the element's own XML attributes
    /// to build or update an AttributeDescriptor, then LoadAttributeDatas walks its children and
    /// attaches PropertyReference entries as sub-attributes.
    /// </summary>
    internal class AttributeBaseLoader : Loader
    {
        private const string _XML_ATTRIBUTE_DATA_TYPE_ID_ATTRIBUTE_NAME = "dataTypeId";
        private const string _XML_ATTRIBUTE_DEFAULT_VALUE_ATTRIBUTE_NAME = "defaultValue";
        private const string _XML_ATTRIBUTE_ID_ATTRIBUTE_NAME = "id";
        private const string _XML_ATTRIBUTE_RANGE_ATTRIBUTE_NAME = "range";
        private const string _XML_ATTRIBUTE_IS_STATIC_ATTRIBUTE_NAME = "isStatic";
        private const string _XML_ATTRIBUTE_RANGE_CHECK_REQUIRED_ATTRIBUTE_NAME = "rangeCheckRequired";
        private const string _XML_ATTRIBUTE_TEMPLATE_ID_ATTRIBUTE_NAME = "templateId";
        /// <summary>
        /// Child loader registered in the constructor. FindMatchingRegisteredLoader can hand it
        /// back for PropertyReference children, and its ReadItemId, ReadDefaultValue and ReadRange
        /// read those children's values.
        /// </summary>
        private readonly PropertyReferenceLoader attributePropertyLoader;

        public AttributeBaseLoader(string myLoaderName, ILoadingContext myLoadingContext)
            : base(myLoaderName, myLoadingContext)
        {
            lock (lockObject)
            {
                // Items handled by this loader are identified by their "id" XML attribute.
                ItemXmlAttributeName = _XML_ATTRIBUTE_ID_ATTRIBUTE_NAME;
                attributePropertyLoader = new PropertyReferenceLoader(Context);
                RegisterLoader(attributePropertyLoader);
            }
        }

        /// <summary>
        /// Returns the given descriptor, updated, or a new one. A null reader, a node CanLoad
        /// rejects, or a missing id returns the given descriptor untouched, which may be null. A
        /// non-empty id creates a descriptor only when none was passed in and dataTypeId resolves
        /// to a data type; otherwise null comes back.
        /// </summary>
        public AttributeDescriptor LoadAttribute(AttributeDescriptor attributeDescriptor, XmlReader xmlReader)
        {
            lock (lockObject)
            {
                if (xmlReader != null && CanLoad(xmlReader))
                {
                    string itemId = ReadItemId(xmlReader);
                    if (itemId != null)
                    {
                        DataTypes.IDataType dataTypeDescriptor = null;
                        AttributeDescriptor templateAttributeDescriptor = null;
                        string attributeDefaultValue = null;
                        string attributeRange = null;
                        bool isStatic = false;
                        // These defaults stay in force for a template (empty id), because a
                        // template's own XML attributes are never read.
                        bool attributeRangeCheckRequired = true;
                        // A present but empty id marks a template. Then no dataTypeId, templateId,
                        // defaultValue, range or flags are read, and a descriptor is worked on
                        // only if the caller passed one in.
                        bool isItTemplate = string.IsNullOrEmpty(itemId);
                        if (!isItTemplate)
                        {
                            string dataTypeId = ReadAttributeValue(_XML_ATTRIBUTE_DATA_TYPE_ID_ATTRIBUTE_NAME, xmlReader);
                            if (dataTypeId != null)
                            {
                                dataTypeDescriptor = Context.ModelDescriptor.GetDataType(dataTypeId);
                            }
                            string templateAttributeId = ReadAttributeValue(_XML_ATTRIBUTE_TEMPLATE_ID_ATTRIBUTE_NAME, xmlReader);
                            if (templateAttributeId != null)
                            {
                                templateAttributeDescriptor = Context.ModelDescriptor.GetTemplateAttributeDescriptor(templateAttributeId);
                            }
                            attributeDefaultValue = ReadAttributeValue(_XML_ATTRIBUTE_DEFAULT_VALUE_ATTRIBUTE_NAME, xmlReader);
                            attributeRange = ReadAttributeValue(_XML_ATTRIBUTE_RANGE_ATTRIBUTE_NAME, xmlReader);
                            // bool.TryParse leaves false on a missing or unparsable value, so
                            // isStatic defaults to false.
                            bool.TryParse(ReadAttributeValue(_XML_ATTRIBUTE_IS_STATIC_ATTRIBUTE_NAME, xmlReader), out isStatic);
                            // A failed parse also leaves false here, which is why the value is
                            // reset to true. For example, an absent value or "yes" gives true,
                            // while "False" gives false.
                            if (!bool.TryParse(ReadAttributeValue(_XML_ATTRIBUTE_RANGE_CHECK_REQUIRED_ATTRIBUTE_NAME, xmlReader), out attributeRangeCheckRequired))
                            {
                                attributeRangeCheckRequired = true;
                            }
                        }
                        if (attributeDescriptor == null && !isItTemplate && dataTypeDescriptor != null)
                        {
                            attributeDescriptor = new AttributeDescriptor(itemId, dataTypeDescriptor, isStatic, false, templateAttributeDescriptor, attributeRangeCheckRequired);
                        }
                        if (attributeDescriptor != null)
                        {
                            // An explicit defaultValue wins, and only a missing (null) one
                            // inherits the template's value. An empty defaultValue="" is kept and
                            // applied.
                            if (attributeDefaultValue == null && templateAttributeDescriptor != null)
                            {
                                attributeDefaultValue = templateAttributeDescriptor.GetValue();
                            }
                            if (attributeDefaultValue != null)
                            {
                                attributeDescriptor.SetValue(attributeDefaultValue);
                            }
                            // Unlike the default value, an empty range counts as absent, so
                            // range="" still falls back to the template's range.
                            if (string.IsNullOrEmpty(attributeRange) && templateAttributeDescriptor != null)
                            {
                                attributeRange = templateAttributeDescriptor.GetRange();
                            }
                            if (!string.IsNullOrEmpty(attributeRange))
                            {
                                attributeDescriptor.SetRange(attributeRange);
                            }
                            // Children are loaded only after the descriptor's own value and range
                            // have been set.
                            LoadAttributeDatas(attributeDescriptor, xmlReader);
                        }
                    }
                }
                return attributeDescriptor;
            }
        }

        /// <summary>
        /// Consumes the reader until Read returns false, so it expects a reader scoped to one
        /// attribute element, such as the subtree reader AttributesLoader passes through
        /// LoadAttribute. On a wider reader it would run past this element.
        /// </summary>
        private void LoadAttributeDatas(AttributeDescriptor attributeDescriptor, XmlReader xmlReader)
        {
            lock (lockObject)
            {
                while (xmlReader.Read())
                {
                    Loader loader = FindMatchingRegisteredLoader(xmlReader);
                    if (loader != null)
                    {
                        string loaderName = loader.Name;

                        // Only nodes matched by a loader named "PropertyReference" are handled;
                        // every other node is stepped over by the next Read.
                        if (loaderName == "PropertyReference")
                        {
                            string itemId = attributePropertyLoader.ReadItemId(xmlReader);
                            if (itemId != null && !string.IsNullOrEmpty(itemId))
                            {
                                // The explicit cast throws InvalidCastException if the model
                                // returns a property descriptor that is not an
                                // AttributeDescriptor. An unknown id gives null, and the reference
                                // is ignored.
                                AttributeDescriptor attrPropertyDescriptor = (AttributeDescriptor)Context.ModelDescriptor.GetPropertyDescriptor(itemId);
                                if (attrPropertyDescriptor != null)
                                {
                                    // The sub-attribute is added before its default and range are
                                    // set, since both are stored on the parent under the same
                                    // itemId.
                                    attributeDescriptor.AddSubAttribute(attrPropertyDescriptor);

                                    // A null default or range skips the call, but an empty string
                                    // is still passed on.
                                    string propertyDefaultValue = attributePropertyLoader.ReadDefaultValue(xmlReader);
                                    if (propertyDefaultValue != null)
                                    {
                                        attributeDescriptor.SetSubAttributeDefaultValue(itemId, propertyDefaultValue);
                                    }

                                    string propertyRange = attributePropertyLoader.ReadRange(xmlReader);
                                    if (propertyRange != null)
                                    {
                                        attributeDescriptor.SetSubAttributeRange(itemId, propertyRange);
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }
    }
}
