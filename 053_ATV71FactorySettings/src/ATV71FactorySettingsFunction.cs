using ParametersManager.Valorizations;

namespace ATV71FactorySettings
{
    /// <summary>
    /// The drive function that restores the factory settings or saves the configuration.
    /// </summary>
    public class ATV71FactorySettingsFunction
    {
        private const string _DriveFunctionsModelId = "DEV#DriveFunctions";
        private const string _FunctionId = "ATV71FactorySettingsFunction";

        /// <summary>
        /// Path of the function in the drive-functions model.
        /// </summary>
        public static readonly string _FactorySettingsFunctionPath =
            ElementPath._CreatePathFromNodes(new string[] { ElementPath._CreateNode("MDL", _DriveFunctionsModelId), ElementPath._CreateNode("CFG", _FunctionId) });
    }
}
