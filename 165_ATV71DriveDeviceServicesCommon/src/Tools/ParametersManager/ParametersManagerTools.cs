using ParametersManager.Valorizations.Parameters;

namespace ATV71Dtm.Drive.DeviceServices.Common.Tools.ParametersManager
{
    /// <summary>
    /// Tools on the drive's parameters.
    /// </summary>
    public static class ParametersManagerTools
    {
        /// <summary>
        /// The mnemonic of a drive parameter: its id in the parameter model.
        /// </summary>
        public static string _GetParameterMnemo(IParameter parameter)
        {
            return parameter.Id;
        }
    }
}
