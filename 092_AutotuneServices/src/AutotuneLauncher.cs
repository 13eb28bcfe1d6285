using ArchitectureLayer.Architecture.Attributes;
using ArchitectureLayer.Services;
using DD.FM.Architecture;
using RENLAVO.SysDev.Architecture;
using ParametersManager.Valorizations;
using ParametersManager.Valorizations.Attributes;
using ParametersManager.Valorizations.Parameters;
using System;
using ArchitectureLayer.Architecture;
using ATV71Dtm.Drive.DeviceServices.Common.Modbus.Tools;
using ATV71Dtm.Drive.DeviceServices.Common.Tools;

namespace AutotuneServices
{
    /// <summary>
    /// AsynchronousServiceSingle for managing the UI launching and the communication with the dialog boxes.
    /// </summary>
    [DefaultServiceAttribute(true)]
    public class AutotuneLauncher : AsynchronousServiceSingle
    {
        #region enum and const...
        /// <summary>
        /// The delegate use to execute a Synchronous service.
        /// </summary>
        private delegate object[] ExecSyncService(string serviceId, params object[] arguments);

        /// <summary>
        /// Constant for the ServiceId
        /// </summary>
        private const String SERVICE_ID = "AutotuneLauncher";

        /// <summary>
        /// Id of the DriveFunctions brick
        /// </summary>
        private const string _DriveFunctionsModelId = "DEV#DriveFunctions";

        /// <summary>
        /// Id of the Autotune function brick
        /// </summary>
        public const string _FunctionModelId = "Autotune";

        /// <summary>
        /// Full path to the Autotune function brick
        /// </summary>
        public static readonly string _SetTransferRightsFunctionPath =
            ElementPath._CreatePathFromNodes(new string[] { ElementPath._CreateNode("MDL", _DriveFunctionsModelId),
                ElementPath._CreateNode("CFG", _FunctionModelId) });

        #endregion


        /// <summary>
        /// Constructor
        /// </summary>
        public AutotuneLauncher(IDeviceBrick serviceOwner)
            : base("AutotuneLauncher", serviceOwner)
        {           
            // The root of the recursion is the device that owns this service.
            this.device = (DeviceBrick)serviceOwner;
        }


        /// <summary>
        /// Overriden method not called but enable to avoid Compil 168
        /// </summary>
        /// <returns></returns>
        public override bool BeforeRun(params object[] arguments)
        {
            return true;
        }
       
        /// <summary>
        /// Overriden method control after execution 
        /// </summary>
        /// <param name="interupted">Not used</param>
        /// <param name="arguments">Not used</param>
        /// <returns>Not used</returns>
        public override object[] AfterRun(bool interupted, params object[] arguments)
        {
            // Always reports success. The per-device outcome from LaunchAutotune is not passed on.
            return new object[] { true };
        }
        /// <summary>
        /// Run the service - recursively run autotune to any brick with autotune service.
        /// </summary>
        protected override void OnRun(params object[] arguments)
        {
            LaunchAutotune(device);
        }

        private bool LaunchAutotune(IDeviceBrick device)
        {
            object[] result = new object[] { true };
            // A device without the manager service counts as a success, but its sub-devices are
            // still visited.
            if (device.SynchronousServiceExists("AutotuneManager"))
            {
              ExecSyncService execSyncService = device.ExecuteSynchronousDeviceService;

              // The cast assumes the service returns an object array whose first element is a
              // bool, which AutotuneManager.DoExecute always does.
              object returnObject = device.ExecuteSynchronousDeviceService("AutotuneManager");
                result = (object[])returnObject;
            }

            bool resultOk = (bool)result[0];
            // recursively execute any service/devicebrick after it has the autotune service.
            foreach (IDeviceBrick subDevice in device.SubDevices.Values)
            {
                // Each parent runs before its children, and with &= any one failure makes the
                // whole result false. Every sub-device still runs after an earlier failure.
                resultOk &= LaunchAutotune(subDevice);
            }
            return resultOk;
        }
        #region Attribut
        /// <summary>
        /// Attribute that store the system device
        /// </summary>
        private readonly DeviceBrick device;
        #endregion
    }
}
