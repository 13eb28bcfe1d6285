/*
 * Encodes and decodes Modbus diagnostics requests (function 0x08) for a connection known by its
 * id. The PS3 path writes an MBDiagnosticsRequest XML buffer with the sub-function as four hex
 * digits. It parses the reply after validating it against the diagnostics and error schemas. The
 * native path asks the protocol for the slave address behind the connection id and builds address,
 * 0x08, the big-endian sub-function, then the data bytes. Native encode records the connection id
 * and data length, and native decode uses both, so encode must run first on the same instance.
 */
using System.Globalization;
using System.Xml;
using ArchitectureLayer.Architecture;

namespace RENLAVO.ModbusProtocol.Requests
{

    class Diagnostics : SimpleRequestFoMB
    {

        #region Constants

        public const string REQUEST_ID = "DIAGNOSTICS";

        /// <summary>
        /// Modbus function code for diagnostics. Decode compares the reply's byte 1 against it.
        /// </summary>
        const byte REQUEST_CODE = 0x08;

        #endregion

        #region Attributes

        /// <summary>
        /// Set by either encode method and returned as the first element of a successful native
        /// decode.
        /// </summary>
        string currentConnectionId;

        /// <summary>
        /// Nombre d'octets retourné par l'appareil
        /// </summary>
        int dataLength;

        #endregion

        #region Constructor

        public Diagnostics(IKernel kernel, ModbusProtocol protocol)
            :
            base(REQUEST_ID, kernel, protocol)
        { }

        #endregion

        #region SimpleRequestFoMB Members

        public override string EncodeInPS3Format(object[] arguments)
        {
            XmlElement request = Utilities.CreateRootXmlElement("MBDiagnosticsRequest");

            currentConnectionId = Utilities.ConvertIntoString(arguments[0]);
            ushort subFunction = Utilities.ConvertIntoUShort(arguments[1]);
            string data = Utilities.ConvertIntoString(arguments[2]);
            int timeOut = Utilities.ConvertIntoInt(arguments[3]);

            request.SetAttribute("communicationId", currentConnectionId);
            // The sub-function is written as four uppercase hex digits, so 8 becomes "0008".
            // DecodeFromPS3Format parses it back with NumberStyles.HexNumber.
            request.SetAttribute("subFunction", subFunction.ToString("X4"));
            request.SetAttribute("data", data);
            request.SetAttribute("timeOut", timeOut.ToString()); ;

            return request.OwnerDocument.InnerXml;
        }

        public override object[] DecodeFromPS3Format(string response)
        {
            string schemaPath = kernel.GetFullAbsoluteDataPath(null, @".\data\Schemas\DtmFmk\Interface_DD_TL\DDTechnoInt\Services\External\Comm\59629a40-285f-11db-a98b-0800200c9a66\MBDiagnosticsResponse.xsd");
            string schemaErrorPath = kernel.GetFullAbsoluteDataPath(null, @".\data\Schemas\DtmFmk\Interface_DD_TL\DDTechnoInt\Services\External\Comm\59629a40-285f-11db-a98b-0800200c9a66\MBErrorResponse.xsd");

            XmlNode rootNode = Utilities.GetRootNodeFromXmlBuffer(kernel, response, new string[] { schemaPath, schemaErrorPath });

            string connId = rootNode.Attributes["communicationId"].Value;
            ushort subFunction = ushort.Parse(rootNode.Attributes["subFunction"].Value, NumberStyles.HexNumber);
            XmlAttribute dataAttribute = rootNode.Attributes["data"];
            string data;
            // The data attribute is optional. When present, its text goes through GetBytes and
            // back to a hex string. When absent, data is an empty string.
            if (dataAttribute != null)
            {
                data = dataAttribute.Value;

                //conversion en bytes
                data = Utilities.ConvertBytesTabToStringHex(Utilities.GetBytes(data));
            }
            else
            {
                data = string.Empty;
            }

            return new object[] { connId, subFunction, data };
        }

        public override byte[] EncodeInNativeFormat(params object[] arguments)
        {
            currentConnectionId = Utilities.ConvertIntoString(arguments[0]);
            ushort subFunction = Utilities.ConvertIntoUShort(arguments[1]);
            string stringData = Utilities.ConvertIntoString(arguments[2]);
            int timeout = Utilities.ConvertIntoInt(arguments[3]);

            byte[] data = Utilities.GetBytes(stringData);

            byte address = mbProtocol.GetMbAddress(currentConnectionId);

            // Four header bytes plus the payload. With 2 data bytes the frame is 6 bytes: address,
            // 0x08, sub-function MSB, sub-function LSB, data0, data1.
            byte[] request = new byte[4 + data.Length];
            request[0] = address;                                   // Modbus adresse de l'esclave
            request[1] = REQUEST_CODE;                              // Modbus code de la fonctions
            request[2] = Utilities.GetMostSignificantByte(subFunction);  // Octet de poids fort
            request[3] = Utilities.GetLeastSignificantByte(subFunction); // Octet de poids faible 
            System.Array.Copy(data, 0, request, 4, data.Length);

            // Remembered so DecodeNativeFormat can require a reply of exactly the same length as
            // the request.
            dataLength = data.Length;

            return request;
        }

        public override object[] DecodeNativeFormat(byte[] response)
        {
            byte responseCode = response[1];

            object[] result = null;

            if (responseCode == REQUEST_CODE)
            {
                // The reply must be exactly header plus data length. With any other size, result
                // stays null.
                if (response.Length == (dataLength + 4))
                {
                    //recuperer le code retour de la sous fonction
                    ushort returnCode = (ushort)((response[2] << 8) | response[3]);

                    //recuperer les donnees
                    byte[] data = new byte[dataLength];
                    // Data starts after address, function and the two sub-function bytes, at
                    // offset 4.
                    System.Array.Copy(response, 4, data, 0, dataLength);

                    //conversion binaire en hexa
                    string dataReturned = Utilities.ConvertBytesTabToStringHex(data);
                    result = new object[] { currentConnectionId, returnCode, dataReturned };
                }
            }
            else
            {
                // For any other function code without the exception bit, the result is the code
                // and the byte after it, instead of the three-element success form.
                result = new object[] { response[1], response[2] };
            }

            return result;
        }

        #endregion
    }
}
