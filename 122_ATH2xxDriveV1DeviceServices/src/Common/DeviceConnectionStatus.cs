namespace ATH2xxDriveV1DeviceServices.Common
{
    /// <summary>
    /// Values of the connection status attribute (ConnexionStatus): 0 when disconnected, 3 while
    /// disconnecting, as the transfer services set it.
    /// </summary>
    internal enum DeviceConnectionStatus : uint
    {
        Disconnected = 0,
        Disconnecting = 3
    }
}
