#region System Using Directives
using System;
using System.Diagnostics;
using System.Collections.Generic;
using System.Text;
using System.Text.RegularExpressions;
using ArchitectureLayer.Architecture.Attributes;
using ArchitectureLayer.Services;
using RENLAVO.ProtMgr.Architecture;
using RENLAVO.SysDev.Architecture;
using System.Windows.Forms;
using System.IO;

#endregion

#region Specific Using Directives
using ATH2xxFunctionsTools;
#endregion

namespace ATV71SystemCommonServices.src.CommonIdentification
{
    /// <summary>
    /// Internal service that checks the drive's identification block, asks the user for
    /// confirmation, rewrites vendor and reference on the drive and always leaves a log file when a
    /// decision is reached.
    /// </summary>
    [DefaultServiceAttribute(true)]
    class CheckForIdentificationParameters : SynchronousService
    {
        #region Private constants

        // Name of service
        private const string SERVICE_ID = "CheckForIdentificationParameters";

        //Screen Name for the warning message to be displayed.
        private const string WARNING_SCREEN = "WarningForIdentificationParameters";

        // Protocol manager services identifiers
        private const string WRITE_PARAMETER_SERVICE = "WRITE_PARAMETER";

        //Screen Name for the result message to be displayed
        private const string RESULT_DIALOG = "ResultFromUpdateIdentificationId";

        //Vendor Strings are constant only , rest of the part would be variable 

        private const string vendorZallanex = "5363686E656964657220456C65637472696300";
        //"\0" is used instead of "00" to remove one extra character while parsing it to Hex, its combination is 00
        private const string vendorWellezo = "54454C454D4543414E4951554500";

        //Trip point and Repeat Point Constant values 
        private const string TPValue = "5450";
        /// <summary>
        /// The mode register is switched to TP before the block is written and to RP afterwards;
        /// both values are written as hex strings.
        /// </summary>
        private const string RPValue = "5250";

        //Mode Address to be written
        private const ushort modeAddress = 1500;//Hex Value: 5DC

        #endregion Private constants

        #region Private fields
        private readonly DeviceBrick device;
        private readonly IProtocolsManagerPort protocolsManager;
        /// <summary>
        /// Values of Start Address , NB Regiesters and HMIS address is not available in the specification. 
        /// This is just a implemintation and not configurable
        /// </summary>

        private ushort startAddress = 3320;
        /// <summary>
        /// Must match the register count read by CheckPhysicalReference; the written array length
        /// comes from the PCN length instead.
        /// </summary>
        private ushort nbRegisters = 16;
        /// <summary>
        /// Kept across calls and altered by the logging routine, so it is reset only when a vendor
        /// is detected again.
        /// </summary>
        string fullNameVendor = string.Empty;

        // Variables to be used while logging.

        private string vendorNameBeforeChange = string.Empty;
        private string deviceNameBeforeChange = string.Empty;
        private string deviceNameAfterChange = string.Empty;
        #endregion Private fields

        #region Constructor
        public CheckForIdentificationParameters(IDeviceBrick serviceOwner)
            : base(SERVICE_ID, serviceOwner)
        {
            this.device = (DeviceBrick)serviceOwner;
            this.protocolsManager = device.ProtocolsManager;
        }
        #endregion Constructor

        #region Overrided methods
        /// <summary>
        /// Expects arguments in this order: raw reply, supported references, vendor, reference,
        /// drive state; returns a single bool.
        /// </summary>
        protected override object[] DoExecute(params object[] arguments)
        {
            object[] results = new object[] { false };

            object[] result;
            object[] arg = null;
            string IdentificationParameterCorrectingDeviceSupport = string.Empty;
            if (arguments != null && arguments.Length >= 1)
            {
                // Index 4 is read after checking only Length >= 1, so a shorter array throws.
                string driveState = arguments[4].ToString();
                if (driveState == "RDY" || driveState == "NST")
                {
                    if (arguments[0] != null)
                    {
                        arg = (object[])arguments[0];
                    }
                    if (arg != null)
                    {
                        if (arg.Length > 0)
                        {
                            // arg[1] holds the identification block as hex text and is decoded to
                            // characters for searching.
                            string identificationParameter = HexStringToString(arg[1].ToString());
                            string nameOfVendor = string.Empty;

                            IdentificationParameterCorrectingDeviceSupport = arg[0].ToString();
                            vendorNameBeforeChange = arguments[2].ToString();
                            deviceNameBeforeChange = arguments[3].ToString();

                            // The decoded block must contain the domain id, otherwise the product
                            // is reported as not supported.
                            if (identificationParameter.Contains(kernel.DomainId))
                            {
                                if (identificationParameter.Contains("Zallanex"))
                                {
                                    nameOfVendor = "Zallanex";
                                    // The vendor name's length is later used to cut the vendor
                                    // prefix off the decoded block, so this string must match what
                                    // the drive stores.
                                    fullNameVendor = "Zallanex\0Electric";
                                    results[0] = true;
                                }
                                else
                                {
                                    // Any block without Zallanex in it is treated as WELLEZO.
                                    nameOfVendor = "WELLEZO";
                                    fullNameVendor = nameOfVendor;
                                    results[0] = true;
                                }
                                if ((bool)results[0])
                                {
                                    string matchedReference = string.Empty;

                                    //Reading the Product Reference from the PCN String
                                    identificationParameter = GetProductReferenceOfDevice(identificationParameter);

                                    //If the Product Name is not valid , product not supported message to the user.
                                    if (!string.IsNullOrEmpty(identificationParameter))
                                    {
                                        //Check for Regex is done here with the List<string> and identificationParameters
                                        bool RegExResultFound = RegExMatchForReferenes((List<string>)arguments[1], identificationParameter, out matchedReference);

                                        if (RegExResultFound)
                                        {
                                            deviceNameAfterChange = matchedReference;
                                            //Convert the Matched Reference to Hex based on the ASCII code of each character ,
                                            //For Example : 8SBT21841U is 38534254323138343155
                                            matchedReference = ConvertStringToHex(matchedReference);

                                            //PCN String would to constructed , based on the VendorName and Reference
                                            string[] identificationParameters = UpdatePCNStringBasedOnVendorName(arg[1].ToString(), nameOfVendor, matchedReference.ToUpperInvariant());

                                            // Nothing is written until the user confirms; a null
                                            // dialog result skips writing and logging alike.
                                            object[] Warningresults = device.functionManager.DisplayComplexDialogBoxNoBorder(WARNING_SCREEN);
                                            if (Warningresults != null)
                                            {
                                                ///Collid dialog Return code : 0 for No and 1 for Yes ,n hence 
                                                //result[0] will Return 0 in case of No and 1 in case of Yes
                                                //For No , we reset result code to false (results[0])
                                                if ((int)Warningresults[0] == 0)
                                                {
                                                    results[0] = false;
                                                    LogTheDetailsToAFile("Correction cancelled by the user");
                                                    return results;
                                                }
                                                else
                                                {

                                                    // Custom message box object created to show progress status 
                                                    PleaseDialogBoxManager pleaseDialogBoxManger = new PleaseDialogBoxManager(device);
                                                    // The wait dialog has to be closed on every path
                                                    // that follows.
                                                    pleaseDialogBoxManger.LaunchWaitDialogBox();

                                                    //For Yes: 
                                                    //1. Update TP Point
                                                    result = protocolsManager.ExecuteCommunicationService(WRITE_PARAMETER_SERVICE,
                                                                                             new Object[]{IdentificationParameterCorrectingDeviceSupport,
                                                                                                               modeAddress,
                                                                                                                                             TPValue,
                                                                                                               30000
                                                                                                                                             });

                                                    //2. Update with the 16 times 
                                                    if (result != null)
                                                    {
                                                        // Each four-hex-character chunk is one register,
                                                        // written at increasing addresses from startAddress.
                                                        ushort registerAddress = startAddress;
                                                        bool blockWritten = true;
                                                        for (int i = 0; i < identificationParameters.Length; i++)
                                                        {
                                                            result = protocolsManager.ExecuteCommunicationService(WRITE_PARAMETER_SERVICE,
                                                                                                      new Object[]{IdentificationParameterCorrectingDeviceSupport,
                                                                                                               registerAddress,
                                                                                                                        identificationParameters[i],
                                                                                                               30000
                                                                                                                                      });

                                                            Trace.WriteLine("Address Written : " + registerAddress + "Value written : " + identificationParameters[i] + " Write Result = " + result);
                                                            if (result == null)
                                                            {
                                                                blockWritten = false;
                                                                break;
                                                            }
                                                            // A 100 ms pause between register writes.
                                                            System.Threading.Thread.Sleep(100);
                                                            // A local counter is used, so every run starts
                                                            // at startAddress.
                                                            registerAddress++;
                                                        }

                                                        //3. Update the TP Point to RP Point
                                                        result = protocolsManager.ExecuteCommunicationService(WRITE_PARAMETER_SERVICE,
                                                                                                 new Object[]{IdentificationParameterCorrectingDeviceSupport,
                                                                                                                modeAddress,
                                                                                                                    RPValue,
                                                                                                                    30000});
                                                        if (result != null && blockWritten)
                                                        {
                                                            // The wait dialog is closed before the result dialog
                                                            // is shown.
                                                            pleaseDialogBoxManger.CloseWaitDialogBox();

                                                            object[] SuccessResults = device.functionManager.DisplayComplexDialogBox(RESULT_DIALOG);
                                                            if (SuccessResults != null)
                                                            {
                                                                if ((int)SuccessResults[0] == 0)
                                                                    results[0] = false;
                                                                else
                                                                    results[0] = true;
                                                                // An empty message logs the before-and-after details
                                                                // as a successful change.
                                                                LogTheDetailsToAFile("");
                                                            }
                                                            else
                                                            {
                                                                results[0] = false;
                                                                LogTheDetailsToAFile("");
                                                            }
                                                        }
                                                        else
                                                        {
                                                            SetMessage(ATV71ModbusSystemServices.Properties.Resources.Message_UpdationFailed_CheckConnection);
                                                            results[0] = false;
                                                            pleaseDialogBoxManger.CloseWaitDialogBox();
                                                            LogTheDetailsToAFile("Connection Failure");
                                                        }
                                                    }
                                                    else
                                                    {
                                                        // This branch runs when the TP write fails, although
                                                        // its message speaks of drive state.
                                                        SetMessage(ATV71ModbusSystemServices.Properties.Resources.Message_UpdationFailed_DeviceNotReady);
                                                        results[0] = false;
                                                        pleaseDialogBoxManger.CloseWaitDialogBox();
                                                        LogTheDetailsToAFile("Due to Drive States not being in RDY or NST");

                                                    }

                                                }
                                            }
                                        }
                                        else
                                        {
                                            string message = string.Format(ATV71ModbusSystemServices.Properties.Resources.Messsage_ProductInvalidOrNotSupported, identificationParameter);
                                            SetMessage(message);
                                            results[0] = false;
                                            LogTheDetailsToAFile("Product Reference : " + identificationParameter + " is not valid ");
                                        }
                                    }
                                    else
                                    {
                                        SetMessage(ATV71ModbusSystemServices.Properties.Resources.Message_Product_Invalid);
                                        results[0] = false;
                                        LogTheDetailsToAFile("Product type or reference is not valid  ");
                                    }
                                }
                            }
                            else
                            {
                                SetMessage(ATV71ModbusSystemServices.Properties.Resources.Message_ProductNotSupported);
                                results[0] = false;
                                LogTheDetailsToAFile("Product not supported");

                            }
                        }
                    }
                }
                else
                {
                    SetMessage(ATV71ModbusSystemServices.Properties.Resources.Message_UpdationFailed_DeviceNotReady);
                    results[0] = false;
                    LogTheDetailsToAFile("Due to Drive States not being in RDY or NST");
                }
            }
            return results;
        }
        #endregion Overrided methods

        /// <summary>
        ///  Method to write the Details of what has been done to a log file
        /// </summary>
        /// <param name="messageToBeUpdated">Message that need to be updated if the Updation has failed</param>
        private void LogTheDetailsToAFile(string messageToBeUpdated)
        {

            // For making the File log more readable for the field engineers.
            // All Spaces replaced with its corresponding hex value. Ex : 0x20
            vendorNameBeforeChange = vendorNameBeforeChange.Replace(" ", "0x20");
            //All Null replaced with with its corressponding hex value. Ex : 0x00
            vendorNameBeforeChange = vendorNameBeforeChange.Replace("\0", "0x00");

            deviceNameBeforeChange = deviceNameBeforeChange.Replace(" ", "0x20");
            deviceNameBeforeChange = deviceNameBeforeChange.Replace("\0", "0x00");

            fullNameVendor = fullNameVendor.Replace(" ", "0x20");
            fullNameVendor = fullNameVendor.Replace("\0", "0x00");

            deviceNameAfterChange = deviceNameAfterChange.Replace(" ", "0x20");
            deviceNameAfterChange = deviceNameAfterChange.Replace("\0", "0x00");


            StringBuilder sb = new StringBuilder();
            sb.Append(kernel.DomainId + "\t\t" + DateTime.Now.ToString());
            sb.AppendLine(); sb.AppendLine();

            sb.AppendLine("Identification Details before change ");
            sb.AppendLine("------------------------------------------------------------------------ ");
            sb.AppendFormat("VendorName : {0}", vendorNameBeforeChange); sb.AppendLine();
            sb.AppendFormat("Reference  : {0}", deviceNameBeforeChange); sb.AppendLine();
            sb.AppendLine("------------------------------------------------------------------------"); sb.AppendLine();

            if (string.IsNullOrEmpty(messageToBeUpdated))
            {
                sb.AppendLine("Identification Details after change ");
                sb.AppendLine("------------------------------------------------------------------------");
                sb.AppendFormat("VendorName : {0}", fullNameVendor); sb.AppendLine();
                sb.AppendFormat("Reference  : {0}", deviceNameAfterChange); sb.AppendLine();
                sb.AppendLine("------------------------------------------------------------------------");
                sb.AppendLine();
                sb.AppendLine();
            }
            else
            {
                sb.AppendLine("Identification Details could not be changed due to : ");
                sb.AppendLine("------------------------------------------------------------------------");
                sb.AppendLine();
                sb.AppendFormat("Reason  : {0}", messageToBeUpdated); sb.AppendLine();
                sb.AppendLine("------------------------------------------------------------------------");
            }
            sb.AppendLine("0x20 --> Space ; 0x00 --> null");

            // DateTime.Now in the name gives a file per event; slashes and colons are replaced
            // because they are not allowed in file names.
            string fileName = "\\LOG_" + kernel.DomainId + "_" + DateTime.Now.ToString() + ".LOG";
            fileName = fileName.Replace('/', '-');
            fileName = fileName.Replace(':', '.');

            // Creates the per-domain folder under local application data when it is missing.
            DirectoryInfo di = Directory.CreateDirectory(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData) +
                               @"\" + Application.ProductName + @"\DeviceIdentificationLOG\" + kernel.DomainId);

            if (di.Exists)
            {
                File.WriteAllText(di.FullName + fileName, sb.ToString());
            }
            else
            {
                Trace.Write("Writing of LogFile Details Failed");
            }
        }

        /// <summary>
        /// To Notify the Error message to the user 
        /// </summary>
        /// <param name="MessageValue">Error Message to be Shown </param>
        private void SetMessage(string MessageValue)
        {
            kernel.ServicesManager.NotifyError(ErrorLevel.FatalError, MessageValue);
        }
        /// <summary>
        /// From the Hex Value of the Vendor name and Reference, we read the Vendor name to 
        /// extract the Reference (Device name / Product Name)
        /// </summary>
        /// <param name="identificationParameter">Hex Value of the Vendor Name and Reference</param>
        /// <returns></returns>
        private string GetProductReferenceOfDevice(string identificationParameter)
        {
            // Drops as many leading characters as the vendor name has; this assumes the block
            // starts with the vendor name.
            string IdentificationParameter = identificationParameter.Remove(0, fullNameVendor.Length);

            char delimiter = '\x0';

            if (IdentificationParameter.Contains(" "))
            {
                // Spaces become nulls so that one split on null separates all the fields.
                IdentificationParameter = IdentificationParameter.Replace(' ', '\x0');
            }
            if (IdentificationParameter.Contains("\0"))
            {
                delimiter = '\x0';
            }
            string[] values = IdentificationParameter.Split(delimiter);

            if (values != null && values.Length > 0)
            {
                foreach (string value in values)
                {
                    // The first field containing the domain id is taken as the reference; if none
                    // does, the input is returned unchanged.
                    if (value.Contains(kernel.DomainId))
                    {
                        identificationParameter = value;
                        break;
                    }
                }
            }
            return identificationParameter;
        }

        /// <summary>
        /// Method to convert string to its Hex Value based on the ASCII, each Alphabate / numeric will be converted to its respective ASCII and 
        /// then to HEX value 
        /// </summary>
        /// <param name="matchedReference">Reference to be matched.</param>
        /// <returns>Converted Reference based on the ASCII</returns>
        private string ConvertStringToHex(string matchedReference)
        {
            // Each character becomes two lowercase hex digits, e.g. "8S" gives "3853"; the caller
            // upper-cases the result.
            string hex = "";
            foreach (char c in matchedReference)
            {
                int charCode = c;
                hex += String.Format("{0:x2}", (uint)System.Convert.ToUInt32(charCode.ToString()));
            }
            return hex;
        }

        /// <summary>
        /// Method to match the Reference returned by the Motor with the List provided by UI.
        /// </summary>
        /// <param name="supportedDeviceList">Refecnece provided by the List from the UI</param>
        /// <param name="productReference">Reference returned by the device</param>
        /// <param name="MatchedReference">If matched the reference would be provided </param>
        /// <returns></returns>
        private bool RegExMatchForReferenes(List<string> supportedDeviceList, string productReference, out string MatchedReference)
        {
            bool MatchResult = false;
            MatchedReference = string.Empty;
            foreach (string listItem in supportedDeviceList)
            {
                // A * in the list matches any run of characters; the pattern is not anchored, so a
                // match anywhere in the reference counts.
                string regexPattern = listItem.Replace("*", ".*");
                Regex rx = new Regex(regexPattern);

                Match match = rx.Match(productReference);
                if (match.Success)
                {
                    MatchResult = true;
                    MatchedReference = productReference;
                    break;
                }
            }
            return MatchResult;
        }

        /// <summary>
        /// Method to Construct the PCN string out the Product Reference and Vendor name
        /// Ex : 5363686E656964657220456C65637472696300 383130314950323138343200000000000000000000000000000000000000000000
        ///     38304150413038303730 - Hex Value of 8010APA08070
        /// </summary>
        /// <param name="PCNValue">PCN to be constructed</param>
        /// <param name="vendorName">VendorName matched , Zallanex or WELLEZO </param>
        /// <param name="matchedReference">Product Reference Value</param>
        /// <returns></returns>
        private string[] UpdatePCNStringBasedOnVendorName(string PCNValue, string vendorName, string matchedReference)
        {

            string constructedValue = string.Empty;
            if (vendorName == "Zallanex")
            {
                constructedValue = vendorZallanex + matchedReference;
            }
            else if (vendorName == "WELLEZO")
            {
                constructedValue = vendorWellezo + matchedReference;
            }

            // Shorter values are padded with '0' to the length read from the drive; longer ones
            // are cut to that length.
            if (constructedValue.Length != PCNValue.Length)
            {
                constructedValue = constructedValue.PadRight(PCNValue.Length, '0').Substring(0, PCNValue.Length);
            }
            // Each element is four hex digits, one 16-bit register; a trailing remainder of fewer
            // than four digits is dropped.
            string[] pcnValueToBeWritten = new string[constructedValue.Length / 4];
            for (int i = 0; i < constructedValue.Length / 4; i++)
            {
                pcnValueToBeWritten[i] = constructedValue.Substring(i * 4, 4);
            }
            return pcnValueToBeWritten;
        }

        /// <summary>
        /// Method to convert the Hex string to string 
        /// </summary>
        /// <param name="HexString">HexString to be converted</param>
        /// <returns>Converted String</returns>
        private string HexStringToString(string HexString)
        {
            string asciiString = "";
            // Reads two hex digits per character; an odd final digit is ignored, and a non-hex
            // pair throws.
            for (int i = 0; i < HexString.Length / 2; i++)
            {
                string hex = HexString.Substring(i * 2, 2);
                int value = Convert.ToInt32(hex, 16);
                asciiString = asciiString + char.ConvertFromUtf32(value);
            }
            return asciiString;
        }
    }
}
