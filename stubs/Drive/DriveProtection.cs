// Stand-in for the drive: its password protection. The store names the protection objects (<Protection cod cod2
// key/>: the two protection codes and the key). A code that the store gives a value above 1 holds that value as its
// password, and the drive starts locked: a locked code reads 1 and opens only to its password or to the drive's key
// (a non-zero KEY), after which it reads the value written; any other value written leaves it locked (reading 1).
// An open code, or one without a password, takes what is written: 1 locks it again, 0 removes its password, any
// other value becomes its password.
using System.Collections.Generic;
using System.Xml;

namespace DriveStandIn
{
    public partial class Drive
    {
        #region Protection

        private const ushort CODE_LOCKED = 1;

        /// <summary>The key object (0: none) and the password of each code object (0: none), by address.</summary>
        private uint protectionKey;
        private readonly Dictionary<uint, ushort> passwords = new Dictionary<uint, ushort>();

        private void LoadProtection(XmlElement element)
        {
            protectionKey = Number(element, "key");
            passwords[Number(element, "cod")] = 0;
            passwords[Number(element, "cod2")] = 0;
        }

        /// <summary>
        /// Once the store is read: a code that holds a password is locked.
        /// </summary>
        private void LockProtectionCodes()
        {
            foreach (uint code in new List<uint>(passwords.Keys))
            {
                ushort value;
                passwords[code] = Objects.TryGetValue(code, out value) && value > CODE_LOCKED ? value : (ushort)0;
                if (passwords[code] != 0)
                {
                    Objects[code] = CODE_LOCKED;
                }
            }
        }

        /// <summary>
        /// The value an object takes when the tool writes it: a locked code refuses all but its password and the key.
        /// </summary>
        private ushort ProtectedValue(uint address, ushort value)
        {
            ushort password;
            if (!passwords.TryGetValue(address, out password))
            {
                return value;
            }
            if (password != 0 && Objects[address] == CODE_LOCKED)
            {
                ushort key;
                bool opens = value == password || (Objects.TryGetValue(protectionKey, out key) && key != 0 && value == key);
                return opens ? value : CODE_LOCKED;
            }
            if (value != CODE_LOCKED)
            {
                passwords[address] = value;
            }
            return value;
        }

        #endregion
    }
}
