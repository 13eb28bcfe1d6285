/*
 * Closes the monitoring service with device service 0x04 code 4 through MessagingRequest.Execute,
 * using the socket that socketIdManagement.GetCloseSocket returns for the action id. It sends an
 * empty payload. It reports success with no objects whatever the reply contains, as long as the
 * wrapper itself returns a true result.
 */
using ArchitectureLayer.Architecture;
using RENLAVO.ProtMgr.Communication;

namespace RENLAVO.SystemProtocol.Requests.Messaging.Monitoring
{
    class CloseMonitoringService : MessagingRequest
    {
        public const string REQUEST_ID = "CloseMonitoring";
        public const int DEVICE_SERVICE_ID = 0x04;
        public const int DEVICE_SERVICE_CODE = 4;

        public CloseMonitoringService(IKernel kernel, Protocol ownerProtocol,
            IOCTransactionWrapper messagingWrapper) :
            base(kernel, REQUEST_ID, ownerProtocol, messagingWrapper,
            DEVICE_SERVICE_ID, DEVICE_SERVICE_CODE)
        {
        }

        protected override byte GetSocketId(string actionId)
        {
            return systemProtocol.socketIdManagement.GetCloseSocket(actionId);
        }

        protected override ApplicationDatas GetApplicationObjects(byte[] messagingBytes)
        {
            ApplicationDatas retval = new ApplicationDatas();
            retval.Success = true;
            // The reply bytes are not inspected, and any length is accepted.
            retval.Objects = new object[] { };
            return retval;
        }

        protected override ApplicationDatas GetApplicationDatas(object[] arguments)
        {
            ApplicationDatas retval = new ApplicationDatas();
            // There is no argument count check; extra arguments are ignored.
            retval.Datas = new byte[] { };
            retval.Success = true;
            return retval;
        }
    }
}
