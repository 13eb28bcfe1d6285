/*
 * Prepares the system device for connected mode. It makes sure the shared connection tools and
 * synchronized mode manager exist in DTM storage, starts synchronized mode management, then runs
 * the same "BeforeConnectedMode" service on each sub-device that has it. The result is one bool:
 * true only if management started and every executed sub-device service returned a leading true.
 * Each sub-device service follows Init, Execute, End, and End runs after every Execute whatever it
 * returned. A failing sub-device ends synchronized mode management, but the loop still visits the
 * remaining sub-devices.
 */
using ArchitectureLayer.Services;
using RENLAVO.SysDev.Architecture;
using ATV71Dtm.Drive.DeviceServices.Common;
using ArchitectureLayer.Architecture;
using ATV71Dtm.Drive.DeviceServices.Common.Modbus.Tools;
using ParametersManager.Architecture;
using ParametersManager.Valorizations.Attributes;
using ATV71Dtm.Drive.DeviceServices.Common.Tools;
using ATV71Dtm.Drive.DeviceServices.Common.Connect;

namespace ATV71ModbusSystemServices.Connect
{
   /// <summary>
   /// Synchronous service run before the connected mode. It starts the synchronized mode management
   /// and runs the same service on every sub-device; it returns whether all of this succeeded.
   /// </summary>
   class BeforeConnectedMode : SynchronousService
   {
      /// <summary>
      /// Unique identifier of the service.
      /// </summary>
      private const string _BeforeConnectedModeServiceId = "BeforeConnectedMode";

      /// <summary>
      /// The index in the service results that corresponds to the result indidcation of the service.
      /// </summary>
      private const int _ServiceReturnResultIndex = 0;

      /// <summary>
      /// The owner, kept as a device brick so DoExecute can reach its protocols manager and
      /// sub-devices.
      /// </summary>
      IDeviceBrick systemDevice;

      /// <summary>
      /// Constructor
      /// </summary>
      /// <param name="serviceOwner"></param>
      public BeforeConnectedMode(IDeviceBrick serviceOwner)
         : base(_BeforeConnectedModeServiceId, serviceOwner)
      {
         systemDevice = serviceOwner;
      }

      #region Overrides
      protected override object[] DoExecute(params object[] arguments)
      {
         // The returned tools are discarded. The call only ensures that an instance bound to the
         // owner's protocols manager is stored under "DriveConnectionTools" before any sub-device
         // service runs.
         ServiceTools._GetDtmDataWithCreate<ConnectionToolsModbus>
           (Kernel, "DriveConnectionTools", new ConnectionToolsCreator(Kernel, systemDevice.ProtocolsManager));

         SynchronizedModeManager _syncModeMgr =
            ServiceTools._GetDtmDataWithCreate<SynchronizedModeManager>
            (Kernel, "SynchronizedModeManager", new SynchronizedModeManagerCreator(Kernel)) as SynchronizedModeManager;
         // If starting fails, the sub-device loop is skipped entirely and false is returned.
         bool result = _syncModeMgr.StartSynchronizedModeManagement();

         if (result)
         {
            foreach (IDeviceBrick deviceBrick in systemDevice.SubDevices.Values)
            {
               // Sub-devices without the service, or whose Init returns false, leave the result
               // unchanged, and End is not called for them.
               if (deviceBrick.SynchronousServiceExists(_BeforeConnectedModeServiceId))
               {
                  if (deviceBrick.InitSynchronousDeviceService(_BeforeConnectedModeServiceId, arguments))
                  {
                     object[] serviceResult =
                        deviceBrick.ExecuteSynchronousDeviceService(
                        _BeforeConnectedModeServiceId, arguments);

                     // A null or empty result counts as failure but, unlike an explicit false,
                     // does not end synchronized mode management.
                     if (serviceResult != null)
                     {
                        if (serviceResult.Length > _ServiceReturnResultIndex)
                        {
                           // The first element is expected to be a bool. For example, sub-devices
                           // returning {true}, {false} and {true} give false overall, and
                           // management is ended after the second.
                           bool success = (bool)serviceResult[_ServiceReturnResultIndex];
                           if (success)
                           {
                              result = result && (bool)serviceResult[_ServiceReturnResultIndex];
                           }
                           else
                           {
                              result = false;
                              _syncModeMgr.EndSynchronizedModeManagement();
                           }
                        }
                        else
                        {
                           result = false;
                        }
                     }
                     else
                     {
                        result = false;
                     }

                     // Runs for every sub-device whose Init succeeded, pairing each Init with an
                     // End whether Execute succeeded or not.
                     deviceBrick.EndSynchronousDeviceService(
                        _BeforeConnectedModeServiceId, arguments);
                  }
               }
            }
         }

         // Uses the same one-element layout this method reads from sub-devices, so callers find
         // the bool at index 0.
         return new object[] { result };
      }
      #endregion Overrides

      #region Concrete Classes
      /// <summary>
      /// Factory handed to the get-or-create storage call, so the connection tools are built from
      /// the kernel and protocols manager captured here.
      /// </summary>
      class ConnectionToolsCreator : ATV71Dtm.Services.Common.Common.DtmStorage.IDataParameterLessCreator
      {
         readonly IKernel kernel;
         readonly RENLAVO.ProtMgr.Architecture.IProtocolsManagerPort protocolsManager;

         public ConnectionToolsCreator(IKernel kernel, RENLAVO.ProtMgr.Architecture.IProtocolsManagerPort protocolsManager)
         {
            this.kernel = kernel;
            this.protocolsManager = protocolsManager;
         }

         #region IDataParameterLessCreator Members

         public object CreateData()
         {
            return new ConnectionToolsModbus(kernel, protocolsManager);
         }

         #endregion
      }

      /// <summary>
      /// Factory for the synchronized mode manager, which needs only the kernel.
      /// </summary>
      class SynchronizedModeManagerCreator : ATV71Dtm.Services.Common.Common.DtmStorage.IDataParameterLessCreator
      {
         readonly IKernel kernel;

         public SynchronizedModeManagerCreator(IKernel kernel)
         {
            this.kernel = kernel;
         }

         #region IDataParameterLessCreator Members

         public object CreateData()
         {
            return new SynchronizedModeManager(kernel);
         }

         #endregion
      }
      #endregion
   }
}
