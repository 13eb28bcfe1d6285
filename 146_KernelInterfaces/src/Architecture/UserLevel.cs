namespace KernelInterfaces.Architecture
{
    /// <summary>
    /// Level of the logged user.
    /// </summary>
    public enum UserLevel
    {
        Observer,
        Operator,
        PlanningEngineer,
        Expert,
        Supervisor
    }
}
