// Stand-in for the drive: its safety session. The store names the safety objects the tool reads and writes (<Safety
// session passwordStatus passwordEntry password universalPassword/>: the session status, the password status and the
// password entry, the drive's safety password, none when the attribute is left out, and the universal password that
// resets it). The drive starts with its session closed. A value written to the password entry is, as the drive takes
// it: the universal password: the safety password is removed and the session closed; with no password, or in an open
// session: the new safety password, and the session is open; otherwise the password that opens the session, which
// stays closed when it is not the drive's. Writing 0 to the session status closes it.
using System.Xml;

namespace DriveStandIn
{
    public partial class Drive
    {
        #region Safety session

        /// <summary>Objects of the safety session (none: the drive has no safety).</summary>
        private ushort safetySession;
        private ushort safetyPasswordStatus;
        private ushort safetyPasswordEntry;
        private ushort safetyUniversalPassword;

        /// <summary>The drive's safety password; null when it has none.</summary>
        public ushort? SafetyPassword;

        private void LoadSafety(XmlElement element)
        {
            safetySession = (ushort)Number(element, "session");
            safetyPasswordStatus = (ushort)Number(element, "passwordStatus");
            safetyPasswordEntry = (ushort)Number(element, "passwordEntry");
            safetyUniversalPassword = (ushort)Number(element, "universalPassword");
            SafetyPassword = element.HasAttribute("password") ? (ushort?)Number(element, "password") : null;
            Registers[safetyPasswordStatus] = (ushort)(SafetyPassword == null ? 0 : 1);
            Registers[safetySession] = 0;
        }

        /// <summary>
        /// After objects are written: a value written to the password entry sets the session and the password.
        /// </summary>
        private void OnSafetyWritten(uint address, int count)
        {
            if (safetyPasswordEntry == 0 || safetyPasswordEntry < address || safetyPasswordEntry >= address + count)
            {
                return;
            }
            ushort entered = Registers[safetyPasswordEntry];
            if (entered == safetyUniversalPassword)
            {
                SafetyPassword = null;
            }
            else if (SafetyPassword == null || Registers[safetySession] == 1)
            {
                SafetyPassword = entered;
            }
            Registers[safetyPasswordStatus] = (ushort)(SafetyPassword == null ? 0 : 1);
            Registers[safetySession] = (ushort)(SafetyPassword == entered ? 1 : 0);
        }

        #endregion
    }
}
