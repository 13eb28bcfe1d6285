namespace ATV71Diagnostics.Common
{
    /// <summary>
    /// State of a diagnostic test. The business model stores it as a uint in the environment model
    /// and casts it back, so NotLaunched is the model's default 0.
    /// </summary>
    public enum DiagnosticTestState
    {
        NotLaunched,
        InProgress,
        Completed,
        Error,
        ConditionsNotMet,
        Aborted
    }
}
