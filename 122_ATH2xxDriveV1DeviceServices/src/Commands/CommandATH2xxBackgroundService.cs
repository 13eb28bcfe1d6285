/*
 * Sends the stored drive command in the background. DoExecute acts only while a nonzero lock id is
 * stored. It reads the lock id, command word and target through CommandATH2xxServiceTool, and
 * falls back to the Environment command value when the target is 0. It then sends all three in one
 * WriteCommandAndStatus call under the protocol lock. After that call, whatever its reply, it
 * clears the reset bit in the stored word, so a reset set by ResetCommandATH2xxService goes out
 * once. BeforeExecute resolves the functions manager used for the error dialog.
 */
using System;
using System.Globalization;
using ArchitectureLayer.Architecture;
using ArchitectureLayer.Architecture.Attributes;
using ArchitectureLayer.Services;
using DD.FM.Architecture;
using RENLAVO.ProtMgr.Architecture;
using RENLAVO.SysDev.Architecture;
using ParametersManager.Architecture;
using ParametersManager.Valorizations.Attributes;
using ParametersManager.Valorizations.Model;
using Tools;

namespace ATH2xxDriveV1DeviceServices.Commands
{
    [DefaultService(true)]
    public class CommandATH2xxBackgroundService : CommandBaseATH2xxService
    {
        public const string _ServiceId = "CommandBackgroundService";

        /// <summary>
        /// Attribute read as the fallback target. It stays null when the parent device has no
        /// extra-data parameters manager, and then the fallback is skipped.
        /// </summary>
        IAttribute commandValue = null;

        FunctionsManagerBrick functionManager = null;
        /// <summary>
        /// Element path of the user functions brick; {0} is replaced by the kernel's domain id.
        /// </summary>
        private const string cFunctionManagerBrickPath = "{0}#FunctionModule#FunctionModule.DD.UserFunctions";

        public CommandATH2xxBackgroundService(IArchitectureElement serviceOwner) : base(_ServiceId, serviceOwner)
        {
            IParametersManagerPort tempPM = DeviceBrick.ParentDevice.ExtraDataParametersManager;
            if (tempPM != null)
            {
                IModel model = tempPM.GetModel("Environment");
                commandValue = model.GetConfiguration("CommandStates").GetParameter("Command.Value").GetAttribute("command.value");
            }
        }

        public override bool BeforeExecute()
        {
            if (kernel != null)
            {
                // Resolved again on each BeforeExecute call rather than once in the constructor.
                functionManager = kernel.ElementsProvider.GetElement<FunctionsManagerBrick>(string.Format(cFunctionManagerBrickPath, kernel.DomainId));
            }
            return base.BeforeExecute();
        }


        // Methods
        //---------
        /// <summary>
        /// Executes the service.
        /// </summary>
        /// <param name="arguments">Parameters given.</param>
        /// <returns>An array of object with the result : true if success, false otherwise.</returns>
        protected override object[] DoExecute(params object[] arguments)
        {
            // Starts true. With no lock id, a protocol timeout or a lock that cannot be taken, the
            // method returns true without writing anything.
            bool result = true;

            bool presenceLockId = ServiceTool.HasLockId(SystemDevice);

            if (presenceLockId == true)
            {
                ushort lockIdValue = ServiceTool.GetIocLockId((SystemDeviceBrick)DeviceBrick.ParentDevice);
                ushort iocCommandValue = ServiceTool.GetIocCommand((SystemDeviceBrick)DeviceBrick.ParentDevice);
                ushort iocTargetValue = ServiceTool.GetIocTarget((SystemDeviceBrick)DeviceBrick.ParentDevice);
                // A stored target of 0 is replaced by the parsed command value. For example,
                // displayed "150" gives 150, while text that does not parse leaves 0.
                if (iocTargetValue == 0 && commandValue != null)
                {
                    ushort target = 0;
                    ushort.TryParse(commandValue.AsDisplayedValue(), out target);
                    if (iocTargetValue != target)
                    {
                        iocTargetValue = target;
                    }
                }
                IProtocolsManagerPort protocolMgr = ServiceTool.GetProtocolsManager(kernel);
                if (protocolMgr != null)
                {
                    // Short-circuit order: the lock is only requested when the manager is not in
                    // timeout, and the try/finally only runs once the lock is held.
                    if (protocolMgr.IsInTimeout() == false && protocolMgr.LockProtocol())
                    {
                        try
                        {
                            // Arguments are service id, address, port and action id, then the
                            // command word, target and lock id in that order.
                            object[] communicationResult = protocolMgr.ExecuteCommunicationService(CommandATH2xxServiceTool._WriteCommandId, CommandATH2xxServiceTool._SystemDeviceAdd, CommandATH2xxServiceTool._PortId, CommandATH2xxServiceTool._WriteCommandActionId, iocCommandValue, iocTargetValue, lockIdValue);
                            if (communicationResult == null)
                            {
                                result = false;
                            }

                            // if iocCommand mask contains 2 (reset), iocCommand must be write withou reset
                            if (ServiceTool.HasCommandResetState(iocCommandValue) == true)
                            {
                                // Example: a sent word 0x0003 is stored back as 0x0001, so the
                                // next run sends run without reset.
                                iocCommandValue = ServiceTool.SetIocCommandResetState(iocCommandValue, false);
                                ServiceTool.SetIocCommand(SystemDevice, iocCommandValue);
                            }
                        }
                        finally
                        {
                            // Released even if the write throws, so later services can lock the
                            // protocol again.
                            protocolMgr.ReleaseProtocolLock();
                        }
                    }
                }
                else
                {
                    // Only this branch and a null reply from the write make the method return
                    // false.
                    result = false;
                    string message = string.Format(CultureInfo.InvariantCulture, CommandATH2xxServiceTool._ErrorMsgCanNotGetProtocolManager, GetType().FullName, _FunctionNameDoExecute);
                    if (kernel != null)
                    {
                        functionManager = kernel.ElementsProvider.GetElement<FunctionsManagerBrick>(string.Format(cFunctionManagerBrickPath, kernel.DomainId));
                    }
                    if (functionManager != null)
                    {
                        functionManager.DisplayComplexDialogBoxNoBorder("ErrorMessageDisplayPanel", new object[] { "Error1021" });
                    }
                }
            }

            return new object[] { result };
        }
    }
}
