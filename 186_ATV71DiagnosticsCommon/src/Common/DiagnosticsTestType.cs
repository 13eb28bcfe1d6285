namespace ATV71Diagnostics.Common
{
    /// <summary>
    /// Diagnostic tests of the drive. The business model writes the value to DIAC as the test
    /// command; no file gives the drive's DIAC codes, so the members carry no explicit values.
    /// </summary>
    public enum DiagnosticsTestType
    {
        None,
        IoTest,
        ThyristorsTest,
        TransistorTest,
        CurrentRatingTest,
        LicTest,
        BusVoltageRegulationTest,
        BrakingResistanceTest
    }
}
