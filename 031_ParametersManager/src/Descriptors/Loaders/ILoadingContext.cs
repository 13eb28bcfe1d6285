/* UNCLASSIFIED */

using ParametersManager.Architecture;
using ParametersManager.Descriptors.Attributes;
using ParametersManager.Descriptors.Configurations;
using ParametersManager.Descriptors.DataTypes;
using ParametersManager.Descriptors.Model;
using ParametersManager.Descriptors.Parameters;

namespace ParametersManager.Descriptors.Loaders
{
    /// <summary>
    /// What the loaders share while one model file is read: the descriptor being filled and the
    /// elements being read at the moment.
    /// </summary>
    internal interface ILoadingContext
    {
        ModelDescriptor ModelDescriptor { get; }

        ConfigurationDescriptor ConfigurationDescriptor { get; set; }

        ParameterDescriptor ParameterDescriptor { get; set; }

        AttributeDescriptor AttributeDescriptor { get; set; }

        DataTypeFactoriesManager DataTypeFactoriesManager { get; }

        IParametersManagerPort ParameterManagerPort { get; }

        string DomainId { get; }
    }
}
