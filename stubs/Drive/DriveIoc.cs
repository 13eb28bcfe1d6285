// Stand-in for the drive: its IOC system side, reached through the private function 0x42 (see DriveStandIn.cs).
using System;
using System.Collections.Generic;

namespace DriveStandIn
{
    public partial class Drive
    {
        #region IOC

        private const byte IOC_CONNECTION_SERVICE = 0x3F;
        private const byte IOC_READ_OBJECT_SERVICE = 0x06;
        private const byte IOC_WRITE_OBJECT_SERVICE = 0x07;
        private const byte IOC_HEADER_SIZE = 8;

        /// <summary>System address the drive gives the tool at connection.</summary>
        public byte IocClientAddress = 0x01;

        /// <summary>IOC answers waiting for the tool's polls.</summary>
        private readonly Queue<byte[]> iocAnswers = new Queue<byte[]>();

        /// <summary>Sequence number of the drive's encapsulated frames.</summary>
        private byte iocSequence;

        /// <summary>
        /// Private function 0x42: 0x42, 0x01, sequence, acknowledge, size, IOC frame. A frame is
        /// executed and its answer queued; an empty frame is a poll and takes the oldest queued
        /// answer. The answer acknowledges the request's sequence number.
        /// </summary>
        private byte[] ExecuteIocEncapsulation(byte[] pdu)
        {
            if (pdu.Length < 5 || pdu.Length < 5 + pdu[4])
            {
                return Exception(pdu[0], EXCEPTION_ILLEGAL_DATA_VALUE);
            }
            byte[] payload = new byte[0];
            if (pdu[4] == 0)
            {
                if (iocAnswers.Count > 0)
                {
                    payload = iocAnswers.Dequeue();
                }
            }
            else
            {
                iocAnswers.Enqueue(ExecuteIoc(Slice(pdu, 5, pdu[4])));
            }
            byte[] answer = Pdu(new byte[] { 0x42, 0x01, iocSequence, (byte)(pdu[2] & 0x7F), (byte)payload.Length }, payload);
            iocSequence = (byte)((iocSequence + 1) & 0x7F);
            return answer;
        }

        /// <summary>
        /// Executes an IOC frame: destination, source, service, socket, transaction, header
        /// version, length, port, data. The answer swaps the addresses and sets bit 7 of the
        /// service.
        /// </summary>
        private byte[] ExecuteIoc(byte[] frame)
        {
            byte[] data = new byte[0];
            if (frame.Length >= IOC_HEADER_SIZE)
            {
                switch (frame[2])
                {
                    case IOC_CONNECTION_SERVICE:
                        data = ExecuteIocConnection(frame);
                        break;
                    case IOC_READ_OBJECT_SERVICE:
                        data = ReadObjects(frame);
                        break;
                    case IOC_WRITE_OBJECT_SERVICE:
                        data = WriteObjects(frame);
                        break;
                    case IOC_MESSAGING_SERVICE:
                        data = ExecuteMessaging(frame);
                        break;
                    case IOC_FILE_SERVICE:
                        data = ExecuteFileTransfer(frame);
                        break;
                }
            }
            byte[] answer = new byte[IOC_HEADER_SIZE + data.Length];
            if (frame.Length >= IOC_HEADER_SIZE)
            {
                answer[0] = frame[1];
                answer[1] = frame[0];
                answer[2] = (byte)(frame[2] | 0x80);
                Array.Copy(frame, 3, answer, 3, 3);
                answer[7] = frame[7];
            }
            answer[6] = (byte)answer.Length;
            data.CopyTo(answer, IOC_HEADER_SIZE);
            return answer;
        }

        /// <summary>
        /// Connection service: sub-code 1 connects (answer 2 and the given address), 3 is the
        /// heartbeat (answer 4), 5 disconnects (answer 6).
        /// </summary>
        private byte[] ExecuteIocConnection(byte[] frame)
        {
            switch (frame.Length > IOC_HEADER_SIZE ? frame[IOC_HEADER_SIZE] : 0)
            {
                case 0x01:
                    return new byte[] { 0x02, IocClientAddress, 0x00, 0x00, 0x00 };
                case 0x03:
                    return new byte[] { 0x04 };
                case 0x05:
                    return new byte[] { 0x06 };
            }
            return new byte[0];
        }

        /// <summary>
        /// Reads count words from the 32-bit address: data 0, count, operation, address. An address
        /// not in the store gives no data. An object the store doesn't hold is the register of its
        /// address, if any (the drive's parameters answer at their Modbus address).
        /// </summary>
        private byte[] ReadObjects(byte[] frame)
        {
            if (frame.Length < IOC_HEADER_SIZE + 7)
            {
                return new byte[0];
            }
            int count = frame[9];
            uint address = ObjectAddress(frame);
            byte[] data = new byte[2 * count];
            for (int i = 0; i < count; i++)
            {
                ushort value;
                if (!TryGetObject(address + (uint)i, out value))
                {
                    return new byte[0];
                }
                data[2 * i] = (byte)(value >> 8);
                data[2 * i + 1] = (byte)value;
            }
            return data;
        }

        /// <summary>
        /// Writes count words at the 32-bit address (an object, or the register of that address):
        /// data 0, count, 0, address, words. The answer is the status word: 0 when written, 2 when
        /// an address is not in the store; a value the drive doesn't take is refused with no status.
        /// </summary>
        private byte[] WriteObjects(byte[] frame)
        {
            int count = frame.Length >= IOC_HEADER_SIZE + 7 ? frame[9] : 0;
            if (frame.Length < IOC_HEADER_SIZE + 7 + 2 * count)
            {
                return new byte[] { 0x00, EXCEPTION_ILLEGAL_DATA_VALUE };
            }
            uint address = ObjectAddress(frame);
            for (int i = 0; i < count; i++)
            {
                ushort value;
                if (!TryGetObject(address + (uint)i, out value))
                {
                    return new byte[] { 0x00, EXCEPTION_ILLEGAL_DATA_ADDRESS };
                }
                if (!Takes(address + (uint)i, (ushort)Word(frame, IOC_HEADER_SIZE + 7 + 2 * i)))
                {
                    return new byte[0];
                }
            }
            for (int i = 0; i < count; i++)
            {
                ushort value = (ushort)Word(frame, IOC_HEADER_SIZE + 7 + 2 * i);
                if (Objects.ContainsKey(address + (uint)i))
                {
                    Objects[address + (uint)i] = ProtectedValue(address + (uint)i, value);
                }
                else
                {
                    Registers[(ushort)(address + i)] = value;
                }
            }
            OnObjectsWritten(address, count);
            OnSafetyWritten(address, count);
            return new byte[] { 0x00, 0x00 };
        }

        private bool TryGetObject(uint address, out ushort value)
        {
            if (Objects.TryGetValue(address, out value))
            {
                return true;
            }
            return address <= ushort.MaxValue && Registers.TryGetValue((ushort)address, out value);
        }

        private static uint ObjectAddress(byte[] frame)
        {
            return (uint)((frame[11] << 24) | (frame[12] << 16) | (frame[13] << 8) | frame[14]);
        }

        #endregion
    }
}
