/*
 * Supplies the two device-access overrides of its base class for a system device: reading one
 * parameter register and fetching identification data. ReadParameter reads a single register at
 * the given address through the service tools. ZallanexIdentification sends the identification
 * request to device id 1 through the protocol manager. It returns the ISF name, product type and
 * product reference, or null when the reply is null or has fewer than seven entries.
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
    class CheckPhysicalTopology : CommonCheckTopology
    {
        #region Private constants

        // Name of service
        private const string SERVICE_ID = "CheckPhysicalTopology";

        // Modbus 
        private const int TIME_OUT = 30000;
        private const string MODBUS_SL_ID = "59629a40-285f-11db-a98b-0800200c9a66";

        // Protocol manager service identifier
        private const string _ZallanexIdentificationServiceId = "ZALLANEX_IDENTIFICATION";

        #endregion Private constants

        #region Private fields

        private readonly IProtocolsManagerPort protocolsManager;
        private readonly SystemDeviceBrick systemDevice;

        #endregion Private fields

        #region Constructor

        public CheckPhysicalTopology(IDeviceBrick serviceOwner)
            : base(SERVICE_ID, serviceOwner)
        {
            this.systemDevice = (SystemDeviceBrick)serviceOwner;
            this.protocolsManager = systemDevice.ProtocolsManager;
            // Must be set in the constructor because both overrides rely on it, for the connection
            // id and for register reads.
            this.CommunicationServiceTools = new ServiceToolsModbusATV71(SERVICE_ID, serviceOwner);
        }

        #endregion Constructor

        #region service tools access methods
        protected override object ReadParameter(ushort address)
        {
            // The count of 1 reads exactly one register, starting at the given address.
            return CommunicationServiceTools.UploadParameterValueFromAddressAsObject(address, (ushort)1);
        }
        #endregion service tools access methods

        protected override string[] ZallanexIdentification()
        {
            string[] identificationParameters = null;

            #region service call

            object[] results = protocolsManager.ExecuteCommunicationService(
                    _ZallanexIdentificationServiceId,
                    new object[] {
                                       CommunicationServiceTools.ConnectionId,
                                       (Byte)1,
                                       TIME_OUT
                                   });

            #endregion service call

            #region results interpretation

            if ((results != null) && (results.Length > 6))
            {
                identificationParameters = new string[3];
                for (int i = 0; i < identificationParameters.Length; i++)
                {
                    identificationParameters[i] = string.Empty;
                }
                // Element 1 of each of the first three arrays in entry 6 is taken as the value; a
                // list with fewer than three entries, or an array with fewer than two elements,
                // throws.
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
    }
}
