/*
 * Writes a FRY value to the drive. The constructor resolves the "Drive" sub-device once.
 * WriteFRYOnLine then opens an IOC connection, reads FRY's address from the model, sends a
 * write-object request with the value and disconnects.
 */
using ATH2xxDriveV1DeviceServices.Common;

using RENLAVO.SysDev.Architecture;

namespace ATH2xxFactorySettings
{
    /// <summary>
    /// Writes FRY, the mask of the parameter groups the factory settings concern, into the drive.
    /// </summary>
    public class ATH2xxFRYMask
    {
        private const string DRIVE_DEVICE_ID = "Drive";
        private const string FRY_ADDRESS_PATH = "MDL#DeviceParameters|CFG#RAM|PRM#FRY|ATB#mbAddress";
        private const string WRITE_OBJECT_REQUEST_ID = "IocWriteObject";
        private const string WRITE_FRY_ACTION_ID = "WriteFRY";
        private const byte SYSTEM_DEVICE_ADDRESS = 1;
        private const byte PORT_ID = 0;

        private readonly IDeviceBrick drive;

        public ATH2xxFRYMask(DeviceBrick systemDevice)
        {
            drive = systemDevice.SubDevices[DRIVE_DEVICE_ID];
        }

        public bool WriteFRYOnLine(ushort fryValue)
        {
            bool written = false;
            IOCConnection connection = new IOCConnection(drive, drive.ProtocolsManager);
            // If the connection fails, nothing is sent and false is returned.
            if (connection.Connect())
            {
                // The address is stored as text in the model, so uint.Parse throws if it is not a
                // plain number.
                uint address = uint.Parse(drive.ParametersManager.GetAttribute(FRY_ADDRESS_PATH).AsString());
                // The value is sent high byte first: 0x0123 becomes { 0x01, 0x23 }.
                object[] result = drive.ProtocolsManager.ExecuteCommunicationService(WRITE_OBJECT_REQUEST_ID, address, (byte)1, new byte[] { (byte)(fryValue >> 8), (byte)fryValue },
                                                                                     SYSTEM_DEVICE_ADDRESS, PORT_ID, WRITE_FRY_ACTION_ID);
                // A null or empty result counts as not written.
                written = result != null && result.Length != 0 && (bool)result[0];
                connection.Disconnect();
            }
            return written;
        }
    }
}
