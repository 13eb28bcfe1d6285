using System;
using System.Text;
using ArchitectureLayer.Architecture;
using RENLAVO.ProtMgr.Communication;
using RENLAVO.CANProt;
using Utilities = RENLAVO.CANProt.Utilities;
using Xml = Tools.Xml;

namespace RENLAVO.CANProt.Requests
{
  /// <summary>
  /// A class to transfer data to a CAN node
  /// </summary>
  class SDODownloadRequest : SimpleRequestForPhysical
  {
    #region private constants
    /// <summary>
    /// Constant of the request identifier
    /// </summary>
    private const string REQUEST_ID = "CAN_SDO_DOWNLOAD";
    #endregion
    /// <summary>
    /// Initializes a new instance of the <see cref="SDODownloadRequest"/> class.
    /// </summary>
    /// <param name="kernel">The kernel.</param>
    /// <param name="owner">The owner.</param>
    public SDODownloadRequest(IKernel kernel, Protocol owner)
       : base(REQUEST_ID, kernel, owner)
    {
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
      Xml.Writing.StartBuffer(xmlWriter, XmlConstant._ROOT_XML_CAN_SDO_DOWNLOAD_REQUEST, null);

      // Argument order: 0 reference, 1 index, 2 sub-index, 3 transfer type, 4 node id, 5 data, 6
      // timeout. Only 2, 3 and 4 may be null.
      string communicationReference = Utilities.ConvertIntoString(arguments[0]);
      xmlWriter.WriteAttributeString(XmlConstant._ATTRIBUTE_XML_COMMUNICATION_REFERENCE, communicationReference);
      
      ushort index = Utilities.ConvertIntoUShort(arguments[1]);
      xmlWriter.WriteStartAttribute(XmlConstant._ATTRIBUTE_XML_INDEX);
      xmlWriter.WriteValue(index);
      xmlWriter.WriteEndAttribute();

      if (arguments[2] != null)
      {
        byte subIndex = Utilities.ConvertIntoByte(arguments[2]);
        xmlWriter.WriteStartAttribute(XmlConstant._ATTRIBUTE_XML_SUBINDEX);
        xmlWriter.WriteValue(subIndex);
        xmlWriter.WriteEndAttribute();
      }

      if (arguments[3] != null)
      {
        String transferType = Utilities.ConvertIntoString(arguments[3]);
        xmlWriter.WriteAttributeString(XmlConstant._ATTRIBUTE_XML_TRANSFER_TYPE, transferType);
      }
      // Attributes must be written before the child element below starts, so the timeout comes
      // ahead of the data element even though it is the last argument.
      int timeOut = Utilities.ConvertIntoInt (arguments [6]);
      xmlWriter.WriteStartAttribute(XmlConstant._ATTRIBUTE_XML_TIMEOUT);
      xmlWriter.WriteValue(timeOut);
      xmlWriter.WriteEndAttribute();

      xmlWriter.WriteStartElement(XmlConstant._NODE_XML_FDT_COMMUNICATION_DATA);
      if (arguments[4] != null)
      {
        string nodeId = Utilities.ConvertIntoString(arguments[4]);
        xmlWriter.WriteAttributeString(XmlConstant._ATTRIBUTE_XML_FDT_NODE_ID, nodeId);
      }
      // The data goes into the byteArray attribute as given, which SendAndReceiveModBus passes as
      // a hex string.
      string byteArray = Utilities.ConvertIntoString(arguments[5]);
      xmlWriter.WriteAttributeString(XmlConstant._ATTRIBUTE_XML_FDT_BYTE_ARRAY, byteArray);
      xmlWriter.WriteEndElement();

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
      xmlReader.ReadToFollowing(XmlConstant._ROOT_XML_CAN_SDO_DOWNLOAD_RESPONSE);
      // Only the reference is returned. Callers check it is non-empty to judge success.
      string communicationReference = xmlReader.GetAttribute(XmlConstant._ATTRIBUTE_XML_COMMUNICATION_REFERENCE);
      
      // Create the response object and close the reader.
      object[] result = new object[1] { communicationReference };
      xmlReader.Close();
      return result;
    }
    #endregion

  }
}
