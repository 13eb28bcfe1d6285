/*
 * Reports whether the root is valorized and exposes the services manager to use.
 */
using ArchitectureLayer.Services;

namespace ParametersManager.Valorizators
{
    public interface IValorizator
    {
        bool IsRootValorized
        {
            get;
        }

        IServicesManager ServicesManager
        {
            get;
        }
    }
}
