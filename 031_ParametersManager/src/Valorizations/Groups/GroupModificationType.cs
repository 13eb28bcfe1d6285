/*
 * Kinds of change a group can undergo; SubGroupAdded has the value zero and is the default.
 */
namespace ParametersManager.Valorizations.Groups
{
    public enum GroupModificationType
    {
        SubGroupAdded,
        SubGroupRemoved,
        ParametersAdded,
        ParameterRemoved,
        GroupCleared
    }
}
