/*
 * Describes a configuration node in a tree of sub-configurations and parameters, with IsRoot
 * marking top nodes. It carries its own attribute set, plus per-parameter attribute defaults,
 * ranges, external links and links to attributes, and lists which parameter attributes are
 * persistent.
 */
using System;
using System.Collections.Generic;
using ParametersManager.Descriptors.Attributes;
using ParametersManager.Descriptors.Parameters;
using ParametersManager.Descriptors.RemoteAccess;

namespace ParametersManager.Descriptors.Configurations
{
    public interface IConfigurationDescriptor : IIdentifiable, IAttributeSetDescriptor, IPersistent
    {
        bool IsRoot
        {
            get;
        }

        IConfigurationDescriptor GetTemplate();

        IList<IConfigurationDescriptor> GetSubConfigurationDescriptors();

        IParameterDescriptor GetParameterDescriptor(String parameterId);

        IList<IParameterDescriptor> GetParameterDescriptors();


        IConfigurationDescriptor GetSubConfigurationDescriptor(String configurationDescriptorId);

        /// <summary>
        /// These new members hide the IAttributeSetDescriptor members of the same signature, so an
        /// implementer may give them separate bodies and the one that runs depends on whether the
        /// caller holds this interface or the base one.
        /// </summary>
        new IDictionary<IExtendedAttributeDescriptor, DataTypes.IDataType> GetAttributeDescriptors();

        new IExtendedAttributeDescriptor GetAttributeDescriptor(String attributeId);

        new DataTypes.IDataType GetAttributeDataType(String attributeId);

        new String GetAttributeDefaultValue(String attributeId);

        String GetParameterAttributeDefaultValue(String parameterId, String attributeId);

        String GetPropertyDefaultValue(String attributeId, String propertyId);

        IDictionary<string, string> GetLinksToAttribute();

        /// <summary>
        /// Outer map keyed per parameter; each inner map has the same string-to-string shape as
        /// GetLinksToAttribute.
        /// </summary>
        IDictionary<string, IDictionary<string, string>> GetParameterLinksToAttribute();

        ExternalLinkData GetParameterAttributeExternalLinkData(String parameterId, String attributeId);

        string GetParameterAttributeRange(string parameterId, string attributeId);


        string[] GetPersistentParameterAttributes();
    }
}
