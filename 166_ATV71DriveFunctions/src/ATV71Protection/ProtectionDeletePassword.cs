using ParametersManager.Valorizations;

namespace ATV71Protection
{
    /// <summary>
    /// The drive function that deletes the protection password.
    /// </summary>
    public class ProtectionDeletePassword
    {
        private const string _DriveFunctionsModelId = "DEV#DriveFunctions";
        private const string _FunctionId = "DeletePasswordService";

        /// <summary>
        /// Path of the function in the drive-functions model.
        /// </summary>
        public static readonly string _DeletePasswordFunctionPath =
            ElementPath._CreatePathFromNodes(new string[] { ElementPath._CreateNode("MDL", _DriveFunctionsModelId), ElementPath._CreateNode("CFG", _FunctionId) });
    }
}
