/*
 * Provides the Modbus side of updating the topology from the physical drive. The shared base class
 * drives the procedure and calls the two overrides here. One queries the drive's identification
 * through the protocols manager at address 1 and returns three strings, or null. The other reads
 * one parameter by Modbus address as a string through the service tools set up in the constructor.
 * Arguments and raw results of the identification call are logged when the communication debug
 * logger allows.
 */
using System.Collections.Generic;
using ArchitectureLayer.Architecture.Attributes;
using ArchitectureLayer.Services;
using RENLAVO.ProtMgr.Architecture;
using RENLAVO.SysDev.Architecture;
using ATV71Dtm.Drive.DeviceServices.Common;
using log4net;
using ATV71SystemCommonServices.CommonIdentification;
using ATV71Dtm.Drive.DeviceServices.Common.Modbus.Tools;
using ATV71Dtm.Drive.DeviceServices.Common.Tools;

namespace ATV71ModbusSystemServices.Identification
{
  [DefaultService(true)]
   public class DeepIdentifyService : CommonUpdateFromPhysical
   {

      /// <summary>
      /// Timeout in ms passed with the identification request, far longer than the drive-presence
      /// poll's 3000 ms.
      /// </summary>
      private const int TIME_OUT = 30000;
      private const string _ZallanexIdentificationServiceId = "ZALLANEX_IDENTIFICATION";
      public const string _ExecuteZallanexIdentificationServiceArgumentsDebugFormat =
         @"Call to ExecuteCommunicationService with arguments :
    service id       = ""{0}""
    connection id    = ""{1}""
    device id        = ""{2}""
    time out         = ""{3}""";

      public const string _ExecuteReadParameterServiceArgumentsDebugFormat =
        @"Call to ExecuteCommunicationService with arguments :
    service id     = ""{0}""
    connection id  = ""{1}""
    modbus address = ""{2}""
    data size      = ""{3}""
    time out       = ""{4}""";

      public const string _ExecuteCommunicationServiceResultDebugFormat = @"Return from ExecuteCommunicationService with data = ""{0}""";

      private const string MODBUS_SL_ID = "59629a40-285f-11db-a98b-0800200c9a66";

      private readonly SystemDeviceBrick device;

      #region Constructors
      /// <summary>
      /// Constructor of the deep identify service.
      /// </summary>
      /// <param name="serviceOwner">Brick owning this service.</param>
      public DeepIdentifyService(IDeviceBrick serviceOwner)
         : base("UpdateTopologyFromPhysical",serviceOwner)
      {
         // Direct cast, so the owner must be a SystemDeviceBrick or construction throws
         // InvalidCastException.
         device = (SystemDeviceBrick)serviceOwner;
         // The tools supply the ConnectionId sent with identification requests and perform the
         // parameter reads.
         this.CommunicationServiceTools = new ServiceToolsModbusATV71("UpdateTopologyFromPhysical", serviceOwner);
      }
      #endregion Constructors

      /// <summary>
      /// Returns three strings taken from element 6 of the service result. It returns null when the
      /// result is null or has six elements or fewer.
      /// </summary>
      protected override string[] ZallanexIdentification()
      {
         string[] retrievedIds = null;
         if (CommunicationDebugLogger.IsDebugEnabled)
         {
            CommunicationDebugLogger.DebugFormat(_ExecuteZallanexIdentificationServiceArgumentsDebugFormat,
                                                 _ZallanexIdentificationServiceId,
                                                    this.CommunicationServiceTools.ConnectionId,
                                                    (byte)0x01,
                                                    TIME_OUT
            );
         }

         // Arguments are the connection id, address 1 and the 30000 ms timeout, matching what the
         // debug format above logs.
         object[] serviceResult = device.ProtocolsManager.ExecuteCommunicationService(_ZallanexIdentificationServiceId,
          new object[]
             {
                this.CommunicationServiceTools.ConnectionId,
                (byte)0x01, 
                TIME_OUT
             });

         if (CommunicationDebugLogger.IsDebugEnabled)
         {
            CommunicationDebugLogger.DebugFormat(_ExecuteCommunicationServiceResultDebugFormat, serviceResult);
         }

         if (serviceResult != null)
         {
            if (serviceResult.Length > 6)
            {
               retrievedIds = new string[3];
               // Each list entry is a string array whose element 1 holds the value. Entries 0, 1
               // and 2 fill retrievedIds in the same order.
               List<string[]> objects = (List<string[]>)serviceResult[6];
               string[] id = objects[0];
               retrievedIds[0] = id[1];
               id = objects[1];
               retrievedIds[1] = id[1];
               id = objects[2];
               retrievedIds[2] = id[1];
            }
         }

         // Null tells the caller that no identification was obtained.
         return retrievedIds;
      }

      protected override string ReadParameter(ushort address)
      {
         // Requests a size of 1 at the given address and returns the value as a string.
         return this.CommunicationServiceTools.UploadParameterValueFromAddressAsString(address, (ushort)1);
      }

   }
}
