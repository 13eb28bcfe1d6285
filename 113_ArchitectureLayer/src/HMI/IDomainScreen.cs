using ArchitectureLayer.Services;
using KernelInterfaces.Architecture;

namespace ArchitectureLayer.HMI
{
    /// <summary>
    /// IHM domain screen interface containing all the methods that should be implemented by the graphical layer
    /// </summary>
    public interface IDomainScreen:IScreen
    {
        /// <summary>
        /// Initialize function
        /// </summary>
        /// <param name="graphicalService">Graphical service that creates the screen interface</param>
        void Initialize(GraphicalService graphicalService);

        /// <summary>
        /// Unload function
        /// </summary>
        void Unload();

        /// <summary>
        /// Remooving function
        /// </summary>
        void Removing();
    }
}
