/*
 * Callback for IGroup.OnParameterAdded, passing the group and the added parameter.
 */
using ParametersManager.Valorizations.Parameters;

namespace ParametersManager.Valorizations.Groups
{
    public delegate void ParameterAdded(IGroup group, IParameter parameter);
}
