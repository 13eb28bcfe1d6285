using System;
using System.Text;
using System.Xml;
using ArchitectureLayer.Architecture;
using RENLAVO.ProtMgr.Communication;
using Utilities = RENLAVO.CANProt.Utilities;
using RENLAVO.CANProt;
using Xml = Tools.Xml;

namespace RENLAVO.CANProt.Requests
{
  /// <summary>
  /// This class provides the services to connect to the device with CANopen Protocol.
  /// </summary>
  class ConnectRequest : SimpleRequestForPhysical
  {
    #region Private constants
    /// <summary>
    /// Constant of the request identifier.
    /// </summary>
    private const string REQUEST_ID = "CAN_CONNECT";
    #endregion

    #region Private attributes

    /// <summary>
    /// Reference to the protocol.
    /// </summary>
    private readonly CANopenProtocol canOpenProtocol;

    /// <summary>
    /// Current NodeID for decoding 
    /// </summary>
    private byte currentNodeID;
    #endregion

    /// <summary>
    /// Initializes a new instance of the <see cref="ConnectRequest"/> class.
    /// </summary>
    /// <param name="kernel">The kernel.</param>
    /// <param name="owner">The owner.</param>
    public ConnectRequest(IKernel kernel, Protocol owner)
      : base(REQUEST_ID, kernel, owner)
    {
      // This throws if the owner is not a CANopenProtocol.
      this.canOpenProtocol = (CANopenProtocol)owner;
    }

    #region Override methods from Request class
    public override byte[] EncodeInNativeFormat(params object[] arguments)
    {
      throw new NotImplementedException();
    }

    public override object[] DecodeFromNativeFormat(byte[] response)
    {
      throw new NotImplementedException();
    }

    public override string EncodeInPS3Format(params object[] arguments)
    {
      StringBuilder stringBuilder = new StringBuilder();
      System.Xml.XmlWriter xmlWriter = Xml.Writing.CreateXmlWriter(true, true, stringBuilder);
      Xml.Writing.StartBuffer(xmlWriter, XmlConstant._ROOT_XML_CAN_CONNECT_REQUEST, null);

      // Set the current nodeID for PS3 Encoding
      byte nodeID = Utilities.ConvertIntoByte (arguments [0]);
      // Stored so DecodePS3Format can register the returned reference under this node. Encode and
      // decode must therefore pair up on one instance, with no other connect in between.
      this.currentNodeID = nodeID;

      xmlWriter.WriteStartAttribute(XmlConstant._ATTRIBUTE_XML_NODE_ID);
      xmlWriter.WriteValue(nodeID);
      xmlWriter.WriteEndAttribute();

      // Positions 1 to 3 (SDO transmit, SDO receive, EMCY) are optional. A null leaves the
      // attribute out, but the array must still have five entries.
      if (arguments[1] != null)
      {
        ushort sdoTransmitId = Utilities.ConvertIntoUShort(arguments[1]);
        xmlWriter.WriteStartAttribute(XmlConstant._ATTRIBUTE_XML_SDO_TRANSMIT_ID);
        xmlWriter.WriteValue(sdoTransmitId);
        xmlWriter.WriteEndAttribute();
      }

      if (arguments[2] != null)
      {
        ushort sdoReceiveId = Utilities.ConvertIntoUShort(arguments[2]);
        xmlWriter.WriteStartAttribute(XmlConstant._ATTRIBUTE_XML_SDO_RECEIVED_ID);
        xmlWriter.WriteValue(sdoReceiveId);
        xmlWriter.WriteEndAttribute();
      }

      if (arguments[3] != null)
      {
        ushort emcyCANId = Utilities.ConvertIntoUShort(arguments[3]);
        xmlWriter.WriteStartAttribute(XmlConstant._ATTRIBUTE_XML_EMCY_CAN_ID);
        xmlWriter.WriteValue(emcyCANId);
        xmlWriter.WriteEndAttribute();
      }
      
      // The timeout is always at position 4 and is required.
      int timeOut = Utilities.ConvertIntoInt (arguments [4]);
      xmlWriter.WriteStartAttribute(XmlConstant._ATTRIBUTE_XML_TIMEOUT);
      xmlWriter.WriteValue(timeOut);
      xmlWriter.WriteEndAttribute();

      Xml.Writing.CloseBuffer(xmlWriter);

      return stringBuilder.ToString();
    }

    public override object[] DecodePS3Format(string response)
    {
      // If there's nothing in the response, return null. We could have an exception to inform that there's no data in the response
      if (response == null || response.Length == 0)
      {
        return null;
      }

      // Create an XML reader to read the response
      System.Xml.XmlReader xmlReader = Xml.Reading.CreateXmlReader(response, true, true, true);

      // Read the Communication reference.
      xmlReader.ReadToFollowing(XmlConstant._ROOT_XML_CAN_CONNECT_RESPONSE);
      // Null when the element or attribute is missing. A null key then makes
      // AddCommunicationReference throw.
      string communicationReference = xmlReader.GetAttribute(XmlConstant._ATTRIBUTE_XML_COMMUNICATION_REFERENCE);
      
      // Create the response object and close the reader.
      object[] result = new object[1] { communicationReference };
      xmlReader.Close();  

      // Every decoded connect response records its reference. A second response with the same
      // reference throws on Dictionary.Add.
      this.canOpenProtocol.AddCommunicationReference
        (communicationReference, this.currentNodeID);

      return result;
    }
    #endregion
  }
}
