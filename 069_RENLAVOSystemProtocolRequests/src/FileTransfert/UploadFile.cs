/*
 * Reads a file from the device in three phases, through wrappers built by TransfertFile. A begin
 * request returns a process number and the file length. Packet requests with ascending process ids
 * then fill a buffer of that length, and an end request returns the last frame the device counted.
 * Each phase returns an object array whose first item is a success flag, and a failed or malformed
 * result stops the sequence. The final result is true with the data, or false with an error and
 * whatever data was read.
 */
using System;
using System.Collections.Generic;
using RENLAVO.SystemProtocol;
using ArchitectureLayer.Architecture;
using System.Threading;

namespace RENLAVO.SystemProtocol.Requests.FileTransfert
{
    /// <summary>
    /// Allowing to upload a file from a device to a local machine.
    /// </summary>
    internal class UploadFile : TransfertFile
    {
        private const string REQUEST_ID = "UploadFile";
        
        /// <summary>
        /// Initializes a new instance of the <see cref="UploadFile"/> class.
        /// </summary>
        /// <param name="kernel">The kernel.</param>
        /// <param name="ownerProtocol">The owner protocol.</param>
        /// <param name="pollingLoop">The polling loop.</param>
        public UploadFile(IKernel kernel, SystemProtocol ownerProtocol, SendPolling pollingLoop)
            : base(REQUEST_ID, ownerProtocol, kernel, pollingLoop)
        {   
        }

        #region IIOCTransaction Members

        /// <summary>
        /// Uploads the file from the device, packet by packet.
        /// </summary>
        /// <param name="arguments">The arguments.</param>
        /// <returns>The success flag, the error when failed, and the read data.</returns>
        public override object[] Execute(params object[] arguments)
        {
            object[] readResult;
            bool succeeded = true;
            // Reported when a failing step gives no error value of its own.
            object errorCode = UNKNOWN_ERROR;
            // Format :
            // byte 0 -> socket Id, byte 1 -> local Add
            // byte 2 -> server Add, byte 3 -> file Type
            // byte 4 -> filename type, byte 5 -> swap option
            // byte 6 -> file length swap option, byte 7 -> number of process to request.
            byte socketId = (byte)arguments[0];
            byte localAdd = (byte)arguments[1];
            // The server address argument is unboxed as a string and the frame count as a UInt16;
            // other boxed types make these casts throw.
            string serverAdd = (string)arguments[2];
            byte fileType = (byte)arguments[3];
            byte fileNameType = (byte)arguments[4];
            byte swapOption = (byte)arguments[5];
            byte fileLengthSwapOption = (byte)arguments[6];
            UInt16 numberOfFrames = (UInt16)arguments[7];
            // Requests for more than 49 frames are clamped to 49 before the begin request.
            if (numberOfFrames > 49)
            {
                // Data Maximum size 
                numberOfFrames = 49;
            }
            IOCTransactionWrapper beginUpLoadWrapper = this.GetBeginTransfertIOCWrapper();
            IOCTransactionWrapper transferPacketWrapper = this.GetTransfertPacketIOCWrapper();
            IOCTransactionWrapper endUploadWrapper = this.GetEndTransfertIOCWrapper();
            // Starting transfert.
            readResult = beginUpLoadWrapper.Execute(new object[] {socketId, serverAdd, localAdd, fileType, fileNameType, swapOption, fileLengthSwapOption, numberOfFrames});

            UInt16 processNumber = 0;
            UInt16 fileLength = 0;
            // A null or empty begin result counts as failure, and so does a success that lacks
            // either the process number or the file length. Both values must be boxed UInt16.
            if (readResult == null)
            {
                succeeded = false;
            }
            else
            {
                if(readResult.Length == 0)
                {
                    succeeded = false;
                }
                else
                {
                    succeeded = (bool)readResult[0];
                    if(!succeeded)
                    {
                        if(readResult.Length >1)
                        {
                            errorCode = readResult[1];
                        }
                    }
                    else
                    {
                        if(readResult.Length >2)
                        {
                            processNumber = (UInt16)readResult[1];
                            fileLength = (UInt16)readResult[2];
                        }
                        else
                        {
                            succeeded = false;
                        }
                    }
                }
            }
            UInt16 lastFrameReceived = 0;
            bool enableRead = true;
            UInt16 endProcess = 0;
            byte[] readData = new byte[0];
            if (succeeded)
            {
                // Allocated asked memory.
                readData = new byte[fileLength];
                bool endOfFile = true;
                // Packet ids start at 1 and are sent together with the process number returned by
                // the begin request.
                UInt16 processId = 1;
                int posFileData = 0;
                byte[] packetData = new byte[0];
                do
                {
                    readResult = transferPacketWrapper.Execute(new object[] { socketId, serverAdd, localAdd, processNumber, processId});
                    // Records the id requested in this pass, so the end request can report the
                    // last id asked for.
                    endProcess = processId;
                    if (readResult == null)
                    {
                        succeeded = false;
                    }
                    else
                    {
                        if (readResult.Length == 0)
                        {
                            succeeded = false;
                        }
                        else
                        {
                            succeeded = (bool)readResult[0];
                            if (!succeeded)
                            {
                                if (readResult.Length > 1)
                                {
                                    errorCode = readResult[1];
                                }
                            }
                            else
                            {
                                if (readResult.Length > 2)
                                {
                                    // A successful packet result carries the end-of-file flag and
                                    // the packet bytes.
                                    endOfFile = (bool)readResult[1];
                                    packetData = (byte[])readResult[2];
                                }
                                else
                                {
                                    succeeded = false;
                                }
                            }
                        }
                    }
                    if (succeeded)
                    {
                        int dataLength = packetData.Length;
                        if (dataLength != 0)
                        {
                            int remainingLength = readData.Length - posFileData;
                            // A packet longer than the space left in readData fails the upload
                            // instead of writing past the buffer.
                            if (dataLength <= remainingLength)
                            {
                                packetData.CopyTo(readData, posFileData);
                            }
                            else
                            {
                                succeeded = false;
                            }
                            // The id advances only when data arrived, so an empty packet without
                            // end of file makes the next pass ask for the same id again.
                            processId++;
                            posFileData += packetData.Length;
                        }
                    }

                    // Yields the thread between packet requests.
                    Thread.Sleep(0);
                } while ((endOfFile == false) && succeeded);
                // The received total must match the announced length exactly. For a 300-byte file
                // read as 128, 128 and 44 bytes, posFileData ends at 300 and endProcess at 3.
                if (posFileData != fileLength)
                {
                    succeeded = false;
                }
                // Cleared so that a failed transfer leaves no end result and enableRead becomes
                // false below.
                readResult = null;
                if (succeeded)
                {
                    readResult = endUploadWrapper.Execute(new object[] { socketId, serverAdd,localAdd,  processNumber,  endProcess});
                }
                if (readResult == null)
                {
                    enableRead = false;
                }
                else
                {
                    if (readResult.Length == 0)
                    {
                        enableRead = false;
                    }
                    else
                    {
                        // A false end result keeps its error value; a true one without a frame
                        // number also disables the read.
                        enableRead = (bool)readResult[0];
                        if (!enableRead)
                        {
                            if (readResult.Length > 1)
                            {
                                errorCode = readResult[1];
                            }
                        }
                        else
                        {
                            if (readResult.Length > 1)
                            {
                                // The end result must carry the last frame number as a boxed
                                // UInt16.
                                lastFrameReceived = (UInt16)readResult[1];
                            }
                            else
                            {
                                enableRead = false;
                            }
                        }
                    }
                }

            }
            object[] results;
            if (succeeded)
            {
                if (enableRead)
                {
                    // Success needs the device's last frame to equal the last id requested; in the
                    // example above, the end result must report 3.
                    if (lastFrameReceived == endProcess)
                    {
                        results = new object[2] { true, readData };
                    }
                    else
                    {
                        results = new object[3] { false, "UploadFile : end failed", readData };
                    }
                }
                else
                {
                    // On any failure, the data read so far is returned as the third item.
                    results = new object[3] { false, errorCode, readData };
                }
            }
            else
            {
                results = new object[3] { false, errorCode, readData };
            }
            return results;
        }
     
    #endregion

    #region Base class method implementation
        protected override IOCTransaction InstantiateBeginTranfertTransaction()
        {
            return new BeginUpload(kernel, systemProtocol);
        }
        protected override IOCTransaction InstantiateTranfertPacketTransaction()
        {
            return new UploadPacket(kernel, systemProtocol);
        }
        protected override IOCTransaction InstantiateEndTranfertTransaction()
        {
            return new EndUpload(kernel, systemProtocol);
        } 
        #endregion
    }
}
