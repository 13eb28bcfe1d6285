using System;
using System.Text;
using System.Threading;
using ArchitectureLayer.Architecture;
using RENLAVO.ProtMgr.Architecture;
using RENLAVO.ProtMgr.Communication;
using RENLAVO.ProtMgr;
using System.Xml;
using Xml = Tools.Xml;
using System.Collections.Generic;

namespace RENLAVO.CANProt
{
  /// <summary>
  /// Instances of this class provides you the possibility to read data inside a
  /// device with CANopen Protocol.
  /// </summary>
  public class CANopenProtocol : PhysicalProtocol
  {
    #region Attributes
    /// <summary>
    /// Defines the default timeout in milliseconds.
    /// </summary>
    int defaultTimeOut;

    /// <summary>
    /// Defines the default Communication Reference.
    /// </summary>
    string defaultCommunicationReference;

    /// <summary>
    /// Defines the CANopen prtocol identifier.
    /// </summary>
    const string CANOPEN_ID = "5acf9421-8950-4d76-845d-0dba019a4944";

    /// <summary>
    /// Defines the ModBus Serial protocol identifier.
    /// </summary>
    const string MODBUS_SL_ID = "59629a40-285f-11db-a98b-0800200c9a66";

    /// <summary>
    /// Contains the node ID of each opened communication reference.
    /// </summary>
    Dictionary<string, byte> communicationReferenceNodeID;

    /// <summary>
    /// Default nodeID.
    /// </summary>
    byte defaultNodeID;

    /// <summary>
    /// Serializes tunneled serial-bus transfers so only one runs at a time on this protocol.
    /// </summary>
    object newActionLocker = new object ();
    /// <summary>
    /// Count of header bytes put in front of a tunneled frame by the last encapsulation;
    /// decapsulation strips this many. It is shared state, so encapsulating and decapsulating must
    /// happen in pairs with no other encapsulation in between.
    /// </summary>
    byte numberOfElementAdded = 1;
    #endregion

    #region Constructor
    /// <summary>
    /// Default constructor of CANopenProtocol object.
    /// </summary>
    /// <param name="kernel">Automation Kernel object to use.</param>
    /// <param name="protocolManager">Protocol Manager object to use.</param>
    public CANopenProtocol (IKernel kernel, ProtocolsManagerBrick protocolManager)
      : base (CANOPEN_ID, kernel, protocolManager)
    {
      this.defaultCommunicationReference = null;
      // Default timeout of 30000 ms, 30 seconds, until settings or user info replace it.
      this.defaultTimeOut = 30000;

      // Set default node identifier at 1
      this.defaultNodeID = 1;
      // Maps each open communication reference to its node number. Connect decoding adds to it,
      // and disconnect and abort remove from it.
      this.communicationReferenceNodeID = new Dictionary<string, byte> ();

      //---------------------------------------------
      // Register an own encapsulation
      //---------------------------------------------
      base.RegisterProtocolEncapsulation (MODBUS_SL_ID,
        new SendAndReceiveDelegate (this.SendAndReceiveModBus),
        new DecapsulateFrameDelegate (this.DecapsulateFrameModBus),
        new EncapsulateFrameDelegate (this.EncapsulateFrameModBus));

      // Create the request objects.
      Request connectRequest = new Requests.ConnectRequest (kernel, this);
      // This constructor takes its arguments in the order (protocol, kernel), unlike the other
      // requests.
      Request disconnectRequest = new Requests.DisconnectRequest (this, kernel);
      Request abortRequest = new Requests.AbortRequest (kernel, this);
      Request downloadSDORequest = new Requests.SDODownloadRequest (kernel, this);
      Request uploadSDORequest = new Requests.SDOUploadRequest (kernel, this);

      //---------------------------------------------
      // Register requests to the protocol.
      //---------------------------------------------
      base.RegisterConnectRequest (connectRequest);
      base.RegisterDisconnectRequest (disconnectRequest);
      base.RegisterAbortRequest (abortRequest);
      this.RegisterRequest (downloadSDORequest);
      this.RegisterRequest (uploadSDORequest);

      // Runs last, so values from the settings file override the defaults set above.
      this.ReadDefaultConnectionInfo ();
    }
    #endregion

    #region Public methods
    /// <summary>
    /// Adds the communication reference.
    /// </summary>
    /// <param name="communicationReference">The communication reference.</param>
    /// <param name="nodeID">The node ID.</param>
    public void AddCommunicationReference (string communicationReference, byte nodeID)
    {
      // Dictionary.Add throws if the reference is already present, so the same reference cannot be
      // registered twice.
      communicationReferenceNodeID.Add (communicationReference, nodeID);
    }

    /// <summary>
    /// Removes the communication reference.
    /// </summary>
    /// <param name="communicationReference">The communication reference.</param>
    public void RemoveCommunicationReference (string communicationReference)
    {
      // Removing a reference that is not present does nothing.
      communicationReferenceNodeID.Remove (communicationReference);
    }

    /// <summary>
    /// Gets the node ID.
    /// </summary>
    /// <param name="communicationReference">The communication reference.</param>
    /// <returns>Returns the node ID</returns>
    public byte GetNodeID (string communicationReference)
    {
      // Throws KeyNotFoundException for a reference that was never opened or was already closed.
      return this.communicationReferenceNodeID [communicationReference];
    }
    #endregion

    #region Protected methods

    #region Connection / Disconnection / Abort
    /// <summary>
    /// Connects to the device with default properties.
    /// </summary>
    /// <returns>
    /// Returns <i>true</i> if the communication has been established, <i>false</i> otherwise.
    /// </returns>
    protected override bool ConnectDefault ()
    {
      //---------------------
      // Define a bool
      //---------------------
      bool isSuccessful = false;

      // The argument order is node number, SDO transmit id, SDO receive id, EMCY id, then timeout,
      // matching ConnectRequest; the null ids are left out of the request.
      object [] resultObject = this.Connect
        (this.defaultNodeID,
        null,
        null,
        null,
        this.defaultTimeOut);

      // A null result or a non-string first element counts as a failed connection and leaves the
      // stored reference unchanged.
      if (resultObject != null && resultObject[0] is String)
      {
        this.defaultCommunicationReference = (string) resultObject[0];

        if (!String.IsNullOrEmpty (this.defaultCommunicationReference))
        {
          isSuccessful = true;
        }
      }

      return isSuccessful;
    }
    
    
    /// <summary>
    /// Disconnects communication.
    /// </summary>
    /// <returns>
    /// Returns <i>true</i> if the communication has been well disconnected, <i>false</i> otherwise.
    /// </returns>
    protected override bool DisconnectDefault ()
    {
      bool isSuccessful = false;

      // Without an open default reference, no disconnect is sent and false is returned.
      if (this.defaultCommunicationReference != null && this.defaultCommunicationReference != String.Empty)
      {
        object [] resultObject = this.Disconnect
          (this.defaultCommunicationReference,
          this.defaultTimeOut);
        
        // the operation response
        if (resultObject != null && resultObject [0] is String)
        {
          // The reference is replaced by the one the response echoes back. Success below depends
          // on that echoed value being non-empty.
          this.defaultCommunicationReference = (string) resultObject [0];
        }
        
        // Create the good return
        if (!String.IsNullOrEmpty (this.defaultCommunicationReference))
        {
          isSuccessful = true;
        }
      }

      return isSuccessful;
    }


    /// <summary>
    /// Aborts the communication.
    /// </summary>
    protected override void AbortDefault ()
    {
      // The reference is cleared even if Abort fails, so a later ConnectDefault starts fresh.
      this.Abort (this.defaultCommunicationReference);
      this.defaultCommunicationReference = null;
    }

    /// <summary>
    /// This function returns a Connection params object, which doesn't contain 
    /// the communication reference. It allow us to test if there's a communication connection already 
    /// established between 2 contacts.
    /// </summary>
    /// <param name="arguments">The connection request arguments</param>
    /// <returns>A Connection params object, which doesn't contain the communication reference</returns>
    protected override ConnectionParams CreateConnectionParams (params object[] arguments)
    {
      // Only arguments[0], the node number, is used, so the base class matches existing
      // connections by node alone.
      return new CANConnectionParams (Utilities.ConvertIntoByte (arguments[0]));
    }

    /// <summary>
    /// Gets the connection id from disconnect arguments.
    /// </summary>
    /// <param name="arguments">The disconnect arguments.</param>
    /// A string representing the communication reference sent as the disconnect arguments.
    protected override string GetConnectionIdFromDisconnect (params object[] arguments)
    {
      return Utilities.ConvertIntoString (arguments[0]);
    }

    /// <summary>
    /// Gets the connection id from abort arguments.
    /// </summary>
    /// <param name="arguments">The abortarguments.</param>
    /// A string representing the communication reference sent as the disconnect arguments.
    protected override string GetConnectionIdFromAbort (params object[] arguments)
    {
      return Utilities.ConvertIntoString (arguments[0]);
    }
    #endregion

    /// <summary>
    /// Method to set the protocol user connection settings from xml.
    /// </summary>
    /// <param name="inputReader">The xml reader to use.</param>
    /// <returns>success of the operation</returns>
    public override bool SetUserConnectionInfo (XmlReader inputReader)
    {
      bool isSuccessful = false;
      
      // Skips ahead when the reader is not already on the element. If the element is never found,
      // the attribute reads below return null.
      if (inputReader.Name != "CANConnectionInfo")
      {
        inputReader.ReadToFollowing("CANConnectionInfo");       
      }

      string nodeIDAsString = inputReader.GetAttribute("nodeId");
      // A missing nodeId gives null, which Convert.ToByte turns into 0. Text outside 0..255 throws
      // OverflowException.
      byte nodeIDAsByte = Convert.ToByte(nodeIDAsString, 10);

      // Success means only that the node number changed. A new timeout alone returns false and
      // raises no event.
      if (this.defaultNodeID != nodeIDAsByte)
      {
        this.defaultNodeID = Convert.ToByte(nodeIDAsString, 10);
        isSuccessful =true;
      }

      string defaultTimeOutAsString = inputReader.GetAttribute("timeOut");
      if (defaultTimeOutAsString != null)
      {
        this.defaultTimeOut = Convert.ToInt32(defaultTimeOutAsString, 10);
      }
 
      // Listeners are told only when the default node number actually changed.
      if (isSuccessful)
        this.kernel.ServicesManager.NotifyEvent("OnParameterChanged", "<OnParameterChanged/>");

      return isSuccessful;
    }

    /// <summary>
    /// Reads the default connection info.
    /// </summary>
    void ReadDefaultConnectionInfo ()
    {
      // The settings file sits in the protocols folder under a fixed name and must contain a
      // CANConnectionInfo element.
      XmlReader nodePropertiesXmlReader = Xml.Reading.CreateXmlReaderFromFile (this.protocolsManager.LoadProtocolsFolder + "/" + "CANopenConnectionInfoFile.xml", true, true);
      SetDefaultConnectionInfo (nodePropertiesXmlReader);
      nodePropertiesXmlReader.Close ();
    }
    /// <summary>
    /// Sets the default node element information.
    /// </summary>
    /// <param name="inputReader">The input reader.</param>
    void SetDefaultConnectionInfo (XmlReader inputReader)
    {
      // This only reads when the reader is not already on the element. A reader already positioned
      // on it leaves both defaults unchanged.
      if (inputReader.Name != "CANConnectionInfo")
      {
        Xml.Reading.ReadToMandatoryElement (inputReader, "CANConnectionInfo");
        
        string nodeIDAsString = inputReader.GetAttribute("nodeId");
        if (!String.IsNullOrEmpty(nodeIDAsString))
          this.defaultNodeID = Byte.Parse(nodeIDAsString);

        string defaultTimeOutAsString = inputReader.GetAttribute("timeOut");
        if (!String.IsNullOrEmpty(defaultTimeOutAsString))
          this.defaultTimeOut = Convert.ToInt32(defaultTimeOutAsString, 10);
      }
    }

    /// <summary>
    /// method to get the protcol user connection settings as xml text.
    /// </summary>
    /// <returns>Xml string containing the node identifier</returns>
    public override string GetUserConnectionInfoAsXml ()
    {
      StringBuilder connectionInfoBuilder = new StringBuilder ();
      XmlWriter writer = Tools.Xml.Writing.CreateXmlWriter(true, true, connectionInfoBuilder);
      Tools.Xml.Writing.StartBuffer (writer, "CANConnectionInfo", null);
      // Only the node number is written; the timeout is not part of this XML.
      writer.WriteAttributeString ("nodeId", this.defaultNodeID.ToString ());
      Tools.Xml.Writing.CloseBuffer (writer);
      
      return
        connectionInfoBuilder.ToString();
    }

    /// <summary>
    /// Gets the protocol port parameters as an object. This method is needed
    /// to conserve compatibility with the old way to manage Protocol CK Parameters.
    /// </summary>
    /// <returns>An array containing the protocol port parameters.</returns>
    public override object [] GetUserConnectionInfoAsObjects ()
    {
      //-----------------------------------------
      // Return an array of object with the 
      // following information :
      //   - node ID
      //-----------------------------------------
      return new object []{ this.defaultNodeID };
    }
    /// <summary>
    /// Sends the and receive mod bus.
    /// </summary>
    /// <param name="encapsulatedFrame">The encapsulated frame.</param>
    /// A response byte tab.
    protected byte[] SendAndReceiveModBus (byte[] encapsulatedFrame)
    {
      // We only one transfer per port
      // This is made to avoid Request Sequencer to send 
      // a request to the protocol while it's working 
      // to transmit/receive data to a device

        object locker = this.newActionLocker;
        
        #region Lock place
        // Taken before any transfer and released in finally, so an exception cannot leave the lock
        // held.
        Monitor.Enter(locker);
        try
      {

        byte[] result = null;
        Requests.SDOUploadRequest upload = new Requests.SDOUploadRequest(this.kernel, this);
        Requests.SDODownloadRequest download = new Requests.SDODownloadRequest(this.kernel, this);
     
        // The frame is written to and read back from object 0x5FFD sub-index 1 as a segmented SDO
        // transfer.
        ushort objectIndex = 0x5FFD;
        byte objectSubIndex = 0x01;
        string transfertType = "segment";
        string nodeId = null;
        // For example, the bytes {0x01, 0xA3} become "01A3".
        string data = Utilities.ConvertBytesTabToStringHex(encapsulatedFrame);
        
        // The order must match SDODownloadRequest, with the node at position 4, data at 5 and
        // timeout at 6. A null node id leaves that attribute out.
        object [] operationArgs = new object [] {
            this.defaultCommunicationReference,
            objectIndex,
            objectSubIndex,
            transfertType,
            nodeId,
            data, 
            this.defaultTimeOut};

        string sdoRequest = download.EncodeInPS3Format(operationArgs);
        string responseStr = null;
        // A failed send leaves responseStr null. The method then returns null instead of throwing.
        try
        {
          responseStr = base.SendComRequestToTK(sdoRequest);
        }
        catch (Exception)
        {
        }

        if (!ResponseIsError(responseStr))
        {
          object[] resultDecoded = download.DecodePS3Format(responseStr);
          // The read-back is only tried when the write response carries a non-empty communication
          // reference.
          if (resultDecoded != null && resultDecoded[0] != null && ((string)resultDecoded[0]) != "")
          {
            // We get data from CANOpen device, so we can ask for data from the correct device.
            // We poll response to get it from device, once it composes the response
            //data in the Data buffer. We try 10 times
            object [] uploadOperationArgs = new object[]{
              this.defaultCommunicationReference,
              objectIndex,
              objectSubIndex,
              transfertType,
              this.defaultTimeOut};
            
            sdoRequest = upload.EncodeInPS3Format(uploadOperationArgs);

            // Polls at most 10 times with a pause of about 1 ms, so a device slower than that
            // gives a null result.
            int numberOfAttempt = 0;
            try
            {
              do
              {
                responseStr = base.SendComRequestToTK(sdoRequest);
                if (responseStr != null && responseStr.Length != 0)
                {
                  // Parsed the response
                  if (ResponseIsError(responseStr))
                  {
                    break;
                  }
                  else
                  {
                    resultDecoded = upload.DecodePS3Format(responseStr);
                    string uploadedData = resultDecoded[2] as string;
                    // Data of 2 characters or fewer, one byte or none, counts as not ready yet and
                    // is polled again.
                    if (uploadedData != null && uploadedData.Length > 2)
                    {
                      result = Utilities.ConvertStringHexToBytesTab((string)resultDecoded[2]);
                      
                      break;
                    }
                  }
                }
                System.Threading.Thread.Sleep(1);
                numberOfAttempt++;
              } while (numberOfAttempt < 10);

            }
            catch (Exception)
            {
            }
          }
        }

        return result;

      }
      finally
      {
        // Released for every exit path, including the early null results.
        Monitor.Exit(locker);
      }
      #endregion
    }

    /// <summary>
    /// Decapsulates the frame ModBus.
    /// </summary>
    /// <param name="request">The ProtocolRequest.</param>
    /// <param name="frameToDecapsulate">The frame to decapsulate.</param>
    /// The decapsulated frame byte tab.
    protected byte[] DecapsulateFrameModBus(byte[] frameToDecapsulate, Request request)
    {
      // Retrieve mod bus part
      byte[] decapsulatedFrame = new byte[frameToDecapsulate.Length - numberOfElementAdded];

      // Drops the header bytes. For example, a 5-byte frame after a 2-byte header gives 3 bytes. A
      // frame shorter than the header makes the array size negative and throws.
      for (int i = 0; i < decapsulatedFrame.Length; i++)
      {
        decapsulatedFrame[i] = frameToDecapsulate[i + numberOfElementAdded];
      }

      return decapsulatedFrame;
    }
    
    
    /// <summary>
    /// Encapsulates the frame ModBus.
    /// </summary>
    /// <param name="request">The ProtocolRequest.</param>
    /// <param name="frameToEncapsulate">The frame to encapsulate.</param>
    /// The encapsulated frame byte tab.
    protected byte[] EncapsulateFrameModBus(object [] connectionInfo, byte[] frameToEncapsulate, Request request)
    {
      byte[] encaspsulatedFrame = null;

      // Without connection info, the header is the single byte 0. With it, the header is 0
      // followed by the node address.
      if (connectionInfo == null)
      {
        // Case for Repeater, No node address
        this.numberOfElementAdded = 1;
        encaspsulatedFrame = new byte[numberOfElementAdded + frameToEncapsulate.Length];
        encaspsulatedFrame[0] = 0;
        frameToEncapsulate.CopyTo(encaspsulatedFrame, this.numberOfElementAdded);
      }
      else
      {
        this.numberOfElementAdded = 2;
        encaspsulatedFrame = new byte[numberOfElementAdded + frameToEncapsulate.Length];
        // Case for Slave, Take into account the node address
        encaspsulatedFrame[0] = 0;
        // connectionInfo[0] must be a boxed byte, otherwise the unboxing cast throws
        // InvalidCastException.
        byte nodeAddress = (byte)connectionInfo[0]; 
        encaspsulatedFrame[1] = nodeAddress;        
        frameToEncapsulate.CopyTo(encaspsulatedFrame, this.numberOfElementAdded);
      }
      return encaspsulatedFrame;
      }
    #endregion

    /// <summary>
    /// Return if the protocol can accept a request.
    /// </summary>
    /// <returns>true if the protocol can accept a request, false otherwise</returns>
    protected override bool CanAcceptRequest()
    {
      // A request can only be accepted once a communication reference is opened
      return this.communicationReferenceNodeID.Count > 0;
    }

    #region Methods inherited from CalculatedParameters
    /// <summary>
    /// Get data to save for this parameter
    /// </summary>
    /// <returns>Data to save</returns>
    public override string GetDataToSave()
    {
      // Saves only the node number as decimal text; LoadSavedData expects this same format.
      return this.defaultNodeID.ToString();
    }

    /// <summary>
    /// Load saved data
    /// </summary>
    /// <param name="dataToLoad">Data to load</param>
    public override void LoadSavedData(string dataToLoad)
    {
      // Throws for empty, non-numeric or out-of-range text.
      this.defaultNodeID = Byte.Parse(dataToLoad);
    }
    #endregion
  }
}
