/*
 * Handles disconnection. The native path sends no frame: encode removes the connection from the
 * protocol and calls its encapsulated-disconnect hook, then returns null. DecodeFromNativeFormat
 * is overridden, so the base null-length check, which would record error -1, is skipped and the
 * stored id comes back. DecodeNativeFormat is therefore never reached and throws
 * NotSupportedException. The PS3 path emits an MBDisconnectRequest XML buffer and removes the id
 * named in the validated reply.
 */
using System;
using ArchitectureLayer.Architecture;
using System.Xml;

namespace RENLAVO.ModbusProtocol.Requests
{
    class DisconnectRequest : SimpleRequestFoMB
    {

        private const string REQUEST_ID = "Disconnect";

        /// <summary>
        /// Connection id captured by native encode and echoed by DecodeFromNativeFormat. It starts
        /// as an empty string.
        /// </summary>
        private string currentConnectionId;

        public DisconnectRequest(ModbusProtocol owner, IKernel kernel)
            : base(REQUEST_ID, kernel, owner)
        {
            currentConnectionId = "";
        }

        #region SimpleRequestFoMB Members

        public override byte[] EncodeInNativeFormat(params object[] arguments)
        {
            currentConnectionId = Utilities.ConvertIntoString(arguments[0]);
            
            //Supprimer les infos de la connection du protocole
            mbProtocol.RemoveConnectionId(currentConnectionId);
            //Envoyer une deconnection physique si mode encapsulé
            mbProtocol.OnDisconnectedWhenEncapsulated();

            // Null means there is no frame to transmit. The disconnection is already done locally
            // by the two calls above.
            return null;
        }

        /// <summary>
        /// Overrides the base check because there is no reply frame. The response argument is
        /// ignored whatever it holds.
        /// </summary>
        public override object[] DecodeFromNativeFormat(byte[] response)
        {
            return new object[] { currentConnectionId };
        }

        public override object[] DecodeNativeFormat(byte[] response)
        {
            throw new NotSupportedException();
        }

        public override string EncodeInPS3Format(object[] arguments)
        {
            XmlElement disconnectRequestXml = Utilities.CreateRootXmlElement("MBDisconnectRequest");

            string connectionId = Utilities.ConvertIntoString(arguments[0]);
            int timeOut = Utilities.ConvertIntoInt(arguments[1]);

            disconnectRequestXml.SetAttribute("connectionId", connectionId);
            disconnectRequestXml.SetAttribute("timeOut", timeOut.ToString());

            return disconnectRequestXml.OwnerDocument.InnerXml;
        }

        public override object[] DecodeFromPS3Format(string response)
        {
            string connectionIdResponse;

            // A null or empty reply yields an empty id and removes nothing.
            if (response != string.Empty && response != null)
            {
                //recuperation du chemin du schema
                string responseschemaFilename = kernel.GetFullAbsoluteDataPath(null, @".\data\Schemas\DtmFmk\Interface_DD_TL\DDTechnoInt\Services\External\Comm\59629a40-285f-11db-a98b-0800200c9a66\MBDisconnectResponse.xsd");
                string errorResponseschemaFilename = kernel.GetFullAbsoluteDataPath(null, @".\data\Schemas\DtmFmk\Interface_DD_TL\DDTechnoInt\Services\External\Comm\59629a40-285f-11db-a98b-0800200c9a66\MBErrorResponse.xsd");
                string[] schemaFilenames = new string[] { responseschemaFilename, errorResponseschemaFilename };
                XmlNode rootNode = Utilities.GetRootNodeFromXmlBuffer(kernel, response, schemaFilenames);

                connectionIdResponse = rootNode.Attributes["connectionId"].Value;
                // The id removed is the one in the response, not the one sent in the request.
                mbProtocol.RemoveConnectionId(connectionIdResponse);  
            }
            else
            {
                connectionIdResponse = string.Empty;
            }

            return new object[] { connectionIdResponse };
            
        }

        #endregion
    }
}
