/*
 * Sends the drive's factory-settings commands as single-object writes or reads, through the
 * protocols manager of the "Drive" sub-device. ExecuteFactorySettingsService maps each mode to an
 * object address and a 16-bit value from CommunicationUtilities. WriteRegister or ReadRegister
 * then opens an IOCConnection, runs the IocWriteObject or IocReadObject service and disconnects.
 * No connection is kept between calls, so each command and each IsOnline probe connects anew. A
 * failed connect gives { false } without any exchange.
 */
using System;

using ArchitectureLayer.Architecture;

using ATH2xxDriveV1DeviceServices.Common;

using RENLAVO.ProtMgr.Architecture;
using RENLAVO.SysDev.Architecture;

namespace ATV320FactorySettings
{
    /// <summary>
    /// The factory-settings commands sent to the drive: each one writes (or reads) an object of
    /// the drive (CommunicationUtilities gives their addresses and values), on an IOC connection
    /// opened for the command.
    /// </summary>
    public class FactorySettingsOnline
    {
        #region Enumerations

        /// <summary>
        /// Modes that ExecuteFactorySettingsService handles; BackupRAMConfiguration and
        /// SetSCSParameter send the same write.
        /// </summary>
        public enum FactorySettingsOnlineMode
        {
            SetCGTYParameterCUS,
            SetCGTYParameterOEM,
            ReadCGTYParameter,
            BackupRAMConfiguration,
            SetFRYParameter,
            SetSCSParameter,
            ExecuteZallanexFactorySettings,
            CopyCurrentConfigurationToEEPROMCurrentConfiguration
        }

        #endregion

        #region Constants

        /// <summary>
        /// Key of the sub-device taken from the system device given to the constructor.
        /// </summary>
        private const string DRIVE_DEVICE_ID = "Drive";
        private const string READ_OBJECT_REQUEST_ID = "IocReadObject";
        private const string WRITE_OBJECT_REQUEST_ID = "IocWriteObject";
        private const string FACTORY_SETTINGS_ACTION_ID = "FactorySettings";
        /// <summary>
        /// Passed, with PORT_ID and FACTORY_SETTINGS_ACTION_ID, on every read and every write.
        /// </summary>
        private const byte SYSTEM_DEVICE_ADDRESS = 1;
        private const byte PORT_ID = 0;

        /// <summary>
        /// Value of CMI that copies the current configuration into the EEPROM.
        /// </summary>
        private const UInt16 _CopyToEEPROM = 0x0002;

        #endregion

        #region Fields

        /// <summary>
        /// Both come from the sub-device at construction and are shared by every connection this
        /// class opens.
        /// </summary>
        private readonly IDeviceBrick drive;
        private readonly IProtocolsManagerPort protocolsManager;

        #endregion

        public FactorySettingsOnline(IKernel kernel, IDeviceBrick systemDevice)
        {
            // The kernel argument is not used here.
            drive = systemDevice.SubDevices[DRIVE_DEVICE_ID];
            protocolsManager = drive.ProtocolsManager;
        }

        /// <summary>
        /// True when the drive answers an IOC connection.
        /// </summary>
        public bool IsOnline()
        {
            // The connection is opened only to test it and is closed at once, so true means the
            // drive answered at that moment.
            IOCConnection connection = new IOCConnection(drive, protocolsManager);
            bool online = connection.Connect();
            connection.Disconnect();
            return online;
        }

        /// <summary>
        /// Sends the command; its result: { done } for a write, { done, value (2 bytes, high byte
        /// first) } for a read.
        /// </summary>
        public object[] ExecuteFactorySettingsService(FactorySettingsOnlineMode mode)
        {
            switch (mode)
            {
                case FactorySettingsOnlineMode.SetCGTYParameterCUS:
                    // The CUS mode writes _ZallanexModeValue to the CGTY object; the OEM mode
                    // below writes _OEMModeValue to the same address.
                    return WriteRegister(CommunicationUtilities._CGTYParameterAddress, CommunicationUtilities._ZallanexModeValue);
                case FactorySettingsOnlineMode.SetCGTYParameterOEM:
                    return WriteRegister(CommunicationUtilities._CGTYParameterAddress, CommunicationUtilities._OEMModeValue);
                case FactorySettingsOnlineMode.ReadCGTYParameter:
                    return ReadRegister(CommunicationUtilities._CGTYParameterAddress);
                case FactorySettingsOnlineMode.SetFRYParameter:
                    return WriteRegister(CommunicationUtilities._FRYParameterAddress, CommunicationUtilities._FRY);
                // Falls through: a RAM backup is the same SCS write as SetSCSParameter.
                case FactorySettingsOnlineMode.BackupRAMConfiguration:
                case FactorySettingsOnlineMode.SetSCSParameter:
                    return WriteRegister(CommunicationUtilities._SCSParameterAddress, CommunicationUtilities._SCS);
                case FactorySettingsOnlineMode.ExecuteZallanexFactorySettings:
                    return WriteRegister(CommunicationUtilities._FCSParameterAddress, CommunicationUtilities._FCS_SCH);
                case FactorySettingsOnlineMode.CopyCurrentConfigurationToEEPROMCurrentConfiguration:
                    return WriteRegister(CommunicationUtilities._CMIParameterAddress, _CopyToEEPROM);
            }
            // Reached only for a value outside the enumeration.
            return new object[] { false };
        }

        #region Private methods

        private object[] WriteRegister(UInt32 address, UInt16 value)
        {
            object[] result = new object[] { false };
            IOCConnection connection = new IOCConnection(drive, protocolsManager);
            if (connection.Connect())
            {
                // Two bytes, most significant first: _CopyToEEPROM 0x0002 goes out as { 0x00, 0x02
                // }.
                byte[] data = new byte[] { CommunicationUtilities.GetMostSignificantByte(value), CommunicationUtilities.GetLeastSignificantByte(value) };
                object[] written = protocolsManager.ExecuteCommunicationService(WRITE_OBJECT_REQUEST_ID, address, (byte)1, data, SYSTEM_DEVICE_ADDRESS, PORT_ID, FACTORY_SETTINGS_ACTION_ID);
                // Succeeds only when the service answers with a non-empty array whose first item
                // is true.
                result[0] = written != null && written.Length != 0 && (bool)written[0];
                connection.Disconnect();
            }
            return result;
        }

        private object[] ReadRegister(UInt32 address)
        {
            object[] result = new object[] { false };
            IOCConnection connection = new IOCConnection(drive, protocolsManager);
            if (connection.Connect())
            {
                // Asks for one object of 2 bytes.
                object[] read = protocolsManager.ExecuteCommunicationService(READ_OBJECT_REQUEST_ID, address, (byte)1, (byte)2, SYSTEM_DEVICE_ADDRESS, PORT_ID, FACTORY_SETTINGS_ACTION_ID);
                // Needs exactly two items, a true status and a non-null value; otherwise the {
                // false } set above stands. The value is passed on as the service returned it.
                if (read != null && read.Length == 2 && (bool)read[0] && read[1] != null)
                {
                    result = new object[] { true, read[1] };
                }
                connection.Disconnect();
            }
            return result;
        }

        #endregion
    }
}
