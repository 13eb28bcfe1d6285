namespace ATV71Dtm.Services.Common.ParametersManagerTools
{
    /// <summary>
    /// Whether the parameters of a device can be written.
    /// </summary>
    public enum ParametersWritableState
    {
    }
}
