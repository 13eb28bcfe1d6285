/*
 * Holds a device's physical address, logical address and three-byte id, and converts them to and
 * from an object array laid out as { byte, byte, byte[] }. The properties read and write fields
 * whose names differ from theirs.
 */
using System;
using System.Collections.Generic;


namespace ATH2xxDriveV1DeviceServices.Upload
{
    public class DeviceId
    {
        private byte slotId;
        public byte PhysicalAddress
        {
            get { return slotId; }
            set { slotId = value; }
        }
        private byte systemAddress;
        public byte LogicalAddress
        {
            get { return systemAddress; }
            set { systemAddress = value; }
        }
        private byte[] deviceIds;
        public byte[] DeviceIds
        {
            get { return deviceIds; }
            set { deviceIds = value; }
        }
        public void FromBuffer(object[] buffer)
        {
            // Elements 0 and 1 must be boxed bytes; a boxed int throws InvalidCastException on
            // unboxing. Element 2 must be a byte array of at least three bytes, and only the first
            // three are copied.
            slotId = (byte)buffer[0];
            systemAddress = (byte)buffer[1];
            deviceIds = new byte[3];
            Array.Copy((byte[])buffer[2], deviceIds, 3);
        }
        public object[] ToBuffer()
        {
            object[] res = { slotId, systemAddress, null };
            // Returns a copy, so changing the returned array leaves this instance untouched. This
            // throws if DeviceIds was never set or filled.
            byte[] _deviceIds = (byte[])deviceIds.Clone();
            res[2] = _deviceIds;
            return res;
        }
    }
}
