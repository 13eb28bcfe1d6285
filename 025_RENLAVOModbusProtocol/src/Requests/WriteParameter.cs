using System.Collections.Generic;
using System.Text;
using System.Xml;
using ArchitectureLayer.Architecture;

namespace RENLAVO.ModbusProtocol.Requests
{
    /// <summary>
    /// Writes one holding register (function 06) from a four-character hex value.
    /// </summary>
    class WriteParameter : SimpleRequestFoMB
    {
        #region Constants

        const byte REQUEST_CODE = 0x06;

        private const string REQUEST_ID = "WRITE_PARAMETER";

        #endregion

        #region Attributs

        private string currentConnectionId;

        #endregion

        #region Constructor

        public WriteParameter(IKernel kernel, ModbusProtocol protocol)
            : base(REQUEST_ID, kernel, protocol)
        { }

        #endregion

        #region SimpleRequestFoMB Members

        #region PS3

        public override string EncodeInPS3Format(object[] arguments)
        {
            string connectionId = Utilities.ConvertIntoString(arguments[0]);
            ushort outputAddress = Utilities.ConvertIntoUShort(arguments[1]);
            string value = Utilities.ConvertIntoString(arguments[2]);
            int timeOut = Utilities.ConvertIntoInt(arguments[3]);

            StringBuilder sBuilder = new StringBuilder();
            XmlWriter writer = Tools.Xml.Writing.CreateXmlWriter(true, true, sBuilder);

            Tools.Xml.Writing.StartBuffer(writer, XmlConstant._ROOT_XML_MB_WRITE_SINGLE_REGISTER_REQUEST, null, new KeyValuePair<string, string>[0]);
            writer.WriteAttributeString(XmlConstant._ATTRIBUTE_XML_CONNECTION_ID, connectionId);
            writer.WriteAttributeString(XmlConstant._ATTRIBUTE_XML_OUTPUT_ADDRESS, outputAddress.ToString());
            writer.WriteAttributeString(XmlConstant._ATTRIBUTE_XML_VALUE, value);
            writer.WriteAttributeString(XmlConstant._ATTRIBUTE_XML_TIMEOUT, timeOut.ToString());

            Tools.Xml.Writing.CloseBuffer(writer);

            return sBuilder.ToString();
        }

        public override object[] DecodeFromPS3Format(string response)
        {
            if (response == null || response.Length == 0)
                return null;

            XmlNode rootNode = Utilities.GetRootNodeFromXmlBuffer(kernel, response,
                kernel.GetFullAbsoluteDataPath(null, XmlConstant._SCHEMA_PATH_TK_WRITE_SINGLE_REPONSE));

            return new object[] { rootNode.Attributes[XmlConstant._ATTRIBUTE_XML_CONNECTION_ID].Value };
        }

        #endregion

        #region Native

        public override byte[] EncodeInNativeFormat(params object[] arguments)
        {
            currentConnectionId = Utilities.ConvertIntoString(arguments[0]);
            ushort outputAddress = Utilities.ConvertIntoUShort(arguments[1]);
            byte[] value = Utilities.GetBytes(Utilities.ConvertIntoString(arguments[2]));
            byte modBusAddress = mbProtocol.GetMbAddress(currentConnectionId);
            return new byte[] { modBusAddress, REQUEST_CODE, Utilities.GetMostSignificantByte(outputAddress),
                Utilities.GetLeastSignificantByte(outputAddress), value[0], value[1] };
        }

        public override object[] DecodeNativeFormat(byte[] response)
        {
            // The device echoes the request; any other function code gives an empty array.
            if (response[1] == REQUEST_CODE)
            {
                return new object[] { currentConnectionId };
            }
            return new object[0];
        }

        #endregion

        #endregion
    }
}
