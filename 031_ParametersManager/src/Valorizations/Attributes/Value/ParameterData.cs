using System;
using System.Globalization;

namespace ParametersManager.Valorizations.Attributes.Value
{
    /// <summary>
    /// One word to write to the drive: the object address and its value, with the write result.
    /// </summary>
    public class ParameterData
    {
        #region Properties

        public UInt32 ParameterAddress { get; private set; }

        public UInt16 Value { get; set; }

        public bool Success { get; set; }

        #endregion

        public ParameterData(UInt16 parameterAddress)
        {
            ParameterAddress = parameterAddress;
        }

        /// <summary>
        /// Takes the word from the attribute's value (a negative value as its two's complement).
        /// </summary>
        public void ValueFromAttribute(IAttribute attribute)
        {
            Value = unchecked((UInt16)Convert.ToInt64(attribute.AsObject(), CultureInfo.InvariantCulture));
        }
    }
}
