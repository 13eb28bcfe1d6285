/*
 * Routes safety-screen button presses to other synchronous services. DoExecute receives a
 * StatesManager and the pressed Button and matches the button's Name against a fixed set of names.
 * For a match whose target service is registered, it runs that service with only the states
 * manager and returns that service's result. An unmatched name or an unregistered service returns
 * null.
 */
using ArchitectureLayer.Architecture.Attributes;
using ArchitectureLayer.Services;
using System;
using System.Windows.Forms;
using SafetyServices.Properties;
using SafetyUtils;

namespace SafetyServices
{
    [DefaultService(true)]
    public class SafetyServicesManager : SynchronousService
    {
        private const string SERVICE_ID = "SafetyServicesManager";

        private RENLAVO.SysDev.Architecture.DeviceBrick deviceBrick;
        private SafetySessionManager sessionManager;


        /// <summary>
        /// This constructor can only be called by the services owner(s).
        /// </summary>
        public SafetyServicesManager(RENLAVO.SysDev.Architecture.IDeviceBrick serviceOwner)
            : base(SERVICE_ID, serviceOwner)
        {
            // deviceBrick, and through it sessionManager, is set only when the owner is a
            // DeviceBrick; otherwise both stay null.
            if (serviceOwner is RENLAVO.SysDev.Architecture.DeviceBrick)
            {
                this.deviceBrick = (RENLAVO.SysDev.Architecture.DeviceBrick)serviceOwner;
            }
            if (deviceBrick != null)
            {
                this.sessionManager = new SafetySessionManager(deviceBrick);
            }
        }
        protected override object[] DoExecute(params object[] arguments)
        {
            object[] resultValueList = null;
            // The caller must pass the states manager first and the pressed Button second; other
            // types make the casts throw.
            StatesManager statesManager = (StatesManager)arguments[0];
            Button button = (Button)arguments[1];
            
            // Names are compared exactly and case-sensitively, so a button renamed in the form no
            // longer reaches its service.
            if (button.Name.Equals("btnConfigure"))
            {
                // Checking registration first turns a missing service into a null result instead
                // of a failed call.
                if (kernel.ServicesManager.SynchronousServiceRegistered("ConfigureSafety"))
                    resultValueList = kernel.ServicesManager.ExecuteInternalService("ConfigureSafety", new object[] { statesManager });
            }
            else if (button.Name.Equals("btnModifyPassword"))
            {
                if (kernel.ServicesManager.SynchronousServiceRegistered("ModifySafetyPassword"))
                    resultValueList = kernel.ServicesManager.ExecuteInternalService("ModifySafetyPassword", new object[] { statesManager });
            }
            else if (button.Name.Equals("btnResetPassword"))
            {
                // Runs the ResetSafetyPassword service under the identifier that service declares.
                if (kernel.ServicesManager.SynchronousServiceRegistered("ResetSafetyPassword"))
                    resultValueList = kernel.ServicesManager.ExecuteInternalService("ResetSafetyPassword", new object[] { statesManager });
            }
            else if (button.Name.Equals("btnResetSafety"))
            {
                if (kernel.ServicesManager.SynchronousServiceRegistered("ResetSafety"))
                    resultValueList = kernel.ServicesManager.ExecuteInternalService("ResetSafety", new object[] { statesManager });
            }
            else if (button.Name.Equals("btnCreateConf"))
            {
                if (kernel.ServicesManager.SynchronousServiceRegistered("CreateSafetyClone"))
                    resultValueList = kernel.ServicesManager.ExecuteInternalService("CreateSafetyClone", new object[] { statesManager });
            }
            else if (button.Name.Equals("btnDuplicate"))
            {
                if (kernel.ServicesManager.SynchronousServiceRegistered("TransferSafetyToDevice"))
                    resultValueList = kernel.ServicesManager.ExecuteInternalService("TransferSafetyToDevice", new object[] { statesManager });
            }
            else if (button.Name.Equals("btnImport")) 
            {
                if (kernel.ServicesManager.SynchronousServiceRegistered("ImportSafetyFromFile"))
                    resultValueList = kernel.ServicesManager.ExecuteInternalService("ImportSafetyFromFile", new object[] { statesManager });
            }
            // Null unless a branch ran a registered service; callers must handle null.
            return resultValueList;
        }
    }
}
