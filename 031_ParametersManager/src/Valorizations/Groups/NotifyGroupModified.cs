/*
 * Callback passing a group and whether it is now modified.
 */
namespace ParametersManager.Valorizations.Groups
{
    public delegate void NotifyGroupModified(IGroup group, bool modified);
}
