/*
 * Wraps each drive request in a connection of its own. The constructor takes the "Drive"
 * sub-device and its protocols manager once. IsOnline, GetFactorySettingsMode and
 * CopyConfiguration each create a new IOCConnection, connect, make at most one
 * communication-service call and disconnect, so no connection state is kept between calls.
 * ExecuteFactorySettingsService turns a mode into a parameter mask and a source and target
 * configuration taken from CommunicationUtilities. CopyConfiguration sends that copy and answers a
 * one-element array holding whether the drive reported success.
 */
using ArchitectureLayer.Architecture;

using ATH2xxDriveV1DeviceServices.Common;

using RENLAVO.ProtMgr.Architecture;
using RENLAVO.SysDev.Architecture;

namespace ATH2xxFactorySettings
{
    /// <summary>
    /// The factory-settings commands sent to the drive on an IOC connection opened for the command:
    /// each one copies the parameters of a mask from a configuration of the drive into another one.
    /// The customer (CUS) factory settings are the drive's own (ROM); the OEM's are the configuration
    /// saved in its customer zone.
    /// </summary>
    public class FactorySettingsOnline
    {
        #region Enumerations

        /// <summary>
        /// Picks the copy that ExecuteFactorySettingsService asks for; a value outside these six
        /// members gets { false } without the drive being contacted.
        /// </summary>
        public enum FactorySettingsOnlineMode
        {
            FACTORY_SETTINGS_USER_ZONE,
            FACTORY_SETTINGS_FACTORY_ZONE,
            ExecuteCustomerSaveConfig,
            ExecuteCustomerSaveOnlineConf1,
            ExecuteCustomerSaveOnlineConf2,
            ExecuteCustomerSaveWaitulPDD
        }

        #endregion

        #region Constants

        /// <summary>
        /// Key looked up in the system device's SubDevices by the constructor.
        /// </summary>
        private const string DRIVE_DEVICE_ID = "Drive";
        /// <summary>
        /// Request id of the copy service called by CopyConfiguration; the action id below has the
        /// same text but is passed as an argument to both the copy and the CGTY read.
        /// </summary>
        private const string FACTORY_SETTINGS_REQUEST_ID = "FactorySettings";
        /// <summary>
        /// Request id of the read that GetFactorySettingsMode uses to fetch CGTY.
        /// </summary>
        private const string READ_OBJECT_REQUEST_ID = "IocReadObject";
        private const string FACTORY_SETTINGS_ACTION_ID = "FactorySettings";
        /// <summary>
        /// Device address and port passed unchanged to every service call of this class.
        /// </summary>
        private const byte SYSTEM_DEVICE_ADDRESS = 1;
        private const byte PORT_ID = 0;

        #endregion

        #region Fields

        /// <summary>
        /// Set once by the constructor and shared by every method; each call wraps them in a new
        /// IOCConnection.
        /// </summary>
        private readonly IDeviceBrick drive;
        private readonly IProtocolsManagerPort protocolsManager;

        #endregion

        /// <summary>
        /// Takes only the drive sub-device and its protocols manager; kernel is not kept.
        /// </summary>
        public FactorySettingsOnline(IKernel kernel, IDeviceBrick systemDevice)
        {
            drive = systemDevice.SubDevices[DRIVE_DEVICE_ID];
            protocolsManager = drive.ProtocolsManager;
        }

        /// <summary>
        /// True when the drive answers an IOC connection.
        /// </summary>
        public bool IsOnline()
        {
            // The answer is just whether Connect succeeded; the connection is closed again right
            // away.
            IOCConnection connection = new IOCConnection(drive, protocolsManager);
            bool online = connection.Connect();
            connection.Disconnect();
            return online;
        }

        /// <summary>
        /// The mode the drive's CGTY gives: CUS the customer's, OEM the factory's, LimitedCUS otherwise.
        /// </summary>
        public CommunicationUtilities.FactorySettingsMode GetFactorySettingsMode()
        {
            // LimitedCUS stays the answer when the connection fails, when the read fails or is
            // malformed, and when CGTY matches neither known value.
            CommunicationUtilities.FactorySettingsMode mode = CommunicationUtilities.FactorySettingsMode.FactorySettingsLimitedCUS;
            IOCConnection connection = new IOCConnection(drive, protocolsManager);
            if (connection.Connect())
            {
                // The reply is expected as { success flag, byte array }; the next check rejects
                // any other shape before the bytes are used.
                object[] read = protocolsManager.ExecuteCommunicationService(READ_OBJECT_REQUEST_ID, CommunicationUtilities._CGTYParameterAddress, (byte)1, (byte)2,
                                                                             SYSTEM_DEVICE_ADDRESS, PORT_ID, FACTORY_SETTINGS_ACTION_ID);
                if (read != null && read.Length == 2 && (bool)read[0] && read[1] != null)
                {
                    // The first byte is the high one: bytes { 0x00, 0x0A } give 0x000A, the OEM
                    // value; { 0x00, 0x00 } give the customer value.
                    ushort cgty = (ushort)(((byte[])read[1])[0] << 8 | ((byte[])read[1])[1]);
                    // Only the two exact values pick a mode; for example 0x0005 leaves LimitedCUS.
                    if (cgty == CommunicationUtilities._CustomerModeValue)
                    {
                        mode = CommunicationUtilities.FactorySettingsMode.FactorySettingsModeCustomer;
                    }
                    else if (cgty == CommunicationUtilities._OEMModeValue)
                    {
                        mode = CommunicationUtilities.FactorySettingsMode.FactorySettingsModeOEM;
                    }
                }
                // Disconnect sits inside the branch because a failed Connect leaves nothing open.
                connection.Disconnect();
            }
            return mode;
        }

        /// <summary>
        /// Sends the command; its result: { done }.
        /// </summary>
        public object[] ExecuteFactorySettingsService(FactorySettingsOnlineMode mode)
        {
            // USER_ZONE copies all parameters (mask 1) from ROM (255) into RAM (0). FACTORY_ZONE
            // copies mask 8 from the customer configuration (2) into RAM. SaveConfig copies mask 8
            // back from RAM into the customer configuration. Conf1 and Conf2 copy everything from
            // RAM into configuration 3 or 4, and WaitulPDD copies it into the current EEPROM
            // configuration (1).
            switch (mode)
            {
                case FactorySettingsOnlineMode.FACTORY_SETTINGS_USER_ZONE:
                    return CopyConfiguration(CommunicationUtilities._AllParametersMask, CommunicationUtilities._ROMConfiguration, CommunicationUtilities._RAMConfiguration);
                case FactorySettingsOnlineMode.FACTORY_SETTINGS_FACTORY_ZONE:
                    return CopyConfiguration(CommunicationUtilities._CustomerFactorySettingsMask, CommunicationUtilities._CustomerConfiguration, CommunicationUtilities._RAMConfiguration);
                case FactorySettingsOnlineMode.ExecuteCustomerSaveConfig:
                    return CopyConfiguration(CommunicationUtilities._CustomerFactorySettingsMask, CommunicationUtilities._RAMConfiguration, CommunicationUtilities._CustomerConfiguration);
                case FactorySettingsOnlineMode.ExecuteCustomerSaveOnlineConf1:
                    return CopyConfiguration(CommunicationUtilities._AllParametersMask, CommunicationUtilities._RAMConfiguration, CommunicationUtilities._Configuration1);
                case FactorySettingsOnlineMode.ExecuteCustomerSaveOnlineConf2:
                    return CopyConfiguration(CommunicationUtilities._AllParametersMask, CommunicationUtilities._RAMConfiguration, CommunicationUtilities._Configuration2);
                case FactorySettingsOnlineMode.ExecuteCustomerSaveWaitulPDD:
                    return CopyConfiguration(CommunicationUtilities._AllParametersMask, CommunicationUtilities._RAMConfiguration, CommunicationUtilities._EEPROMCurrentConfiguration);
            }
            // Reached only by a mode none of the cases match.
            return new object[] { false };
        }

        /// <summary>
        /// Answers { false } when the connection cannot be opened, otherwise { drive's success flag
        /// }; the array always has one element.
        /// </summary>
        private object[] CopyConfiguration(byte mask, byte sourceConfiguration, byte targetConfiguration)
        {
            object[] result = new object[] { false };
            IOCConnection connection = new IOCConnection(drive, protocolsManager);
            if (connection.Connect())
            {
                object[] done = protocolsManager.ExecuteCommunicationService(FACTORY_SETTINGS_REQUEST_ID, SYSTEM_DEVICE_ADDRESS, PORT_ID, FACTORY_SETTINGS_ACTION_ID,
                                                                             mask, sourceConfiguration, targetConfiguration);
                // A null or empty reply counts as failure; a first element that is not a bool
                // makes the cast throw.
                result[0] = done != null && done.Length != 0 && (bool)done[0];
                connection.Disconnect();
            }
            return result;
        }
    }
}
