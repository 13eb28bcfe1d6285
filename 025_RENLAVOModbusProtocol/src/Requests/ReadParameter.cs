/*
 * Reads Modbus holding registers (function 0x03). The PS3 path writes an
 * MBReadHoldingRegistersRequest XML buffer and reads connectionId and value from a
 * schema-validated reply. The native path builds a six-byte frame with the slave address looked up
 * from the connection id. It decodes by copying the byte-counted payload into a hex string, paired
 * with the connection id stored at encode time. PS3 decode returns the two attribute strings as
 * read; native decode returns null on a short frame and an empty array for an unexpected function
 * code.
 */
using System.Collections.Generic;
using System.Text;
using System.Xml;
using ArchitectureLayer.Architecture;

namespace RENLAVO.ModbusProtocol.Requests
{
    class ReadParameter : SimpleRequestFoMB
    {
        #region Constants

        /// <summary>
        /// Modbus function code for reading holding registers.
        /// </summary>
        const byte REQUEST_CODE = 0x03;

        private const string REQUEST_ID = "READ_PARAMETER";

        #endregion

        #region Attributs

        private string currentConnectionId;

        #endregion

        #region Constructor

        public ReadParameter(IKernel kernel, ModbusProtocol protocol)
            : base(REQUEST_ID, kernel, protocol)
        { }

        #endregion

        #region SimpleRequestFoMB Members

        #region PS3

        public override string EncodeInPS3Format(object[] arguments)
        {
            string connectionId = Utilities.ConvertIntoString(arguments[0]);
            ushort startingAddress = Utilities.ConvertIntoUShort(arguments[1]);
            ushort quantity = Utilities.ConvertIntoUShort(arguments[2]);
            int timeOut = Utilities.ConvertIntoInt(arguments[3]);

            StringBuilder sBuilder = new StringBuilder();
            // Output goes into sBuilder; the buffer is only complete after CloseBuffer, so
            // ToString must come after it.
            XmlWriter writer = Tools.Xml.Writing.CreateXmlWriter(true, true, sBuilder);

            Tools.Xml.Writing.StartBuffer(writer, "MBReadHoldingRegistersRequest", null, new KeyValuePair<string, string>[0]);
            writer.WriteAttributeString("connectionId", connectionId);
            writer.WriteAttributeString("startAddress", startingAddress.ToString());
            writer.WriteAttributeString("quantity", quantity.ToString());
            writer.WriteAttributeString("timeOut", timeOut.ToString());

            Tools.Xml.Writing.CloseBuffer(writer);

            return sBuilder.ToString();
        }

        public override object[] DecodeFromPS3Format(string response)
        {
            // Null or empty replies give null rather than an empty array.
            if (response == null || response.Length == 0)
                return null;

            //recuperation du chemin du schema
            string xsdServicePath = kernel.GetFullAbsoluteDataPath(null, @".\data\Schemas\DtmFmk\Interface_DD_TL\DDTechnoInt\Services\External\Comm\59629a40-285f-11db-a98b-0800200c9a66\MBReadHoldingRegistersResponse.xsd");
            //creation du control de schema
            XmlReaderSettings validationSettings = kernel.FilesManager.BuildXmlReaderSettings(xsdServicePath, null);
            //lecture du buffer de reponse
            XmlReader reader = XmlReader.Create(new System.IO.StringReader(response), validationSettings);
            // The reader validates as it advances. If the element is not found, GetAttribute
            // returns null for both values.
            reader.ReadToFollowing("MBReadHoldingRegistersResponse");

            string connectionId = reader.GetAttribute("connectionId");
            string valuesRead = reader.GetAttribute("value");

            return new object[] { connectionId, valuesRead };
        }

        #endregion

        #region Native

        public override byte[] EncodeInNativeFormat(params object[] arguments)
        {
            currentConnectionId = Utilities.ConvertIntoString(arguments[0]);
            ushort startingAddress = Utilities.ConvertIntoUShort(arguments[1]);
            ushort quantity = Utilities.ConvertIntoUShort(arguments[2]);
            byte modBusAddress = mbProtocol.GetMbAddress(currentConnectionId);
            // Frame: address, 0x03, start MSB, start LSB, quantity MSB, quantity LSB. For start
            // 0x0010 and quantity 2 this gives addr 03 00 10 00 02.
            return new byte[] { modBusAddress, REQUEST_CODE, Utilities.GetMostSignificantByte(startingAddress),
                Utilities.GetLeastSignificantByte(startingAddress), Utilities.GetMostSignificantByte(quantity), Utilities.GetLeastSignificantByte(quantity)};
        }

        public override object[] DecodeNativeFormat(byte[] response)
        {
            byte responseCode = response[1];
            object[] result = null;

            if (responseCode == REQUEST_CODE)
            {
                // Byte 2 is the payload byte count: two bytes per register, so 2 registers report
                // 4.
                ushort count = response[2];
                // Address, function and count take 3 bytes. A frame with fewer than 3 + count
                // bytes returns null.
                if (response.Length < 3 + count)
                {
                    return null;
                }
                result = new object[2];
                byte[] valuesRead = new byte[count];
                int responseIndex = 3;
                for (int i = 0; i < count; i++)
                {
                    valuesRead[i] = response[responseIndex];
                    responseIndex++;
                }
                string valueReadString = Utilities.ConvertBytesTabToStringHex(valuesRead);
                result[0] = currentConnectionId;
                result[1] = valueReadString;
            }
            else
            {
                // Any other non-exception function code gives an empty array, not null.
                result = new object[0];
            }
            return result;
        }

        #endregion

        #endregion

    }
}
