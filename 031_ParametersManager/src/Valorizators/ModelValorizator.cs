/*
 * Builds a valued model from its descriptor in ordered passes. First every configuration is
 * created with its attributes and parameters and added. A second pass then links
 * sub-configurations, so each one exists whatever the descriptor order. Groups follow the same two
 * passes and collect parameters by path from the configurations already built. Files come last
 * because their content resolves configurations, groups and attributes by path in the finished
 * tree.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using ArchitectureLayer.Architecture;
using ParametersManager.Descriptors.Attributes;
using ParametersManager.Descriptors.Configurations;
using ParametersManager.Descriptors.DataTypes;
using ParametersManager.Descriptors.File;
using ParametersManager.Descriptors.Groups;
using ParametersManager.Descriptors.Loaders.File;
using ParametersManager.Descriptors.Model;
using ParametersManager.Descriptors.Parameters;
using ParametersManager.Descriptors.Properties;
using ParametersManager.Valorizations;
using ParametersManager.Valorizations.Attributes;
using ParametersManager.Valorizations.Configurations;
using ParametersManager.Valorizations.Files;
using ParametersManager.Valorizations.Groups;
using ParametersManager.Valorizations.Parameters;
using Attribute = ParametersManager.Valorizations.Attributes.Attribute;
using File = ParametersManager.Valorizations.Files.File;
using Model = ParametersManager.Valorizations.Model.Model;

namespace ParametersManager.Valorizators
{
    /// <summary>
    /// Builds the valued model from its descriptor: configurations with their attributes and
    /// parameters, groups, and files with their encoders.
    /// </summary>
    internal static class ModelValorizator
    {
        public static Model Valorize(IModelDescriptor descriptor, IValorizator rootValorizator, IKernel kernel)
        {
            Model model = new Model(descriptor.Id, descriptor);
            // Gives each AttributeDescriptor the root valorizator before any attribute below is
            // created. Descriptors of other IExtendedAttributeDescriptor kinds are left unchanged.
            foreach (IExtendedAttributeDescriptor attributeDescriptor in descriptor.GetAttributeDescriptors())
            {
                AttributeDescriptor attribute = attributeDescriptor as AttributeDescriptor;
                if (attribute != null)
                {
                    attribute.RootValorizator = rootValorizator;
                }
            }

            foreach (IConfigurationDescriptor configurationDescriptor in descriptor.GetConfigurationDescriptors())
            {
                Configuration configuration = new Configuration(configurationDescriptor.Id, configurationDescriptor);
                // With no configuration passed, the configuration's own attributes take their
                // values and ranges from its own descriptor.
                AddAttributes(configuration, configurationDescriptor, null);
                foreach (IParameterDescriptor parameterDescriptor in configurationDescriptor.GetParameterDescriptors())
                {
                    Parameter parameter = new Parameter(parameterDescriptor.Id, parameterDescriptor);
                    // Passing the owning configuration makes this parameter's attribute values and
                    // ranges come from that configuration.
                    AddAttributes(parameter, parameterDescriptor, configurationDescriptor);
                    configuration.AddParameter(parameter);
                }
                model.AddConfiguration(configuration);
            }
            foreach (IConfigurationDescriptor configurationDescriptor in descriptor.GetConfigurationDescriptors())
            {
                // Second pass: every configuration now exists, so a sub-configuration may be
                // declared before or after its parent.
                Configuration configuration = (Configuration)model.GetConfiguration(configurationDescriptor.Id);
                foreach (IConfigurationDescriptor subConfigurationDescriptor in configurationDescriptor.GetSubConfigurationDescriptors())
                {
                    configuration.AddSubConfiguration((Configuration)model.GetConfiguration(subConfigurationDescriptor.Id));
                }
            }

            foreach (IGroupDescriptor groupDescriptor in descriptor.GetGroupDescriptors())
            {
                Group group = new Group(groupDescriptor.Id, groupDescriptor);
                AddAttributes(group, groupDescriptor, null);
                model.AddGroup(group);
                foreach (KeyValuePair<string, string> parameterPath in groupDescriptor.GetParameterFullPaths())
                {
                    // Group parameters are looked up by full path among the configurations already
                    // built. A path that finds no parameter is skipped without error.
                    IParameter parameter = model.GetChild(parameterPath.Value) as IParameter;
                    if (parameter != null)
                    {
                        group.AddParameter(parameter, parameterPath.Key, false);
                    }
                }
            }
            foreach (IGroupDescriptor groupDescriptor in descriptor.GetGroupDescriptors())
            {
                // Links subgroups only after every group has been added, as for configurations.
                Group group = (Group)model.GetGroup(groupDescriptor.Id);
                foreach (IGroupDescriptor subGroupDescriptor in groupDescriptor.GetSubgroupDescriptors())
                {
                    group.AddSubGroup((Group)model.GetGroup(subGroupDescriptor.Id));
                }
            }

            foreach (IFileDescriptor fileDescriptor in descriptor.GetFileDescriptors())
            {
                model.AddFile(CreateFile(model, fileDescriptor, kernel));
            }
            return model;
        }

        /// <summary>
        /// Creates the attributes of an element; a parameter takes the values and ranges its
        /// configuration gives it.
        /// </summary>
        private static void AddAttributes(AttributeSet attributeSet, IAttributeSetDescriptor setDescriptor, IConfigurationDescriptor configurationDescriptor)
        {
            foreach (KeyValuePair<IExtendedAttributeDescriptor, IDataType> attributeDescriptor in setDescriptor.GetAttributeDescriptors())
            {
                string attributeId = attributeDescriptor.Key.Id;
                // Defaults come from the set descriptor. For a parameter, both are replaced by the
                // configuration's values even when these are null. CreateAttribute then falls back
                // to the data type's default value and range.
                string value = setDescriptor.GetAttributeDefaultValue(attributeId);
                string range = setDescriptor.GetAttributeRange(attributeId);
                if (configurationDescriptor != null)
                {
                    // attributeSet.Id is a parameter id here, because only parameters are passed
                    // with a configuration.
                    value = configurationDescriptor.GetParameterAttributeDefaultValue(attributeSet.Id, attributeId);
                    range = configurationDescriptor.GetParameterAttributeRange(attributeSet.Id, attributeId);
                }
                Attribute attribute = CreateAttribute(attributeDescriptor.Key, attributeDescriptor.Value, attributeId, value, range);
                // A data type not derived from DataType gives no attribute, and it is skipped.
                if (attribute != null)
                {
                    attributeSet.AddAttribute(attribute);
                }
            }
        }

        public static Attribute CreateAttribute(IExtendedAttributeDescriptor descriptor, IDataType dataType, string attributeId, string value, string range)
        {
            DataType type = dataType as DataType;
            if (type == null)
            {
                return null;
            }
            // A null value takes the type's default, so each attribute is instantiated with an
            // initial value.
            Attribute attribute = type.InstantiateAttribute(attributeId, descriptor.IsStaticAttribute(), value ?? type.GetDefaultValue());
            attribute.RangeCheckRequired = descriptor.RangeCheckRequired();
            // An empty range, like a null one, falls back to the type's range.
            if (string.IsNullOrEmpty(range))
            {
                range = type.GetRange();
            }
            // UpdateRange is called only when the descriptor asks for range checking and some
            // range exists.
            if (attribute.RangeCheckRequired && !string.IsNullOrEmpty(range))
            {
                attribute.UpdateRange(range);
            }
            attribute.Initialize(descriptor);
            foreach (IAttributeDescriptor propertyDescriptor in descriptor.GetPropertyDescriptors())
            {
                // A property whose type is not a DataType is skipped. Each other property is
                // instantiated with the descriptor's property default, or with its type's default
                // if that is null, then initialized and attached. Properties get no range.
                DataType propertyType = propertyDescriptor.GetDataType() as DataType;
                if (propertyType != null)
                {
                    Attribute property = propertyType.InstantiateAttribute(propertyDescriptor.Id, propertyDescriptor.IsStaticAttribute(), descriptor.GetPropertyDefaultValue(propertyDescriptor.Id) ?? propertyType.GetDefaultValue());
                    property.Initialize(propertyDescriptor);
                    attribute.AddProperty(property);
                }
            }
            return attribute;
        }

        /// <summary>
        /// The file's content elements in the order of its description, and the encoder it names,
        /// created from this assembly with the kernel given.
        /// </summary>
        private static File CreateFile(Model model, IFileDescriptor fileDescriptor, IKernel kernel)
        {
            File file = new File(fileDescriptor.GetName(), fileDescriptor.GetVersion());
            foreach (ReferenceDescription reference in fileDescriptor.GetContent())
            {
                // A reference may name a configuration. When it names none, the configuration is
                // derived below for each element.
                IConfiguration configuration = reference.ConfigurationPath != null ? model.GetChild(reference.ConfigurationPath) as IConfiguration : null;
                if (reference.GroupPath != null)
                {
                    IGroup group = model.GetChild(reference.GroupPath) as IGroup;
                    // A group path that resolves to no group adds nothing.
                    if (group != null)
                    {
                        foreach (IParameter parameter in group.GetParameters())
                        {
                            // Adds one content element per group parameter, in the group's
                            // parameter order. Each uses the reference's attribute path inside
                            // that parameter. Without a named configuration, it uses the
                            // parameter's parent if that parent is an IConfiguration. A parameter
                            // that has no such attribute still adds an element, with a null
                            // attribute.
                            file.AddContentElement(new FileContentElement(parameter.GetChild(reference.AttributePath) as IAttribute, group, configuration ?? parameter.Parent as IConfiguration));
                        }
                    }
                }
                else
                {
                    IAttribute attribute = model.GetChild(reference.AttributePath) as IAttribute;
                    // Takes the attribute's grandparent as the configuration when it is one, as
                    // for an attribute of a parameter inside a configuration. Otherwise
                    // configuration stays null.
                    if (configuration == null && attribute != null && attribute.Parent != null)
                    {
                        configuration = attribute.Parent.Parent as IConfiguration;
                    }
                    // Unlike the group branch, the element is added even when the attribute path
                    // resolves to nothing.
                    file.AddContentElement(new FileContentElement(attribute, null, configuration));
                }
            }
            FileDescriptor description = fileDescriptor as FileDescriptor;
            if (description != null && !string.IsNullOrEmpty(description.EncoderTypeName))
            {
                // The encoder type is looked up by name only in this assembly. The true argument
                // lets a non-public parameterless constructor be used. An unknown name, or a type
                // not derived from FileEncoder, leaves the file without an encoder.
                Type encoderType = typeof(ModelValorizator).Assembly.GetType(description.EncoderTypeName);
                FileEncoder encoder = encoderType != null ? Activator.CreateInstance(encoderType, true) as FileEncoder : null;
                if (encoder != null)
                {
                    encoder.Kernel = kernel;
                    file.SetFileEncoder(encoder);
                }
            }
            return file;
        }
    }
}
