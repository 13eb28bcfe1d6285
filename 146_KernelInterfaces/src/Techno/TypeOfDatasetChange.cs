namespace KernelInterfaces.Techno
{
    /// <summary>
    /// Kind of change of the device's data set, told to the host frame when it is asked to
    /// validate and apply the change.
    /// </summary>
    public enum TypeOfDatasetChange
    {
        ParametersOnlineModification
    }
}
