/*
 * Has the same signature as NotifyGroupModified but is a distinct delegate type, so the two cannot
 * be used in place of each other.
 */
namespace ParametersManager.Valorizations.Groups
{
    public delegate void NotifyGroupModifiedState(IGroup group, bool modified);
}
