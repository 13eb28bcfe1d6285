using ArchitectureLayer.Architecture;
using ParametersManager.Architecture;

namespace DependenciesEngine
{
    /// <summary>
    /// Port of the dependencies engine: the parameters managers whose attributes it follows are
    /// registered and unregistered through it.
    /// </summary>
    public interface IDependenciesEngine : IFunctionalPort
    {
        void RegisterAttributeProvider(IParametersManagerPort attributeProvider);

        void UnregisterAttributeProvider(IParametersManagerPort attributeProvider);
    }
}
