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
  /// A class to transfer data from a CAN node
  /// </summary>
  class SDOUploadRequest : SimpleRequestForPhysical
  {
    #region private constants
    /// <summary>
    /// Constant of the request identifier
    /// </summary>
    private const string REQUEST_ID = "CAN_SDO_UPLOAD";
    #endregion
    /// <summary>
    /// Initializes a new instance of the <see cref="SDOUploadRequest"/> class.
    /// </summary>
    /// <param name="kernel">The kernel.</param>
    /// <param name="owner">The owner.</param>
    public SDOUploadRequest(IKernel kernel, Protocol owner)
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
      Xml.Writing.StartBuffer(xmlWriter, XmlConstant._ROOT_XML_CAN_SDO_UPLOAD_REQUEST, null);

      // Argument order: 0 reference, 1 index, 2 optional sub-index, 3 optional transfer type, 4
      // timeout. This has no data field, unlike the download request.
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
      xmlReader.ReadToFollowing(XmlConstant._ROOT_XML_CAN_SDO_UPLOAD_RESPONSE);
      string communicationReference = xmlReader.GetAttribute(XmlConstant._ATTRIBUTE_XML_COMMUNICATION_REFERENCE);

      // Data is read from the child element after the root attributes. A missing element leaves
      // nodeId and byteArray null.
      xmlReader.ReadToFollowing(XmlConstant._NODE_XML_FDT_COMMUNICATION_DATA);
      string nodeId = xmlReader.GetAttribute(XmlConstant._ATTRIBUTE_XML_FDT_NODE_ID);
      string byteArray = xmlReader.GetAttribute(XmlConstant._ATTRIBUTE_XML_FDT_BYTE_ARRAY);
      
      // Create the response object and close the reader.
      object[] result = new object[3] { communicationReference, nodeId, byteArray };
      xmlReader.Close();
      return result;
    }
    #endregion
  }
}
