/*
 * Valorized configuration, a tree node with IsRoot marking the top. It exposes its attributes
 * keyed by id, its parameters and its sub-configurations, each of which can also be fetched by id.
 * It also gives its descriptor and the names of the parameter attributes to persist.
 */
using ParametersManager.Descriptors;
using ParametersManager.Descriptors.Configurations;
using ParametersManager.Valorizations.Attributes;
using ParametersManager.Valorizations.Parameters;

using System.Collections.Generic;

namespace ParametersManager.Valorizations.Configurations
{
    public interface IConfiguration : IElement, IPersistent
    {
        bool IsRoot
        {
            get;
        }
        #region Methods

        Dictionary<string, IExtendedAttribute> GetAttributes();

        IList<IParameter> GetParameters();

        IList<IConfiguration> GetSubConfigurations();

        IExtendedAttribute GetAttribute(string attributeId);

        IParameter GetParameter(string parameterId);

        IConfiguration GetSubConfiguration(string configurationId);

        IConfigurationDescriptor GetDescriptor();

        string[] PersistentParameterAttributes
        {
            get;
        }
        #endregion
    }
}
