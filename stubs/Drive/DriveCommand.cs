// Stand-in for the drive: its command service (service 0x05 of the IOC messaging), by which a tool takes the
// command of the drive, writes its command word and target and reads its status word and velocity (see
// DriveStandIn.cs). The store's <Status localForced fault/> puts the drive in forced local mode (commanded from its
// terminals: its status tells so, and not that a tool holds its command, whose command word it does not take) or in
// fault (until a command word with the reset bit); its status register ETA tells whether it runs (operation enabled).
using System.Xml;

namespace DriveStandIn
{
    public partial class Drive
    {
        #region Commands

        private const byte COMMAND_SERVICE = 0x05;
        private const byte WRITE_COMMAND_CODE = 0x01;
        private const byte UPDATE_STATUS_CODE = 0x02;
        private const byte LOCK_UNLOCK_CODE = 0x03;

        // Command word bits.
        private const ushort COMMAND_RUN = 0x0001;
        private const ushort COMMAND_RESET = 0x0002;
        private const ushort COMMAND_REVERSE = 0x0004;

        // Status word bits: a powered drive ready for gating, and what the commands set.
        private const uint STATUS_HIGH_POWER_SUPPLY = 0x0002;
        private const uint STATUS_MOTOR_RUNNING = 0x0004;
        private const uint STATUS_REVERSE = 0x0010;
        private const uint STATUS_IN_FAULT = 0x0020;
        private const uint STATUS_FAULT_RESET_ALLOWED = 0x0040;
        private const uint STATUS_CONTROLLED_BY_TOOL = 0x0100;
        private const uint STATUS_LOCAL_MODE_FORCED = 0x0200;
        private const uint STATUS_READY_FOR_GATING = 0x0400;

        /// <summary>Lock id of the tool holding the command of the drive (0 when none).</summary>
        public ushort CommandLockId;

        /// <summary>Command word and target (the velocity asked) that the tool holding the command wrote last.</summary>
        public ushort CommandWord;
        public ushort CommandTarget;

        /// <summary>The drive's local mode is forced (its forced local input is active), and the drive is in fault.</summary>
        public bool LocalForced;
        public bool InFault;

        /// <summary>The drive's status register ETA and its bit "operation enabled".</summary>
        private const ushort ETA_REGISTER = 3201;
        private const ushort ETA_OPERATION_ENABLED = 0x0004;

        /// <summary>Last lock id given.</summary>
        private ushort lastLockId;

        /// <summary>
        /// Code 3 takes (first byte 0) or gives back (1) the command and answers the lock id; code 1
        /// writes the command word and target (with the lock id) and code 2 reads: both answer the
        /// status word (4 bytes) and the velocity (2 bytes).
        /// </summary>
        private byte[] ExecuteCommand(byte code, byte[] data)
        {
            switch (code)
            {
                case LOCK_UNLOCK_CODE:
                    if (data.Length < 3)
                    {
                        return null;
                    }
                    ushort lockId = CommandLockId;
                    if (data[0] == 0 && CommandLockId == 0)
                    {
                        lastLockId++;
                        CommandLockId = lockId = lastLockId;
                    }
                    else if (data[0] != 0)
                    {
                        CommandLockId = 0;
                        TakeCommandWord(0, 0);
                    }
                    return Word(lockId);
                case WRITE_COMMAND_CODE:
                    if (data.Length < 6)
                    {
                        return null;
                    }
                    if (CommandLockId != 0 && Word(data, 4) == CommandLockId && !LocalForced)
                    {
                        TakeCommandWord((ushort)Word(data, 0), (ushort)Word(data, 2));
                    }
                    return StatusAndVelocity();
                case UPDATE_STATUS_CODE:
                    return StatusAndVelocity();
            }
            return null;
        }

        /// <summary>
        /// The command word and target taken: a reset clears the fault; the drive runs (ETA's operation enabled) while
        /// the run bit is set and it is not in fault.
        /// </summary>
        private void TakeCommandWord(ushort commandWord, ushort commandTarget)
        {
            CommandWord = commandWord;
            CommandTarget = commandTarget;
            if ((commandWord & COMMAND_RESET) != 0)
            {
                InFault = false;
            }
            ushort eta;
            Registers.TryGetValue(ETA_REGISTER, out eta);
            bool running = (CommandWord & COMMAND_RUN) != 0 && !InFault;
            Registers[ETA_REGISTER] = (ushort)(running ? eta | ETA_OPERATION_ENABLED : eta & ~ETA_OPERATION_ENABLED);
        }

        private void LoadStatus(XmlElement element)
        {
            LocalForced = element.GetAttribute("localForced") == "true";
            InFault = element.GetAttribute("fault") == "true";
        }

        private byte[] StatusAndVelocity()
        {
            bool running = (CommandWord & COMMAND_RUN) != 0 && !InFault;
            uint status = STATUS_HIGH_POWER_SUPPLY | STATUS_READY_FOR_GATING;
            if (LocalForced)
            {
                status |= STATUS_LOCAL_MODE_FORCED;
            }
            else if (CommandLockId != 0)
            {
                status |= STATUS_CONTROLLED_BY_TOOL;
            }
            if (InFault)
            {
                status |= STATUS_IN_FAULT | STATUS_FAULT_RESET_ALLOWED;
            }
            if (running)
            {
                status |= STATUS_MOTOR_RUNNING;
            }
            if ((CommandWord & COMMAND_REVERSE) != 0)
            {
                status |= STATUS_REVERSE;
            }
            return Pdu(Word(status >> 16), Word(status & 0xFFFF), Word(running ? CommandTarget : 0u));
        }

        #endregion
    }
}
