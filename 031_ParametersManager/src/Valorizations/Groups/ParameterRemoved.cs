/*
 * Callback for IGroup.OnParameterRemoved, passing the group and the removed parameter.
 */
using ParametersManager.Valorizations.Parameters;

namespace ParametersManager.Valorizations.Groups
{
    public delegate void ParameterRemoved(IGroup group, IParameter parameter);
}
