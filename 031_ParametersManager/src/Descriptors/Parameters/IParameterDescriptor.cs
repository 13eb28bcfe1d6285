/*
 * Describes a parameter through its attribute set, adding a template, a settable owner parameter
 * for static attributes and a settable persistence flag.
 */
using ParametersManager.Descriptors.Attributes;
using ParametersManager.Valorizations.Parameters;

namespace ParametersManager.Descriptors.Parameters
{
    public interface IParameterDescriptor : IIdentifiable, IAttributeSetDescriptor
    {
        IParameterDescriptor GetTemplate();

        IParameter OwnerOfStaticAttributes
        {
            get; set;
        }

        new bool IsPersistent
        {
            get; set;
        }
    }
}
