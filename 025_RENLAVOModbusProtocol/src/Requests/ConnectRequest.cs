/*
 * Builds and reads the Modbus connect exchange in two forms: a six-byte native frame and an
 * MBConnectRequest XML buffer. On the native path, encode makes a new GUID as the connection id
 * and remembers the slave address. Decode then registers that pair with the owning protocol, but
 * only when the reply carries function code 0x03. On the XML path, encode stores the address and
 * decode registers the id that the response supplies. Decode uses fields that encode sets, so each
 * encode must come before its decode on the same instance.
 */
using System;
using System.Xml;
using ArchitectureLayer.Architecture;
using RENLAVO.ProtMgr.Communication;

namespace RENLAVO.ModbusProtocol.Requests
{
    class ConnectRequest : SimpleRequestFoMB
    {
        /// <summary>
        /// Request id passed to the base class; 0x03 is the Modbus read-holding-registers function
        /// used as the connect probe.
        /// </summary>
        private const string REQUEST_ID = "Connect";
        private const byte READ_REQUEST_ID = 0x03;
        private string currentConnectionId;
        private byte currentModbusAddress;

        public ConnectRequest(IKernel kernel,ModbusProtocol owner)
            : base(REQUEST_ID,kernel,owner)
        {
            currentModbusAddress = 0;
        }

        #region SimpleRequestFoMB Members

        public override byte[] EncodeInNativeFormat(params object[] arguments)
        {
            currentConnectionId = Guid.NewGuid().ToString();
            currentModbusAddress = Utilities.ConvertIntoByte(arguments[0]);

            // Frame layout: slave address, function 0x03, start register 0x0000, quantity 0x0001.
            // For address 5 this gives 05 03 00 00 00 01.
            return new byte[] { currentModbusAddress, READ_REQUEST_ID, 0x00, 0x00, 0x00, 0x01 };
        }

        public override object[] DecodeNativeFormat(byte[] response)
        {
            object[] result = null;

            // Byte 1 is the echoed function code. Exception replies, which have the 0x80 bit set,
            // are already caught by the base DecodeFromNativeFormat, so any other code lands in
            // the else branch and registers nothing.
            if (response[1] == READ_REQUEST_ID)
            {
                mbProtocol.AddConnectionId(currentConnectionId,currentModbusAddress); 
                result = new object[] { currentConnectionId };
            }
            else
            {
                result = new object[] { };
            }

            return result;
        }

        public override string EncodeInPS3Format(object[] arguments)
        {
            XmlElement connectRequestXml = Utilities.CreateRootXmlElement("MBConnectRequest");

            byte address = Utilities.ConvertIntoByte(arguments[0]);
            currentModbusAddress = address;
            int timeOut = Utilities.ConvertIntoInt(arguments[1]);

            connectRequestXml.SetAttribute("address", address.ToString());
            connectRequestXml.SetAttribute("timeOut", timeOut.ToString());

            return connectRequestXml.OwnerDocument.InnerXml;
        }

        public override object[] DecodeFromPS3Format(string response)
        {
            string connectionId = string.Empty;
         
            // A null or empty buffer yields a single empty-string id and leaves the protocol's
            // connection table untouched.
            if (response != string.Empty && response != null)
            {
                //recuperation du chemin du schema
                string responseschemaFilename = kernel.GetFullAbsoluteDataPath(null, @".\data\Schemas\DtmFmk\Interface_DD_TL\DDTechnoInt\Services\External\Comm\59629a40-285f-11db-a98b-0800200c9a66\MBConnectResponse.xsd");
                string errorResponseschemaFilename = kernel.GetFullAbsoluteDataPath(null, @".\data\Schemas\DtmFmk\Interface_DD_TL\DDTechnoInt\Services\External\Comm\59629a40-285f-11db-a98b-0800200c9a66\MBErrorResponse.xsd");
                string[] schemaFilenames = new string[] { responseschemaFilename, errorResponseschemaFilename };
                XmlNode rootNode = Utilities.GetRootNodeFromXmlBuffer(kernel, response, schemaFilenames);

                // The root element must carry a connectionId attribute. It is registered against
                // the address stored by the last EncodeInPS3Format call.
                connectionId = rootNode.Attributes["connectionId"].Value;
                mbProtocol.AddConnectionId(connectionId, currentModbusAddress);
            }
            else
            {
                connectionId = string.Empty;
            }
               
            return new object[] { connectionId };         
        }

        #endregion

    }
}
