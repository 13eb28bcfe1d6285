namespace ParametersManager.Valorizations.DataItems.NumericData
{
    /// <summary>
    /// Numeric data of a parameter.
    /// </summary>
    public interface INumericData
    {
        /// <summary>
        /// Number of decimals of the value.
        /// </summary>
        public enum ArithmeticalPrecision : byte
        {
            PRECISION0 = 0
        }
    }
}
