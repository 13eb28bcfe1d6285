// Stand-in for the drive: its factory-settings service (service 0xBE of the IOC messaging), which copies the
// objects (its parameters) between its configurations (see DriveStandIn.cs).
using System.Collections.Generic;

namespace DriveStandIn
{
    public partial class Drive
    {
        #region Factory settings

        private const byte FACTORY_SETTINGS_SERVICE = 0xBE;
        private const byte START_FACTORY_SETTINGS_CODE = 0xAB;

        /// <summary>Configuration 0 is the objects themselves (RAM), 255 the objects as the store gave them (ROM).</summary>
        private const byte RAM_CONFIGURATION = 0;
        private const byte ROM_CONFIGURATION = 255;

        /// <summary>The objects as the store gave them.</summary>
        private Dictionary<uint, ushort> romObjects = new Dictionary<uint, ushort>();

        /// <summary>The other configurations of the drive, by number, once saved.</summary>
        public readonly Dictionary<byte, Dictionary<uint, ushort>> Configurations = new Dictionary<byte, Dictionary<uint, ushort>>();

        /// <summary>
        /// Start factory settings: data 0, mask, source configuration, target configuration. The
        /// objects of the source are copied into the target; a configuration never saved can not be
        /// a source (return code 1).
        /// </summary>
        private byte[] ExecuteFactorySettings(byte code, byte[] data)
        {
            if (code != START_FACTORY_SETTINGS_CODE || data.Length < 4)
            {
                return null;
            }
            Dictionary<uint, ushort> source;
            if (data[2] == RAM_CONFIGURATION)
            {
                source = Objects;
            }
            else if (data[2] == ROM_CONFIGURATION)
            {
                source = romObjects;
            }
            else if (!Configurations.TryGetValue(data[2], out source))
            {
                return new byte[] { data[0], RETURN_ERROR };
            }
            if (data[3] == RAM_CONFIGURATION)
            {
                foreach (KeyValuePair<uint, ushort> sourceObject in new List<KeyValuePair<uint, ushort>>(source))
                {
                    Objects[sourceObject.Key] = sourceObject.Value;
                }
            }
            else
            {
                Configurations[data[3]] = new Dictionary<uint, ushort>(source);
            }
            return new byte[] { data[0], 0x00 };
        }

        #endregion
    }
}
