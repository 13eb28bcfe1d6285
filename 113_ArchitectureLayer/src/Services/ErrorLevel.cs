namespace ArchitectureLayer.Services
{
    /// <summary>
    /// Error level enumeration
    /// </summary>
    public enum ErrorLevel
    {
        /// <summary>
        /// Levels are in rising severity, from no error to fatal.
        /// </summary>
        None,
        Warning,
        /// <summary>
        /// Data is saved and then unloaded.
        /// </summary>
        SaveAndUnload,
        FatalError,
        /// <summary>
        /// An error the caller has dealt with, reported for information.
        /// </summary>
        Handled
    }
}
