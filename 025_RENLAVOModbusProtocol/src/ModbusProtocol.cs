using System;
using System.Collections.Generic;
using System.Xml;
using Tools.Xml;
using ArchitectureLayer.Architecture;
using RENLAVO.ProtMgr.Communication;
using RENLAVO.ProtMgr.Architecture;
using RENLAVO.ProtMgr.CommunicationData;

using RENLAVO.ModbusProtocol.Requests;
using RENLAVO.ModbusProtocol.Requests.UMAS;

namespace RENLAVO.ModbusProtocol
{
    //this class allow to store a kind of key for the Dictionary
    internal class MBConnectionParams : ConnectionParams
    {
        //the modbus address
        private byte mbAddress;

        //Create a instance
        public MBConnectionParams(byte adddress)
        {
            mbAddress = adddress;
        }

        //don't forget to redefined GetHashCode and Equals while using dictionary
        #region Redefinitions
        public override bool Equals(object obj)
        {
            // Equality depends only on the address, so two parameter objects for the same slave
            // map to one dictionary entry. The cast throws InvalidCastException for an object of
            // another type, and a null obj throws NullReferenceException.
            return ((MBConnectionParams)obj).mbAddress == mbAddress;
        }

        /// <summary>
        /// Must agree with Equals: equal addresses give equal hash codes, so at most 256 distinct
        /// keys exist.
        /// </summary>
        public override int GetHashCode()
        {
            return mbAddress.GetHashCode();
        }
        #endregion
    }

    public class ModbusProtocol : PhysicalProtocol
    {
        /// <summary>
        /// Header layout written by EncapsulateFrameSystemProto: byte 0 request code, byte 1
        /// sub-function, byte 2 sequence, byte 3 acknowledge, byte 4 payload size, payload from
        /// byte 5. The two-byte CRC size is not used in this file.
        /// </summary>
        private const byte MODBUS_REQUEST_CODE = 0x42;
        private const int MODBUS_REQUEST_CRC_SIZE = 2;
        /// <summary>
        /// The header size equals the payload data index, so payload byte i sits at frame index 5 +
        /// i.
        /// </summary>
        private const int MODBUS_REQUEST_HEADER_SIZE = 5;
        private const int MODBUS_REQUEST_INDEX_CKECK_ACK = 3;
        private const int MODBUS_REQUEST_INDEX_CKECK_SEQ = 2;
        private const int MODBUS_REQUEST_INDEX_REQ_COD = 0;
        private const int MODBUS_REQUEST_INDEX_SUB_FUNC = 1;
        private const int MODBUS_REQUEST_INDEX_SYS_FRAME_DATA = 5;
        private const int MODBUS_REQUEST_INDEX_SYS_FRAME_SIZE = 4;
        private const byte MODBUS_REQUEST_SUB_FUNC = 1;
        private const string MODBUS_SL_ID = "59629a40-285f-11db-a98b-0800200c9a66";
        private const string PS3DB_MONO_POINT_ADD = @"Protocols\Configuration\" + MODBUS_SL_ID + @"\"
                                                    + "monoPointAddress";
        ////////////////////////////////////////////////////////////////////////////////////////////////////////////////
        // MEMBERS
        ////////////////////////////////////////////////////////////////////////////////////////////////////////////////
        //For parameter connection in AB systeme, PMB must used an encapsulated protocol before using whole
        //PS3 protocol. We used our IOC protocol.The name of the protocol is "IOC".
        private const string SYSTEM_PROTO_ID = "IOC";

        //A dictionary that records connection IDs (the key), and used addresses (the value)
        private readonly Dictionary<string, byte> connectionIdAdd;

        //Manage exchange sens. Specific modbus protocol.
        private byte ackNumberToSend;
        
        //Manage exchange sens. Specific modbus protocol.
        private byte currentSeqToSend;

        //Default connection_id.
        private string defaultConnectionId;

        //Default slave address, it ia an INDUCTIVE expansion of original modbus protocol to handle several connections.
        private byte defaultSlaveAddress;

        //Default timeout.
        private int defaultTimeOut;

        //Reset flag for the acknowledge number.
        private byte resetAck;

        //Reset flag for the sequence number.
        private byte resetSeqNumber;

        //Object locked while exchanging with the system protocol.
        private object newActionLocker = new object();

        ////////////////////////////////////////////////////////////////////////////////////////////////////////////////
        // IMPLEMENTATION
        ////////////////////////////////////////////////////////////////////////////////////////////////////////////////
        public ModbusProtocol(IKernel kernel, ProtocolsManagerBrick protocolManager)
            : base(MODBUS_SL_ID, kernel, protocolManager)
        {
            // No default connection exists until ConnectDefault stores the id returned by the
            // connect request.
            defaultConnectionId = null;
            //Modbus default timeout.
            defaultTimeOut = 10000;
            ackNumberToSend = 0;
            currentSeqToSend = 0;
            // Bit 7 is ORed into the first sequence and acknowledge bytes sent, then cleared after
            // that frame, so only the first encapsulated frame carries the reset flag. Example:
            // seq 0 with the flag is sent as 0x80, and the next frame sends 0x01.
            resetAck = 0x80;
            resetSeqNumber = 0x80;

            #region Encapsulation managing
            //Settings for external encapsulation for system protocol
            RegisterProtocolEncapsulation(SYSTEM_PROTO_ID, SendAndReceiveSystemProto,
                                          DecapsulateFrameSystemProto, EncapsulateFrameSystemProto);
            #endregion

            //instantiate our requests
            Request connectRequest = new ConnectRequest(kernel, this);
            Request disconnectRequest = new DisconnectRequest(this, kernel);
            Request abortRequest = new AbortRequest(kernel, this);
            Request readParameter = new ReadParameter(kernel, this);
            Request writeParameter = new WriteParameter(kernel, this);
            Request writeMultipleParameter = new WriteMultipleParameters(kernel, this);
            Request lockRequest = new LockDevice(kernel, this);
            Request readFamily = new ReadFamily(kernel, this);
            Request readFunction = new ReadFunction(kernel, this);
            Request identificationZallanex = new ZallanexIdentification(kernel, this);
            Request identificationSTIE = new StieIdentification(kernel, this);
            Request writeFamily = new WriteFamily(kernel, this);
            Request writeFunction = new WriteFunction(kernel, this);
            Request umasUpload = new UmasUpload(kernel, this);
            Request umasDownload = new UmasDownload(kernel, this);
            Request diagnostic = new Diagnostics(kernel, this);

            // Connect, disconnect and abort are registered through their own calls below, not
            // through RegisterRequest.
            RegisterRequest(readParameter);
            RegisterRequest(writeParameter);
            RegisterRequest(writeMultipleParameter);
            RegisterRequest(lockRequest);
            RegisterRequest(readFamily);   
            RegisterRequest(identificationZallanex);
            RegisterRequest(identificationSTIE);  
            RegisterRequest(readFunction);        
            RegisterRequest(writeFamily);
            RegisterRequest(writeFunction);
            RegisterRequest(umasUpload);
            RegisterRequest(umasDownload);            
            RegisterRequest(diagnostic);

            //to specify specials request like Connect, Disconnect or Abort, you must do like it.
            RegisterConnectRequest(connectRequest);
            RegisterDisconnectRequest(disconnectRequest);
            RegisterAbortRequest(abortRequest);

            //read default address.
            ReadDefaultModbusAddress();

            //Dictionary initialization.( the key is the connectionID, the value is the modbus address)
            connectionIdAdd = new Dictionary<string, byte>();
        }

        /// <summary>
        /// Add a new connectionID for an address.
        /// Used by connection request.
        /// </summary>
        /// <param name="connectionId"></param>
        /// <param name="mbAddress"></param>
        public void AddConnectionId(string connectionId, byte mbAddress)
        {
            // Dictionary.Add throws if this connection id is already present.
            connectionIdAdd.Add(connectionId, mbAddress);
        }

        /// <summary>
        /// Remove a connectionID 
        /// </summary>
        /// <param name="connectionId"></param>
        public void RemoveConnectionId(string connectionId)
        {
            // Removing an unknown id is ignored, so abort and disconnect can call this more than
            // once.
            if (connectionIdAdd.ContainsKey(connectionId))
            {
                connectionIdAdd.Remove(connectionId);
            }
        }

        /// <summary>
        /// To get a modbus address with the connectionId as key.
        /// Used for private request.
        /// </summary>
        /// <param name="connectionId"></param>
        public byte GetMbAddress(string connectionId)
        {
            // Throws KeyNotFoundException if the id was never added or has already been removed.
            return connectionIdAdd[connectionId];
        }

        /// <summary>
        /// Encode the connectionID and private request response to xml.
        /// </summary>
        /// <param name="connectionId">the connection id is used to discribe the connection to the coupler.</param>
        /// <param name="privateRequest">modbus data request.</param>
        /// <param name="timeOut">the value to set the socket time out.</param>
        /// <returns>XML nodes.</returns>
        public static string EncodePrivateRequest(string connectionId, byte[] privateRequest, int timeOut)
        {
            XmlElement xRootElement = Utilities.CreateRootXmlElement(XmlConstant._ROOT_XML_MB_PRIVATE_REQUEST);
            string privateRequestInHexString = Utilities.ConvertBytesTabToStringHex(privateRequest);
            xRootElement.SetAttribute(XmlConstant._ATTRIBUTE_XML_CONNECTION_ID, connectionId);
            xRootElement.SetAttribute(XmlConstant._ATTRIBUTE_XML_PRIVATE_REQUEST, privateRequestInHexString);
            xRootElement.SetAttribute(XmlConstant._ATTRIBUTE_XML_TIMEOUT, timeOut.ToString());

            // The attributes hold the id, the request bytes as upper-case hex (two characters per
            // byte), and the timeout in decimal.
            return xRootElement.OwnerDocument.InnerXml;
        }


        /// <summary>
        /// Decode the modbus private response from xml.
        /// </summary>
        /// <param name="response"></param>
        /// <returns>the private response in byte array type.</returns>
        public static byte[] DecodePrivateRequest(string response)
        {
            byte[] privateResponse;

            // Null or empty input gives an empty array, not null.
            if (String.IsNullOrEmpty(response))
            {
                privateResponse = new byte[0];
            }
            else
            {
                XmlReader xReader = Reading.CreateXmlReader(response, true, true, true);
                xReader.ReadToFollowing(XmlConstant._ROOT_XML_MB_PRIVATE_RESPONSE);
                // If the attribute is missing, GetBytes receives null and returns an empty array.
                privateResponse = Utilities.GetBytes(xReader.GetAttribute(
                                                     XmlConstant._ATTRIBUTE_XML_PRIVATE_RESPONSE));
            }

            return privateResponse;
        }

        /// <summary>
        /// Increment of 7 bits. Works only with buytes used on 7 bits !!!!
        /// </summary>
        /// <param name="toIncrement"></param>
        private byte Increment7Bits(byte toIncrement)
        {
            // Keeps the counter in 0..0x7F so bit 7 stays free for the reset flag. Example: 0x7E
            // becomes 0x7F, and 0x7F wraps to 0.
            if (toIncrement < 0x7F)
            {
                toIncrement++;
            }
            else
            {
                toIncrement = 0;
            }

            return toIncrement;
        }

        #region Connect/Disconnect/Abort redefinitions
        /// <summary>
        /// Method that must be implemented for default connection
        /// </summary>
        /// <returns>True if the connection was made, False else</returns>
        protected override bool ConnectDefault()
        {
            bool ConnectOK = false;
            //Default connect, with default modbus address and other parameters as in kernel."Protocols\Parameters"
            object[] response = Connect(new object[] { defaultSlaveAddress, defaultTimeOut });

            // Success needs a non-empty connection id in the first response element; otherwise
            // defaultConnectionId keeps whatever value was cast from the response.
            if ((null != response) && (0 < response.Length))
            {
                defaultConnectionId = (string)response[0];
                //If the connect request works, then we return true.
                if (!String.IsNullOrEmpty(defaultConnectionId))
                {
                    ConnectOK = true;
                }
            }

            return ConnectOK;
        }

        /// <summary>
        /// Method that must be implemented for default disconnection
        /// </summary>
        /// <returns>True if the disconnection works, False else</returns>
        protected override bool DisconnectDefault()
        {
            bool DisconnectOK = false;

            //The response will contains just the connec_id.
            object[] response = Disconnect(new object[] { defaultConnectionId, defaultTimeOut });

            // A null or empty response also counts as a successful disconnect, but in that case
            // defaultConnectionId is not cleared.
            if ((null != response) && (0 < response.Length))
            {
                //If the disconnect request works, then we return true.
                if (!String.IsNullOrEmpty((string)response[0]))
                {
                    DisconnectOK = true;
                    defaultConnectionId = null;
                }
            }
            else
            {
                DisconnectOK = true;
            }

            return DisconnectOK;
        }

        //Specific method to the protocol, that is called 
        //by one of its encapsulated protocol.
        public void OnDisconnectedWhenEncapsulated()
        {
            //Notification scheme for the other side.
            if (connectionIdAdd.Count == 0)
            {
                // The parent is told the connection closed only when no connection ids remain.
                subProtocol.NotifyParentConnectionClosed();
            }
        }

        /// <summary>
        /// Method that must be implemented to abort connections
        /// </summary>
        protected override void AbortDefault()
        {
            //We abort the default connection
            Abort(new object[] { defaultConnectionId });

            // Cleared whatever the abort result, so the next ConnectDefault starts from a new id.
            defaultConnectionId = null;
        }

        #endregion

        /// <summary>
        /// Method that must be implemented to create a factory of ConnectionParams.
        /// </summary>
        /// <param name="arguments"> argument from the connect request.</param>
        /// <returns>a connectionParams object which herefrom in this protocol.</returns>
        protected override ConnectionParams CreateConnectionParams(params object[] arguments)
        {
            //Simply create a connection params with a modbus address, as explain
            //in the connect request, and avoid to see connect request to 
            //get the address.
            return new MBConnectionParams(Utilities.ConvertIntoByte(arguments[0]));
        }

        /// <summary>
        /// Method that must be implemented to return a Connection Id on the specific Disconnect Request 
        /// response data object array.
        /// </summary>
        /// <param name="arguments"></param>
        /// <returns>The Connection ID</returns>
        protected override string GetConnectionIdFromDisconnect(params object[] arguments)
        {
            //The disconnect request just answer the connection_id.
            return Utilities.ConvertIntoString(arguments[0]);
        }

        /// <summary>
        /// Method that must be implemented to return a Connection Id on the specific Abort Request 
        /// response data object array.
        /// </summary>
        /// <param name="arguments"></param>
        /// <returns>The Connection ID</returns>
        protected override string GetConnectionIdFromAbort(params object[] arguments)
        {
            return Utilities.ConvertIntoString(arguments[0]);
        }

        /// <summary>
        /// Read monoPoint address.
        /// </summary>
        private void ReadDefaultModbusAddress()
        {
            //read mono point address and transform it into a byte.
            byte adrByte = Convert.ToByte(kernel.ReadPS3DBValue(PS3DB_MONO_POINT_ADD));
            //store it.
            defaultSlaveAddress = adrByte;
        }
        /// <summary>
        /// Set connection information
        /// </summary>
        /// <param name="inputReader"></param>
        /// <returns>true is modbus address change</returns>
        public override bool SetUserConnectionInfo(XmlReader inputReader)
        {
            bool modbusAddressChange = false;
            // Positions the reader on the MBAddress element when it is not already there.
            if (inputReader.Name != "MBAddress")
            {
                //If the MBAddress is not positioned
                inputReader.ReadToFollowing("MBAddress");
            }

            //read the modbus address
            byte value = Convert.ToByte(inputReader.GetAttribute("address"), 10);

            //if the modbus address is to 248 we read it from PS3 DataBase
            if (value == (byte)248)
            {
                //detemine if the default address must be updated
                byte address = Convert.ToByte(kernel.ReadPS3DBValue(PS3DB_MONO_POINT_ADD));
                if (defaultSlaveAddress != address)
                {
                    modbusAddressChange = true;
                }

                //We read it from the stored monoPointAddress (check PS3 db)
                defaultSlaveAddress = address;
            }
            else
            {
                //detemine if the default address must be updated
                if (defaultSlaveAddress != value)
                {
                    modbusAddressChange = true;
                }

                //value is correct. Just store it.
                defaultSlaveAddress = value;
            }

            //read the timeOut value
            string attributeValue = inputReader.GetAttribute("timeOut");

            //fin: a value available, update the local timeOut variable
            //else do nothing.
            if (attributeValue != null)
            {
                // A timeout change alone also returns true and raises OnParameterChanged.
                int timeOut = Convert.ToInt32(attributeValue, 10);
                if (defaultTimeOut != timeOut)
                {
                    modbusAddressChange = true;
                }
                defaultTimeOut = timeOut;
            }

            if (modbusAddressChange)
            {
                // Raised at most once per call, even when both the address and the timeout
                // changed.
                kernel.ServicesManager.NotifyEvent("OnParameterChanged", "<OnParameterChanged/>");                
            }

            return modbusAddressChange;
        }

        /// <summary>
        /// Get modbus address.
        /// </summary>
        /// <returns></returns>
        public override string GetUserConnectionInfoAsXml()
        {
            System.Text.StringBuilder sb = new System.Text.StringBuilder();
            //create written xml
            XmlWriter inputWriter = Tools.Xml.Writing.CreateXmlWriter(true, true, sb);
            //start the writing of the xml configuration buffer
            Tools.Xml.Writing.StartBuffer(inputWriter, "MBAddress", null);
            //set the modbus address attribute.
            inputWriter.WriteAttributeString("address", defaultSlaveAddress.ToString());
            //close the document.
            Tools.Xml.Writing.CloseBuffer(inputWriter);

            return sb.ToString();
        }


        /// <summary>
        /// Get modbus address.
        /// </summary>
        /// <returns></returns>
        public override object[] GetUserConnectionInfoAsObjects()
        {
            //get the parameters that must be save as user connection info
            //default modbus address.
            return new object[] { defaultSlaveAddress, 
                                  defaultTimeOut};
        }

        /// <summary>
        /// Indicates whether this instance currently accepts new requests.
        /// </summary>
        /// <returns>True if we can accept new requests, false else</returns>
        protected override bool CanAcceptRequest()
        {
            // Requests are refused until at least one connection id has been registered.
            return (connectionIdAdd.Count > 0);
        }

        #region Methods for sys PROT COD encapsulation

        /// <summary>
        /// Send and receive method for SYS_PROT_CODE encapsulation
        /// </summary>
        /// <param name="encapsulatedFrame">Frame to send</param>
        /// <returns>The received data</returns>
        private byte[] SendAndReceiveSystemProto(byte[] encapsulatedFrame)
        {
            //Get the object to lock
            object tmpObject = newActionLocker;
            //And lock it !!!!
            System.Threading.Monitor.Enter(tmpObject);
            // Serializes exchanges: all encapsulated frames share the default connection and the
            // seq/ack counters, and exit in the finally block releases the lock even when an
            // exception is thrown.
            try
            {
                //Prepare a private request for our parent default connection
                string psCommString = EncodePrivateRequest(defaultConnectionId, encapsulatedFrame, 30000);

                //Send XML buffer to TP_kernel COM
                string ps3Response = SendComRequestToTK(psCommString);

                byte[] result = null;
                //Identifying the response.
                if (!ResponseIsError(ps3Response) && !IsModbusException(ps3Response))
                {
                    //parse it to have the private response.
                    result = DecodePrivateRequest(ps3Response);
                }

                return result;
            }
            finally
            {
                System.Threading.Monitor.Exit(tmpObject);
            }
        }

        /// <summary>
        /// Decapsulate method for SYS_PROT_CODE encapsulation
        /// </summary>
        /// <param name="frameToDecapsulate">Frame to decapsulate</param>
        /// <param name="request">the request sended</param>
        /// <returns></returns>
        private byte[] DecapsulateFrameSystemProto(byte[] frameToDecapsulate, Request request)
        {
            byte[] localMessageData = null;

            //If request already know the difference between original protocol and encapsulated protocol.
            if (request is ISpecialHeaderManagement)
            {
                localMessageData = ((ISpecialHeaderManagement)request).DecapsulateInParentHeaderFrame(frameToDecapsulate);
            }
            else
            {
                //If no frame was received
                if (null == frameToDecapsulate || 0 == frameToDecapsulate.Length)
                {
                    return null;
                }

                bool seqIsCorrect = true;

                //Check if the frame is complete
                if (frameToDecapsulate.Length < MODBUS_REQUEST_HEADER_SIZE)
                {
                    return null;
                }

                //Get the acknowledge,seq number and size.
                byte seqNumberByte = frameToDecapsulate[MODBUS_REQUEST_INDEX_CKECK_SEQ];

                //Get the answer number from the received frame.
                ackNumberToSend = (byte)(seqNumberByte & 0x7F);

                //Get the request number from the received frame (must be the same as the currentSeqNumber)
                byte frameAckByte = frameToDecapsulate[MODBUS_REQUEST_INDEX_CKECK_ACK];

                //Now increments local seq and acknowledge numbers.
                //Check because not stateless protocol.
                if (currentSeqToSend != frameAckByte)
                {
                    seqIsCorrect = false;
                }

                //if good sequence number
                if (seqIsCorrect)
                {
                    //Increment of 7 bits
                    currentSeqToSend = Increment7Bits(currentSeqToSend);
                    if (frameToDecapsulate.Length > MODBUS_REQUEST_HEADER_SIZE)
                    {
                        //Get the modbus protocol data size.
                        byte dataSize = frameToDecapsulate[MODBUS_REQUEST_INDEX_SYS_FRAME_SIZE];

                        // A declared size larger than the bytes received, or a size of 0, gives
                        // null rather than a truncated payload. Example: length 8 with size 3
                        // copies bytes 5..7.
                        if (dataSize != 0 && (frameToDecapsulate.Length >= MODBUS_REQUEST_HEADER_SIZE + dataSize))
                        {
                            localMessageData = new byte[dataSize];
                            for (int i = 0, j = MODBUS_REQUEST_INDEX_SYS_FRAME_DATA; i < dataSize; ++i, ++j)
                            {
                                localMessageData[i] = frameToDecapsulate[j];
                            }
                        }
                    }
                    else
                    {
                        //Case where we receive an empty frame only
                        localMessageData = new byte[0];
                    }
                }
            }

            return localMessageData;
        }

        /// <summary>
        /// Encapsulate method for SYS_PROT_CODE encapsulation
        /// </summary>
        /// <param name="connectionInfo">The connection's information container</param>
        /// <param name="frameToEncapsulate">Frame to encapsulate</param>
        /// <param name="request">the request sended</param>
        /// <returns></returns>
        private byte[] EncapsulateFrameSystemProto(object[] connectionInfo, byte[] frameToEncapsulate, Request request)
        {
            //The returned encapsulated frame
            byte[] encapsulatedFrame = null;

            if (frameToEncapsulate != null)
            {
                //If the original request  know that encapsulated the packet (for special features treatment is modbus), 
                //then encapsuled datas will be in reponsibility for requests.
                if (request != null)
                {
                    if (request is ISpecialHeaderManagement)
                    {
                        // Returns the encapsulated frame.
                        encapsulatedFrame = ((ISpecialHeaderManagement)request).EncapsulateInParentHeaderFrame(frameToEncapsulate);
                    }
                    else
                    {
                        //general use.
                        byte frameSize = Convert.ToByte(frameToEncapsulate.Length);
                        encapsulatedFrame = new byte[MODBUS_REQUEST_HEADER_SIZE + frameSize];

                        encapsulatedFrame[MODBUS_REQUEST_INDEX_REQ_COD] = (byte)MODBUS_REQUEST_CODE;
                        encapsulatedFrame[MODBUS_REQUEST_INDEX_SUB_FUNC] = (byte)MODBUS_REQUEST_SUB_FUNC;
                        encapsulatedFrame[MODBUS_REQUEST_INDEX_CKECK_SEQ] = (byte)(currentSeqToSend | resetSeqNumber);
                        encapsulatedFrame[MODBUS_REQUEST_INDEX_CKECK_ACK] = (byte)(Convert.ToByte(ackNumberToSend) | resetAck);
                        // Flags are cleared after the first frame built, so the peer sees a reset
                        // only once per protocol instance.
                        resetSeqNumber = 0;
                        resetAck = 0;
                        encapsulatedFrame[MODBUS_REQUEST_INDEX_SYS_FRAME_SIZE] = frameSize;

                        //Copy the subFrame data in the encapsuled frame.
                        frameToEncapsulate.CopyTo(encapsulatedFrame, MODBUS_REQUEST_HEADER_SIZE);
                    }
                }
                else
                {
                    //general use.
                    byte frameSize = Convert.ToByte(frameToEncapsulate.Length);
                    encapsulatedFrame = new byte[MODBUS_REQUEST_HEADER_SIZE + frameSize];

                    encapsulatedFrame[MODBUS_REQUEST_INDEX_REQ_COD] = (byte)MODBUS_REQUEST_CODE;
                    encapsulatedFrame[MODBUS_REQUEST_INDEX_SUB_FUNC] = (byte)MODBUS_REQUEST_SUB_FUNC;
                    encapsulatedFrame[MODBUS_REQUEST_INDEX_CKECK_SEQ] = (byte)(currentSeqToSend | resetSeqNumber);
                    encapsulatedFrame[MODBUS_REQUEST_INDEX_CKECK_ACK] = (byte)(Convert.ToByte(ackNumberToSend) | resetAck);
                    resetSeqNumber = 0;
                    resetAck = 0;
                    encapsulatedFrame[MODBUS_REQUEST_INDEX_SYS_FRAME_SIZE] = frameSize;

                    //Copy the subFrame data in the encapsuled frame.
                    frameToEncapsulate.CopyTo(encapsulatedFrame, MODBUS_REQUEST_HEADER_SIZE);
                }


            }

            return encapsulatedFrame;
        }

        #endregion

        /// <summary>
        /// Test if an error occurs.
        /// </summary>
        /// <param name="ps3Response"></param>
        /// <returns></returns>
        public bool IsModbusException(string ps3Response)
        {
            bool isError = false;
            int exceptionCode;

            XmlReader xReader = Reading.CreateXmlReader(ps3Response, true, true, true);

            // Skips the XML declaration and other leading nodes so the root element name can be
            // checked.
            do
            {
                xReader.Read();
            }
            while (xReader.NodeType != XmlNodeType.Element);

            if (xReader.Name == "MBErrorResponse")
            {
                // int.Parse throws if the attribute is missing or is not a number.
                exceptionCode = int.Parse(xReader.GetAttribute("modbusExceptionCode"));
                isError = true;
                //Generate the modbus error code
                SetCurrentError(exceptionCode);
            }

            return isError;
        }

        /// <summary>
        /// Set the memory variable with the last error
        /// </summary>
        /// <param name="errorCode">Error code received in xml response data</param>
        public void SetCurrentError(int errorCode)
        {
            //Get the function code 
            errorCode &= 0x7F; //delete the fonction code not concerned 0x80.

            string charErrorCode = String.Empty;

            switch (errorCode)
            {
                case 0x01:
                    charErrorCode = "MODBUS ILLEGAL FUNCTION";
                    break;
                case 0x02:
                    charErrorCode = "MODBUS ILLEGAL DATA ADDRESS";
                    break;
                case 0x03:
                    charErrorCode = "MODBUS ILLEGAL DATA VALUE";
                    break;
                case 0x04:
                    charErrorCode = "MODBUS SLAVE DEVICE FAILURE";
                    break;
                case 0x05:
                    charErrorCode = "MODBUS ACKNOWLEDGE";
                    break;
                case 0x06:
                    charErrorCode = "MODBUS SLAVE DEVICE BUSY";
                    break;
                case 0x08:
                    charErrorCode = "MODBUS MEMORY PARITY ERROR";
                    break;
                case 0x0A:
                    charErrorCode = "MODBUS GATEWAY PATH UNAVAILABLE";
                    break;
                case 0x0B:
                    charErrorCode = "MODBUS GATEWAY TARGET FAILED TO RESPONDE";
                    break;
                // Codes not listed, including 7 and 9, are reported as unknown; the stored code is
                // still the masked number.
                default:
                    charErrorCode = "MODBUS UNKNOWN ERROR.";
                    break;

            }

            //Set the last error description
            ProtocolsManager.LastErrorDescription = charErrorCode;
            //Set the last error code 
            ProtocolsManager.LastErrorCode = errorCode.ToString();
        }

        public override string GetDataToSave()
        {
            return this.defaultSlaveAddress.ToString();
        }
        public override void LoadSavedData(string dataToLoad)
        {
            // Only the address is restored; the timeout keeps its current value. byte.Parse throws
            // on text outside 0..255.
            this.defaultSlaveAddress = byte.Parse(dataToLoad);
        }
    }
}
