namespace ParametersManager.Valorizations.DataItems.NumericData
{
    /// <summary>
    /// Group of a numeric data item: its number of objects in a read.
    /// </summary>
    public enum TypesGroup : byte
    {
        Monitoring = 1
    }

    /// <summary>
    /// Type of the value of a numeric data item: its size in bytes.
    /// </summary>
    public enum TypeValue : byte
    {
        UnsignedInteger16 = 2
    }

    /// <summary>
    /// Format of the value of a numeric data item: the address of the device that holds it.
    /// </summary>
    public enum ValueFormat : byte
    {
        FlexunitNumber = 1
    }
}
