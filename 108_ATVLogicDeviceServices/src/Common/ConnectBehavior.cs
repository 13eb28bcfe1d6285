namespace AtvLogicDeviceServices.Common
{
    /// <summary>
    /// Values of the device's connection status attribute: 0 when not connected, 3 while disconnecting.
    /// </summary>
    public enum ConnectBehavior : uint
    {
        NotConnected = 0,
        Connected = 1,
        ConnectionInProgress = 2,
        EndConnectionInProgress = 3
    }
}
