namespace GUILibrary.Common
{
    /// <summary>
    /// Numeric types a PSNumericTextBox accepts; each sets the range and the allowed characters.
    /// </summary>
    public enum NumericDataTypes
    {
        Int16,
        UInt16,
        Int32,
        UInt32,
        Double,
        Decimal
    }
}
