namespace ATV71Diagnostics.HMI.TestControls
{
    /// <summary>
    /// Result shown for one bit of a test's DIAG word.
    /// </summary>
    public enum Result
    {
        Pass,
        Fail
    }
}
