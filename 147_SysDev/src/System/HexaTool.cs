using System;
using System.Text;

namespace RENLAVO.SysDev.System
{
    /// <summary>
    /// Turns bytes into a hexa string ("0A1B") and back.
    /// </summary>
    public static class HexaTool
    {
        /// <summary>
        /// Two hexa digits per byte; an empty array for a null or empty string.
        /// </summary>
        public static byte[] HexaStringToByteArray(string hexaString)
        {
            if (string.IsNullOrEmpty(hexaString))
            {
                return new byte[0];
            }
            byte[] bytes = new byte[hexaString.Length / 2];
            for (int i = 0; i < bytes.Length; i++)
            {
                bytes[i] = Convert.ToByte(hexaString.Substring(i * 2, 2), 16);
            }
            return bytes;
        }

        public static string ByteArrayToHexaString(byte[] bytes)
        {
            StringBuilder hexaString = new StringBuilder();
            foreach (byte value in bytes)
            {
                hexaString.Append(value.ToString("X2"));
            }
            return hexaString.ToString();
        }
    }
}
