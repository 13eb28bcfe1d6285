using System;
using System.Globalization;
using ATV71Dtm.Drive.DeviceServices.Common.Tools;
using ParametersManager.Descriptors.DataTypes;
using ParametersManager.Valorizations.Attributes;
using ParametersManager.Valorizations.Parameters;
using RENLAVO.ProtMgr.Architecture;
using RENLAVO.SysDev.Architecture;

namespace ATV71Dtm.Drive.DeviceServices.Common.Modbus.Tools
{
    /// <summary>
    /// Service tools that read and write the drive's registers over Modbus: a parameter is found
    /// at the register of its "mbAddress" attribute, and takes two registers when it is a 32 bits
    /// integer, one otherwise. On a chain whose protocol is the system protocol over Modbus (IOC),
    /// the registers are the drive's objects at those addresses, read and written as that chain's
    /// services do (IocReadObject, IocWriteObject).
    /// </summary>
    public abstract class ServiceToolsModbus : ServiceTools
    {
        #region Constants

        protected const int TIME_OUT = 30000;
        private const string _ReadParameterServiceId = "READ_PARAMETER";
        private const string _WriteParameterServiceId = "WRITE_PARAMETER";
        private const string _ModbusAddressAttributeId = "mbAddress";
        private const string _ValueAttributeId = "Value";
        private const int _ReadResultValueIndex = 1;
        private const string _SystemProtocolId = "IOC";
        private const string _ReadObjectServiceId = "IocReadObject";
        private const string _WriteObjectServiceId = "IocWriteObject";
        private const byte _SystemDestinationAddress = 1;
        private const byte _SystemPortId = 0;

        #endregion Constants

        #region Fields

        private LockStates lockState = LockStates.Unlocked;

        #endregion Fields

        protected ServiceToolsModbus(string serviceName, IDeviceBrick device)
            : base(serviceName, device)
        {
        }

        /// <summary>
        /// True when the device's chain is the system protocol over Modbus (IOC).
        /// </summary>
        protected bool OnSystemProtocol
        {
            get { return Device.ProtocolsManager.GetActiveProtocol() == _SystemProtocolId; }
        }

        #region Lock

        public bool DeviceIsLocked
        {
            get { return lockState != LockStates.Unlocked; }
        }

        /// <summary>
        /// Keeps the communication of the device for this service alone.
        /// </summary>
        public bool LockDevice(LockStates state)
        {
            bool locked = DeviceIsLocked || Device.ProtocolsManager.LockProtocol();
            if (locked)
            {
                lockState = state;
            }
            return locked;
        }

        public void UnlockDevice()
        {
            if (DeviceIsLocked)
            {
                Device.ProtocolsManager.ReleaseProtocolLock();
                lockState = LockStates.Unlocked;
            }
        }

        #endregion Lock

        #region Connection

        public override void Disconnect()
        {
            if (IsConnected)
            {
                if (OnSystemProtocol)
                {
                    Device.ProtocolsManager.Disconnect((byte)0);
                }
                else
                {
                    Device.ProtocolsManager.Disconnect(ConnectionId, TIME_OUT);
                }
                NotifyConnectionChanged(false);
                ConnectionId = null;
            }
        }

        /// <summary>
        /// Tells the drive's connection tools of the kernel, when there are, that the connection
        /// was opened or closed.
        /// </summary>
        protected void NotifyConnectionChanged(bool opened)
        {
            ConnectionToolsModbus connectionTools = _GetDtmData(Device.Kernel, ConnectionToolsModbus._DriveConnectionToolsDataId) as ConnectionToolsModbus;
            if (connectionTools != null)
            {
                connectionTools.ConnectionChanged(Device.ProtocolsManager, ConnectionId, opened);
            }
        }

        #endregion Connection

        #region Read and write

        /// <summary>
        /// Reads the parameter's value from the drive; null when the drive does not answer.
        /// </summary>
        public object ReadFunction(IParameter parameter)
        {
            IAttribute valueAttribute = parameter.GetAttribute(_ValueAttributeId);
            string hexValue = ReadRegisters(GetAddress(parameter), GetRegistersNumber(valueAttribute));
            return hexValue == null ? null : ToValue(hexValue, valueAttribute.DataType);
        }

        /// <summary>
        /// Writes the value to the parameter's registers in the drive.
        /// </summary>
        public bool WriteFunction(IParameter parameter, object value)
        {
            ushort registersNumber = GetRegistersNumber(parameter.GetAttribute(_ValueAttributeId));
            long writeValue = Convert.ToInt64(value, CultureInfo.InvariantCulture);
            string hexValue = writeValue.ToString(registersNumber == 2 ? "X8" : "X4", CultureInfo.InvariantCulture);
            hexValue = hexValue.Substring(hexValue.Length - 4 * registersNumber);
            ushort address = GetAddress(parameter);
            bool result = IsConnected;
            if (result && OnSystemProtocol)
            {
                byte[] data = new byte[2 * registersNumber];
                for (int i = 0; i < data.Length; i++)
                {
                    data[i] = Convert.ToByte(hexValue.Substring(2 * i, 2), 16);
                }
                object[] writeResult = Device.ProtocolsManager.ExecuteCommunicationService(_WriteObjectServiceId,
                    (uint)address, (byte)registersNumber, data, _SystemDestinationAddress, _SystemPortId, ServiceName);
                return writeResult != null && writeResult.Length == 2 && true.Equals(writeResult[0]);
            }
            for (int i = 0; result && i < registersNumber; i++)
            {
                object[] writeResult = Device.ProtocolsManager.ExecuteCommunicationService(_WriteParameterServiceId,
                    ConnectionId, (ushort)(address + i), hexValue.Substring(4 * i, 4), TIME_OUT);
                result = writeResult != null && writeResult.Length == 1;
            }
            return result;
        }

        /// <summary>
        /// Reads the parameter's value from the drive into the parameter; returns the value, null
        /// when the drive does not answer.
        /// </summary>
        public object UploadParameterValueAsObject(IParameter parameter)
        {
            object value = ReadFunction(parameter);
            if (value != null)
            {
                parameter.GetAttribute(_ValueAttributeId).ChangeFromString(this, Convert.ToString(value, CultureInfo.InvariantCulture));
            }
            return value;
        }

        public string UploadParameterValueAsString(IParameter parameter)
        {
            object value = UploadParameterValueAsObject(parameter);
            return value == null ? null : Convert.ToString(value, CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// Reads registers from the drive; the value of one register, or of two as a 32 bits value;
        /// null when the drive does not answer.
        /// </summary>
        public object UploadParameterValueFromAddressAsObject(ushort address, ushort registersNumber)
        {
            string hexValue = ReadRegisters(address, registersNumber);
            return hexValue == null ? null : registersNumber == 2 ? (object)Convert.ToUInt32(hexValue, 16) : Convert.ToUInt16(hexValue, 16);
        }

        public string UploadParameterValueFromAddressAsString(ushort address, ushort registersNumber)
        {
            object value = UploadParameterValueFromAddressAsObject(address, registersNumber);
            return value == null ? null : Convert.ToString(value, CultureInfo.InvariantCulture);
        }

        #endregion Read and write

        #region Private methods

        private string ReadRegisters(ushort address, ushort registersNumber)
        {
            string hexValue = null;
            if (IsConnected && OnSystemProtocol)
            {
                object[] readResult = Device.ProtocolsManager.ExecuteCommunicationService(_ReadObjectServiceId,
                    (uint)address, (byte)registersNumber, (byte)(2 * registersNumber), _SystemDestinationAddress, _SystemPortId, ServiceName);
                if (readResult != null && readResult.Length > _ReadResultValueIndex && true.Equals(readResult[0]) && readResult[_ReadResultValueIndex] is byte[])
                {
                    hexValue = BitConverter.ToString((byte[])readResult[_ReadResultValueIndex]).Replace("-", string.Empty);
                }
            }
            else if (IsConnected)
            {
                object[] readResult = Device.ProtocolsManager.ExecuteCommunicationService(_ReadParameterServiceId,
                    ConnectionId, address, registersNumber, TIME_OUT);
                if (readResult != null && readResult.Length > _ReadResultValueIndex)
                {
                    hexValue = readResult[_ReadResultValueIndex] as string;
                }
            }
            return hexValue;
        }

        private static ushort GetAddress(IParameter parameter)
        {
            return ushort.Parse(parameter.GetAttribute(_ModbusAddressAttributeId).AsString(), CultureInfo.InvariantCulture);
        }

        private static ushort GetRegistersNumber(IAttribute valueAttribute)
        {
            return (ushort)(valueAttribute.DataType is UInt32Type || valueAttribute.DataType is Int32Type ? 2 : 1);
        }

        private static object ToValue(string hexValue, IDataType dataType)
        {
            object value;
            if (dataType is Int32Type)
            {
                value = Convert.ToInt32(hexValue, 16);
            }
            else if (dataType is UInt32Type)
            {
                value = Convert.ToUInt32(hexValue, 16);
            }
            else if (dataType is Int16Type)
            {
                value = Convert.ToInt16(hexValue, 16);
            }
            else
            {
                value = Convert.ToUInt16(hexValue, 16);
            }
            return value;
        }

        #endregion Private methods
    }

    /// <summary>
    /// Modbus service tools of the ATV71: on the Modbus serial line the drive is reached at the
    /// address the user gave, otherwise at the address 248; over the system protocol, as its
    /// services connect (the connection's id is then the tool's system address).
    /// </summary>
    public class ServiceToolsModbusATV71 : ServiceToolsModbus
    {
        private const string MODBUS_SL_ID = "59629a40-285f-11db-a98b-0800200c9a66";
        private const byte _DefaultSlaveAddress = 248;

        public ServiceToolsModbusATV71(string serviceName, IDeviceBrick device)
            : base(serviceName, device)
        {
        }

        public override bool Connect()
        {
            if (!IsConnected)
            {
                IProtocolsManagerPort protocolsManager = Device.ProtocolsManager;
                if (OnSystemProtocol)
                {
                    object[] connection = protocolsManager.Connect();
                    ConnectionId = connection != null && connection.Length > 1 && true.Equals(connection[0]) ? Convert.ToString(connection[1], CultureInfo.InvariantCulture) : null;
                }
                else
                {
                    byte slaveAddress = _DefaultSlaveAddress;
                    if (protocolsManager.GetWorkingPhysicalProtocol() == MODBUS_SL_ID)
                    {
                        slaveAddress = (byte)protocolsManager.GetUserConnectionInfoAsObjects()[0];
                    }
                    object[] result = protocolsManager.Connect(slaveAddress, TIME_OUT);
                    ConnectionId = result != null && result.Length != 0 ? (string)result[0] : null;
                }
                if (IsConnected)
                {
                    NotifyConnectionChanged(true);
                }
            }
            return IsConnected;
        }
    }

    /// <summary>
    /// Gives the ATV71 Modbus service tools that all the services of a kernel share.
    /// </summary>
    public class GlobalServiceToolsModbusATV71Accessor : GlobalServiceToolsAccessor
    {
        public GlobalServiceToolsModbusATV71Accessor(ArchitectureLayer.Architecture.IKernel kernel, IDeviceBrick device)
            : base(kernel, device)
        {
        }

        protected override ServiceTools CreateServiceTools(string serviceName, IDeviceBrick device)
        {
            return new ServiceToolsModbusATV71(serviceName, device);
        }
    }
}
