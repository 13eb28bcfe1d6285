/*
 * Callback for IGroup.OnSubGroupAdded, passing the parent group and the added subgroup.
 */
namespace ParametersManager.Valorizations.Groups
{
    public delegate void SubGroupAdded(IGroup group, IGroup subGroup);
}
