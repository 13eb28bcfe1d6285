using System;
using System.Text;
using System.Xml;
using ArchitectureLayer.Architecture;
using RENLAVO.ProtMgr.Communication;
using RENLAVO.CANProt;
using Xml = Tools.Xml;
using Utilities = RENLAVO.CANProt.Utilities;

namespace RENLAVO.CANProt.Requests {
  /// <summary>
  /// Instances of this class provide the services to disconnect clients with the CANopen Protocol.
  /// </summary>
  class DisconnectRequest : SimpleRequestForPhysical {

    #region Private constants
    /// <summary>
    /// Private constant of the request identifier.
    /// </summary>
    private const string REQUEST_ID = "CAN_DISCONNECT";
    #endregion

    #region Private attributes
    /// <summary>
    /// Reference of the CANOpen protocol.
    /// </summary>
    private readonly CANopenProtocol canOpenProtocol;
    #endregion

    /// <summary>
    /// Initializes a new instance of the <see cref="DisconnectRequest"/> class.
    /// </summary>
    /// <param name="owner">The owner.</param>
    /// <param name="kernel">The kernel.</param>
    public DisconnectRequest(Protocol owner, IKernel kernel)
      : base(REQUEST_ID, kernel, owner) {
      // This throws if the owner is not a CANopenProtocol.
      this.canOpenProtocol = (CANopenProtocol)owner;
    }

    #region Override methods from Request class
    public override byte[] EncodeInNativeFormat(params object[] arguments) {
      throw new NotImplementedException();
    }

    public override object[] DecodeFromNativeFormat(byte[] response) {
      throw new NotImplementedException();
    }

    public override string EncodeInPS3Format(params object[] arguments) {
      StringBuilder stringBuilder = new StringBuilder();
      System.Xml.XmlWriter xmlWriter = Xml.Writing.CreateXmlWriter(true, true, stringBuilder);
      Xml.Writing.StartBuffer(xmlWriter, XmlConstant._ROOT_XML_CAN_DISCONNECT_REQUEST, null);

      string communicationReference = Utilities.ConvertIntoString(arguments[0]);
      xmlWriter.WriteAttributeString(XmlConstant._ATTRIBUTE_XML_COMMUNICATION_REFERENCE, communicationReference);

      // The timeout is required at position 1.
      int timeOut = Utilities.ConvertIntoInt (arguments [1]);
      xmlWriter.WriteStartAttribute(XmlConstant._ATTRIBUTE_XML_TIMEOUT);
      xmlWriter.WriteValue(timeOut);
      xmlWriter.WriteEndAttribute();

      Xml.Writing.CloseBuffer(xmlWriter);
      return stringBuilder.ToString();
    }

    public override object[] DecodePS3Format(string response) {
      // If there's nothing in the response, return null. We could have an exception to inform that there's no data in the response
      if (response == null || response.Length == 0) {
        return null;
      }

      // Create an XML reader to read the response
      System.Xml.XmlReader xmlReader = Xml.Reading.CreateXmlReader(response, true, true, true);

      // Read the Communication reference.
      xmlReader.ReadToFollowing(XmlConstant._ROOT_XML_CAN_DISCONNECT_RESPONSE);
      string communicationReference = xmlReader.GetAttribute(XmlConstant._ATTRIBUTE_XML_COMMUNICATION_REFERENCE);
      
      // Create the response object and close the reader.
      object[] result = new object[1] { communicationReference };
      xmlReader.Close();

      // Removal uses the reference echoed in the response, not the one sent. A missing reference
      // in the response leaves the map entry in place, and a null key throws.
      this.canOpenProtocol.RemoveCommunicationReference
        (communicationReference);

      return result;
    }
    #endregion
  }
}
