/*
 * Turns an abort into either no native frame or an MBAbortRequest XML buffer that carries the
 * connection id. Both encode paths drop that id from the owning ModbusProtocol's id-to-address
 * table, and removing an unknown id does nothing. Once the table is empty,
 * ModbusProtocol.CanAcceptRequest returns false.
 */
using ArchitectureLayer.Architecture;
using RENLAVO.ProtMgr.Communication;
using System;
using System.Xml;
using Tools.Xml;

namespace RENLAVO.ModbusProtocol.Requests
{
    internal class AbortRequest : SimpleRequestFoMB
    {
        const string REQUEST_ID = "AbortRequest";

        /// <summary>
        /// Constructor, used only be modbus protocol
        /// </summary>
        public AbortRequest(IKernel kernel, ModbusProtocol protocolOwner)
            : base(REQUEST_ID, kernel, protocolOwner )
        {
        }

        public override byte[] EncodeInNativeFormat(params object[] arguments)
        {
            //Gets the parameter in the argument table
            string connectionId = Utilities.ConvertIntoString(arguments[0]);

            mbProtocol.RemoveConnectionId(connectionId);

            // Returning null means no native frame is built for an abort.
            return null;
        }

        public override object[] DecodeNativeFormat(byte[] response)
        {
            //Nothing to do
            return null;
        }

        public override string EncodeInPS3Format(object[] arguments)
        {
            XmlElement xRootElement = Utilities.CreateRootXmlElement(XmlConstant._ROOT_XML_MB_ABORT_REQUEST);
            string connectId = Utilities.ConvertIntoString(arguments[0]);
            xRootElement.SetAttribute(XmlConstant._ATTRIBUTE_XML_CONNECTION_ID, connectId);

            mbProtocol.RemoveConnectionId(connectId);

            return xRootElement.OwnerDocument.InnerXml;
        }

        public override object[] DecodeFromPS3Format(string response)
        {
            // Abort replies are never decoded from XML; any call throws.
            throw new NotSupportedException();
        }

    }
}
