namespace ArchitectureLayer.Architecture.States
{
    /// <summary>
    /// IHM states enumeration
    /// </summary>
    public enum States
    {
        /// <summary>
        /// Not allowed state
        /// </summary>
        NotAllowed,

        /// <summary>
        /// UP state
        /// </summary>
        UP,

        /// <summary>
        /// Running state
        /// </summary>
        RUNNING,

        /// <summary>
        /// UpdatingTopology state
        /// </summary>
        UPDATING_TOPOLOGY,

        /// <summary>
        /// Saving state
        /// </summary>
        SAVING,

        /// <summary>
        /// Releasing state
        /// </summary>
        RELEASING,

        /// <summary>
        /// Released state
        /// </summary>
        RELEASED,
    }
}
