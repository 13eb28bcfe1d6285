namespace SafetyUtils
{
    /// <summary>
    /// A 16-bit safety object value and its bytes, most significant byte first, as the drive's objects
    /// are read and written.
    /// </summary>
    public static class ByteConverter
    {
        public static byte GetMostSignificantByte(ushort value)
        {
            return (byte)(value >> 8);
        }

        public static byte GetLeastSignificantByte(ushort value)
        {
            return (byte)(value & 0xFF);
        }

        /// <summary>
        /// The bytes read, most significant first, as one value.
        /// </summary>
        public static int ConvertToInt(byte[] bytes)
        {
            int value = 0;
            foreach (byte b in bytes)
            {
                value = (value << 8) | b;
            }
            return value;
        }
    }
}
