/*
 * Holds everything read from a model file, each kind of element in its own id-keyed table, except
 * files, which are kept in a list. Add methods skip nulls and let a later item with the same id
 * replace an earlier one. Get methods return null for unknown or null ids. Data types come from
 * the model's own declarations, or else are created on first request by the factories manager and
 * then cached. Root groups and root configurations are worked out on request from each item's
 * IsRoot flag, so they reflect whatever sub-group links exist at that moment.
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
    /// <summary>
    /// Describes a model as read from its file: data types, attributes, parameters,
    /// configurations, groups and files, each by id in the order read. Data types not declared by
    /// the model are the built-in ones of the factories.
    /// </summary>
    public class ModelDescriptor : IModelDescriptor
    {
        private readonly string id;
        private readonly bool isPersistent;
        private readonly bool descriptorReleaseEnabled;
        /// <summary>
        /// Used by GetDataType to build built-in data types that the model does not declare.
        /// </summary>
        private readonly DataTypeFactoriesManager dataTypeFactoriesManager;
        private readonly Dictionary<string, IDataType> dataTypes = new Dictionary<string, IDataType>();
        private readonly Dictionary<string, IExtendedAttributeDescriptor> attributes = new Dictionary<string, IExtendedAttributeDescriptor>();
        /// <summary>
        /// Templates are kept apart from the attributes proper, so they never show up in
        /// GetAttributeDescriptors or as properties.
        /// </summary>
        private readonly Dictionary<string, AttributeDescriptor> templateAttributes = new Dictionary<string, AttributeDescriptor>();
        private readonly Dictionary<string, IParameterDescriptor> parameters = new Dictionary<string, IParameterDescriptor>();
        private readonly Dictionary<string, IConfigurationDescriptor> configurations = new Dictionary<string, IConfigurationDescriptor>();
        /// <summary>
        /// Template configurations are likewise kept out of GetConfigurationDescriptors and out of
        /// the root configurations.
        /// </summary>
        private readonly Dictionary<string, ConfigurationDescriptor> templateConfigurations = new Dictionary<string, ConfigurationDescriptor>();
        private readonly Dictionary<string, IGroupDescriptor> groups = new Dictionary<string, IGroupDescriptor>();
        private readonly List<IFileDescriptor> files = new List<IFileDescriptor>();

        public ModelDescriptor(string myId, bool asPersistent, bool asDescriptorReleaseEnabled, DataTypeFactoriesManager myDataTypeFactoriesManager)
        {
            id = myId;
            isPersistent = asPersistent;
            descriptorReleaseEnabled = asDescriptorReleaseEnabled;
            dataTypeFactoriesManager = myDataTypeFactoriesManager;
        }

        public string Id
        {
            get { return id; }
        }

        public bool IsPersistent
        {
            get { return isPersistent; }
        }

        public bool DescriptorReleaseEnabled()
        {
            return descriptorReleaseEnabled;
        }

        #region Data types

        public void AddDataType(IDataType dataType)
        {
            if (dataType != null)
            {
                // A type whose Id is already present replaces the earlier one.
                dataTypes[dataType.Id] = dataType;
            }
        }

        public IDataType GetDataType(string dataTypeId)
        {
            IDataType result = null;
            // Declared types come first. Otherwise, if a factory exists for the id, one instance
            // is created and cached. For example, the first request for "UInt16" with no
            // declaration creates the type, and a second request returns that same cached
            // instance.
            if (dataTypeId != null && !dataTypes.TryGetValue(dataTypeId, out result) && dataTypeFactoriesManager.HasFactory(dataTypeId))
            {
                result = dataTypeFactoriesManager[dataTypeId].InstantiateDataType(dataTypeId);
                dataTypes[dataTypeId] = result;
            }
            // Null when the id is null, or when it is neither declared nor covered by a factory.
            return result;
        }

        public IList<IDataType> GetDataTypes()
        {
            // Returns a copy, so changes to the list do not alter the model.
            return new List<IDataType>(dataTypes.Values);
        }

        #endregion

        #region Attributes

        public void AddAttributeDescriptor(IExtendedAttributeDescriptor attributeDescriptor)
        {
            if (attributeDescriptor != null)
            {
                attributes[attributeDescriptor.Id] = attributeDescriptor;
            }
        }

        public IExtendedAttributeDescriptor GetAttributeDescriptor(string attributeId)
        {
            IExtendedAttributeDescriptor result;
            // A null id is checked first because Dictionary.TryGetValue throws on a null key.
            return attributeId != null && attributes.TryGetValue(attributeId, out result) ? result : null;
        }

        public IList<IExtendedAttributeDescriptor> GetAttributeDescriptors()
        {
            return new List<IExtendedAttributeDescriptor>(attributes.Values);
        }

        public void AddTemplateAttributeDescriptor(AttributeDescriptor attributeDescriptor)
        {
            if (attributeDescriptor != null)
            {
                templateAttributes[attributeDescriptor.Id] = attributeDescriptor;
            }
        }

        public AttributeDescriptor GetTemplateAttributeDescriptor(string attributeId)
        {
            AttributeDescriptor result;
            return attributeId != null && templateAttributes.TryGetValue(attributeId, out result) ? result : null;
        }

        /// <summary>
        /// Properties are attributes of the model held by another attribute.
        /// </summary>
        public IAttributeDescriptor GetPropertyDescriptor(string propertyId)
        {
            // Properties use the same table as attributes, so every attribute id is also a
            // property id.
            return GetAttributeDescriptor(propertyId);
        }

        public IList<IAttributeDescriptor> GetPropertyDescriptors()
        {
            // A copy of all attributes, exactly what GetAttributeDescriptors holds, typed as plain
            // attribute descriptors.
            return new List<IAttributeDescriptor>(attributes.Values);
        }

        #endregion

        #region Parameters

        public void AddParameterDescriptor(IParameterDescriptor parameterDescriptor)
        {
            if (parameterDescriptor != null)
            {
                parameters[parameterDescriptor.Id] = parameterDescriptor;
            }
        }

        public IParameterDescriptor GetParameterDescriptor(string parameterId)
        {
            IParameterDescriptor result;
            return parameterId != null && parameters.TryGetValue(parameterId, out result) ? result : null;
        }

        public IList<IParameterDescriptor> GetParameterDescriptors()
        {
            return new List<IParameterDescriptor>(parameters.Values);
        }

        #endregion

        #region Configurations

        public void AddConfigurationDescriptor(IConfigurationDescriptor configurationDescriptor)
        {
            if (configurationDescriptor != null)
            {
                configurations[configurationDescriptor.Id] = configurationDescriptor;
            }
        }

        public IConfigurationDescriptor GetConfigurationDescriptor(string configurationId)
        {
            IConfigurationDescriptor result;
            return configurationId != null && configurations.TryGetValue(configurationId, out result) ? result : null;
        }

        public IList<IConfigurationDescriptor> GetConfigurationDescriptors()
        {
            return new List<IConfigurationDescriptor>(configurations.Values);
        }

        public IList<IConfigurationDescriptor> GetRootConfigurationDescriptors()
        {
            List<IConfigurationDescriptor> result = new List<IConfigurationDescriptor>();
            foreach (IConfigurationDescriptor configuration in configurations.Values)
            {
                // Only configurations whose IsRoot flag is set are returned, and this is worked
                // out again on each call.
                if (configuration.IsRoot)
                {
                    result.Add(configuration);
                }
            }
            return result;
        }

        public void AddTemplateConfigurationDescriptor(ConfigurationDescriptor configurationDescriptor)
        {
            if (configurationDescriptor != null)
            {
                templateConfigurations[configurationDescriptor.Id] = configurationDescriptor;
            }
        }

        public ConfigurationDescriptor GetTemplateConfigurationDescriptor(string configurationId)
        {
            ConfigurationDescriptor result;
            return configurationId != null && templateConfigurations.TryGetValue(configurationId, out result) ? result : null;
        }

        #endregion

        #region Groups and files

        public void AddGroupDescriptor(IGroupDescriptor groupDescriptor)
        {
            if (groupDescriptor != null)
            {
                groups[groupDescriptor.Id] = groupDescriptor;
            }
        }

        public IGroupDescriptor GetGroupDescriptor(string groupId)
        {
            IGroupDescriptor result;
            return groupId != null && groups.TryGetValue(groupId, out result) ? result : null;
        }

        public IList<IGroupDescriptor> GetGroupDescriptors()
        {
            return new List<IGroupDescriptor>(groups.Values);
        }

        public IList<IGroupDescriptor> GetRootGroupDescriptors()
        {
            List<IGroupDescriptor> result = new List<IGroupDescriptor>();
            foreach (IGroupDescriptor group in groups.Values)
            {
                // A group is a root unless it has been added as another group's sub-group, so this
                // list changes as sub-groups are linked.
                if (group.IsRoot)
                {
                    result.Add(group);
                }
            }
            return result;
        }

        public void AddFileDescriptor(IFileDescriptor fileDescriptor)
        {
            // Unlike the other Add methods, this one has no null check and does not replace by id;
            // each call appends.
            files.Add(fileDescriptor);
        }

        public IList<IFileDescriptor> GetFileDescriptors()
        {
            // Returns the live list, not a copy as the other getters do, so a caller's changes
            // alter the model.
            return files;
        }

        #endregion
    }
}
