/*
 * Downloads the configuration to every device under the system device by running a per-device
 * synchronous download service depth-first through the sub-device tree. OnRun chooses the service
 * id from the Drive_IsStandardMode attribute. "YES" selects the basic-mode service and any other
 * value, or a missing attribute, selects the normal one. The two launch methods differ only in
 * that id. Each returns true only if every visited service succeeded. AfterRun hands that bool
 * back as the single result element, and a global communication loss makes the transfer
 * interruption dialog appear.
 */
using System;
using System.Globalization;
using ArchitectureLayer.Architecture.Attributes;
using ArchitectureLayer.Services;
using DD.FM.Architecture;
using RENLAVO.SysDev.Architecture;
using log4net;
using ParametersManager.Architecture;
using ParametersManager.Valorizations;
using ParametersManager.Valorizations.Attributes;
using ATV71Dtm.Drive.DeviceServices.Common.Modbus.Tools;
using ATV71Dtm.Drive.DeviceServices.Common.Tools;

namespace ATV71ModbusSystemServices.Download
{
   /// <summary>
   /// Asynchronous single-run service registered under "DownloadSystem".
   /// </summary>
   [DefaultService(true)]
   public class DownloadProduct : AsynchronousServiceSingle
   {
      private readonly IDeviceBrick systemDevice;
      /// <summary>
      /// Written by OnRun and read by AfterRun as the service's only result.
      /// </summary>
      private bool downloadSuceeded;
      /// <summary>
      /// Formatted with the domain id into a full element path down to the standard-mode attribute,
      /// resolved by ElementPath.GetExistingAttribute.
      /// </summary>
      private string IsStandardModePath = @"{0}#SystemDeviceModule#SystemDeviceModule.CD.ParameterModel|MDL#Topology|CFG#System_Current|CFG#Drive_Current|PRM#Drive_Identification|ATB#Drive_IsStandardMode";
       /// <summary>
       /// Kept as a field, so when Kernel is null OnRun reuses whatever a previous run found, or
       /// null on the first run.
       /// </summary>
       private IAttribute isDtmInStandardModeAttr;

        /// <summary>
        /// The function name
        /// </summary>
        private const string _FunctionNameLaunchDownload = "LaunchDownload";
        private const string _TransferInterruptionDangerScreenGuiId = "TransferInterruptionDangerScreen";

        #region Path formats
        private const string FUNCTION_MANAGER_BRICK_PATH =
           "{0}#FunctionModule#FunctionModule.DD.UserFunctions";
        private const string _PMID_SYSTEMDEVICEMODULE_EXTRADATAPM =
           "{0}#SystemDeviceModule#SystemDeviceModule.CD.ExtraData.ParameterModel";
        private const string _PMID_SYSTEMDEVICEMODULE_PARAMETERMODEL =
           "{0}#SystemDeviceModule#SystemDeviceModule.CD.ParameterModel";
        #endregion Path formats


        #region _InfoMsgStartDownloadForDevice
        /// <summary>
        /// The format used for message "info : start download for device "{2}""
        /// </summary>
        private const string _InfoMsgStartDownloadForDevice =
           @"{0}-{1} : info : start download for device ""{2}"".";
        #endregion _InfoMsgStartDownloadForDevice

        #region _InfoMsgEndUploadForDevice
        /// <summary>
        /// The format used for message "info : end download for device "{2}""
        /// </summary>
        private const string _InfoMsgEndUploadForDevice =
          @"{0}-{1} : info : end download for device ""{2}"".";
        #endregion _InfoMsgEndUploadForDevice

        /// <summary>
        /// Unique identifier of the service.
        /// </summary>
        private const string _ServiceId = "DownloadSystem";
       private const string _DeviceDownloadServiceId = "DownloadDevice";
       /// <summary>
       /// Basic-mode variant of the per-device download service, looked up instead of
       /// DownloadDevice when the drive is in standard mode.
       /// </summary>
       private const string _DeviceDownloadServiceBasicModeId = "DownloadDeviceBasicMode";    
       /// <summary>
       /// Position of the bool success flag in a device service's result array.
       /// </summary>
       private const int _DeviceDownloadServiceResultResultIndex = 0;       
       public const string _DtmDownloadDebugLoggerId = "Dtm.Download";
       /// <summary>
       /// Start and end messages for each device go to the logger named "Dtm.Download", and only
       /// when its info level is enabled.
       /// </summary>
       private readonly ILog downloadDebugLogger = LogManager.GetLogger(_DtmDownloadDebugLoggerId);
       ATV71Dtm.Drive.DeviceServices.Common.Tools.GlobalServiceToolsAccessor globalServiceToolsAccessor;

       
       /// <summary>
       ///Constructor of the class
       /// </summary>
       /// <param name="serviceOwner"></param>
       public DownloadProduct(IDeviceBrick serviceOwner)
         : base(_ServiceId, serviceOwner)
        {
            systemDevice = serviceOwner;
            // Supplies the shared global service tools used to detect a communication loss after
            // the device loop.
            this.globalServiceToolsAccessor = new GlobalServiceToolsModbusATV71Accessor(systemDevice.Kernel, serviceOwner);
  
        }

       public override bool BeforeRun(params object[] arguments)
       {
           // No preparation is needed, so the run always proceeds.
           return true;
       }

       public override object[] AfterRun(bool interupted, params object[] arguments)
       {
           // Reports false if OnRun never assigned the field.
           return new object[1] { downloadSuceeded };
       }

       /// <summary>
       /// When the drive is connected in STANDARD mode, the value of parameter "Drive_IsStandardMode" is YES.
       /// In that case LaunchDownloadInBasicMode() is run, otherwise LaunchDownload().
       /// </summary>
       /// <param name="arguments"></param>
       protected override void OnRun(params object[] arguments)
       {
           if (Kernel != null)
               isDtmInStandardModeAttr = ElementPath.GetExistingAttribute(string.Format(IsStandardModePath, Kernel.DomainId), Kernel);

           if (isDtmInStandardModeAttr != null)
           {
               // The comparison is exact and case-sensitive, so "yes" falls to the normal
               // download.
               if (isDtmInStandardModeAttr.AsString() == "YES")
                   downloadSuceeded = LaunchDownloadInBasicMode(systemDevice);
               else 
                  downloadSuceeded = LaunchDownload(systemDevice);           
           }
           else downloadSuceeded = LaunchDownload(systemDevice);
       }


       /// <summary>
       /// Recursive walk for standard mode. For each sub-device it runs the basic-mode service if
       /// present, then descends into that sub-device's own sub-devices only if nothing failed. A
       /// failure does not stop the loop, so later siblings are still downloaded.
       /// </summary>
       private bool LaunchDownloadInBasicMode(IDeviceBrick device)
       {
           bool downloadSucceeded = true;

           //For all sub-devices 
           foreach (IDeviceBrick deviceBrick in device.SubDevices.Values)
           {
               // Starts true so a device without the service is still descended into.
               bool tmpResult = true;

               //If the device has DownloadDevice service
               if (deviceBrick.SynchronousServiceExists(_DeviceDownloadServiceBasicModeId))
               {
                   if (downloadDebugLogger.IsInfoEnabled)
                   {
                       string msg = string.Format(CultureInfo.InvariantCulture,
                          _InfoMsgStartDownloadForDevice,
                          GetType().FullName,
                          _FunctionNameLaunchDownload,
                          deviceBrick.FullId);

                       downloadDebugLogger.Info(msg);
                   }

                   //Init DpwnloadDevice Service
                   tmpResult = deviceBrick.InitSynchronousDeviceService(_DeviceDownloadServiceBasicModeId);
                   // When Init fails, Execute and End are skipped and the device counts as failed.
                   if (tmpResult)
                   {
                       //Execute DownloadDevice service
                       object[] serviceResult =
                          deviceBrick.ExecuteSynchronousDeviceService(_DeviceDownloadServiceBasicModeId);

                       //Convert service result into boolean
                       tmpResult = false;
                       // A null or empty result, or a non-bool first element, counts as failure.
                       if (serviceResult != null && serviceResult.Length > 0)
                       {
                           bool isBoolean = serviceResult[_DeviceDownloadServiceResultResultIndex] is bool;
                           if (isBoolean)
                           {
                               tmpResult = (bool)serviceResult[_DeviceDownloadServiceResultResultIndex];
                           }
                       }
                   }

                   // End is called only after a successful Execute, never after a failed Init or a
                   // false result.
                   if (tmpResult)
                   {
                       //EndService
                       deviceBrick.EndSynchronousDeviceService(_DeviceDownloadServiceBasicModeId);
                   }

                   // The end message is logged even when the device failed.
                   if (downloadDebugLogger.IsInfoEnabled)
                   {
                       string msg = string.Format(CultureInfo.InvariantCulture,
                         _InfoMsgEndUploadForDevice,
                         GetType().FullName,
                         _FunctionNameLaunchDownload,
                         deviceBrick.FullId);

                       downloadDebugLogger.Info(msg);
                   }
               }


               //If nothing failed
               if (tmpResult)
               {
                   //Perform DoDownload for subdevice
                   tmpResult = LaunchDownloadInBasicMode(deviceBrick);
               }

               // Combines with AND over siblings. For example, results true, false, true give
               // false, yet the third sibling is still processed.
               downloadSucceeded = downloadSucceeded && tmpResult;
           }
           //To display the Transfer interruption screen.
           if (GlobalServiceTools.HasGlobalCommunicationLoss)
           {
               // Checked at the end of every call, nested ones for sub-devices included, using the
               // global service tools.
               FunctionsManagerBrick functionBrick = Kernel.ElementsProvider.GetElement<FunctionsManagerBrick>
                   (string.Format(FUNCTION_MANAGER_BRICK_PATH, Kernel.DomainId));
               functionBrick.DisplayComplexDialogBoxNoBorder(_TransferInterruptionDangerScreenGuiId);
           }

           return downloadSucceeded;
       }
 
       /// <summary>
       /// Same depth-first walk and result rules as LaunchDownloadInBasicMode, but using the
       /// DownloadDevice service.
       /// </summary>
       private bool LaunchDownload(IDeviceBrick device)
       {
           bool downloadSucceeded = true;

           //For all sub-devices 
           foreach (IDeviceBrick deviceBrick in device.SubDevices.Values)
           {
               // True by default, so sub-devices lacking the service are not treated as failures
               // and are still descended into.
               bool tmpResult = true;

               //If the device has DownloadDevice service
               if (deviceBrick.SynchronousServiceExists(_DeviceDownloadServiceId))
               {
                   if (downloadDebugLogger.IsInfoEnabled)
                   {
                       string msg = string.Format(CultureInfo.InvariantCulture,
                          _InfoMsgStartDownloadForDevice,
                          GetType().FullName,
                          _FunctionNameLaunchDownload,
                          deviceBrick.FullId);

                       downloadDebugLogger.Info(msg);
                   }

                   //Init DpwnloadDevice Service
                   tmpResult = deviceBrick.InitSynchronousDeviceService(_DeviceDownloadServiceId);
                   if (tmpResult)
                   {
                       //Execute DownloadDevice service
                       object[] serviceResult =
                          deviceBrick.ExecuteSynchronousDeviceService(_DeviceDownloadServiceId);

                       //Convert service result into boolean
                       tmpResult = false;
                       // Only a bool true at index 0 counts as success. Null, empty or other-typed
                       // results give false.
                       if (serviceResult != null && serviceResult.Length > 0)
                       {
                           bool isBoolean = serviceResult[_DeviceDownloadServiceResultResultIndex] is bool;
                           if (isBoolean)
                           {
                               tmpResult = (bool)serviceResult[_DeviceDownloadServiceResultResultIndex];
                           }
                       }
                   }

                   // Failed devices are left without an End call.
                   if (tmpResult)
                   {
                       //EndService
                       deviceBrick.EndSynchronousDeviceService(_DeviceDownloadServiceId);
                   }

                   if (downloadDebugLogger.IsInfoEnabled)
                   {
                       string msg = string.Format(CultureInfo.InvariantCulture,
                          _InfoMsgEndUploadForDevice,
                          GetType().FullName,
                          _FunctionNameLaunchDownload,
                          deviceBrick.FullId);

                       downloadDebugLogger.Info(msg);
                   }
               }


               //If nothing failed
               if (tmpResult)
               {
                   //Perform DoDownload for subdevice
                   tmpResult = LaunchDownload(deviceBrick);
               }

               // Keeps false once any device in this subtree failed.
               downloadSucceeded = downloadSucceeded && tmpResult;
           }

           //To display the Transfer interruption screen.
           if (GlobalServiceTools.HasGlobalCommunicationLoss)
           {
               // Fetches the functions manager brick for the current domain to show the transfer
               // interruption screen.
               FunctionsManagerBrick functionBrick = Kernel.ElementsProvider.GetElement<FunctionsManagerBrick>
                   (string.Format(FUNCTION_MANAGER_BRICK_PATH, Kernel.DomainId));
               functionBrick.DisplayComplexDialogBoxNoBorder(_TransferInterruptionDangerScreenGuiId);
           }
          
           return downloadSucceeded;
       }

       

       /// <summary>
       /// To get Global ServiceTools.
       /// </summary>
       private ServiceToolsModbus GlobalServiceTools
       {
          get
          {
             // Direct cast, so the accessor's tools must be a ServiceToolsModbus or an
             // InvalidCastException is thrown.
             ServiceToolsModbus serviceToolsModbus = (ServiceToolsModbus)this.globalServiceToolsAccessor.GlobalServiceTools;
             return serviceToolsModbus;
          }
       }
    }
}
