/*
 * Callback for IGroup.OnGroupCleared, passing the group that was cleared.
 */
namespace ParametersManager.Valorizations.Groups
{
    public delegate void GroupCleared(IGroup group);
}
