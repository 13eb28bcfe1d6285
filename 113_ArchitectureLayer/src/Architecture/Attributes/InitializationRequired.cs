namespace ArchitectureLayer.Architecture.Attributes
{
    /// <summary>
    /// Required initialization enumeration
    /// </summary>
    public enum InitializationRequired
    {
        /// <summary>
        /// The port initialization is required
        /// </summary>
        Yes,

        /// <summary>
        /// The port initialization isn't required
        /// </summary>
        No
    }
}
