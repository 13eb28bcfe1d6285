using ArchitectureLayer.Architecture;
using RENLAVO.ProtMgr.Communication;

namespace RENLAVO.SystemProtocol.Requests.Messaging
{
    /// <summary>
    /// Starts the factory settings of the device: the parameters of the mask are copied from a
    /// configuration of the device into another one. A nonzero return code is an error code.
    /// </summary>
    class FactorySettings : MessagingRequest
    {
        public const string REQUEST_ID = "FactorySettings";
        public const int DEVICE_SERVICE_ID = 0xbe;
        public const int DEVICE_SERVICE_CODE = 0xab;

        public FactorySettings(IKernel kernel, Protocol owner, IOCTransactionWrapper messagingWrapper) :
            base (kernel, REQUEST_ID, owner, messagingWrapper, DEVICE_SERVICE_ID, DEVICE_SERVICE_CODE) {}

        protected override byte GetSocketId(string actionId)
        {
            return systemProtocol.socketIdManagement.OpenSocket(actionId, true);
        }

        protected override ApplicationDatas GetApplicationObjects(byte[] messagingBytes)
        {
            ApplicationDatas retval = new ApplicationDatas()
            {
                Success = false,
                ErrorMessage = ApplicationDatas.BAD_RESULT_SIZE
            };
            // The reply is the first byte of the request and the return code.
            if (messagingBytes.Length == 2)
            {
                byte returnCode = messagingBytes[1];
                if (returnCode != 0)
                {
                    retval.ErrorCode = returnCode;
                }
                else
                {
                    retval.Success = true;
                    retval.Objects = new object[] { returnCode };
                }
            }
            return retval;
        }

        /// <summary>
        /// Arguments 3 to 5: the mask of the parameters, the source configuration and the target
        /// configuration.
        /// </summary>
        protected override ApplicationDatas GetApplicationDatas(object[] arguments)
        {
            ApplicationDatas retval = new ApplicationDatas()
            {
                Success = false,
                ErrorMessage = ApplicationDatas.NOT_ENOUGH_ARGUMENTS
            };
            if (arguments.Length == 6)
            {
                retval.Success = true;
                retval.Datas = new byte[] { 0x00, (byte)arguments[3], (byte)arguments[4], (byte)arguments[5] };
            }
            return retval;
        }
    }
}
