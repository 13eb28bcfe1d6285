/*
 * Releases the drive's lock id when disconnecting. With a protocols manager and a nonzero stored
 * lock id, it sends a LockUnlock request carrying false and the lock id under the protocol lock.
 * When the reply checks out, it clears the stored lock id. On a failed reply the lock id is still
 * cleared unless the Synchronized attribute is "YES" and the FLO parameter reads "NO". If the
 * protocol lock cannot be taken, the lock id is cleared without sending. A missing protocols
 * manager shows the Error1021 panel.
 */
using System;
using System.Globalization;
using ArchitectureLayer.Architecture;
using ArchitectureLayer.Architecture.Attributes;
using ArchitectureLayer.Services;
using DD.FM.Architecture;
using RENLAVO.ProtMgr.Architecture;
using RENLAVO.SysDev.Architecture;
using ParametersManager.Valorizations.Attributes;
using ParametersManager.Valorizations.Model;
using Tools;

namespace ATH2xxDriveV1DeviceServices.Commands
{
    [DefaultService(true)]
    public class DisconnectCommandATH2xxService : CommandBaseATH2xxService
    {
        private const string _ErrorMsgCanNotGetProtocolManager = "{0}-{1} : can not get protocol manager.";
        public const string _ServiceId = "DisconnectCommandService";

        /// <summary>
        /// Path of the parameter FLO.
        /// </summary>
        private const string FLO_PATH = "MDL#DeviceParameters|CFG#RAM|PRM#FLO|ATB#Value";

        FunctionsManagerBrick functionManager = null;
        private const string cFunctionManagerBrickPath = "{0}#FunctionModule#FunctionModule.DD.UserFunctions";

        public DisconnectCommandATH2xxService(IArchitectureElement serviceOwner) : base(_ServiceId, serviceOwner) { }

        // Methods
        //---------
        public override bool BeforeExecute()
        {
            if (kernel != null)
            {
                // Resolved before each run; DoExecute resolves it again on the error path.
                functionManager = kernel.ElementsProvider.GetElement<FunctionsManagerBrick>(string.Format(cFunctionManagerBrickPath, kernel.DomainId));
            }
            return base.BeforeExecute();
        }


        /// <summary>
        /// Executes the service.
        /// </summary>
        /// <param name="arguments">Parameters given.</param>
        /// <returns>An array of object with the result : true if success, false otherwise.</returns>
        protected override object[] DoExecute(params object[] arguments)
        {
            // Starts false and only becomes true from a checked reply. A missing lock id, a
            // missing manager or a lock that cannot be taken all return false.
            bool result = false;
            IProtocolsManagerPort protocolMgr = ServiceTool.GetProtocolsManager(kernel);

            if (protocolMgr != null)
            {
                object[] communicationResult = null;

                bool presenceLockId = ServiceTool.HasLockId(SystemDevice);

                if (presenceLockId == true)
                {
                    ushort lockIdValue = ServiceTool.GetIocLockId((SystemDeviceBrick)DeviceBrick.ParentDevice);

                    // Unlike the background and stop services, this service does not check
                    // IsInTimeout before locking.
                    if (protocolMgr.LockProtocol())
                    {
                        try
                        {
                            // The same constant is passed as both service id and action id; the
                            // trailing arguments are false and the stored lock id.
                            communicationResult = protocolMgr.ExecuteCommunicationService(CommandATH2xxServiceTool._LockUnlockActionId, CommandATH2xxServiceTool._SystemDeviceAdd, CommandATH2xxServiceTool._PortId, CommandATH2xxServiceTool._LockUnlockActionId, false, lockIdValue);
                            result = ServiceTool.CheckCommunicationServiceResult(kernel, communicationResult);

                            // communication is OK
                            if (result == true)
                            {
                                ServiceTool.RemoveLockId(SystemDevice);
                            }
                            else //communication KO
                            {
                                // On failure: Synchronized YES with FLO NO keeps the lock id.
                                // Synchronized YES with any other FLO, or a Synchronized attribute
                                // that is missing or not YES, removes it.
                                string floValue = DeviceBrick.ParametersManager.GetAttribute(FLO_PATH).AsString();
                                IAttribute synchronizedAtt = systemDevice.ExtraDataParametersManager.GetAttribute("MDL#Enviornment#CFG#States#CFG#ApplicativeStates#PRM#Synchronized#ATB#Value");
                                if (synchronizedAtt != null && synchronizedAtt.AsString().Equals("YES"))
                                {
                                    if (floValue != "NO")
                                    {
                                        ServiceTool.RemoveLockId(SystemDevice);
                                    }
                                }
                                else
                                {
                                    ServiceTool.RemoveLockId(SystemDevice);
                                }
                            }
                        }
                        finally
                        {
                            protocolMgr.ReleaseProtocolLock();
                        }
                    }
                    else
                    {
                        // The protocol lock was not taken, so the lock id is dropped locally with
                        // no request sent, and the method returns false.
                        ServiceTool.RemoveLockId(SystemDevice);
                    }
                }
            }
            else
            {
                string message = string.Format(CultureInfo.InvariantCulture, _ErrorMsgCanNotGetProtocolManager, GetType().FullName, _FunctionNameDoExecute);
                if (kernel != null)
                {
                    functionManager = kernel.ElementsProvider.GetElement<FunctionsManagerBrick>(string.Format(cFunctionManagerBrickPath, kernel.DomainId));
                }
                if (functionManager != null)
                {
                    functionManager.DisplayComplexDialogBoxNoBorder("ErrorMessageDisplayPanel", new object[] { "Error1021" });
                }
            }
            // The result is wrapped in a one-element array, like the other command services.
            return new object[] { result };
        }
    }
}
