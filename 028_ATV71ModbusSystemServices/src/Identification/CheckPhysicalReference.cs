/*
 * Reads identification data from a connected device and checks its vendor name and product
 * reference against a list of supported references. ZallanexIdentification sends the
 * identification request to device id 1 and takes the ISF name, product type and product reference
 * from the reply. CheckForIdentParameters reads the raw identification block and the HMIS drive
 * state. It then hands the comparison and any correction to the internal
 * "CheckForIdentificationParameters" service, whose boolean becomes its result. Both methods reach
 * the device through the protocol manager with the connection id held by the service tools set in
 * the constructor, and both pass a timeout of 30000.
 */
using System;
using System.Collections.Generic;

using ArchitectureLayer.Architecture.Attributes;
using ArchitectureLayer.Services;
using RENLAVO.ProtMgr.Architecture;
using RENLAVO.SysDev.Architecture;

using ATV71Dtm.Drive.DeviceServices.Common.Tools;
using ATV71Dtm.Drive.DeviceServices.Common.Modbus.Tools;
using ATV71SystemCommonServices.CommonIdentification;

namespace ATV71ModbusSystemServices.Identification
{
    [DefaultServiceAttribute(true)]
    class CheckPhysicalReference : CommonCheckReference
    {
        #region Private constants

        // Name of service
        private const string SERVICE_ID = "CheckPhysicalReference";

        // Modbus configuration
        private const string MODBUS_SL_ID = "59629a40-285f-11db-a98b-0800200c9a66";
        protected const int TIME_OUT = 30000;

        // Protocol manager services identifiers
        private const string _ZallanexIdentificationServiceId = "ZALLANEX_IDENTIFICATION";
        private const string _ReadParameterServiceId = "READ_PARAMETER";

        // Constants strings for debug logs messages
        public const string _ExecuteZallanexIdentificationServiceArgumentsDebugFormat = "Call to ExecuteCommunicationService with arguments :\r\n"
                                                                                       + "    service id       = \"{0}\"\r\n"
                                                                                       + "    connection id    = \"{1}\"\r\n"
                                                                                       + "    device id        = \"{2}\"\r\n"
                                                                                       + "    time out         = \"{3}\"";
        public const string _ExecuteReadParameterServiceArgumentsDebugFormat = "Call to ExecuteCommunicationService with arguments :\r\n"
                                                                               + "    service id     = \"{0}\"\r\n"
                                                                               + "    connection id  = \"{1}\"\r\n"
                                                                               + "    modbus address = \"{2}\"\r\n"
                                                                               + "    data size      = \"{3}\"\r\n"
                                                                               + "    time out       = \"{4}\"";
        public const string _ExecuteCommunicationServiceResultDebugFormat = "Return from ExecuteCommunicationService with data = \"{0}\"";

        #endregion Private constants

        #region Private fields

        private readonly DeviceBrick device;
        private readonly IProtocolsManagerPort protocolsManager;
        /// <summary>
        /// The identification block is read as 16 registers from address 3320, and the internal
        /// service writes its corrected block back starting at that same address.
        /// </summary>
        private ushort startAddress = 3320;
        private ushort nbRegisters = 16;
        /// <summary>
        /// Register that holds the drive state; only one register is read from it.
        /// </summary>
        private ushort hmisAddress = 3240;
        #endregion Private fields

        #region Constructor

        public CheckPhysicalReference(IDeviceBrick serviceOwner)
            : base(SERVICE_ID, serviceOwner)
        {
            this.device = (DeviceBrick)serviceOwner;
            this.protocolsManager = device.ProtocolsManager;
            // The ConnectionId on this object is passed to every protocol-manager call below, so
            // it must be set before either override runs.
            this.CommunicationServiceTools = new ServiceToolsModbusATV71(SERVICE_ID, serviceOwner);
        }

        #endregion Constructor

        #region Specialisation for factory
        protected override string[] ZallanexIdentification()
        {
            string[] identificationParameters = null;

            #region service call
            // The format call is guarded so the argument array is built only when debug logging is
            // on.
            if (CommunicationDebugLogger.IsDebugEnabled)
            {
                CommunicationDebugLogger.DebugFormat(_ExecuteZallanexIdentificationServiceArgumentsDebugFormat,
                                                     new object[] 
                                                     {
                                                        _ZallanexIdentificationServiceId,
                                                        CommunicationServiceTools.ConnectionId,
                                                        (Byte)1,
                                                        TIME_OUT
                                                     });
            }

            // The second argument is device id 1, the same value the debug log records; a null
            // reply, or one with seven or fewer entries, makes the method return null.
            object[] results = protocolsManager.ExecuteCommunicationService(
                _ZallanexIdentificationServiceId,
                new object[] {
                                   CommunicationServiceTools.ConnectionId,
                                   (Byte)1,
                                   TIME_OUT
                                 });

            if (CommunicationDebugLogger.IsDebugEnabled)
            {
                CommunicationDebugLogger.DebugFormat(_ExecuteCommunicationServiceResultDebugFormat, results);
            }
            #endregion service call

            #region results interpretation

            if ((results != null) && (results.Length > 6))
            {
                identificationParameters = new string[3];
                for (int i = 0; i < identificationParameters.Length; i++)
                {
                    identificationParameters[i] = string.Empty;
                }
                // Entry 6 of the reply is cast to a list of string arrays; entries 0, 1 and 2 are
                // taken as ISF name, product type and product reference, with element 1 of each as
                // the value. A list shorter than three entries, or an array with fewer than two
                // elements, throws.
                List<string[]> parametersList = (List<string[]>)results[6];
                string[] isfName = parametersList[0];
                identificationParameters[0] = isfName[1];
                string[] productType = parametersList[1];
                identificationParameters[1] = productType[1];
                string[] productReference = parametersList[2];
                identificationParameters[2] = productReference[1];
            }
            #endregion results interpretation
            return identificationParameters;
        }

        /// <summary>
        /// Returns true only when the internal service reports true; a missing protocol manager, an
        /// empty read reply or a null internal reply leaves the result false.
        /// </summary>
        protected override bool CheckForIdentParameters(string vendorName, string productReference, List<string> supportedReferencesList)
        {
            bool result = false;

            
            #region Null check for the Identification Details and null -> string.Empty
            // Nulls become empty strings because the internal service calls ToString on these two
            // arguments and writes them to its log file.
            if (vendorName == null)
                vendorName = string.Empty;
            if (productReference == null)
                productReference = string.Empty;

            #endregion Null check for the Identification Details and null -> string.Empty


            #region Check for Identification Parameters
            if (protocolsManager != null)
            {
                // The raw reply is passed on whole: the internal service uses its element 0 as the
                // first argument of its register writes and element 1 as the hex text of the
                // identification block.
                object[] results = protocolsManager.ExecuteCommunicationService(_ReadParameterServiceId,
                                                                                new Object[]        {
                                                                                    CommunicationServiceTools.ConnectionId, 
                                                                                    startAddress, 
                                                                                    nbRegisters, 
                                                                                    TIME_OUT
                                                                                    });
                if (results != null)
                {
                    if (results.Length > 0)
                    {
                        //Reading the state of the Drive to check if the state of the drive is other than In Progress : HMIS =NRDY
                        object[] driveStateResultForHMIS = protocolsManager.ExecuteCommunicationService(_ReadParameterServiceId,
                                                                                                        new Object[]
                                                                                                        {
                                                                                                            CommunicationServiceTools.ConnectionId,
                                                                                                            hmisAddress,
                                                                                                            1,
                                                                                                            TIME_OUT
                                                                                                        });

                        string driveStateInTermsOfHMIS = string.Empty;
                        // A failed state read leaves the state empty, and the internal service
                        // then refuses the update just as it does for OTHERSTATE, since it goes
                        // ahead only on RDY or NST.
                        if (driveStateResultForHMIS != null && driveStateResultForHMIS.Length > 1)
                        {
                            // Index 1 of the reply is taken as the register value; a shorter
                            // reply is treated as a failed read.
                            ushort data = Convert.ToUInt16(driveStateResultForHMIS[1]);
                            
                            // Example: a register value of 0x0003 maps to "NST", 0x0002 maps to
                            // "RDY", and any other value, such as 0x0001, maps to "OTHERSTATE".
                            switch (data)
                            {
                                case 0x0002:
                                    driveStateInTermsOfHMIS = "RDY";
                                    break;
                                case 0x0003:
                                    driveStateInTermsOfHMIS = "NST";
                                    break;
                                default:
                                    driveStateInTermsOfHMIS = "OTHERSTATE";
                                    break;
                            }
                        }
                        // The argument order is fixed by the internal service: the raw read reply,
                        // the supported references, the vendor name and reference before change,
                        // and then the drive state at index 4.
                        object[] results1 = kernel.ServicesManager.ExecuteInternalService("CheckForIdentificationParameters",
                                                                                            this.Owner,
                                                                                            new Object[]{    results,
                                                                                                              supportedReferencesList,
                                                                                                              vendorName,
                                                                                                              productReference,
                                                                                                              driveStateInTermsOfHMIS});
                        if (results1 != null)
                        {
                            // The internal service's DoExecute returns a one-element array holding
                            // a bool, so this cast reads its outcome.
                            result = (bool)results1[0];
                        }
                    }
                }
                else
                {
                    // Only a null read reply reaches this error; an empty but non-null reply falls
                    // through with false and no message.
                    kernel.ServicesManager.NotifyError(ErrorLevel.FatalError, "Reading of Identification parameters failed.");
                    result = false;
                }
            }


            #endregion Check for Identification Parameters

            return result;
        }
        #endregion Specialisation for factory
    }
}
