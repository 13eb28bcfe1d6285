namespace ATV71Dtm.Drive.DeviceServices.Common.Tools
{
    /// <summary>
    /// Why a service keeps the communication of the device for itself.
    /// </summary>
    public enum LockStates
    {
        Unlocked,
        DiagnosticMode
    }
}
