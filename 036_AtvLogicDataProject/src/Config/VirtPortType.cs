namespace AtvLogicDataProject.Config
{
    /// <summary>
    /// The virtual port type is specific to modbus | tcp port mapper
    /// </summary>
    public enum VirtPortType
    {
        /// <summary>
        /// NotImplemented is what a new VirtPortElement starts with.
        /// </summary>
        Discrete = 0, Analog = 1, NotImplemented = -1
    }
}
