namespace ATV71Dtm.Drive.DeviceServices.Common.ParametersManagerTools
{
    /// <summary>
    /// Whether a drive parameter is a safety function's parameter.
    /// </summary>
    public enum ParameterSafetyType
    {
        NotSafetyParameter = 0,
        SafetyParameter = 1
    }
}
