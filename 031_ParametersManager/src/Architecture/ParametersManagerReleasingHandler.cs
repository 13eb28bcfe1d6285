/*
 * Callback for ParametersManagerReleasing, passing only the port that is being released.
 */
namespace ParametersManager.Architecture
{
    public delegate void ParametersManagerReleasingHandler(IParametersManagerPort sender);
}
