namespace ATH2xxDriveV1DeviceServices.Connect
{
    /// <summary>
    /// Positions in the result of the "UpdateStatusAndVelocity" request: the request result, then
    /// its data.
    /// </summary>
    public enum UpdateReadRequestResultIndexes
    {
        RequestResultIndex = 0,
        DataResultIndex = 1,
        Size = 2,
    }

    /// <summary>
    /// Positions in the data of the "UpdateStatusAndVelocity" request: the drive's status word,
    /// then its velocity.
    /// </summary>
    public enum UpdateStatusResultIndex
    {
        Status = 0,
        Velocity = 1,
        Size = 2,
    }

    /// <summary>
    /// Positions in the result of the "IocReadObject" request: the request result, then the bytes
    /// read.
    /// </summary>
    public enum ObjectsReadRequestResultIndexes
    {
        RequestResultIndex = 0,
        DataResultIndex = 1,
    }

    /// <summary>
    /// Bits of the drive's status word: the first state bit (memory in progress), the following
    /// ones being read in turn from it, and the two bits of the fault details.
    /// </summary>
    public enum DriveStates : uint
    {
        MemoryInProgress = 0x0001,
        FaultDetails = 0x0060,
    }
}
