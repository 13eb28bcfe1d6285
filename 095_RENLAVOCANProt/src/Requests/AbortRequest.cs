using System;
using System.Text;
using ArchitectureLayer.Architecture;
using RENLAVO.ProtMgr.Communication;
using RENLAVO.CANProt;
using Xml = Tools.Xml;
using Utilities=RENLAVO.CANProt.Utilities;

namespace RENLAVO.CANProt.Requests
{
  /// <summary>
  /// Instances of this class provide the services to abort clients with the CANopen Protocol.
  /// </summary>
  class AbortRequest : SimpleRequestForPhysical
  {
    #region Private constants
    /// <summary>
    /// Private constant of the request identifier.
    /// </summary>
    private const string REQUEST_ID = "CAN_ABORT";
    #endregion

    #region Private attributes
    /// <summary>
    /// Reference of the CANOpen protocol.
    /// </summary>
    private readonly CANopenProtocol canOpenProtocol;
    #endregion

    /// <summary>
    /// Initializes a new instance of the <see cref="AbortRequest"/> class.
    /// </summary>
    /// <param name="kernel">The kernel.</param>
    /// <param name="protocolOwner">The protocol owner.</param>
    public AbortRequest(IKernel kernel, Protocol protocolOwner)
      : base(REQUEST_ID, kernel, protocolOwner)
    {
      // This throws if the owner is not a CANopenProtocol.
      this.canOpenProtocol = (CANopenProtocol)protocolOwner;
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
      Xml.Writing.StartBuffer(xmlWriter, XmlConstant._ROOT_XML_CAN_ABORT_REQUEST, null);

      // The reference is removed from the protocol map while the request is encoded, before any
      // reply. The abort counts as done even if it is never sent.
      string communicationReference = Utilities.ConvertIntoString(arguments[0]);
      xmlWriter.WriteAttributeString(XmlConstant._ATTRIBUTE_XML_COMMUNICATION_REFERENCE, communicationReference);
      
      Xml.Writing.CloseBuffer(xmlWriter);
      
      // Remove the communication reference from dictionary
      this.canOpenProtocol.RemoveCommunicationReference (communicationReference);

      return stringBuilder.ToString();
    }

    public override object[] DecodePS3Format(string response)
    {
      // Abort responses carry nothing that callers use.
      return null;
    }
    #endregion
  }
}
