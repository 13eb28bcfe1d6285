namespace ArchitectureLayer.Architecture
{
    /// <summary>
    /// Phase of the host's context in which the device is used; the host hands it to the services
    /// that depend on it.
    /// </summary>
    public enum FdtDtmContextPhase
    {
        /// <summary>
        /// The device is being set up in the host's project.
        /// </summary>
        fdtDtmContextPhaseSetup
    }
}
