namespace ArchitectureLayer.Architecture.States
{
    /// <summary>
    /// IHM architecture conditions enumeration
    /// </summary>
    public enum Conditions
    {
        /// <summary>
        /// Domain actions still running
        /// </summary>
        DOMAIN_ACTIONS_STILL_RUNNING,

        /// <summary>
        /// Initialization requested
        /// </summary>
        INITIALIZATION_REQUESTED,

        /// <summary>
        /// Release requested
        /// </summary>
        RELEASE_REQUESTED,

        /// <summary>
        /// Save requested
        /// </summary>
        SAVE_REQUESTED,

        /// <summary>
        /// Topology change requested
        /// </summary>
        TOPOLOGY_CHANGE_REQUESTED
    }
}
