using System.Collections.Generic;
using ArchitectureLayer.Architecture.Attributes;
using ParametersManager.Valorizations.Attributes;
using ParametersManager.Valorizations.Parameters;
using RENLAVO.DefaultServicesModbus.Common;
using SysDevArchitecture = RENLAVO.SysDev.Architecture;

namespace DefaultServicesModbus.Connect
{
    /// <summary>
    /// Reads parameters from the device: arguments[0] is an IList of IParameter; each parameter with a
    /// Modbus address (its "mbAddress" attribute) takes the value read there. The result is true when
    /// every read answered.
    /// </summary>
    [DefaultServiceAttribute(true)]
    public class ReadParamInDevice : CommonSyncMBService
    {
        #region Constants
        private const string SERVICE_ID = "ReadSynchronizedParameter";
        private const int TIME_OUT = 30000;
        private const string MODBUS_SL_ID = "59629a40-285f-11db-a98b-0800200c9a66";
        #endregion

        private readonly SysDevArchitecture.IDeviceBrick device;

        public ReadParamInDevice(SysDevArchitecture.IDeviceBrick serviceOwner)
            : base(SERVICE_ID, serviceOwner)
        {
            device = serviceOwner;
        }

        #region Service Implementation
        protected override object[] DoExecute(params object[] arguments)
        {
            bool readResult = true;
            ReadTransferConfig(kernel);
            // The drive is at the address of the user connection with Modbus SL, else at 248.
            byte address = device.ProtocolsManager.GetWorkingPhysicalProtocol() == MODBUS_SL_ID ? (byte)device.ProtocolsManager.GetUserConnectionInfoAsObjects()[0] : (byte)248;
            object[] connectResult = device.ProtocolsManager.Connect(address, TIME_OUT);
            string connectionId = connectResult != null && connectResult.Length != 0 ? (string)connectResult[0] : null;
            if (connectionId != null)
            {
                foreach (IParameter parameter in (IList<IParameter>)arguments[0])
                {
                    IAttribute mbAddress = parameter.GetAttribute("mbAddress");
                    if (mbAddress != null && mbAddress.AsString() != "0")
                    {
                        string read = ReadAsHexString(device.ProtocolsManager, connectionId, ushort.Parse(mbAddress.AsString()), 1, transferConfiguration.littleEndian, transferConfiguration.blockSize);
                        readResult &= read != null && parameter.GetAttribute("Value").ChangeFromHexString(device, read);
                    }
                }
                device.ProtocolsManager.Disconnect(connectionId, TIME_OUT);
            }
            return new object[] { readResult && connectionId != null };
        }
        #endregion
    }
}
