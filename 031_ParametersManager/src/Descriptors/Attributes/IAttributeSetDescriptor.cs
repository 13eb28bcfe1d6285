/*
 * Read-only contract for anything that describes a set of attributes. Each attribute id resolves
 * to its descriptor, data type, default value, range and external link data, and property defaults
 * and ranges are looked up by attribute id plus property id.
 */
using System.Collections.Generic;
using ParametersManager.Descriptors.DataTypes;
using ParametersManager.Descriptors.RemoteAccess;

namespace ParametersManager.Descriptors.Attributes
{
    public interface IAttributeSetDescriptor
    {
        IExtendedAttributeDescriptor this[string attributeId]
        {
            get;
        }

        IDictionary<IExtendedAttributeDescriptor, IDataType> GetAttributeDescriptors();

        IExtendedAttributeDescriptor GetAttributeDescriptor(string attributeId);

        IDataType GetAttributeDataType(string attributeId);

        string GetAttributeDefaultValue(string attributeId);

        string GetAttributeRange(string attributeId);

        string GetPropertyDefaultValue(string attributeId, string propertyId);

        string GetPropertyRange(string attributeId, string propertyId);

        ExternalLinkData GetAttributeExternalLinkData(string attributeId);

        IDictionary<string, string> GetLinksToAttribute();
    }
}
