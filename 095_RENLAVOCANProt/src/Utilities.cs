using System;
using System.Globalization;
using System.Text;
using System.Xml;

namespace RENLAVO.CANProt {

  /// <summary>
  /// Conversion helpers used by the CANopen protocol.
  /// </summary>
  class Utilities {
    
    #region Descriptive constants

    #region PS1 Version

    /// <summary>
    /// Define the region part of the current protocol dll version
    /// </summary>
    public const string DefaultCultureName = "en-US";
    #endregion

    #endregion

    #region Descriptive static readonly fields
    /// <summary>
    /// Define the default culture name
    /// </summary>
    public static readonly CultureInfo _DefaultCulture = new CultureInfo(Utilities.DefaultCultureName);


    #endregion

    /// <summary>
    /// Creates the root xml element.
    /// </summary>
    /// <param name="rootName">Name of the root.</param>
    /// Xml element containing the root.
    public static XmlElement CreateRootXmlElement(string rootName) {
      // The element belongs to a new document, so callers reach that document through
      // OwnerDocument.
      XmlDocument doc = new XmlDocument();
      XmlElement root = doc.CreateElement(rootName);

      doc.AppendChild(root);
      return root;
    }

    /// <summary>
    /// Converts the given value into int.
    /// </summary>
    /// <param name="value">The value to convert.</param>
    /// <returns>Returns the given object converted in an int value.</returns>
    internal static int ConvertIntoInt(object value) {
      int result;

      try {
        // Parses with en-US culture whatever the machine culture is. Any conversion failure is
        // turned into NotImplementedException, so callers cannot tell format errors from overflow.
        result = Convert.ToInt32(value, Utilities._DefaultCulture);
      }
      catch (Exception) {
        throw new NotImplementedException();
      }
      return result;
    }

    /// <summary>
    /// Converts the given value into a string.
    /// </summary>
    /// <param name="value">The value to convert.</param>
    /// <returns>Returns the given object converted in a string value.</returns>
    internal static string ConvertIntoString(object value) {
      string result;

      try {
        // A null value gives an empty string, not an exception.
        result = Convert.ToString(value, Utilities._DefaultCulture);
      }
      catch (Exception) {
        throw new NotImplementedException();
      }
      return result;
    }

    /// <summary>
    /// Converts the bytes tab to string hex.
    /// </summary>
    /// <param name="tab">The tab.</param>
    /// The bytes tab formated in hexa string without spaces.
    internal static string ConvertBytesTabToStringHex(byte[] tab)
    {
      // Two uppercase hex digits per byte and no separators; an empty array gives "". A null array
      // throws.
      StringBuilder hex = new StringBuilder(tab.Length * 2);
      foreach (byte b in tab)
        hex.Append(b.ToString("X2"));
      return hex.ToString();
    }

    /// <summary>
    /// Converts the string hex to bytes tab.
    /// </summary>
    /// <param name="tab">The tab.</param>
    /// A bytes tab from the string containing hexa decimal byte character
    internal static byte[] ConvertStringHexToBytesTab(string tab)
    {
      // An odd trailing character is ignored. For example, "A1B" gives {0xA1}.
      byte[] result = new byte[tab.Length / 2];
      for (int i = 0; i < tab.Length - 1; i += 2)
      {
        result[i / 2] = Byte.Parse(tab.Substring(i, 2), System.Globalization.NumberStyles.HexNumber);
      }
      return result;
    }

    /// <summary>
    /// Converts the string hex to bytes tab.
    /// </summary>
    /// <param name="tab">The tab.</param>
    /// A bytes tab from the string containing byte character
    internal static string ConvertBytesTabToString(string tab)
    {
      StringBuilder hex = new StringBuilder(tab.Length / 2);
      // Each pair of hex digits becomes one char with that code. For example, "4142" gives "AB".
      for (int i = 0; i < tab.Length-1; i = i + 2)
      {
        byte b = Byte.Parse(tab.Substring(i, 2), System.Globalization.NumberStyles.HexNumber);
        hex.Append((char)b);
      }
      return hex.ToString();
    }
    /// <summary>
    /// Converts the given value into a unit.
    /// </summary>
    /// <param name="value">The value to convert.</param>
    /// <returns>Returns the given object converted in a unit value.</returns>
    internal static ushort ConvertIntoUShort(object value) {
      ushort result;

      try {
        // Values outside 0..65535 throw, and the throw is turned into NotImplementedException.
        result = Convert.ToUInt16(value, Utilities._DefaultCulture);
      }
      catch (Exception) {
        throw new NotImplementedException();
      }
      return result;
    }


    /// <summary>
    /// Converts the given value into byte.
    /// </summary>
    /// <param name="value">The value to convert.</param>
    /// <returns>Returns the given object converted in a byte value.</returns>
    internal static byte ConvertIntoByte(object value) {
      byte result;

      try {
        // Values outside 0..255 throw, and the throw is turned into NotImplementedException.
        result = Convert.ToByte(value, Utilities._DefaultCulture);
      }
      catch (Exception) {
        throw new NotImplementedException();
      }
      return result;
    }

    /// <summary>
    /// Converts the given value into boolean.
    /// </summary>
    /// <param name="value">The value to convert.</param>
    /// <returns>Returns the given object converted in a boolean value.</returns>
    internal static bool ConvertIntoBoolean(object value) {
      bool result;

      try {
        // Strings must be "True" or "False", ignoring case. Numbers convert as nonzero meaning
        // true.
        result = Convert.ToBoolean(value, Utilities._DefaultCulture);
      }
      catch (Exception) {
        throw new NotImplementedException();
      }
      return result;
    }

    /// <summary>
    /// Gets the least significant byte.
    /// </summary>
    /// <param name="code">The code.</param>
    /// <returns>Returns the LSW of a ushort</returns>
    public static byte GetLeastSignificantByte(ushort code) {
      return (byte)(code & 0xFF);
    }

    /// <summary>
    /// Gets the most significant byte.
    /// </summary>
    /// <param name="code">The code.</param>
    /// <returns>Returns the MSW of a ushort</returns>
    public static byte GetMostSignificantByte(ushort code) {
      return (byte)((code >> 8) & 0xFF);
    }

    /// <summary>
    /// Gets the word.
    /// </summary>
    /// <param name="firstByte">The first byte.</param>
    /// <param name="secondByte">The second byte.</param>
    /// <returns>Returns the concatenation of 2 bytes as a unit</returns>
    public static ushort _GetWord(byte firstByte, byte secondByte) {
      // The first byte is the high byte. For example, 0x12 and 0x34 give 0x1234.
      return (ushort)(firstByte << 8 | secondByte);
    }

    /// <summary>
    /// Gets the word.
    /// </summary>
    /// <param name="firstUShort">The first byte.</param>
    /// <param name="secondUShort">The second byte.</param>
    /// <returns>Returns the concatenation of 2 unit as a int</returns>
    public static int _GetWord(ushort firstUShort, ushort secondUShort) {
      // The first value is the high word. For
      // example, 0x0001 and 0x0203 give 0x00010203.
      return firstUShort << 16 | secondUShort;
    }

    /// <summary>
    /// Cuts the character array.
    /// </summary>
    /// <param name="charArray">The unformated char array.</param>
    /// <param name="d1min">The start index.</param>
    /// <param name="d1max">The end index.</param>
    /// <returns>Returns null if d1max &lt; d1min, else the subpart of the given array</returns>
    public static char[] _CutCharArray(char[] charArray, int d1min, int d1max) {
      char[] result;
      // Both bounds are inclusive. For example, indices 2..4 give 3 characters. An empty range
      // returns null instead of an empty array.
      if (d1max - d1min + 1 > 0) {
        result = new char[d1max - d1min + 1];
        for (int charIndex = 0; charIndex <= d1max - d1min; charIndex++) {
          result[charIndex] = charArray[d1min + charIndex];
        }
      }
      else {
        result = null;
      }
      return result;
    }

    /// <summary>
    /// Converts the hex to byte.
    /// </summary>
    /// <param name="hex">The hexadecimal character.</param>
    /// <returns>Returns the byte corresponding</returns>
    private static byte HexToByte(string hex) {
      // reject over length text
      if (hex.Length > 2 || hex.Length <= 0) {
        throw new ArgumentException("hex must be 1 or 2 characters in length");
      }
      return Byte.Parse(hex, NumberStyles.HexNumber);
    }

    /// <summary>
    /// Gets the bytes from the hex string.
    /// </summary>
    /// <param name="hexString">The hexadecimal string.</param>
    /// <returns>Return the bytes representation of the given hex string</returns>
    public static byte[] GetBytes(string hexString) {
      // Null input gives an empty array. An odd final character is ignored.
      byte[] bytes = new byte[0];
      if (hexString !=null) {
        bytes = new byte[hexString.Length / 2];
        string hexPair;
        int charIndex = 0;
        for (int byteIndex = 0; byteIndex < bytes.Length; byteIndex++) {
          hexPair = new String(new char[]{hexString[charIndex],hexString[charIndex+1]});                 
          bytes[byteIndex] = Utilities.HexToByte(hexPair);
          charIndex = charIndex + 2;
        }
      }
      return bytes;
    }    

    #region Constructors
    /// <summary>
    /// Constructor of the <see cref="Utilities"/> class.
    /// Hide the default constructor
    /// </summary>
    public Utilities() {
    }
    #endregion

  }
}
