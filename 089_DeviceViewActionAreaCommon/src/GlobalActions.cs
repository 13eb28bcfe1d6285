namespace DeviceView.ActionArea.Common
{
    /// <summary>
    /// Enumeration of all possibly known actions
    /// </summary>
    public enum GlobalActions
    {
        /// <summary>
        /// None
        /// </summary>
        None = 0,
        /// <summary>
        /// The ok
        /// </summary>
        OK = 1,
        /// <summary>
        /// The cancel
        /// </summary>
        Cancel = 2,
        /// <summary>
        /// The apply
        /// </summary>
        Apply = 3,
        /// <summary>
        /// The help
        /// </summary>
        Help = 4,
    }
}
