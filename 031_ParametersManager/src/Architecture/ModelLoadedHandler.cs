/*
 * Callback for ModelLoaded, giving the port that raised it and the newly loaded model.
 */
using ParametersManager.Valorizations.Model;

namespace ParametersManager.Architecture
{
    public delegate void ModelLoadedHandler(IParametersManagerPort sender, IModel loadedModel);
}
