using System;
using System.Collections.Generic;
using System.Text;
using System.Xml;
using System.Xml.Schema;
using System.Globalization;
using ArchitectureLayer.Architecture;

namespace RENLAVO.ModbusProtocol
{
    internal class Utilities
    {
        /// <summary>
        /// Declared before DefaultCultureName, but a const is a compile-time literal, so it is
        /// already set when this static field is initialized.
        /// </summary>
        public static readonly CultureInfo _DefaultCulture = new CultureInfo(DefaultCultureName);
        public const string DefaultCultureName = "en-US";

        /// <summary>
        /// Create root element
        /// </summary>
        /// <param name="rootName">the root node name</param>
        /// <returns>the root element</returns>
        public static XmlElement CreateRootXmlElement(string rootName)
        {
            XmlDocument xDoc = new XmlDocument();
            XmlElement root = xDoc.CreateElement(rootName);
            xDoc.AppendChild(root);
            return root;
        }

        /// <summary>
        /// Generate a xml document with the xmlBuffer.
        /// </summary>
        /// <param name="kernel"></param>
        /// <param name="xmlBuffer"></param>
        /// <param name="schemaPaths"></param>
        /// <returns>the rootDocumentElement</returns>
        internal static XmlNode GetRootNodeFromXmlBuffer(IKernel kernel, string xmlBuffer, params string[] schemaPaths)
        {
            XmlDocument xmlDoc = new XmlDocument();
            // A null resolver stops LoadXml from fetching external DTDs or entities.
            xmlDoc.XmlResolver = null;

            //Init xmlDoc from string buffer
            xmlDoc.LoadXml(xmlBuffer);

            //Validate xml doc if data folder is not zipped
            if (!kernel.FilesManager.DataFolderZipped)
            {
                //Specific options to validate xml doc against needed schemas
                foreach (string schemaPath in schemaPaths)
                {
                    xmlDoc.Schemas.Add(null, schemaPath);
                }

                //Set validation handler
                xmlDoc.Validate(_OnSchemaValidationFailed);
            }
            return xmlDoc.DocumentElement;
        }

        /// <summary>
        /// Convert integer from System Types into int
        /// </summary>
        /// <param name="value">Data to convert</param>
        /// <returns>typeof(int) data</returns>
        internal static int ConvertIntoInt(object value)
        {
            return Convert.ToInt32(value, _DefaultCulture);
        }

        /// <summary>
        /// Convert T type into string
        /// </summary>
        /// <param name="value">Data to convert</param>
        /// <returns>typeof(string) data</returns>
        internal static string ConvertIntoString(object value)
        {
            return Convert.ToString(value, _DefaultCulture);
        }

        /// <summary>
        /// Convert bytes tables into hex string.
        /// </summary>
        /// <param name="tab"></param>
        /// <returns></returns>
        internal static string ConvertBytesTabToStringHex(byte[] tab)
        {
            StringBuilder sbFrame = new StringBuilder(tab.Length * 2);
            foreach(byte toConcat in tab)
            {
                sbFrame.Append(toConcat.ToString("X2"));
            }
            return sbFrame.ToString();
        }

        /// <summary>
        /// Convert a hex string into a string of the corresponding characters.
        /// </summary>
        /// <param name="tab"></param>
        /// <returns></returns>
        internal static string ConvertBytesTabToString(string tab)
        {
            StringBuilder sbFrame = new StringBuilder(tab.Length/2);
            // An odd trailing character is ignored. Example: "414" gives "A".
            for (int index = 0; index < (tab.Length - 1) ; index+=2)
            {
                byte tabToConcat = Byte.Parse(tab.Substring(index,2), NumberStyles.HexNumber);
                sbFrame.Append((char)tabToConcat);
            }
            return sbFrame.ToString();
        }


        /// <summary>
        /// Convert ushort into hexstring
        /// </summary>
        /// <param name="values"></param>
        /// <returns></returns>
        internal static string ConvertUShortIntoBytes(IList<UInt16> values)
        {
            StringBuilder sbFrame = new StringBuilder(values.Count*4);
            foreach (UInt16 toConcat in values)
            {
                // Each value becomes four upper-case hex digits, big-endian. Example: 258 gives
                // "0102".
                sbFrame.Append(toConcat.ToString("X4"));
            }
            return sbFrame.ToString();
        }

        /// <summary>
        /// Convert a list of string into a the corresponding hex string to send with modbus protocol.
        /// This method is limited for a value <= 0xFFFF
        /// </summary>
        /// <param name="values"></param>
        /// <returns></returns>
        internal static string ConvertStringValuesIntoUShort(IList<string> values)
        {
            StringBuilder sbFrame = new StringBuilder(values.Count * 4);
            foreach (string toConcat in values)
            {
                // Parses in the current culture; values above 65535 or below 0 throw
                // OverflowException.
                UInt16 tmpUInt = UInt16.Parse(toConcat);
                sbFrame.Append(tmpUInt.ToString("X4"));
            }
            return sbFrame.ToString();
        }
        
        /// <summary>
        /// Convert a list of string into an same list of byte.
        /// This method is limited for a value <= 0xFFFF
        /// </summary>
        /// <param name="values"></param>
        /// <returns></returns>
        internal static byte[] ConvertStringsIntoBytesTab(IList<string> values)
        {
            byte[] bytesValues = new byte[values.Count * 2];
            int index = 0;
            foreach (string toConcat in values)
            {
                UInt16 tmpUInt = UInt16.Parse(toConcat);
                // High byte first, so "258" gives 0x01 0x02.
                bytesValues[index] = GetMostSignificantByte(tmpUInt);
                bytesValues[index + 1] = GetLeastSignificantByte(tmpUInt);
                index += 2;
            }
            return bytesValues;
        }

        /// <summary>
        /// Convert T type into UInt16
        /// </summary>
        /// <param name="value">Data to convert</param>
        /// <returns>typeof(UInt16) data</returns>
        internal static UInt16 ConvertIntoUShort(object value)
        {
            return Convert.ToUInt16(value, _DefaultCulture);
        }

        /// <summary>
        /// Convert T type into byte
        /// </summary>
        /// <param name="value">Data to convert</param>
        /// <returns>typeof(byte) data</returns>
        internal static byte ConvertIntoByte(object value)
        {
            return Convert.ToByte(value, _DefaultCulture);
        }

        /// <summary>
        /// Convert T type into bool
        /// </summary>
        /// <param name="value">Data to convert</param>
        /// <returns>typeof(bool) data</returns>
        internal static bool ConvertIntoBoolean(object value)
        {
            return Convert.ToBoolean(value, _DefaultCulture);
        }

        /// <summary>
        /// Called if XML validation fails against the schema
        /// </summary>
        public static void _OnSchemaValidationFailed(object sender, ValidationEventArgs e)
        {
            //Throws an exception
            throw new XmlSchemaValidationException("Error occurred while parsing XML buffer : " + e.Exception);
        }

        /// <summary>
        /// Get the first significant byte from the specified code
        /// </summary>
        /// <param name="code">Code from which extracting the least significant byte</param>
        /// <returns>Least significant byte from Code</returns>
        public static byte GetLeastSignificantByte(ushort code)
        {
            return (byte)(code & 0xFF);
        }

        /// <summary>
        /// Get the second significant byte from the specified code
        /// </summary>
        /// <param name="code">Code from which extracting the most significant byte</param>
        /// <returns>Most significant byte from Code</returns>
        public static byte GetMostSignificantByte(ushort code)
        {
            // The cast to byte already keeps only 8 bits, so the mask does not change the result.
            return (byte)(((byte)(code >> 8)) & 0xFF);
        }

        /// <summary>
        /// Get the ushort equivalent of the two bytes
        /// </summary>
        public static ushort _GetWord(byte firstByte, byte secondByte)
        {
            return (ushort)((firstByte << 8) | secondByte);
        }

        /// <summary>
        /// Get the int equivalent of the two ushorts
        /// </summary>
        public static int _GetWord(ushort firstUShort, ushort secondUShort)
        {
            // The first value is shifted by 16 bits, so the two inputs never overlap.
            // Example: (1, 2) gives 0x10002.
            return (firstUShort << 16) | secondUShort;
        }

        /// <summary>
        /// Extract a sub-part from the specified char array
        /// </summary>
        /// <param name="charArray">The char array to cut</param>
        /// <param name="d1min">First index to extract</param>
        /// <param name="d1max">Last index to extract</param>
        /// <returns></returns>
        public static char[] _CutCharArray(char[] charArray, int d1min, int d1max)
        {
            char[] tmpResult;

            // Allocates and copies d1max - d1min + 1 chars. Example: (2, 4)
            // gives length 3 holding the chars at indexes 2, 3 and 4. When d1max < d1min the result is
            // null.
            if ((d1max - d1min + 1) > 0)
            {
                tmpResult = new char[d1max - d1min + 1];
                for (int i = 0; i <= (d1max - d1min); i++)
                {
                    tmpResult[i] = charArray[d1min + i];
                }
            }
            else
            {
                tmpResult = null;
            }

            return tmpResult;
        }

        /// <summary>
        /// Method to manipulate the modbus data.
        /// </summary>
        /// <param name="hex"></param>
        /// <returns></returns>
        private static byte HexToByte(string hex)
        {
            if (hex.Length > 2 || hex.Length <= 0)
                throw new ArgumentException("hex must be 1 or 2 characters in length");
            byte newByte = byte.Parse(hex, System.Globalization.NumberStyles.HexNumber);
            return newByte;
        }

        /// <summary>
        /// Method to manipulate the modbus data
        /// </summary>
        /// <param name="hexString"></param>
        /// <returns></returns>
        public static byte[] GetBytes(string hexString)
        {
            byte[] bytes = new byte[0];
            if (hexString != null)
            {
                // An odd trailing hex digit is dropped. Example: "ABC" gives one byte, 0xAB.
                bytes = new byte[hexString.Length / 2];
                string newString;
                int j = 0;
                for (int i = 0; i < bytes.Length; i++)
                {
                    newString = new string(new char[] { hexString[j], hexString[j + 1] });
                    bytes[i] = HexToByte(newString);
                    j = j + 2;
                }
            }
            return bytes;
        }
    }
}
