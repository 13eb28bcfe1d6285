/*
 * Reads a fault-status word from the drive through the protocols manager and reports whether it
 * equals 3 or 4. DoExecute holds the protocol lock only for the single read and releases it in
 * finally, and ConvertToInt turns the two returned bytes into the value. The result is a
 * one-element array that is true only when the read succeeded and the value matched.
 */
using ArchitectureLayer.Services;
using RENLAVO.ProtMgr.Architecture;
using RENLAVO.SysDev.Architecture;
using ParametersManager.Valorizations.Model;
using ParametersManager.Valorizations.Parameters;
using ParametersManager.Valorizations.DataItems.NumericData;


namespace ATH2xxDriveV1DeviceServices.Common
{
    public class UpdateFBSTParameter : SynchronousService
    {
        private const string SERVICE_ID = "UpdateFBSTParameterService";
        private const string _ReadObjectCommunicationServiceId = "IocReadObject";
        private const string ACTION_ID = "DriveFaultStatus";
        private IModel deviceModel;
        private readonly RENLAVO.SysDev.Architecture.IDeviceBrick deviceBrick;
        private IProtocolsManagerPort protocolsManager;
        /// <summary>
        /// Holds the value from the latest successful read and is left unchanged when a read fails.
        /// </summary>
        private ushort valueLFT;

        public UpdateFBSTParameter(RENLAVO.SysDev.Architecture.IDeviceBrick serviceOwner)
            : base(SERVICE_ID, serviceOwner)
        {
            RENLAVO.SysDev.Architecture.DeviceBrick tempDevice =
                serviceOwner as RENLAVO.SysDev.Architecture.DeviceBrick;

            if (tempDevice != null)
            {
                this.deviceBrick = tempDevice;
            }
            if (deviceBrick != null)
            {
                this.protocolsManager = deviceBrick.ProtocolsManager;
                this.deviceModel = deviceBrick.ParametersManager.GetModel("DeviceParameters");
            }

        }

        protected override object[] DoExecute(params object[] arguments)
        {
            bool fbstStatus = false;
            object[] results = { false };
            // If the lock is not obtained, no read is made and the result stays false.
            if (protocolsManager.LockProtocol())
            {
                try
                {
                    object[] driveFaultCheck = protocolsManager.ExecuteCommunicationService(_ReadObjectCommunicationServiceId,
                     14960u,
                        (byte)TypesGroup.Monitoring,
                        (byte)TypeValue.UnsignedInteger16,
                        (byte)ValueFormat.FlexunitNumber,
                        (byte)INumericData.ArithmeticalPrecision.PRECISION0,
                        ACTION_ID);

                    // A usable reply has exactly two elements: a success flag followed by the raw
                    // bytes.
                    if (driveFaultCheck != null && driveFaultCheck.Length == 2 && (bool)driveFaultCheck[0])
                    {
                        valueLFT = (ushort)ConvertToInt((byte[])driveFaultCheck[1]);
                        // For example, bytes {0x00, 0x04} give 4 and a true status, while {0x01,
                        // 0x04} give 260 and a false status.
                        fbstStatus = valueLFT == 3 || valueLFT == 4;
                    }
                }
                finally
                {
                    this.protocolsManager.ReleaseProtocolLock();
                }
            }
            if (fbstStatus == true)
            {
                results[0] = true;
            }
            return results;
        }

        /// <summary>
        /// Combines the first two bytes big-endian, with the first byte as the high byte; the shift
        /// binds tighter than the OR. Any further bytes are ignored, and an array shorter than two
        /// bytes throws IndexOutOfRangeException.
        /// </summary>
        public int ConvertToInt(byte[] intToByte)
        {

            byte byte1 = intToByte[0];
            int byte2 = intToByte[1];
            return byte1 << 8 | byte2;
        }

    }

}
