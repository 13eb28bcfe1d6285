// Stand-in for the drive: the IOC messaging services (service 0x01) it answers (see DriveStandIn.cs).
using System.Collections.Generic;
using System.IO;

namespace DriveStandIn
{
    public partial class Drive
    {
        #region IOC messaging

        private const byte IOC_MESSAGING_SERVICE = 0x01;
        private const byte SYSTEM_SERVICE = 0xAC;
        private const byte NON_CONSECUTIVE_READ_SERVICE = 0x09;
        private const byte RETURN_ERROR = 0x01;

        /// <summary>
        /// Messaging frame data: device service id, service code, service data. The answer data
        /// echoes the service id and code, then the service's result bytes.
        /// </summary>
        private byte[] ExecuteMessaging(byte[] frame)
        {
            if (frame.Length < IOC_HEADER_SIZE + 2)
            {
                return new byte[0];
            }
            byte service = frame[IOC_HEADER_SIZE];
            byte code = frame[IOC_HEADER_SIZE + 1];
            byte[] data = Slice(frame, IOC_HEADER_SIZE + 2);
            byte[] result = null;
            if (service == SYSTEM_SERVICE)
            {
                result = ExecuteSystemService(code, data);
            }
            else if (service == NON_CONSECUTIVE_READ_SERVICE && code == 1)
            {
                result = NonConsecutiveRead(data);
            }
            else if (service == COMMAND_SERVICE)
            {
                result = ExecuteCommand(code, data);
            }
            else if (service == FACTORY_SETTINGS_SERVICE)
            {
                result = ExecuteFactorySettings(code, data);
            }
            return Pdu(new byte[] { service, code }, result ?? new byte[] { 0x00, RETURN_ERROR });
        }

        /// <summary>Compatibility data of the drive, which the compatibility check compares.</summary>
        public byte[] CompatibilityData = new byte[0];

        /// <summary>
        /// System service 0xAC: 1 opens the system download of the listed files (0, count, type,
        /// id and three descriptive bytes each) and gives the list back, 2 opens the system upload
        /// and lists the stored files, 3 closes the system, 4 describes the file list, 5 checks the
        /// given compatibility data (0, length, data) against the drive's (return code 4 when they
        /// differ), 7 gives the drive's compatibility data. Results start with the request's first
        /// data byte, then the return code.
        /// </summary>
        private byte[] ExecuteSystemService(byte code, byte[] data)
        {
            byte first = data.Length > 0 ? data[0] : (byte)0;
            switch (code)
            {
                case 1:
                    if (data.Length < 2 || data.Length != 2 + 5 * data[1])
                    {
                        return null;
                    }
                    return Pdu(new byte[] { first, 0x00 }, Slice(data, 1));
                case 5:
                    if (data.Length < 2 || data.Length < 2 + data[1])
                    {
                        return null;
                    }
                    bool compatible = ToHex(data, 2, data[1]) == ToHex(CompatibilityData, 0, CompatibilityData.Length);
                    return Pdu(new byte[] { first, (byte)(compatible ? 0x00 : 0x04), (byte)CompatibilityData.Length }, CompatibilityData);
                case 7:
                    return Pdu(new byte[] { first, 0x00, (byte)CompatibilityData.Length }, CompatibilityData);
                case 2:
                    MemoryStream list = new MemoryStream();
                    list.Write(new byte[] { first, 0x00, (byte)Files.Count }, 0, 3);
                    foreach (string id in Files.Keys)
                    {
                        string[] ids = id.Split('.');
                        list.Write(new byte[] { byte.Parse(ids[0]), byte.Parse(ids[1]), byte.Parse(ids[2]), byte.Parse(ids[3]), 0x00 }, 0, 5);
                    }
                    return list.ToArray();
                case 3:
                    return new byte[] { first, 0x00 };
                case 4:
                    return new byte[] { first, 0x00, (byte)Files.Count, 0x00, 0x00, 0x00 };
            }
            return null;
        }

        /// <summary>
        /// Service 0x09: reads registers at non consecutive addresses (count, addresses). The
        /// answer is the count, a 32-bit mask of the addresses found (first address in the highest
        /// used bit), then one word per address (0 when not found).
        /// </summary>
        private byte[] NonConsecutiveRead(byte[] data)
        {
            int count = data.Length > 0 ? data[0] : 0;
            if (count > 32 || data.Length < 1 + 2 * count)
            {
                return null;
            }
            uint mask = 0;
            byte[] result = new byte[5 + 2 * count];
            result[0] = (byte)count;
            for (int i = 0; i < count; i++)
            {
                ushort value;
                if (Registers.TryGetValue((ushort)Word(data, 1 + 2 * i), out value))
                {
                    mask |= 1u << (count - 1 - i);
                }
                result[5 + 2 * i] = (byte)(value >> 8);
                result[6 + 2 * i] = (byte)value;
            }
            result[1] = (byte)(mask >> 24);
            result[2] = (byte)(mask >> 16);
            result[3] = (byte)(mask >> 8);
            result[4] = (byte)mask;
            return result;
        }

        #endregion
    }
}
