/*
 * Shared helper behind the ATH2xx command services. It finds the drive's protocols manager, checks
 * communication replies, and reads or writes three ushort attributes of the system device's
 * extra-data parameters: the lock id, the command word and the target value. The command word is a
 * bit mask with run as bit 0 (1), reset as bit 1 (2) and reverse as bit 2 (4). The Set...State
 * methods return a changed copy, and SetIocCommand must be called to store it. Attribute reads
 * return 0, and writes do nothing, when the brick or attribute is missing.
 */
using System;
using System.Globalization;
using ArchitectureLayer.Architecture;
using ArchitectureLayer.Services;
using RENLAVO.ProtMgr.Architecture;
using RENLAVO.SysDev.Architecture;
using ParametersManager.Valorizations.Attributes;
using Tools;

namespace ATH2xxDriveV1DeviceServices.Commands
{
    /// <summary>
    /// An instance holds only the cached protocols manager; all other members are constants or work
    /// on their arguments.
    /// </summary>
    public class CommandATH2xxServiceTool
    {
        public const string _WriteCommandActionId = "WriteCommand";
        public const string _LockUnlockActionId = "LockUnlock";
        protected const string _FunctionNameCheckCommunicationServiceResult = "CheckCommunicationServiceResult";
        public const string _ErrorMsgCanNotGetProtocolManager = "{0}-{1} : can not get protocol manager.";
        protected const string _ErrorMsgCommunicationServiceReturnBadDataType = "{0}-{1} : the communication service has returned an unexpected data type.";
        /// <summary>
        /// Cached after the first successful lookup. Later calls return it without checking the
        /// kernel again, even for another kernel.
        /// </summary>
        private IProtocolsManagerPort protocolManager = null;

        private const string ATH2xxDeviceBrickId = "{0}#DEV#Drive#DeviceModule.DD.Device";
        private const string ATH2xxExtraDataPM = "ATH2xx#SystemDeviceModule#SystemDeviceModule.CD.ExtraData.ParameterModel";

        /// <summary>
        /// Attribute paths in MDL#model|CFG#configuration|PRM#parameter|ATB#attribute form, all in
        /// the Environment model's ATVCommandState configuration.
        /// </summary>
        private const string COMMAND_LOCKID = "MDL#Environment|CFG#ATVCommandState|PRM#Command_LockId|ATB#command.value";
        private const string COMMAND_WORD = "MDL#Environment|CFG#ATVCommandState|PRM#Command_Word|ATB#command.value";
        private const string COMMAND_VALUE = "MDL#Environment|CFG#ATVCommandState|PRM#Command_Value|ATB#command.value";
        /// <summary>
        /// A valid communication reply has exactly two elements, with the success flag as a bool at
        /// index 0.
        /// </summary>
        private const int _ServiceResultLength = 2;
        private const int _ServiceResultSuccessIndex = 0;

        public const string _LockServiceId = "LockUnlock";
        public const string _UpdateStatusCommandId = "UpdateStatusAndVelocity";
        public const string _WriteCommandId = "WriteCommandAndStatus";
        /// <summary>
        /// Address and port passed to every ExecuteCommunicationService call in these services.
        /// </summary>
        public const byte _SystemDeviceAdd = 1;
        public const byte _PortId = 0;
        public const ushort _DefaultIocCommand = 0;
        public const ushort _EmptyIocCommand = 0;
        public const ushort _DefaultIocTarget = 0;
        /// <summary>
        /// Single-bit masks of the command word that can be combined; for example, run plus reverse
        /// is 5.
        /// </summary>
        public const ushort _RunCommandValue = 1;
        public const ushort _ResetCommandValue = 2;
        public const ushort _ReverseCommandValue = 4;

        #region CommandATH2xxDeviceServiceTool services
        public IProtocolsManagerPort GetProtocolsManager(IKernel kernel)
        {
            // The drive brick of the kernel's domain (ATH2xx or ATV320).
            string deviceBrickId = string.Format(CultureInfo.InvariantCulture, ATH2xxDeviceBrickId, kernel.DomainId);
            // Returns null when nothing is cached and the brick is absent. A null result is not
            // cached, so the next call looks again.
            if (protocolManager == null && kernel.ElementsProvider.ContainsElement(deviceBrickId))
            {
                DeviceBrick protocol = kernel.ElementsProvider.GetElement<DeviceBrick>(deviceBrickId);
                protocolManager = protocol.ProtocolsManager;
            }
            return protocolManager;
        }
        /// <summary>
        /// Returns true only when the reply has two elements and its first element is boolean true.
        /// </summary>
        public bool CheckCommunicationServiceResult(IKernel kernel, object[] result)
        {
            bool newResult = false;

            // A null reply, or one of another length, returns false without a warning.
            if (result != null && result.Length == _ServiceResultLength)
            {
                try
                {
                    if ((bool)result[_ServiceResultSuccessIndex] == true)
                    {
                        newResult = true;
                    }
                }

                catch (InvalidCastException)
                {
                    // A first element that is not a bool lands here. The result stays false and,
                    // when there is a kernel, a warning is raised.
                    string message = string.Format(CultureInfo.InvariantCulture, _ErrorMsgCommunicationServiceReturnBadDataType, GetType().FullName, _FunctionNameCheckCommunicationServiceResult);
                    if (kernel != null)
                    {
                        kernel.ServicesManager.NotifyError(ErrorLevel.Warning, message);
                    }
                }
            }

            return newResult;
        }


        /// <summary>
        /// Modifies the Run state of a iocCommand (for all engines).
        /// </summary>
        /// <param name="command">The current command.</param>
        /// <param name="runState">The Run state to apply.</param>
        /// <returns>Targeted iocCommand to write.</returns>
        public ushort SetIocCommandRunState(ushort command, bool runState)
        {
            if (runState == true)
            {
                // Example: 0x0006 (reset and reverse) becomes 0x0007.
                command |= _RunCommandValue;
            }
            else
            {
                // The ~ operator works on int, so ~1 is 0xFFFFFFFE. The cast back to ushort keeps
                // the low 16 bits, so 0x0007 becomes 0x0006.
                command = (ushort)(command & ~_RunCommandValue);
            }

            return command;
        }

        /// <summary>
        /// Forward means the reverse bit is cleared. With true, 0x0005 becomes 0x0001; with false,
        /// 0x0001 becomes 0x0005.
        /// </summary>
        public ushort SetIocCommandForwardState(ushort command, bool forwardState)
        {
            if (forwardState)
            {
                command = (ushort)(command & ~_ReverseCommandValue);
            }
            else
            {
                command |= _ReverseCommandValue;
            }

            return command;
        }

        /// <summary>
        /// Sets or clears bit 1 with the same masking as SetIocCommandRunState; other bits are
        /// kept.
        /// </summary>
        public ushort SetIocCommandResetState(ushort command, bool resetState)
        {
            if (resetState == true)
            {
                command |= _ResetCommandValue;
            }
            else
            {
                command = (ushort)(command & ~_ResetCommandValue);
            }

            return command;
        }

        public bool HasCommandResetState(ushort command)
        {
            // True only when bit 1 is set: 0x0003 and 0x0002 qualify, 0x0005 does not.
            return (command & _ResetCommandValue) == _ResetCommandValue;
        }

        /// <summary>
        /// Checks if there is a LockId.
        /// </summary>
        /// <param name="systemDeviceBrick">The current system device brick.</param>
        /// <returns>true if LockId was found, false otherwise.</returns>
        public bool HasLockId(SystemDeviceBrick systemDeviceBrick)
        {
            bool result = false;
            if (systemDeviceBrick != null)
            {
                IAttribute systemDevicelockId = null;

                // The element is kept only if it is an attribute; anything else counts as no lock
                // id.
                IAttribute intervalParam = (systemDeviceBrick.extraDataParametersManager.GetElement(COMMAND_LOCKID)) as IAttribute;
                if (intervalParam != null)
                {
                    systemDevicelockId = intervalParam;
                }
                // The unboxing cast needs the stored object to be a ushort; a value of 0 means no
                // lock id.
                if (systemDevicelockId != null && (ushort)systemDevicelockId.AsObject() != 0)
                {
                    result = true;
                }
            }
            return result;
        }

        /// <summary>
        /// Sets the lockId.
        /// </summary>
        /// <param name="systemDeviceBrick">The current system device brick.</param>
        /// <param name="lockId">The current lockId.</param>
        public void SetLockId(SystemDeviceBrick systemDeviceBrick, ushort lockId)
        {
            if (systemDeviceBrick != null)
            {
                IAttribute systemDevicelockIdAtt = null;

                IAttribute lockIdParam = (systemDeviceBrick.extraDataParametersManager.GetElement(COMMAND_LOCKID)) as IAttribute;
                if (lockIdParam != null)
                {
                    systemDevicelockIdAtt = lockIdParam;
                }
                if (systemDevicelockIdAtt != null)
                {
                    // Written with this helper as the change source; nothing is written when the
                    // attribute is absent.
                    systemDevicelockIdAtt.ChangeFrom(this, lockId);
                }
            }
        }

        /// <summary>
        /// Remove the lockId.
        /// </summary>
        /// <param name="systemDeviceBrick">The current system device brick.</param>
        public void RemoveLockId(SystemDeviceBrick systemDeviceBrick)
        {
            if (systemDeviceBrick != null)
            {
                IAttribute systemDevicelockIdAtt = null;
                IAttribute lockIdParam = (systemDeviceBrick.extraDataParametersManager.GetElement(COMMAND_LOCKID)) as IAttribute;
                if (lockIdParam != null)
                {
                    systemDevicelockIdAtt = lockIdParam;
                }
                if (systemDevicelockIdAtt != null)
                {
                    // Writing 0 makes HasLockId return false from then on.
                    systemDevicelockIdAtt.ChangeFrom(this, 0);
                }
            }
        }

        /// <summary>
        /// Sets the iocCommand.
        /// </summary>
        /// <param name="systemDeviceBrick">The current system device brick.</param>
        /// <param name="iocCommand">The current iocCommand.</param>
        public void SetIocCommand(SystemDeviceBrick systemDeviceBrick, ushort iocCommand)
        {
            if (systemDeviceBrick != null)
            {
                IAttribute systemDeviceiocCommandAtt = null;
                IAttribute iocCommandParam = (systemDeviceBrick.extraDataParametersManager.GetElement(COMMAND_WORD)) as IAttribute;

                if (iocCommandParam != null)
                {
                    systemDeviceiocCommandAtt = iocCommandParam;
                }
                if (systemDeviceiocCommandAtt != null)
                {
                    // Stores the word locally only. CommandATH2xxBackgroundService later reads it
                    // with GetIocCommand and sends it.
                    systemDeviceiocCommandAtt.ChangeFrom(this, iocCommand);
                }
            }
        }


        /// <summary>
        /// Reads the Command_Value attribute. It returns 0 for a null brick or a missing attribute,
        /// and the background service then uses its fallback.
        /// </summary>
        public ushort GetIocTarget(SystemDeviceBrick systemDeviceBrick)
        {
            ushort result = 0x0;

            if (systemDeviceBrick != null)
            {
                IAttribute iocTargetAtt = null;
                IAttribute iocTargetAttParam = systemDeviceBrick.extraDataParametersManager.GetAttribute(COMMAND_VALUE);

                if (iocTargetAttParam != null)
                {
                    iocTargetAtt = iocTargetAttParam;
                }
                if (iocTargetAtt != null)
                {
                    // Unboxing cast, so the attribute's object must be a ushort.
                    result = (ushort)iocTargetAtt.AsObject();
                }
            }

            return result;
        }
        /// <summary>
        /// Same pattern as GetIocTarget, for the Command_Word attribute; 0 means no bits are set.
        /// </summary>
        public ushort GetIocCommand(SystemDeviceBrick systemDeviceBrick)
        {
            ushort result = 0x0;

            if (systemDeviceBrick != null)
            {
                IAttribute iocCommandAtt = null;
                IAttribute iocCommandAttParam = systemDeviceBrick.extraDataParametersManager.GetAttribute(COMMAND_WORD);

                if (iocCommandAttParam != null)
                {
                    iocCommandAtt = iocCommandAttParam;
                }
                if (iocCommandAtt != null)
                {
                    result = (ushort)iocCommandAtt.AsObject();
                }
            }

            return result;
        }

        /// <summary>
        /// Gets the iocLockId.
        /// </summary>
        /// <param name="systemDeviceBrick">The current system device brick.</param>
        /// <returns>lockId value.</returns>
        public ushort GetIocLockId(SystemDeviceBrick systemDeviceBrick)
        {
            ushort result = 0x0;

            if (systemDeviceBrick != null)
            {
                IAttribute iocLockIdAtt = null;
                IAttribute iocLockIdAttParam = systemDeviceBrick.extraDataParametersManager.GetAttribute(COMMAND_LOCKID);

                if (iocLockIdAttParam != null)
                {
                    iocLockIdAtt = iocLockIdAttParam;
                }
                if (iocLockIdAtt != null)
                {
                    result = (ushort)iocLockIdAtt.AsObject();
                }
            }

            return result;
        }
        #endregion
    }
}
