namespace ScopeGUI
{
    /// <summary>
    /// State of the scope screen: acquiring, or interactive (the editing and zoom tools are offered).
    /// </summary>
    public enum ScopeStates
    {
        Acquisition,
        Interactive
    }
}
