using ParametersManager.Valorizations;

namespace ATV71MultiConfiguration
{
    /// <summary>
    /// The drive function that chooses the single, multi-configuration or multi-motor mode.
    /// </summary>
    public class ATV71MultiConfiguration
    {
        private const string _DriveFunctionsModelId = "DEV#DriveFunctions";
        private const string _FunctionId = "ATV71MultiConfiguration";

        /// <summary>
        /// Path of the function in the drive-functions model.
        /// </summary>
        public static readonly string _MultiConfigurationFunctionPath =
            ElementPath._CreatePathFromNodes(new string[] { ElementPath._CreateNode("MDL", _DriveFunctionsModelId), ElementPath._CreateNode("CFG", _FunctionId) });
    }
}
