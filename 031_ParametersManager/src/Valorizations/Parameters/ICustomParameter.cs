/*
 * A parameter that raises attribute-changed events and can be released.
 */
using ParametersManager.Valorizations.Attributes;

namespace ParametersManager.Valorizations.Parameters
{
    public interface ICustomParameter : INotifyAttributeChanged, IParameter
    {
        void Release();
    }
}
