/*
 * Declares a looping asynchronous service named "Monitoring" for a system device. BeforeRun
 * accepts any arguments by returning true, and AfterRun returns an empty result array whether or
 * not the loop was interrupted.
 */
using ArchitectureLayer.Architecture.Attributes;
using ArchitectureLayer.Services;
using RENLAVO.ProtMgr.Architecture;
using RENLAVO.SysDev.Architecture;

using ATV71Dtm.Drive.DeviceServices.Common.Tools;
using ATV71Dtm.Drive.DeviceServices.Common.Modbus.Tools;

namespace ATV71ModbusSystemServices.Connect
{
    class Monitoring : AsynchronousServiceLoop
    {

        #region Private constants

        // Name of service
        private const string MONITORING_SERVICE_ID = "Monitoring";

        #endregion Private constants

        #region Private field

        private IDeviceBrick systemDevice;

        #endregion Private field

        #region Constructor

        public Monitoring(IDeviceBrick serviceOwner)
            :
            base(MONITORING_SERVICE_ID, serviceOwner)
        {
            systemDevice = serviceOwner;
        }

        #endregion Constructor

        #region Service override

        // Tasks to be done before service running.
        public override bool BeforeRun(params object[] arguments)
        {
            // Returning true lets the loop start with no precondition checked.
            return true;
        }

        // Tasks to be done after service running.
        public override object[] AfterRun(bool interupted, params object[] arguments)
        {
            // An empty array, not null, is handed back as the service result.
            return new object[0];
        }

        // Defines one step of service running.
        protected override void DoOneStep()
        {
        }

        #endregion Service override
    }
}
