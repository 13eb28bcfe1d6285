using System.Collections.Generic;
using System.Text;
using System.Xml;
using ArchitectureLayer.Architecture;

namespace RENLAVO.ModbusProtocol.Requests
{
    /// <summary>
    /// Writes consecutive holding registers (function 16) from a hex string, four characters per
    /// register.
    /// </summary>
    class WriteMultipleParameters : SimpleRequestFoMB
    {
        #region Constants

        const byte REQUEST_CODE = 0x10;

        private const string REQUEST_ID = "WRITE_MULTIPLE_PARAMETERS";

        #endregion

        #region Attributs

        private string currentConnectionId;

        #endregion

        #region Constructor

        public WriteMultipleParameters(IKernel kernel, ModbusProtocol protocol)
            : base(REQUEST_ID, kernel, protocol)
        { }

        #endregion

        #region SimpleRequestFoMB Members

        #region PS3

        public override string EncodeInPS3Format(object[] arguments)
        {
            string connectionId = Utilities.ConvertIntoString(arguments[0]);
            ushort startingAddress = Utilities.ConvertIntoUShort(arguments[1]);
            string values = Utilities.ConvertIntoString(arguments[2]);
            int timeOut = Utilities.ConvertIntoInt(arguments[3]);

            StringBuilder sBuilder = new StringBuilder();
            XmlWriter writer = Tools.Xml.Writing.CreateXmlWriter(true, true, sBuilder);

            Tools.Xml.Writing.StartBuffer(writer, XmlConstant._ROOT_XML_MB_WRITE_MULTIPLE_REGISTER_REQUEST, null, new KeyValuePair<string, string>[0]);
            writer.WriteAttributeString(XmlConstant._ATTRIBUTE_XML_CONNECTION_ID, connectionId);
            writer.WriteAttributeString(XmlConstant._ATTRIBUTE_XML_START_ADDRESS, startingAddress.ToString());
            writer.WriteAttributeString(XmlConstant._ATTRIBUTE_XML_QUANTITY, (values.Length / 4).ToString());
            writer.WriteAttributeString(XmlConstant._ATTRIBUTE_XML_REGISTER_VALUES, values);
            writer.WriteAttributeString(XmlConstant._ATTRIBUTE_XML_TIMEOUT, timeOut.ToString());

            Tools.Xml.Writing.CloseBuffer(writer);

            return sBuilder.ToString();
        }

        public override object[] DecodeFromPS3Format(string response)
        {
            if (response == null || response.Length == 0)
                return null;

            XmlNode rootNode = Utilities.GetRootNodeFromXmlBuffer(kernel, response,
                kernel.GetFullAbsoluteDataPath(null, XmlConstant._SCHEMA_PATH_TK_WRITE_MULTIPLE_REPONSE));

            return new object[] { rootNode.Attributes[XmlConstant._ATTRIBUTE_XML_CONNECTION_ID].Value };
        }

        #endregion

        #region Native

        public override byte[] EncodeInNativeFormat(params object[] arguments)
        {
            currentConnectionId = Utilities.ConvertIntoString(arguments[0]);
            ushort startingAddress = Utilities.ConvertIntoUShort(arguments[1]);
            byte[] values = Utilities.GetBytes(Utilities.ConvertIntoString(arguments[2]));
            ushort quantity = (ushort)(values.Length / 2);
            byte[] request = new byte[7 + values.Length];
            request[0] = mbProtocol.GetMbAddress(currentConnectionId);
            request[1] = REQUEST_CODE;
            request[2] = Utilities.GetMostSignificantByte(startingAddress);
            request[3] = Utilities.GetLeastSignificantByte(startingAddress);
            request[4] = Utilities.GetMostSignificantByte(quantity);
            request[5] = Utilities.GetLeastSignificantByte(quantity);
            request[6] = (byte)values.Length;
            values.CopyTo(request, 7);
            return request;
        }

        public override object[] DecodeNativeFormat(byte[] response)
        {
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
