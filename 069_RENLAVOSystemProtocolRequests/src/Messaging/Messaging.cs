/*
 * Encodes a messaging frame for system service 0x01 and decodes its reply, as InternalMessaging
 * does, but picks the socket id itself from the packet id and two flags through
 * socketIdManagement. Encoding reads the current transaction id and header version size from the
 * owning SystemProtocol, then FILL_REQUEST writes everything into one buffer. Decoding strips the
 * first ten bytes and returns {true, remainder} or {false}.
 */
using System;
using ArchitectureLayer.Architecture;
using RENLAVO.ProtMgr.Communication;

namespace RENLAVO.SystemProtocol.Requests.Messaging
{
	
	class Messaging :  IOCTransaction
    {
        private const string REQUEST_ID = "IocMessaging";
        private const byte SYS_SERVICE_ID= 0x01;
        private const byte RES_MINIMUM_LENGTH = 10;

		public Messaging(IKernel kernel, SystemProtocol ownerProtocol) : 
			base(REQUEST_ID, kernel, ownerProtocol) {}
		
		public override byte[] EncodeInNativeFormat(params object[] arguments)
		{
			// Eight positional arguments are read: service id, code, destination, operation id,
			// packet id string, upload flag, closing flag, and the payload, which may be null.
			byte serviceId = (byte)arguments[0];
			byte serviceCode = (byte)arguments[1];
			byte destinationAdd = (byte)arguments[2];
			byte operationId = (byte)arguments[3];
			string solePacketId = (string)arguments[4];
            bool areUploadingServices = (bool)arguments[5];
            bool isClosing = (bool)arguments[6];
			byte[] servicesData = (byte[])arguments[7];
			

			int servicesDataSize = 0;
			byte[] operationParameters;
			if (servicesData != null)
			{
				servicesDataSize = servicesData.Length;
				operationParameters = new byte[2 + servicesDataSize];
				Array.Copy(servicesData, 0, operationParameters, 2, servicesDataSize);
			}
			else
			{
				operationParameters = new byte[2];
			}
			operationParameters[0] = serviceId;
			operationParameters[1] = serviceCode;

			// The request is ten bytes plus the payload, so a null payload gives a ten-byte
			// request with a two-byte parameter block.
			byte[] request = new byte[10+servicesDataSize];
			byte transactionId = this.systemProtocol.GetCurrentTransactionId();
			byte versionSize = this.systemProtocol.GetHeaderVersionSize();
            SocketIdsManagement socketManagement = systemProtocol.socketIdManagement;
            byte socketId;
            // Uploading services always open a socket, passing the closing flag through. Otherwise
            // a closing request takes GetCloseSocket and any other request takes GetOpenedSocket,
            // both keyed by the packet id.
            if (areUploadingServices)
            {
                socketId = socketManagement.OpenSocket(solePacketId, isClosing);
            }
            else
            {
                if (isClosing)
                {
                    socketId = socketManagement.GetCloseSocket(solePacketId);                
                }
                else
                {
                    socketId = socketManagement.GetOpenedSocket(solePacketId);
                }
            }                        
			
			FILL_REQUEST(request, destinationAdd, this.systemProtocol.currentAddress,
				SYS_SERVICE_ID, socketId , transactionId, versionSize,
				operationId, operationParameters);

			return request;
		}

		protected override int GetMinimumLengthResponse()
		{
			return RES_MINIMUM_LENGTH;
		}

		protected override byte GetServiceId()
		{
			return SYS_SERVICE_ID;
		}

		protected override object[] DecodeResponse(byte[] response)
		{
			object[] retval;
			// Replies of ten bytes or more succeed, with the bytes from offset 10 onward as the
			// result; a 14-byte reply gives a four-byte buffer.
			if (response.Length >= RES_MINIMUM_LENGTH)
			{
				int resultSize = response.Length - RES_MINIMUM_LENGTH;
				retval = new object[2];
				retval[0] = true;
				byte[] resultBuffer = new byte[resultSize];
				Array.Copy(response, RES_MINIMUM_LENGTH, resultBuffer, 0, resultSize);
				retval[1] = resultBuffer;
			}
			else
			{
				retval = new object[] {false};
			}
			return retval;
		}			       
	}
}
