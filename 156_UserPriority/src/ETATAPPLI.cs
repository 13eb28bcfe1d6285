namespace UserPriority
{
    /// <summary>
    /// Synchronization state of the application with the device (Environment model, parameter
    /// Synchronized, attribute value).
    /// </summary>
    public enum ETATAPPLI : uint
    {
        NONSYNCHRONISE = 0,
        SYNCHRONISE = 1
    }
}
