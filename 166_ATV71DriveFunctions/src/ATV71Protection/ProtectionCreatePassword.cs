using ParametersManager.Valorizations;

namespace ATV71Protection
{
    /// <summary>
    /// The drive function that creates the protection password.
    /// </summary>
    public class ProtectionCreatePassword
    {
        private const string _DriveFunctionsModelId = "DEV#DriveFunctions";
        private const string _FunctionId = "CreatePasswordService";

        /// <summary>
        /// Path of the function in the drive-functions model.
        /// </summary>
        public static readonly string _CreatePasswordFunctionPath =
            ElementPath._CreatePathFromNodes(new string[] { ElementPath._CreateNode("MDL", _DriveFunctionsModelId), ElementPath._CreateNode("CFG", _FunctionId) });
    }
}
