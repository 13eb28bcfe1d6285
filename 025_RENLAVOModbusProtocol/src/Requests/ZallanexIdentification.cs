/*
 * Runs Modbus Read Device Identification (function 0x2B, MEI type 0x0E) and returns the same
 * seven-element result on both paths: connection id, read code, conformity level, more-follows
 * flag, next object id, object count and a list of id/value string pairs. The PS3 path writes an
 * MBReadDeviceIdentificationRequest XML buffer and reads the schema-validated reply, gathering
 * every IdentificationObject element. Any exception there is swallowed and yields null. The native
 * path sends a five-byte frame starting at object 0. Its decoder walks the object list by length
 * prefixes and returns null as soon as an object would run past the end of the frame.
 */
using System;
using System.Xml;
using ArchitectureLayer.Architecture;
using System.Collections.Generic;

namespace RENLAVO.ModbusProtocol.Requests
{
    class ZallanexIdentification : SimpleRequestFoMB
    {
        #region Constants

        /// <summary>
        /// Attribute name read from the XML response. The request itself writes its code under the
        /// different name "readDeviceCode".
        /// </summary>
        public const string READ_DEVICE_ID_CODE_ATT = "readDeviceIdCode";

        /// <summary>
        /// Modbus function code for encapsulated interface transport, which carries device
        /// identification.
        /// </summary>
        private const byte REQUEST_CODE = 0x2b;

        private const string REQUEST_ID = "ZALLANEX_IDENTIFICATION";

        #endregion

        #region Attributs

        /// <summary>
        /// Set only by native encode and echoed by native decode. The PS3 path takes the id from
        /// the reply.
        /// </summary>
        private string currentConnectionId;

        #endregion

        #region Constructor

        public ZallanexIdentification(IKernel kernel, ModbusProtocol protocol)
            : base(REQUEST_ID, kernel, protocol)
        { }

        #endregion

        #region SimpleRequestFoMB Members

        #region PS3

        public override string EncodeInPS3Format(object[] arguments)
        {
            string connectionId = Utilities.ConvertIntoString(arguments[0]);
            byte readDeviceCode = Utilities.ConvertIntoByte(arguments[1]);
            // Identification always starts at object 0 on both paths.
            string objectId = "00";
            int timeOut = Utilities.ConvertIntoInt(arguments[2]);

            System.Text.StringBuilder sBuilder = new System.Text.StringBuilder();
            XmlWriter writer = Tools.Xml.Writing.CreateXmlWriter(true, true, sBuilder);

            Tools.Xml.Writing.StartBuffer(writer, "MBReadDeviceIdentificationRequest", null, new KeyValuePair<string, string>[0]);
            writer.WriteAttributeString("connectionId", connectionId);
            writer.WriteAttributeString("readDeviceCode", readDeviceCode.ToString());
            writer.WriteAttributeString("objectId", objectId);
            writer.WriteAttributeString("timeOut", timeOut.ToString());

            Tools.Xml.Writing.CloseBuffer(writer);

            return sBuilder.ToString();
        }

        public override object[] DecodeFromPS3Format(string response)
        {
            object[] result = null; 
            string responseSchemaFilename = null;
            responseSchemaFilename = kernel.GetFullAbsoluteDataPath(null, @".\data\Schemas\DtmFmk\Interface_DD_TL\DDTechnoInt\Services\External\Comm\59629a40-285f-11db-a98b-0800200c9a66\MBReadDeviceIdentificationResponse.xsd");
            //creation du control de schema
            XmlReaderSettings validationSettings = kernel.FilesManager.BuildXmlReaderSettings(responseSchemaFilename, null);
            //lecture du buffer de reponse
            XmlReader reader = XmlReader.Create(new System.IO.StringReader(response), validationSettings);
            // Validation errors, missing attributes and conversion failures all land in the empty
            // catch, so the caller gets null with no error recorded.
            try
            {
                reader.ReadToFollowing("MBReadDeviceIdentificationResponse");
                string connectionId = reader.GetAttribute("connectionId");
                byte readDeviceIdCode = Utilities.ConvertIntoByte(reader.GetAttribute(READ_DEVICE_ID_CODE_ATT));
                byte conformityLevel = Utilities.ConvertIntoByte(reader.GetAttribute("conformityLevel"));
                string moreFollows = reader.GetAttribute("moreFollows");
                bool moreFollowsValue = false;
                // Only the exact text "1" counts as true; "true" or any other value gives false.
                if (moreFollows == "1")
                {
                    moreFollowsValue = true;
                }

                string nextObjectId = reader.GetAttribute("nextObjectId");
                byte numberOfObjects = Utilities.ConvertIntoByte(reader.GetAttribute("numberOfObjects"));
                List<string[]> objects = new List<string[]>();
                // Reads every remaining node. Elements with any other name are ignored, so the
                // list can differ in length from numberOfObjects.
                while (reader.Read())
                {
                    if (reader.IsStartElement())
                    {
                        if (reader.Name == "IdentificationObject")
                        {
                            string[] dataObject = new string[2];
                            dataObject[0] = reader.GetAttribute("objectId");
                            string objectValue = reader.GetAttribute("objectValue");
                            // objectValue is given to ConvertBytesTabToString, and its string
                            // result becomes the pair's value.
                            dataObject[1] = Utilities.ConvertBytesTabToString(objectValue);
                            objects.Add(dataObject);
                        }
                    }
                }
                result = new object[] { connectionId, readDeviceIdCode, conformityLevel, moreFollowsValue, nextObjectId, numberOfObjects, objects};
            }
            catch
            {
            }

            return result;
        }

        #endregion

        #region Native

        public override byte[] EncodeInNativeFormat(params object[] arguments)
        {
            currentConnectionId = Utilities.ConvertIntoString(arguments[0]);
            byte readDeviceIdCode = Utilities.ConvertIntoByte(arguments[1]);
            byte modBusAddress = mbProtocol.GetMbAddress(currentConnectionId);
            // Frame: address, 0x2B, MEI type 0x0E, read code, starting object id 0x00.
            return new byte[] { modBusAddress, REQUEST_CODE, 0x0E, readDeviceIdCode, 0x00};
        }

        public override object[] DecodeNativeFormat(byte[] response)
        {
            object[] result = null;
            if (response[1] == REQUEST_CODE)
            {
                // The header takes 8 bytes: 2 holds MEI type, 3 read code, 4 conformity, 5
                // more-follows, 6 next id and 7 object count.
                if (response.Length < 8)
                {
                    return null;
                }
                byte readDeviceIdCode = response[3];
                byte conformityLevel = response[4];
                // Any non-zero byte gives true.
                bool moreFollows = System.Convert.ToBoolean(response[5]);
                string nextObjectId =  Utilities.ConvertBytesTabToStringHex(new byte[] { response[6] });
                byte numberOfObjects = response[7];

                // Three cursors for the current object: id at 8, length at 9, value from 10.
                int indexResponse = 8;
                int indexResponseLength = indexResponse + 1;
                byte[] objectId = new byte[1];
                byte objectLength = 0;
                int indexResponseValue = indexResponseLength + 1;
                byte[] objectValue = null;

                List<string[]> objects = new List<string[]>(numberOfObjects);
                for (byte i = 0; i < numberOfObjects; i++)
                {
                    // The length byte must be inside the frame before it is read.
                    if (indexResponseLength >= response.Length)
                    {
                        return null;
                    }
                    //recuperer l'id de l'objet
                    objectId[0] = response[indexResponse];
                    //recuperer la longueur de l'objet
                    objectLength = response[indexResponseLength];
                    // The value must end within the frame; ending exactly at the last byte is
                    // accepted.
                    if (indexResponseValue + objectLength > response.Length)
                    {
                        return null;
                    }

                    objectValue = new byte[Convert.ToInt16(objectLength)];
                    System.Array.Copy(response, indexResponseValue, objectValue, 0, objectLength);

                    //Ajouter une ressources
                    string[] obj = new string[2];
                    obj[0] = Utilities.ConvertBytesTabToStringHex(objectId);
                    obj[1] = Utilities.ConvertBytesTabToStringHex(objectValue);
                    // The value bytes are first written as hex, then that hex string goes through
                    // ConvertBytesTabToString to give the stored value.
                    obj[1] = Utilities.ConvertBytesTabToString(obj[1]);
                    objects.Add(obj);

                    // Each object takes its value plus 2 header bytes. After a 3-byte object at 8,
                    // the cursors move from 8, 9, 10 to 13, 14, 15.
                    indexResponse += objectLength + 2;
                    indexResponseLength += objectLength + 2;
                    indexResponseValue = indexResponseLength + 1;
                }
                result = new object[] { currentConnectionId, readDeviceIdCode, conformityLevel, moreFollows, nextObjectId, numberOfObjects, objects };
            }
             
            // Stays null when the function code is not 0x2B.
            return result;
        }

        #endregion

        #endregion
    }
}
