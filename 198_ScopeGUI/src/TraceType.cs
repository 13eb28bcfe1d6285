namespace ScopeGUI
{
    /// <summary>
    /// Origin of a trace: acquired from the device, or a reference imported from a file.
    /// </summary>
    public enum TraceType
    {
        Real,
        ImportedReference
    }
}
