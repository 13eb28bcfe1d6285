// Stand-in for the drive: its secure-communication (CAL) side, reached through the secure function 0x53 as the
// security library stand-in (stubs/ZallanexSecurity) frames it: operation code and data; the answer holds the
// operation code, a status (0 = done, 1 = not supported, 0xFF = refused) and the results. The drive answers it
// only when its store names a user (<Security user password loginRequired userPolicy/>); otherwise the function
// is unknown to it, as on a drive without security.
using System.Text;
using System.Xml;

namespace DriveStandIn
{
    public partial class Drive
    {
        #region Secure communication

        private const byte SECURE_FUNCTION = 0x53;

        /// <summary>The user and password the drive accepts (no user: no secure function).</summary>
        public string SecurityUser;
        public string SecurityPassword;

        /// <summary>Channel policy: a login is asked at connection.</summary>
        public bool SecurityLoginRequired;

        /// <summary>User policy: mode, history, special, numeric, alpha characters, minimum length, reset, default password.</summary>
        public byte[] SecurityUserPolicy = new byte[8];

        /// <summary>A session is opened by the handshake; the user logged in it.</summary>
        public bool SecuritySessionOpened;
        public string SecurityLoggedUser;

        private void LoadSecurity(XmlElement element)
        {
            SecurityUser = element.GetAttribute("user");
            SecurityPassword = element.GetAttribute("password");
            SecurityLoginRequired = element.GetAttribute("loginRequired") == "true";
            if (element.HasAttribute("userPolicy"))
            {
                SecurityUserPolicy = FromHex(element.GetAttribute("userPolicy"));
            }
        }

        private byte[] ExecuteSecureFunction(byte[] pdu)
        {
            if (SecurityUser == null || pdu.Length < 2)
            {
                return Exception(SECURE_FUNCTION, EXCEPTION_ILLEGAL_FUNCTION);
            }
            byte operation = pdu[1];
            int index = 2;
            bool done = true;
            byte[] results = new byte[0];
            switch (operation)
            {
                case 0x01:
                    results = new byte[] { 1 };
                    break;
                case 0x02:
                case 0x03:
                    SecuritySessionOpened = true;
                    break;
                case 0x04:
                    SecuritySessionOpened = false;
                    SecurityLoggedUser = null;
                    break;
                case 0x05:
                    {
                        string user = ReadSecureText(pdu, ref index);
                        done = SecuritySessionOpened && user == SecurityUser && ReadSecureText(pdu, ref index) == SecurityPassword;
                        SecurityLoggedUser = done ? user : null;
                        break;
                    }
                case 0x06:
                    {
                        done = SecurityLoggedUser != null && ReadSecureText(pdu, ref index) == SecurityLoggedUser && ReadSecureText(pdu, ref index) == SecurityPassword;
                        string newPassword = ReadSecureText(pdu, ref index);
                        SecurityPassword = done ? newPassword : SecurityPassword;
                        // A changed password is no longer the default one.
                        SecurityUserPolicy[7] = done ? (byte)0 : SecurityUserPolicy[7];
                        break;
                    }
                case 0x07:
                    SecurityLoggedUser = null;
                    break;
                case 0x0A:
                    results = new byte[] { (byte)(SecurityLoginRequired ? 1 : 0) };
                    break;
                case 0x0B:
                    // Changing the policy of a channel that asks a login takes a logged user.
                    done = pdu.Length > 6 && (!SecurityLoginRequired || SecurityLoggedUser != null);
                    SecurityLoginRequired = done ? pdu[6] != 0 : SecurityLoginRequired;
                    break;
                case 0x0C:
                    results = SecurityUserPolicy;
                    break;
                default:
                    return Pdu(SECURE_FUNCTION, new byte[] { operation, 1 });
            }
            return Pdu(SECURE_FUNCTION, new byte[] { operation, (byte)(done ? 0 : 0xFF) }, results);
        }

        private static string ReadSecureText(byte[] pdu, ref int index)
        {
            int length = index < pdu.Length ? pdu[index] : 0;
            string text = index + 1 + length <= pdu.Length ? Encoding.UTF8.GetString(pdu, index + 1, length) : null;
            index += 1 + length;
            return text;
        }

        #endregion
    }
}
