/*
 * Encodes a messaging frame for system service 0x01 from a device service id, a code and a
 * payload, using a socket id the caller already holds. It decodes the reply by stripping its first
 * ten bytes. Unlike Messaging, it takes the socket id as an argument instead of resolving it
 * through socketIdManagement. The transaction id, header version size and current address come
 * from the owning SystemProtocol at encode time.
 */
using System;
using ArchitectureLayer.Architecture;
using RENLAVO.ProtMgr.Communication;

namespace RENLAVO.SystemProtocol.Requests.Messaging
{
    class InternalMessaging : IOCTransaction
    {
        private const string REQUEST_ID = "IocInternalMessaging";
        private const byte SYS_SERVICE_ID = 0x01;
        private const byte RES_MINIMUM_LENGTH = 10;

        public InternalMessaging(IKernel kernel, SystemProtocol ownerProtocol) :
            base(REQUEST_ID, kernel, ownerProtocol) { }

        public override byte[] EncodeInNativeFormat(params object[] arguments)
        {
            // Six positional arguments are read, each unboxed to its exact type: service id,
            // service code, destination, operation id and socket id as bytes, then the payload
            // array, which may be null.
            byte serviceId = (byte)arguments[0];
            byte serviceCode = (byte)arguments[1];
            byte destinationAdd = (byte)arguments[2];
            byte operationId = (byte)arguments[3];
            byte socketId = (byte)arguments[4];
            byte[] servicesData = (byte[])arguments[5];

            int servicesDataSize = 0;
            byte[] operationParameters;
            if (servicesData != null)
            {
                servicesDataSize = servicesData.Length;
                // The operation parameters are the service id and code followed by the payload; a
                // three-byte payload gives a five-byte block.
                operationParameters = new byte[2 + servicesDataSize];
                Array.Copy(servicesData, 0, operationParameters, 2, servicesDataSize);
            }
            else
            {
                operationParameters = new byte[2];
            }
            operationParameters[0] = serviceId;
            operationParameters[1] = serviceCode;

            // The request is ten bytes plus the payload, which is eight bytes more than the
            // parameter block. A three-byte payload gives a 13-byte request.
            byte[] request = new byte[10 + servicesDataSize];
            byte transactionId = this.systemProtocol.GetCurrentTransactionId();
            byte versionSize = this.systemProtocol.GetHeaderVersionSize();

            //Socket id is not handled here.

            FILL_REQUEST(request, destinationAdd, this.systemProtocol.currentAddress,
                SYS_SERVICE_ID, socketId, transactionId, versionSize,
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
            if (response.Length >= RES_MINIMUM_LENGTH)
            {
                // A reply of exactly ten bytes yields true with an empty buffer. A shorter reply
                // yields a single false with no second element.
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
