namespace ParametersManager.Valorizations.Groups
{
    /// <summary>
    /// Callback for IGroup.OnSubGroupRemoved, passing the parent group and the removed subgroup.
    /// </summary>
    public delegate void SubGroupRemoved(IGroup group, IGroup subGroup);
}
