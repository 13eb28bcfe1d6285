namespace ATH2xxDriveV1DeviceServices.Connect
{
    /// <summary>
    /// Enumerator used for referance the result of refresh operation
    /// </summary>
    public enum RefreshResult
    {
        Success = 0,
        TimeOut = 1,
        NeedReConnect = 2,
    }
}
