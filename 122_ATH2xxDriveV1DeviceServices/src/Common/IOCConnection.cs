/*
 * Manages a connection through the protocols manager when IOC is the active protocol and collects
 * errors in an operation result pair: a success flag and newline-joined messages. Connect keeps
 * the local address the connection returns and, for a non point-to-point configuration, compares
 * the drive's Modbus address with the configured one and lets the user choose which one to keep.
 * Disconnect acts only while a local address is held. CheckError interprets a command response and
 * calls AppendError on failure; Reset clears the accumulated errors, since they persist between
 * operations.
 */
namespace ATH2xxDriveV1DeviceServices.Common
{
    using System;
    using System.Collections;
    using ATH2xxSystemServices.Common;
    using ATH2xxSystemServices.src.Common.AddressMismatchWarningDialogBox;
    using ParametersManager.Architecture;
    using ParametersManager.Valorizations.Attributes;
    using RENLAVO.ProtMgr.Architecture;
    using RENLAVO.ProtMgr.Communication;
    using RENLAVO.SysDev.Architecture;

    public class IOCConnection
    {
        #region Constants
        private const string IOC_ID = "IOC";
        /// <summary>
        /// A configured address equal to this value skips the address mismatch check.
        /// </summary>
        private const byte POINT_TO_POINT_ADDRESS = 248;
        private const string READ_ADDRESS_ACTION_ID = "ReadAddress";
        private const string ADDRESS_MISMATCH_DIALOG_ID = "AddressMismatchWarningDialog";
        /// <summary>
        /// Attribute giving the register number from which the drive's own Modbus address is read.
        /// </summary>
        private const string ADD_ADDRESS_PATH = "MDL#DeviceParameters|CFG#RAM|PRM#ADD|ATB#mbAddress";
        private const string COM_REFERENCE_PATH = "MDL#Topology|CFG#System_Temp|CFG#Drive_Temp|PRM#Drive_Identification|ATB#Drive_Reference";
        private const string DTM_REFERENCE_PATH = "MDL#Topology|CFG#System_Current|CFG#Drive_Current|PRM#Drive_Identification|ATB#Drive_Reference";
        #endregion

        #region Read-only Attributes
        /// <summary>
        /// Device whose parameter model, parent topology and functions manager are used by
        /// CheckAddress.
        /// </summary>
        protected readonly IDeviceBrick deviceToUpload;
        protected readonly IProtocolsManagerPort protocolsManager;
        #endregion



        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="IOCConnection"/> class.
        /// </summary>
        /// <param name="deviceToUpload">The device to upload.</param>
        /// <param name="protocolsManager">The protocols manager.</param>
        public IOCConnection(IDeviceBrick deviceToUpload, IProtocolsManagerPort protocolsManager)
        {
            this.protocolsManager = protocolsManager;
            this.deviceToUpload = deviceToUpload;
            // Operation result starts as true with no message; AppendError fills it in.
            this.operationResult = new object[2];
            this.operationResult[0] = true;
            // Default target of the address read in CheckAddress, changeable through
            // DestinationAddress.
            this.DestinationAddress = 1;
        }
        #endregion

        #region Attributes

        /// <summary>
        /// Zero means not connected; Connect sets it from the connection result and Disconnect
        /// resets it.
        /// </summary>
        protected byte localAddress;
        protected object[] operationResult;
        private bool errorOccured = false;
        #endregion

        #region Properties
        /// <summary>
        /// Gets the local address of the IOC connection.
        /// </summary>
        public byte LocalAddress
        {
            get { return this.localAddress; }
        }
        /// <summary>
        /// Gets the result of the operation.
        /// </summary>
        public object[] OperationResult
        {
            get { return this.operationResult; }
        }

        /// <summary>
        /// Gets if one error has occurred on a command.
        /// </summary>
        public bool ErrorOccured
        {
            get { return this.errorOccured; }
        }


        /// <summary>
        /// Target address passed to the NonConsecutiveRead of the drive's Modbus address.
        /// </summary>
        public byte DestinationAddress { get; set; }
        #endregion

        #region Methods

        /// <summary>
        /// Connects the device with IOC protocol.
        /// </summary>
        /// <returns>True if it successed. Else it returned False.</returns>
        public bool Connect()
        {
            object[] con = null;
            // Reset first so a failed connection leaves the object in the not-connected state.
            localAddress = 0;
            if (this.protocolsManager.GetActiveProtocol() == IOC_ID)
            {
                // With another protocol active, con stays null and CheckError records "Connection
                // failed (unknwon error)".
                con = this.protocolsManager.Connect();
            }
            
            bool success = this.CheckError(con, "Connection failed");
            if (success)
            {
                // The second element of a successful connection result is the local address.
                localAddress = (byte)con[1];
                this.CheckAddress();
            }

            return success;
        }


        /// <summary>
        /// Disconnects from the device with IOC protocol.
        /// </summary>
        /// <summary>
        /// The drive answered: when the Modbus address it has (its parameter ADD) differs from the
        /// configured one (an address other than the point to point address), the user chooses the
        /// address the device keeps: the drive's (COM) or the configured one (DTM).
        /// </summary>
        private void CheckAddress()
        {
            // The first element of the user connection info is read as the configured byte
            // address.
            object[] configuredAddress = this.protocolsManager.GetUserConnectionInfoAsObjects();
            IAttribute addAddress = this.deviceToUpload.ParametersManager.GetAttribute(ADD_ADDRESS_PATH);
            if (addAddress == null || (byte)configuredAddress[0] == POINT_TO_POINT_ADDRESS)
            {
                return;
            }
            // Reads the register whose number is the ADD attribute's value parsed as ushort; a
            // non-numeric value throws here.
            object[] read = this.protocolsManager.ExecuteCommunicationService("NonConsecutiveRead", this.DestinationAddress, (byte)0, READ_ADDRESS_ACTION_ID,
                                                                             new ushort[] { ushort.Parse(addAddress.AsString()) });
            // Expects {true, [[ok, value], ...]}; the first entry holds the drive's answer, and
            // any other shape leaves driveAddress null.
            object[] driveAddress = read != null && read.Length == 2 && (bool)read[0] ? (object[])((object[])read[1])[0] : null;
            // The dialog appears only when the read succeeded and the values differ, for example
            // the drive answers 5 while 3 is configured.
            if (driveAddress != null && (bool)driveAddress[0] && (ushort)driveAddress[1] != (byte)configuredAddress[0])
            {
                // Both device references are read from the parent device's topology parameters:
                // the drive's current one and the one the configuration expects.
                IParametersManagerPort topology = this.deviceToUpload.ParentDevice.ParametersManager;
                AddressMismatchInfo addresses = new AddressMismatchInfo
                {
                    ComAddress = driveAddress[1].ToString(),
                    ComDeviceReference = topology.GetAttribute(COM_REFERENCE_PATH).AsString(),
                    DtmAddress = configuredAddress[0].ToString(),
                    DtmDeviceReference = topology.GetAttribute(DTM_REFERENCE_PATH).AsString()
                };
                object[] choice = this.deviceToUpload.FunctionManager.DisplayComplexDialogBox(ADDRESS_MISMATCH_DIALOG_ID, addresses);
                // Only a COM choice changes anything; any other answer, null or empty keeps the
                // configured address.
                if (choice != null && choice.Length != 0 && AddressMismatchWarningDialog.ResultDialogBox.COM.ToString().Equals(choice[0]))
                {
                    // The connection info is rewritten as an MBAddress element with the working
                    // physical protocol and the drive's address.
                    this.protocolsManager.SetUserConnectionInfo("<MBAddress protocolId=\"" + this.protocolsManager.GetWorkingPhysicalProtocol() + "\" address=\"" + addresses.ComAddress + "\"/>");
                }
            }
        }

        /// <summary>
        /// Does nothing when not connected; otherwise the local address is reset to 0 even when
        /// disconnection fails, and the failure is recorded through CheckError.
        /// </summary>
        public void Disconnect()
        {
            object[] dis = null;

            if (localAddress != 0)
            {
                dis = this.protocolsManager.Disconnect(new object[] { (byte)0 });

                this.CheckError(dis, "Disconnection failed");
                localAddress = 0;

            }
            
        }

        /// <summary>
        /// Function to print an array including arrays
        /// </summary>
        /// <param name="arrayToPrint">Array to print</param>
        /// <returns>String printed</returns>
        public static string PrintArray(IEnumerable arrayToPrint)
        {
            // Returns an empty string for null. For example {1, "a", {2, null}} gives
            // "[1;a;[2;null]]".
            string stringToReturn = "";
            if (arrayToPrint != null)
            {
                stringToReturn += "[";
                foreach (object obj in arrayToPrint)
                {
                    // A separator is added before every element but the first, since only then is
                    // the text longer than the opening bracket.
                    if (stringToReturn.Length > 1)
                    {
                        stringToReturn += ";";
                    }

                    // Strings are tested before IEnumerable so they print whole rather than char
                    // by char.
                    if (obj is string)
                    {
                        stringToReturn += (string)obj;
                    }
                    else if (typeof(IEnumerable).IsInstanceOfType(obj))
                    {
                        stringToReturn += IOCConnection.PrintArray((IEnumerable)obj);
                    }
                    else
                    {
                        stringToReturn += obj == null ? "null" :  obj.ToString();
                    }
                }

                stringToReturn += "]";
            }

            return stringToReturn;
        }

        /// <summary>
        /// Return false Or true, if there is an error 
        /// </summary>
        /// <param name="result">IOC card response to a command</param>
        /// <param name="errorPrefix">Prefix to add if there is an error</param>
        /// <returns>False if there is an error. Else True.</returns>
        public bool CheckError(object[] result, string errorPrefix)
        {
            // -1 disables the result size check.
            return this.CheckError(result, errorPrefix, -1);
        }

        public bool CheckError(object[] result, string errorPrefix, int expectedResultSize)
        {
            object errorDetails = "unknwon error";

            bool returnValue = true;

            // A null or empty response is a failure. A byte first element succeeds only when equal
            // to PMComOk, a bool is used directly, and any other type is taken as success.
            if (result != null)
            {
                if (result.Length > 0)
                {
                    if (result[0] is byte)
                    {
                        if ((byte)result[0] == (byte)PMComState.PMComOk)
                        {
                            returnValue = true;
                        }
                        else
                        {
                            returnValue = false;
                        }
                    }
                    else if (result[0] is bool)
                    {
                        returnValue = (bool)result[0];
                    }

                    if (returnValue == true)
                    {
                        // With a size given, the second element must be an object[] with at least
                        // that many items; for example 2 items against an expected 3 fail with
                        // "bad result size".
                        if (expectedResultSize != -1)
                        {
                            ICollection results = (result.Length > 1) ? result[1] as object[] : null;
                            if ((results == null) || (results.Count < expectedResultSize))
                            {
                                returnValue = false;
                                errorDetails = "bad result size";
                            }
                        }
                    }
                    else
                    {
                        // On failure the second element, when present and non-null, replaces the
                        // default error details.
                        if (result.Length > 1)
                        {
                            if (result[1] != null)
                            {
                                errorDetails = result[1];
                            }
                        }
                    }
                }
                else
                {
                    returnValue = false;
                }
            }
            else
                returnValue = false;

            if (returnValue == false)
            {
                // Recorded as "prefix (details)".
                this.AppendError(errorPrefix + " (" + (errorDetails == null ? null : errorDetails.ToString()) + ")");
            }

            return returnValue;
        }
        /// <summary>
        /// Marks the operation failed and adds the message, separated by a newline from any earlier
        /// message.
        /// </summary>
        public void AppendError(string messageToAppend)
        {
            this.errorOccured = true;
            this.operationResult[0] = false;
            if (this.operationResult[1] == null)
            {
                this.operationResult[1] = messageToAppend;
            }
            else
            {
                this.operationResult[1] = (string)this.operationResult[1] + Environment.NewLine + messageToAppend;
            }
        }

        // IOC Card doesn't cleanup operation result between two uploads.
        // This generates a false error message "Communication aborted" if a previous operation has failed.
        public void Reset()
        {
            // A new array is created, so a result obtained earlier from OperationResult keeps its
            // old content.
            this.operationResult = new object[2];
            this.operationResult[0] = true;
            this.errorOccured = false;
        }

        #endregion

        public const byte CFGTRF_OK = 0x00;
        public const byte CFGTRF_NOTOK = 0x01;
        public const byte CFGTRF_CHECKCOMPAT_WARNING_FACTORYSETTING = 0x02;
        public const byte CFGTRF_CHECKCOMPAT_INCOMPATIBLE_SIZEOFDATA = 0x03;
        public const byte CFGTRF_CHECKCOMPAT_INCOMPATIBLE_DATA = 0x04;
		public const byte CFGTRF_ABORTED = 0x05;
    }
}
