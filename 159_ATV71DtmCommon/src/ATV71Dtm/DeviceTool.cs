using ArchitectureLayer.Architecture;
using DD.FM.Architecture;

namespace ATV71Dtm
{
    /// <summary>
    /// Reaches the bricks of the domain a device works with.
    /// </summary>
    public static class DeviceTool
    {
        private const string FUNCTIONS_MANAGER_BRICK_PATH = "{0}#FunctionModule#FunctionModule.DD.UserFunctions";

        /// <summary>
        /// The functions manager of the kernel's domain; null when the domain has none.
        /// </summary>
        public static FunctionsManagerBrick GetFunctionsManager(IKernel kernel)
        {
            return kernel.ElementsProvider.GetElement<FunctionsManagerBrick>(string.Format(FUNCTIONS_MANAGER_BRICK_PATH, kernel.DomainId));
        }
    }
}
