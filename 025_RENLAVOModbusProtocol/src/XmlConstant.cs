/*
 * Holds the fixed strings that the Modbus code shares for its XML exchanges: schema file paths,
 * root element names and attribute names. Code that writes a buffer and code that reads the
 * matching reply both use these constants, so changing a value changes both sides at once, while
 * any peer or schema still expecting the old text stops matching. Every schema path is relative to
 * the current directory and sits in a folder named by the same identifier string that
 * ModbusProtocol passes to its base constructor.
 */
namespace RENLAVO.ModbusProtocol
{
    /// <summary>
    /// This class contains all the xml constant used by MODBUS protocol
    /// </summary>
    class XmlConstant
    {
        //Constants for xml schema
        public const string _SCHEMA_PATH_TK_ABORT_REQUEST = @".\data\Schemas\DtmFmk\Interface_DD_TL\DDTechnoInt\Services\External\Comm\"
                                                           + @"59629a40-285f-11db-a98b-0800200c9a66\MBAbortRequest.xsd";
        /// <summary>
        /// When a path is passed as a schemaPaths argument of Utilities.GetRootNodeFromXmlBuffer,
        /// it is loaded only if the kernel's data folder is not zipped; the document is then
        /// validated against it, and a mismatch throws XmlSchemaValidationException through
        /// _OnSchemaValidationFailed.
        /// </summary>
        public const string _SCHEMA_PATH_TK_ABORT_RESPONSE = @".\data\Schemas\DtmFmk\Interface_DD_TL\DDTechnoInt\Services\External\Comm\"
                                                           + @"59629a40-285f-11db-a98b-0800200c9a66\MBAbortResponse.xsd";
        public const string _SCHEMA_PATH_TK_CONNECT_REQUEST = @".\data\Schemas\DtmFmk\Interface_DD_TL\DDTechnoInt\Services\External\Comm\"
                                                           + @"59629a40-285f-11db-a98b-0800200c9a66\MBConnectRequest.xsd";
        public const string _SCHEMA_PATH_TK_CONNECT_RESPONSE = @".\data\Schemas\DtmFmk\Interface_DD_TL\DDTechnoInt\Services\External\Comm\"
                                                           + @"59629a40-285f-11db-a98b-0800200c9a66\MBConnectResponse.xsd";
        public const string _SCHEMA_PATH_TK_DISCONNECT_REQUEST = @".\data\Schemas\DtmFmk\Interface_DD_TL\DDTechnoInt\Services\External\Comm\"
                                                           + @"59629a40-285f-11db-a98b-0800200c9a66\MBDisconnectRequest.xsd";
        public const string _SCHEMA_PATH_TK_DISCONNECT_RESPONSE = @".\data\Schemas\DtmFmk\Interface_DD_TL\DDTechnoInt\Services\External\Comm\"
                                                           + @"59629a40-285f-11db-a98b-0800200c9a66\MBDisconnectResponse.xsd";
        public const string _SCHEMA_PATH_TK_PRIVATE_REQUEST = @".\data\Schemas\DtmFmk\Interface_DD_TL\DDTechnoInt\Services\External\Comm\"
                                                           + @"59629a40-285f-11db-a98b-0800200c9a66\MBprivateRequest.xsd";
        public const string _SCHEMA_PATH_TK_PRIVATE_REQUEST_REPONSE = @".\data\Schemas\DtmFmk\Interface_DD_TL\DDTechnoInt\Services\External\Comm\"
                                                           + @"59629a40-285f-11db-a98b-0800200c9a66\MBprivateResponse.xsd";
        public const string _SCHEMA_PATH_TK_READ_DEVICE_IDENTIFICATION_REQUEST = @".\data\Schemas\DtmFmk\Interface_DD_TL\DDTechnoInt\Services\External\Comm\"
                                                           + @"59629a40-285f-11db-a98b-0800200c9a66\MBReadDeviceIdentificationRequest.xsd";
        public const string _SCHEMA_PATH_TK_READ_DEVICE_IDENTIFICATION_RESPONSE = @".\data\Schemas\DtmFmk\Interface_DD_TL\DDTechnoInt\Services\External\Comm\"
                                                           + @"59629a40-285f-11db-a98b-0800200c9a66\MBReadDeviceIdentificationResponse.xsd";
        public const string _SCHEMA_PATH_TK_READ_HOLDING_REQUEST = @".\data\Schemas\DtmFmk\Interface_DD_TL\DDTechnoInt\Services\External\Comm\"
                                                           + @"59629a40-285f-11db-a98b-0800200c9a66\MBReadHoldingRegistersRequest.xsd";
        public const string _SCHEMA_PATH_TK_READ_HOLDING_RESPONSE = @".\data\Schemas\DtmFmk\Interface_DD_TL\DDTechnoInt\Services\External\Comm\"
                                                           + @"59629a40-285f-11db-a98b-0800200c9a66\MBReadHoldingRegistersResponse.xsd";
        public const string _SCHEMA_PATH_TK_WRITE_SINGLE_REQUEST = @".\data\Schemas\DtmFmk\Interface_DD_TL\DDTechnoInt\Services\External\Comm\"
                                                           + @"59629a40-285f-11db-a98b-0800200c9a66\MBWriteSingleRegisterRequest.xsd";
        public const string _SCHEMA_PATH_TK_WRITE_SINGLE_REPONSE = @".\data\Schemas\DtmFmk\Interface_DD_TL\DDTechnoInt\Services\External\Comm\"
                                                           + @"59629a40-285f-11db-a98b-0800200c9a66\MBWriteSingleRegisterResponse.xsd";
        public const string _SCHEMA_PATH_TK_WRITE_MULTIPLE_REPONSE = @".\data\Schemas\DtmFmk\Interface_DD_TL\DDTechnoInt\Services\External\Comm\"
                                                           + @"59629a40-285f-11db-a98b-0800200c9a66\MBWriteMultipleRegistersResponse.xsd";
      
        public const string _SCHEMA_PATH_DIAGNOSTIC_RESPONSE = @".\data\Schemas\DtmFmk\Interface_DD_TL\DDTechnoInt\Services\External\Comm\"
                                                           + @"59629a40-285f-11db-a98b-0800200c9a66\MBDiagnosticsResponse.xsd";
        /// <summary>
        /// This file's name matches MBErrorResponse, the element that
        /// ModbusProtocol.IsModbusException looks for as the first element of a reply; when it is
        /// found, the method parses the modbusExceptionCode attribute as a decimal int.
        /// </summary>
        public const string _SCHEMA_PATH_MODBUS_EXCEPTION = @".\data\Schemas\DtmFmk\Interface_DD_TL\DDTechnoInt\Services\External\Comm\"
                                                           + @"59629a40-285f-11db-a98b-0800200c9a66\MBErrorResponse.xsd";
        
        /// <summary>
        /// A root name is the element name of a whole XML buffer; AbortRequest.EncodeInPS3Format
        /// creates its document with the abort request root and sets only the connection id
        /// attribute on it.
        /// </summary>
        public const string _ROOT_XML_MB_ABORT_REQUEST = "MBAbortRequest";
        public const string _ROOT_XML_MB_ABORT_RESPONSE = "MBAbortResponse";
        public const string _ROOT_XML_MB_CONNECT_REQUEST = "MBConnectRequest";
        public const string _ROOT_XML_MB_CONNECT_RESPONSE = "MBConnectResponse";
        public const string _ROOT_XML_MB_DISCONNECT_REQUEST = "MBDisconnectRequest";
        public const string _ROOT_XML_MB_DISCONNECT_RESPONSE = "MBDisconnectResponse";
        /// <summary>
        /// EncodePrivateRequest uses this root and sets connectionId, privateRequest and timeOut on
        /// it; SendAndReceiveSystemProto builds such a buffer for the default connection with a
        /// timeout of 30000.
        /// </summary>
        public const string _ROOT_XML_MB_PRIVATE_REQUEST = "MBPrivateRequest";
        /// <summary>
        /// DecodePrivateRequest reads forward to this element and takes its privateResponse
        /// attribute; if the element is absent the attribute read yields null and
        /// Utilities.GetBytes returns an empty array.
        /// </summary>
        public const string _ROOT_XML_MB_PRIVATE_RESPONSE = "MBPrivateResponse";
        public const string _ROOT_XML_MB_READ_DEVICE_IDENTIFICATION_RESPONSE = "MBReadDeviceIdentificationResponse";
        public const string _ROOT_XML_MB_READ_HOLDING_REGISTERS_RESPONSE = "MBReadHoldingRegistersResponse";
        public const string _ROOT_XML_MB_WRITE_SINGLE_REGISTER_REQUEST = "MBWriteSingleRegisterRequest";
        public const string _ROOT_XML_MB_WRITE_SINGLE_REGISTER_RESPONSE = "MBWriteSingleRegisterResponse";
        public const string _ROOT_XML_MB_WRITE_MULTIPLE_REGISTER_REQUEST = "MBWriteMultipleRegistersRequest";
        public const string _ROOT_XML_MB_WRITE_MULTIPLE_REGISTER_RESPONSE = "MBWriteMultipleRegistersResponse";

        /// <summary>
        /// The connectionId value is the string key of ModbusProtocol's id-to-address table, the
        /// same id that AbortRequest removes from that table.
        /// </summary>
        public const string _ATTRIBUTE_XML_CONNECTION_ID = "connectionId";
        public const string _ATTRIBUTE_XML_COMMUNICATION_ID = "communicationId";
        public const string _ATTRIBUTE_XML_START_ADDRESS = "startAddress";
        /// <summary>
        /// SetUserConnectionInfo and GetUserConnectionInfoAsXml spell "address" and "timeOut" as
        /// literals rather than through these constants, so a change here does not reach them.
        /// </summary>
        public const string _ATTRIBUTE_XML_ADDRESS = "address";
        public const string _ATTRIBUTE_XML_OUTPUT_ADDRESS = "outputAddress";
        public const string _ATTRIBUTE_XML_REGISTER_VALUES = "registerValues";
        /// <summary>
        /// EncodePrivateRequest writes the timeout with int.ToString, so 30000 becomes "30000".
        /// </summary>
        public const string _ATTRIBUTE_XML_TIMEOUT = "timeOut";
        public const string _ATTRIBUTE_XML_RETRY_NUMBER = "retryNumber";
        /// <summary>
        /// The privateRequest value is the frame as uppercase hex, two digits per byte, so bytes
        /// 0x42 0x01 become "4201".
        /// </summary>
        public const string _ATTRIBUTE_XML_PRIVATE_REQUEST = "privateRequest";
        /// <summary>
        /// The privateResponse value is parsed two characters per byte by Utilities.GetBytes; with
        /// an odd length the last character is dropped, so "4201A" yields 0x42 0x01.
        /// </summary>
        public const string _ATTRIBUTE_XML_PRIVATE_RESPONSE = "privateResponse";
        public const string _ATTRIBUTE_XML_READ_DEVICE_CODE = "readDeviceCode";
        public const string _ATTRIBUTE_XML_OBJECT_ID = "objectId";
        public const string _ATTRIBUTE_XML_NEXT_OBJECT_ID = "nextObjectId";
        public const string _ATTRIBUTE_XML_NUMBER_OF_OBJECTS = "numberOfObjects";
        public const string _NODE_XML_IDENTIFICATION_OBJECT = "IdentificationObject";
        public const string _ATTRIBUTE_XML_OBJECT_VALUE = "objectValue";
        public const string _ATTRIBUTE_XML_QUANTITY = "quantity";
        public const string _ATTRIBUTE_XML_VALUE = "value";

    }
}
