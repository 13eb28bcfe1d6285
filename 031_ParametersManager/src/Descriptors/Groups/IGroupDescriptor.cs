/*
 * Describes a group node in a tree of subgroups, with IsRoot marking top nodes. Each group holds
 * its own attribute set and a map from parameter ids to full paths. Besides the read-only
 * GetLinksToParameter, it exposes one mutating member, AddLinkToParameter, which takes a local id
 * and a path.
 */
using System.Collections.Generic;
using ParametersManager.Descriptors.Attributes;

namespace ParametersManager.Descriptors.Groups
{
    public interface IGroupDescriptor : IIdentifiable, IAttributeSetDescriptor, IPersistent
    {
        bool IsRoot
        {
            get;
        }

        IGroupDescriptor GetTemplate();

        IList<IGroupDescriptor> GetSubgroupDescriptors();
        IGroupDescriptor GetSubgroupDescriptor(string subgroupDescriptorId);

        IDictionary<string, string> GetParameterFullPaths();
        string GetParameterFullPath(string parameterId);

        /// <summary>
        /// Hides the base members of the same signature, in the same way as the configuration
        /// descriptor.
        /// </summary>
        new IDictionary<IExtendedAttributeDescriptor, DataTypes.IDataType> GetAttributeDescriptors();

        new IExtendedAttributeDescriptor GetAttributeDescriptor(string attributeId);

        new DataTypes.IDataType GetAttributeDataType(string attributeId);

        new string GetAttributeDefaultValue(string attributeId);

        string GetPropertyDefaultValue(string attributeId, string propertyId);

        IDictionary<string, string> GetLinksToAttribute();

        void AddLinkToParameter(string localId, string path);

        IDictionary<string, string> GetLinksToParameter();
    }
}
