using System;
using System.Globalization;

using ArchitectureLayer.Architecture;

using RENLAVO.ProtMgr.Architecture;
using RENLAVO.SysDev.Architecture;

namespace ATV320FactorySettings
{
    /// <summary>
    /// The factory-settings commands sent to the drive: each one writes (or reads) a register of
    /// the drive (CommunicationUtilities gives their addresses and values), on a connection opened
    /// for the command at the address of the device.
    /// </summary>
    public class FactorySettingsOnline
    {
        #region Enumerations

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

        private const string MODBUS_SL_ID = "59629a40-285f-11db-a98b-0800200c9a66";
        private const byte POINT_TO_POINT_ADDRESS = 248;
        private const int TIME_OUT = 30000;
        private const string READ_PARAMETER_SERVICE_ID = "READ_PARAMETER";
        private const string WRITE_PARAMETER_SERVICE_ID = "WRITE_PARAMETER";

        /// <summary>
        /// Value of CMI that copies the current configuration into the EEPROM.
        /// </summary>
        private const UInt16 _CopyToEEPROM = 0x0002;

        #endregion

        #region Fields

        private readonly IKernel kernel;
        private readonly IProtocolsManagerPort protocolsManager;

        #endregion

        public FactorySettingsOnline(IKernel kernel, IDeviceBrick systemDevice)
        {
            this.kernel = kernel;
            this.protocolsManager = systemDevice.ProtocolsManager;
        }

        /// <summary>
        /// True when the drive answers at the address of the device.
        /// </summary>
        public bool IsOnline()
        {
            string connectionId = Connect();
            if (connectionId != null)
            {
                protocolsManager.Disconnect(connectionId, TIME_OUT);
            }
            return connectionId != null;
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
                    return WriteRegister(CommunicationUtilities._CGTYParameterAddress, CommunicationUtilities._ZallanexModeValue);
                case FactorySettingsOnlineMode.SetCGTYParameterOEM:
                    return WriteRegister(CommunicationUtilities._CGTYParameterAddress, CommunicationUtilities._OEMModeValue);
                case FactorySettingsOnlineMode.ReadCGTYParameter:
                    return ReadRegister(CommunicationUtilities._CGTYParameterAddress);
                case FactorySettingsOnlineMode.SetFRYParameter:
                    return WriteRegister(CommunicationUtilities._FRYParameterAddress, CommunicationUtilities._FRY);
                case FactorySettingsOnlineMode.BackupRAMConfiguration:
                case FactorySettingsOnlineMode.SetSCSParameter:
                    return WriteRegister(CommunicationUtilities._SCSParameterAddress, CommunicationUtilities._SCS);
                case FactorySettingsOnlineMode.ExecuteZallanexFactorySettings:
                    return WriteRegister(CommunicationUtilities._FCSParameterAddress, CommunicationUtilities._FCS_SCH);
                case FactorySettingsOnlineMode.CopyCurrentConfigurationToEEPROMCurrentConfiguration:
                    return WriteRegister(CommunicationUtilities._CMIParameterAddress, _CopyToEEPROM);
            }
            return new object[] { false };
        }

        #region Private methods

        private object[] WriteRegister(UInt32 address, UInt16 value)
        {
            object[] result = new object[] { false };
            string connectionId = Connect();
            if (connectionId != null)
            {
                object[] written = protocolsManager.ExecuteCommunicationService(WRITE_PARAMETER_SERVICE_ID, connectionId, (ushort)address, value.ToString("X4"), TIME_OUT);
                result[0] = written != null && written.Length != 0;
                protocolsManager.Disconnect(connectionId, TIME_OUT);
            }
            return result;
        }

        private object[] ReadRegister(UInt32 address)
        {
            object[] result = new object[] { false };
            string connectionId = Connect();
            if (connectionId != null)
            {
                object[] read = protocolsManager.ExecuteCommunicationService(READ_PARAMETER_SERVICE_ID, connectionId, (ushort)address, (ushort)1, TIME_OUT);
                if (read != null && read.Length > 1)
                {
                    UInt16 value = UInt16.Parse((string)read[1], NumberStyles.HexNumber);
                    result = new object[] { true, new byte[] { CommunicationUtilities.GetMostSignificantByte(value), CommunicationUtilities.GetLeastSignificantByte(value) } };
                }
                protocolsManager.Disconnect(connectionId, TIME_OUT);
            }
            return result;
        }

        /// <summary>
        /// Connects at the address of the device (on the Modbus serial line, the one the user gave;
        /// otherwise the point to point address); null when the drive does not answer.
        /// </summary>
        private string Connect()
        {
            byte address = POINT_TO_POINT_ADDRESS;
            if (protocolsManager.GetWorkingPhysicalProtocol() == MODBUS_SL_ID)
            {
                address = (byte)protocolsManager.GetUserConnectionInfoAsObjects()[0];
            }
            object[] connection = protocolsManager.Connect(address, TIME_OUT);
            return connection != null && connection.Length != 0 ? connection[0] as string : null;
        }

        #endregion
    }
}
