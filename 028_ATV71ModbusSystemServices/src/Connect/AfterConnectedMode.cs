/*
 * Ends synchronized mode for a system device, then passes the same after-connection step to each
 * of its sub-devices. DoExecute first gets the drive's connection tools and the kernel's
 * synchronized-mode manager, and stops that manager's synchronized management. It then runs the
 * init, execute and end calls, in that order, on each sub-device that offers a synchronous service
 * named "AfterConnectedMode". Finally it asks the connection tools whether the device connection
 * has been closed.
 */
using System.Globalization;

using ArchitectureLayer.Architecture.Attributes;
using ArchitectureLayer.Services;
using RENLAVO.ProtMgr.Architecture;
using RENLAVO.SysDev.Architecture;

using ATV71Dtm.Drive.DeviceServices.Common.Tools;
using ATV71Dtm.Drive.DeviceServices.Common.Modbus.Tools;
using ATV71Dtm.Drive.DeviceServices.Common.Connect;

namespace ATV71ModbusSystemServices.Connect
{
    class AfterConnectedMode : SynchronousService
    {
        #region Private constants

        // Message strings
        private const string _FunctionNameDoExecute = "DoExecute";
        private const string _ConnectionNotClosed = "{0}-{1} : all connections have not been closed.";

        // Name of service and sub service
        private const string _AfterConnectedModeServiceId = "AfterConnectedMode";
        /// <summary>
        /// The sub-service id equals this service's own id, so each sub-device is reached through
        /// its own service of the same name.
        /// </summary>
        private const string _AfterConnectedModeSubServiceId = "AfterConnectedMode";

        // Name of services to stop manager at the end of synchronized mode
        private const string _UpdateParametersWritableStateServiceId = "UpdateParametersWritableStateSystem";

        #endregion Private constants

        #region Private fields
        private readonly SynchronizedModeServiceToolsAccessor synchronizedModeServiceToolsAccessor;

        private IDeviceBrick systemDevice;

        #endregion Private fields
        
        #region Constructor
        public AfterConnectedMode(IDeviceBrick serviceOwner)
            :
            base(_AfterConnectedModeServiceId, serviceOwner)
        {
            this.systemDevice = serviceOwner;
            // Built from the owner's kernel and the owner itself; the SynchronizedModeServiceTools
            // property reads its tools through this accessor each time it is used.
            synchronizedModeServiceToolsAccessor = new SynchronizedModeServiceToolsAccessor(serviceOwner.Kernel, serviceOwner);
        }

        #endregion Constructor

        #region Private properties

        private ServiceToolsModbus SynchronizedModeServiceTools
        {
            get
            {
                return (ServiceToolsModbus)synchronizedModeServiceToolsAccessor.SynchronizedModeServiceTools;
            }
        }

        #endregion Private properties

        #region Service override

        protected override object[] DoExecute(params object[] arguments)
        {
            // Stays empty when no sub-device runs the sub-service; otherwise each execution
            // overwrites it, so the result returned is that of the last sub-device whose init
            // succeeded.
            object[] results = new object[0];

            ConnectionToolsModbus comConnectionTools = ServiceTools._GetDtmData(kernel, "DriveConnectionTools") as ConnectionToolsModbus;
            SynchronizedModeManager syncModeManager = SynchronizedModeManager._GetSynchronizedModeManager(kernel);

            // Synchronized management is ended before any sub-device runs its after-connection
            // step.
            syncModeManager.EndSynchronizedModeManagement();

            foreach (IDeviceBrick subDevice in this.systemDevice.SubDevices.Values)
            {
                if (subDevice.SynchronousServiceExists(_AfterConnectedModeSubServiceId) == true)
                {
                    // Execute and End run only when Init returns true; a sub-device whose init
                    // fails is skipped.
                    if (subDevice.InitSynchronousDeviceService(_AfterConnectedModeSubServiceId, arguments) == true)
                    {
                        results = subDevice.ExecuteSynchronousDeviceService(_AfterConnectedModeSubServiceId, arguments);

                        subDevice.EndSynchronousDeviceService(_AfterConnectedModeSubServiceId, arguments);
                    }
                }
            }

            // The lookup uses "as", so a missing or differently typed connection-tools entry gives
            // null and the closure check is skipped.
            if (comConnectionTools != null)
            {
                // check device connection closure 
                bool isCloseSucceeded = comConnectionTools.CheckConnectionClosed();

                if (isCloseSucceeded == false)
                {
                    string.Format(CultureInfo.InvariantCulture, _ConnectionNotClosed,
                    									  this.GetType().FullName,
                    					  			 _FunctionNameDoExecute);
                };
            }

            return results;
        }

        #endregion Service override
    }
}
