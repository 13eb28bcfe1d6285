/*
 * Describes a whole model and acts as its catalogue. Configuration, group, parameter, attribute,
 * property and data type descriptors can each be listed or fetched by id. Configurations and
 * groups can also be listed as root-only lists. File descriptors can only be listed, with no
 * lookup by id. The descriptor also reports whether it may be released.
 */
using System.Collections.Generic;
using ParametersManager.Descriptors.Attributes;
using ParametersManager.Descriptors.Configurations;
using ParametersManager.Descriptors.DataTypes;
using ParametersManager.Descriptors.File;
using ParametersManager.Descriptors.Groups;
using ParametersManager.Descriptors.Parameters;
using ParametersManager.Descriptors.Properties;

namespace ParametersManager.Descriptors.Model
{
    public interface IModelDescriptor : IIdentifiable, IPersistent
    {
        IConfigurationDescriptor GetConfigurationDescriptor(string configurationId);
        IList<IConfigurationDescriptor> GetConfigurationDescriptors();
        IList<IConfigurationDescriptor> GetRootConfigurationDescriptors();

        IDataType GetDataType(string dataTypeId);
        IList<IDataType> GetDataTypes();

        IGroupDescriptor GetGroupDescriptor(string groupId);
        IList<IGroupDescriptor> GetGroupDescriptors();
        IList<IGroupDescriptor> GetRootGroupDescriptors();

        IList<IFileDescriptor> GetFileDescriptors();

        IList<IParameterDescriptor> GetParameterDescriptors();
        IParameterDescriptor GetParameterDescriptor(string parameterId);

        IList<IExtendedAttributeDescriptor> GetAttributeDescriptors();
        IExtendedAttributeDescriptor GetAttributeDescriptor(string attributeId);

        IList<IAttributeDescriptor> GetPropertyDescriptors();
        IAttributeDescriptor GetPropertyDescriptor(string propertyId);

        /// <summary>
        /// Here this is a method, whereas IModel declares the same name as a settable property.
        /// </summary>
        bool DescriptorReleaseEnabled();
    }
}
