namespace RENLAVO.CANProt {
  /// <summary>
  /// Class containing all constant for the PS1 CANopen Protocol.
  /// </summary>
  class XmlConstant {

    /// <summary>
    /// Constant of the CAN abort request schema file path
    /// </summary>
    public const string _SCHEMA_PATH_TK_CAN_ABORT_REQUEST = ".\\data\\Schemas\\DtmFmk\\Interface_DD_TL\\DDTechnoInt\\Services\\External\\Comm\\5acf9421-8950-4d76-845d-0dba019a4944\\CANAbort.xsd";

    /// <summary>
    /// Constant of the CAN connect request schema file path
    /// </summary>
    public const string _SCHEMA_PATH_TK_CAN_CONNECT_REQUEST = ".\\data\\Schemas\\DtmFmk\\Interface_DD_TL\\DDTechnoInt\\Services\\External\\Comm\\5acf9421-8950-4d76-845d-0dba019a4944\\CANConnectRequest.xsd";

    /// <summary>
    /// Constant of the CAN connect response schema file path
    /// </summary>
    public const string _SCHEMA_PATH_TK_CAN_CONNECT_RESPONSE = ".\\data\\Schemas\\DtmFmk\\Interface_DD_TL\\DDTechnoInt\\Services\\External\\Comm\\5acf9421-8950-4d76-845d-0dba019a4944\\CANConnectResponse.xsd";

    /// <summary>
    /// Constant of the CAN disconnect request schema file path
    /// </summary>
    public const string _SCHEMA_PATH_TK_CAN_DISCONNECT_REQUEST = ".\\data\\Schemas\\DtmFmk\\Interface_DD_TL\\DDTechnoInt\\Services\\External\\Comm\\5acf9421-8950-4d76-845d-0dba019a4944\\CANDisconnectRequest.xsd";

    /// <summary>
    /// Constant of the CAN disconnect response schema file path
    /// </summary>
    public const string _SCHEMA_PATH_TK_CAN_DISCONNECT_RESPONSE = ".\\data\\Schemas\\DtmFmk\\Interface_DD_TL\\DDTechnoInt\\Services\\External\\Comm\\5acf9421-8950-4d76-845d-0dba019a4944\\CANDisconnectResponse.xsd";

    /// <summary>
    /// Constant of the CAN SDO write request schema file path
    /// </summary>
    public const string _SCHEMA_PATH_TK_CAN_SDO_DOWNLOAD_REQUEST = ".\\data\\Schemas\\DtmFmk\\Interface_DD_TL\\DDTechnoInt\\Services\\External\\Comm\\5acf9421-8950-4d76-845d-0dba019a4944\\CANSDODownloadRequest.xsd";
    
    /// <summary>
    /// Constant of the CAN SDO write response schema file path
    /// </summary>
    public const string _SCHEMA_PATH_TK_CAN_SDO_DOWNLOAD_RESPONSE = ".\\data\\Schemas\\DtmFmk\\Interface_DD_TL\\DDTechnoInt\\Services\\External\\Comm\\5acf9421-8950-4d76-845d-0dba019a4944\\CANSDODownloadResponse.xsd";

    /// <summary>
    /// Constant of the CAN SDO read request schema file path
    /// </summary>
    public const string _SCHEMA_PATH_TK_CAN_SDO_UPLOAD_REQUEST = ".\\data\\Schemas\\DtmFmk\\Interface_DD_TL\\DDTechnoInt\\Services\\External\\Comm\\5acf9421-8950-4d76-845d-0dba019a4944\\CANSDOUploadRequest.xsd";

    /// <summary>
    /// Constant of the CAN SDO read response schema file path
    /// </summary>
    public const string _SCHEMA_PATH_TK_CAN_SDO_UPLOAD_RESPONSE = ".\\data\\Schemas\\DtmFmk\\Interface_DD_TL\\DDTechnoInt\\Services\\External\\Comm\\5acf9421-8950-4d76-845d-0dba019a4944\\CANSDOUploadResponse.xsd";

    /// <summary>
    /// Constant of the CAN abort request xml root
    /// </summary>
    public const string _ROOT_XML_CAN_ABORT_REQUEST = "CANAbortRequest";

    /// <summary>
    /// Constant of the CAN connect request xml root
    /// </summary>
    public const string _ROOT_XML_CAN_CONNECT_REQUEST = "CANConnectRequest";

    /// <summary>
    /// Constant of the CAN connect response xml root
    /// </summary>
    public const string _ROOT_XML_CAN_CONNECT_RESPONSE = "CANConnectResponse";
    
    /// <summary>
    /// Constant of the CAN disconnect request xml root
    /// </summary>
    public const string _ROOT_XML_CAN_DISCONNECT_REQUEST = "CANDisconnectRequest";

    /// <summary>
    /// Constant of the CAN disconnect response xml root
    /// </summary>
    public const string _ROOT_XML_CAN_DISCONNECT_RESPONSE = "CANDisconnectResponse";

    /// <summary>
    /// Constant of the CAN SDO write request xml root
    /// </summary>
    public const string _ROOT_XML_CAN_SDO_DOWNLOAD_REQUEST = "CANSDODownloadRequest";

    /// <summary>
    /// Constant of the CAN SDO write response xml root
    /// </summary>
    public const string _ROOT_XML_CAN_SDO_DOWNLOAD_RESPONSE = "CANSDODownloadResponse";

    /// <summary>
    /// Constant of the CAN SDO read request xml root
    /// </summary>
    public const string _ROOT_XML_CAN_SDO_UPLOAD_REQUEST = "CANSDOUploadRequest";

    /// <summary>
    /// Constant of the CAN SDO read response xml root
    /// </summary>
    public const string _ROOT_XML_CAN_SDO_UPLOAD_RESPONSE = "CANSDOUploadResponse";
    
    /// <summary>
    /// Constant of the CAN communication reference xml attribute tag
    /// </summary>
    public const string _ATTRIBUTE_XML_COMMUNICATION_REFERENCE = "communicationReference";

    /// <summary>
    /// Constant of the CAN nodeID xml attribute tag
    /// </summary>
    public const string _ATTRIBUTE_XML_NODE_ID = "nodeID";
    
    /// <summary>
    /// Constant of the CAN transmit SDO identifier xml attribute tag
    /// </summary>
    public const string _ATTRIBUTE_XML_SDO_TRANSMIT_ID = "sdoTransmitId";
    
    /// <summary>
    /// Constant of the CAN received SDO identifier xml attribute tag
    /// </summary>
    public const string _ATTRIBUTE_XML_SDO_RECEIVED_ID = "sdoReceiveId";
    
    /// <summary>
    /// Constant of the CAN EMCY tag containing the can identifier.
    /// </summary>
    public const string _ATTRIBUTE_XML_EMCY_CAN_ID = "emcyCANId";

    /// <summary>
    /// Constant of the CAN timeout xml attribute tag
    /// </summary>
    public const string _ATTRIBUTE_XML_TIMEOUT = "timeOut";
    
    /// <summary>
    /// Constant of the CAN index xml attribute tag
    /// </summary>
    public const string _ATTRIBUTE_XML_INDEX = "index";

    /// <summary>
    /// Constant of the CAN subindex xml attribute tag
    /// </summary>
    public const string _ATTRIBUTE_XML_SUBINDEX = "subIndex";

    /// <summary>
    /// Constant of the CAN transfer type xml attribute tag
    /// </summary>
    public const string _ATTRIBUTE_XML_TRANSFER_TYPE = "transferType";
    
    /// <summary>
    /// Constant of the fdt communication data xml node tag
    /// </summary>
    public const string _NODE_XML_FDT_COMMUNICATION_DATA = "fdtCommunicationData";

    /// <summary>
    /// Constant of the fdt node id xml attribute tag
    /// </summary>
    public const string _ATTRIBUTE_XML_FDT_NODE_ID = "nodeId";

    /// <summary>
    /// Constant of the fdt byte array xml attribute tag
    /// </summary>
    public const string _ATTRIBUTE_XML_FDT_BYTE_ARRAY = "byteArray";
    
    /// <summary>
    /// Constructor of the <see cref="XmlConstant"/> class.
    /// Hide the default constructor
    /// </summary>
    public XmlConstant() {
    }
  }
}
