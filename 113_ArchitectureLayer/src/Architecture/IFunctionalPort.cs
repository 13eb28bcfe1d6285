namespace ArchitectureLayer.Architecture
{
    /// <summary>
    /// Handle releasing readiness of a functional port::RELEASING state ready by data management
    /// </summary>
    /// <param name="releasingFunctionalPort">Functional port that wishes to release to change (or not)</param>
    public delegate void IReleasingHandler(IFunctionalPort releasingFunctionalPort);

    /// <summary>
    /// Handle the initialization of a functional port, or it's state about initialization
    /// </summary>
    /// <param name="initializedFunctionalPort">Functional port that wishes to initialize to change (or not)</param>
    public delegate void InitializedHandler(IFunctionalPort initializedFunctionalPort);

    /// <summary>
    /// IHM functional port interface
    /// </summary>
    public interface IFunctionalPort
    {
        /// <summary>
        /// Gets the port type
        /// </summary>
        string PortType
        {
            // Type name of the port, used when matching consumed and provided ports.
            get;
        }

        /// <summary>
        /// Releasing event
        /// </summary>
        event IReleasingHandler Releasing;

        /// <summary>
        /// Initialized event
        /// </summary>
        event InitializedHandler Initialized;

        /// <summary>
        /// Release function
        /// </summary>
        void Release();

        /// <summary>
        /// Initialize function
        /// </summary>
        void Initialize();

        /// <summary>
        /// Gets the port owner
        /// </summary>
        IArchitectureElement Owner
        {
            get;
        }

        /// <summary>
        /// Gets the port identifier
        /// </summary>
        string Id
        {
            get;
            // The identifier is writable, so a port may be renamed after it is created.
            set;
        }
    }
}
