// Stand-in for the drive: the IOC file transfers (service 0x04) it answers from its file store (see DriveStandIn.cs).
using System;
using System.Collections.Generic;

namespace DriveStandIn
{
    public partial class Drive
    {
        #region IOC file transfer

        private const byte IOC_FILE_SERVICE = 0x04;
        private const byte FILE_SUCCESS = 0xFE;
        private const byte FILE_FAIL = 0xFD;

        /// <summary>Packet size the drive gives at the beginning of a transfer.</summary>
        public ushort FilePacketSize = 200;

        /// <summary>A transfer in progress: the file id and, for a download, the bytes and packets received.</summary>
        private class Transfer
        {
            public string Id;
            public List<byte> Received;
            public int Packets;
        }

        /// <summary>Transfers in progress, by socket.</summary>
        private readonly Dictionary<byte, Transfer> transfers = new Dictionary<byte, Transfer>();

        /// <summary>
        /// File transfer: sub-code then its data. Begin download (0) and begin upload (3) carry the
        /// four file ids (upload: and a frame count); packets carry the packet size and number;
        /// the ends (2, 5) store or forget the file. Answers: sub-code, 0xFE and the results, or
        /// 0xFD and an error word.
        /// </summary>
        private byte[] ExecuteFileTransfer(byte[] frame)
        {
            // Bits 7 and 6 of the socket byte are the open and keep-alive flags; the rest is the socket.
            byte socket = (byte)(frame[3] & 0x3F);
            byte subCode = frame.Length > IOC_HEADER_SIZE ? frame[IOC_HEADER_SIZE] : (byte)0xFF;
            byte[] data = Slice(frame, Math.Min(frame.Length, IOC_HEADER_SIZE + 1));
            Transfer transfer;
            bool known = transfers.TryGetValue(socket, out transfer);
            byte[] file;
            switch (subCode)
            {
                case 0x00:
                case 0x03:
                    if (data.Length < 4)
                    {
                        break;
                    }
                    string id = data[0] + "." + data[1] + "." + data[2] + "." + data[3];
                    if (subCode == 0x00)
                    {
                        transfers[socket] = new Transfer { Id = id, Received = new List<byte>() };
                        return FileAnswer(subCode, Word(FilePacketSize));
                    }
                    OnFileAsked(id);
                    ReadFileWords(id);
                    if (!Files.TryGetValue(id, out file))
                    {
                        return FileFailure(subCode, EXCEPTION_ILLEGAL_DATA_ADDRESS);
                    }
                    transfers[socket] = new Transfer { Id = id };
                    return FileAnswer(subCode, Word(FilePacketSize), Word((uint)file.Length));
                case 0x01:
                    if (!known || transfer.Received == null || data.Length < 6 || data.Length < 6 + Word(data, 4))
                    {
                        break;
                    }
                    // A packet received again (its number already counted) is acknowledged without being added.
                    if (Word(data, 2) > transfer.Packets)
                    {
                        transfer.Received.AddRange(Slice(data, 6, Word(data, 4)));
                        transfer.Packets = Word(data, 2);
                    }
                    return FileAnswer(subCode, new byte[] { 0x00 });
                case 0x04:
                    if (!known || transfer.Received != null || data.Length < 4 || !Files.TryGetValue(transfer.Id, out file))
                    {
                        break;
                    }
                    int size = Math.Max(1, Word(data, 0));
                    int start = Math.Min(file.Length, (Word(data, 2) - 1) * size);
                    int length = Math.Min(size, file.Length - start);
                    bool endOfFile = start + length >= file.Length;
                    return FileAnswer(subCode, Word(endOfFile ? 1u : 0u), Word((uint)length), Slice(file, start, length));
                case 0x02:
                case 0x05:
                    if (!known || data.Length < 4)
                    {
                        break;
                    }
                    if (transfer.Received != null)
                    {
                        Files[transfer.Id] = transfer.Received.ToArray();
                        WriteFileWords(transfer.Id);
                    }
                    transfers.Remove(socket);
                    return FileAnswer(subCode, Slice(data, 2, 2));
            }
            return FileFailure(subCode, EXCEPTION_ILLEGAL_DATA_VALUE);
        }

        private static byte[] FileAnswer(byte subCode, params byte[][] parts)
        {
            return Pdu(new byte[] { subCode, FILE_SUCCESS }, parts);
        }

        private static byte[] FileFailure(byte subCode, byte error)
        {
            return new byte[] { subCode, FILE_FAIL, 0x00, error };
        }

        #endregion
    }
}
