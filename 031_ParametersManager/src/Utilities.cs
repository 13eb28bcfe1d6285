using System;
using System.Text;

namespace ParametersManager
{
    /// <summary>
    /// Text to hexadecimal and back, as the string attributes write it: the UTF-16 little-endian
    /// bytes of the text, two hexadecimal digits per byte ("A" gives "4100").
    /// </summary>
    internal static class Utilities
    {
        public static string _ConvertToHexString(string value)
        {
            StringBuilder result = new StringBuilder();
            foreach (byte valueByte in Encoding.Unicode.GetBytes(value))
            {
                result.Append(valueByte.ToString("X2"));
            }
            return result.ToString();
        }

        public static string _ConvertFromHexString(string hexValue)
        {
            byte[] valueBytes = new byte[hexValue.Length / ConstantValues.HexadecimalCharSize];
            for (int index = 0; index < valueBytes.Length; index++)
            {
                valueBytes[index] = Convert.ToByte(hexValue.Substring(index * ConstantValues.HexadecimalCharSize, ConstantValues.HexadecimalCharSize), ConstantValues.IntegerHexadecimalBaseValue);
            }
            return Encoding.Unicode.GetString(valueBytes);
        }
    }
}
