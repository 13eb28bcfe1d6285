/*
 * Reads one file from the device through UploadFile and returns { success, bytes }. When no
 * connection is set and the working physical protocol is the one named by MODBUS_SL_ID, it first
 * opens a temporary connection from the user's chosen connection info. After the upload it closes
 * that connection and clears ConnectionId again. DoExecute delegates to DoExecuteVersion2.
 * DoExecuteVersion1 returns a fixed buffer without touching the device.
 */
using ArchitectureLayer.Services;
using ArchitectureLayer.Architecture.Attributes;
using RENLAVO.SysDev.Architecture;
using ATH2xxDriveV1DeviceServices.Upload;

namespace Nano3DriveV1DeviceServices.src.Upload
{
    [DefaultService(true)]
    public class UploadFileServiceFake : ATH2xxDriveV1DeviceServices.Common.TransferService
    {
        private const string SERVICE_ID = "IOCUploadFile";
        private const string ACTION_ID = "Popo";


        public UploadFileServiceFake(IDeviceBrick serviceOwner)
            : base(SERVICE_ID, serviceOwner)
        {
        }

        public override bool BeforeExecute()
        {
            return base.BeforeExecute();
        }

        protected override object[] DoExecute(params object[] arguments)
        {
            return DoExecuteVersion2(arguments);
        }

        private object[] DoExecuteVersion2(params object[] arguments)
        {
            // This default is returned unchanged when there is no device model or the upload
            // yields null.
            object[] toReturn = { false, null };
            
            if (deviceModel != null)
            {
                FileId fileDevId = new FileId() { Id1 = 20, Id2 = 0, Id3 = 0, Id4 = 0 };

                // This service is special because it uses a specific connection after user has chosen his connection type
                // It doesn't work as a standard MMI Service (@see SpecificConnectionService) ...

                bool bForceDisconnect = false;
                object[] connectionInfo = null;
                
                string physicalProtocolId = protocolsManager.GetWorkingPhysicalProtocol();
                // A temporary connection is opened only when none is already set, so an existing
                // connection is reused and left open.
                if ((ConnectionId == null) && (physicalProtocolId == MODBUS_SL_ID))
                {
                    connectionInfo = protocolsManager.GetUserConnectionInfoAsObjects();
                    // Without any user connection info, no connection is attempted and the upload
                    // runs with ConnectionId still null.
                    if ((connectionInfo != null) && (connectionInfo.Length > 0))
                    {
                        connectionInfo = protocolsManager.Connect(true, new[] { connectionInfo[0], 20000 });
                        if (connectionInfo != null)
                        {
                            ConnectionId = connectionInfo;
                            // The flag records that this call opened the connection, so only that
                            // case is torn down below.
                            bForceDisconnect = true;
                        }
                    }
                }

                // A null return leaves toReturn as { false, null }.
                byte[] downloadFile = UploadFile(1, fileDevId, ACTION_ID);

                if (downloadFile != null)
                {
                    toReturn[0] = true;
                    toReturn[1] = downloadFile;
                }

                if (bForceDisconnect)
                {
                    // connectionInfo now holds what Connect returned, not the user info, so its
                    // first element is what gets passed here. Resetting ConnectionId makes the
                    // next call open a connection again.
                    protocolsManager.Disconnect(true, new[] { connectionInfo[0], 12000 });
                    ConnectionId = null;
                }
            }

            return toReturn;
        }
        
        private object[] DoExecuteVersion1(params object[] arguments)
        {
            object[] toReturn = { false, null };

            if (deviceModel != null)
            {
                // The whole buffer is 22 bytes: a two-byte count followed by ten two-byte values
                // from 1 to 10, high byte first.
                byte[] dummyData = {
                             0, 10, // Number of bytes of data (10 * 2 bytes)
                             0, 1,  
                             0, 2,
                             0, 3,
                             0, 4,
                             0, 5,
                             0, 6,
                             0, 7,
                             0, 8,
                             0, 9,
                             0, 10,
                                   };

                toReturn[0] = true;
                toReturn[1] = dummyData;
            }

            return toReturn;
        }
    }
}
