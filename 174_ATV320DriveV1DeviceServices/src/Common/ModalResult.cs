namespace ATV320DriveV1DeviceServices.Common
{
    /// <summary>
    /// Result of a modal dialog box of the drive services, passed back as its first result value.
    /// </summary>
    public enum ModalResult
    {
        mrCancel = 0,
        mrOk = 1,
        mrNone = 2,
        mrError = 3
    }
}
