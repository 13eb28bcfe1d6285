/*
 * Builds and parses the packet request of an upload. The request carries the server and protocol
 * addresses, the socket opened for a given service, the local address, and four data bytes made of
 * the process number and the packet id. The response holds an end-of-file field, a data length and
 * the packet bytes, and its length must match that data length exactly.
 */
using System;
using RENLAVO.SystemProtocol.Requests;
using ArchitectureLayer.Architecture;

namespace RENLAVO.SystemProtocol.Requests.FileTransfert
{
    /// <summary>
    /// Allowing to retrieve a packet during an upload process.
    /// </summary>
    internal class UploadPacket : FileRequest
    {
        /// <summary>
        /// Sub code associted to the transfert file protocol.
        /// </summary>
        public const byte FILETRANSFERT_SUBCODE = 4;
        /// <summary>
        /// This is the count of header bytes before the packet data; the end-of-file field sits at
        /// indices 10 and 11, and the data length at 12 and 13.
        /// </summary>
        private const int MINIMUM_RESPONSE_LENGTH = 14;
        // size of frame - mandatory sub code.
        private const int MINIMUM_ARGUMENTS_LENGTH = 5;
        /// <summary>
        /// The request Id.
        /// </summary>
        public const string REQUEST_ID = "UploadPacket";

        /// <summary>
        /// Initializes a new instance of the <see cref="UploadPacket"/> class.
        /// </summary>
        /// <param name="kernel">The kernel.</param>
        /// <param name="ownerProtocol">The owner protocol.</param>
        public UploadPacket(IKernel kernel, SystemProtocol ownerProtocol)
            : base(REQUEST_ID, kernel, ownerProtocol, FILETRANSFERT_SUBCODE, MINIMUM_ARGUMENTS_LENGTH, MINIMUM_RESPONSE_LENGTH)
        {
        }

        #region base class method implementation.
        protected override FileRequestData GetEncodedData(object[] arguments)
        {
            byte serverAdd = (byte)arguments[0];
            string serviceId = (string)arguments[1];
            // The socket id is not passed directly; it is looked up among the opened sockets by
            // the service id string in argument 1.
            byte socketId = systemProtocol.socketIdManagement.GetOpenedSocket(serviceId);
            byte localAdd = (byte)arguments[2];
            // From16ToBytes splits each UInt16 into two bytes, in that helper's byte order; the
            // process number goes first, then the packet id.
            byte[] processNumberBytes = From16ToBytes((UInt16) arguments[3]);
            byte[] processIdBytes = From16ToBytes((UInt16)arguments[4]);
            FileRequestData  fileRequestData = new FileRequestData(serverAdd, systemProtocol.currentAddress, socketId, localAdd);
            fileRequestData.SetData(new byte[] { processNumberBytes[0], processNumberBytes[1], processIdBytes[0], processIdBytes[1] });
            return fileRequestData;

        }

        protected override FileResponseData GetDecodedData(byte[] response)
        {
            FileResponseData  fileResponseData;
            UInt16 fileDataLength = FromByteTo16(response[12], response[13]);
            int minimumLength = MINIMUM_RESPONSE_LENGTH + fileDataLength;
            // For a data length of 100, the response must be exactly 114 bytes; any other size
            // yields a failure carrying UNEXPECTED_SERVICE_RESPONSE.
            if (response.Length != minimumLength)
            {
                fileResponseData = new FileResponseData(false);
                fileResponseData.SetData(new object[] { UNEXPECTED_SERVICE_RESPONSE });
            }
            else
            {
                // Any nonzero value in the end-of-file field marks the last packet.
                bool endOfFile = FromByteTo16(response[10], response[11]) != 0;
                fileResponseData = new FileResponseData(true);
                byte[] fileData = new byte[fileDataLength];
                // Packet bytes are copied from index 14 onward, the first byte after the header.
                int currentIndex = MINIMUM_RESPONSE_LENGTH;
                for (int i = 0; i < fileDataLength; i++)
                {
                    fileData[i] = response[currentIndex];
                    currentIndex++;
                }
                fileResponseData.SetData(new object[] { endOfFile, fileData });
            }
            return fileResponseData;
        }
        #endregion
    }
}
