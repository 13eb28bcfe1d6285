/*
 * Downloads all device parameters through the inherited Modbus service, with the IOSACT parameter
 * handled around it. The parameter's current value is read first, then it is set to false and sent
 * to the device alone before the full download. Afterwards it is set back to true and sent again,
 * but only if it was true to begin with.
 */
using ArchitectureLayer.Architecture;
using ArchitectureLayer.Architecture.Attributes;

using RENLAVO.SysDev.Architecture;

using ParametersManager.Architecture;
using ParametersManager.Valorizations.Attributes;
using ParametersManager.Valorizations.Parameters;

using ValleDor.OB.DeviceServices;
using RENLAVO.DefaultServicesModbus;

using System;

namespace ValleDor.OB.Ethernet.DeviceServices
{
    [DefaultService(true)]
    class EthernetModbusUploadDevice : DefaultModbusDownloadDevice
    {
        /// <summary>
        /// Path to the IOSACT parameter in the parameters tree.
        /// </summary>
        private const string ENABLE_IO_SCANNER_PATH = "MDL#DeviceParameters|CFG#Ethernet|PRM#IOSACT";

        public EthernetModbusUploadDevice(IDeviceBrick serviceOwner)
            : base(serviceOwner)
        { }

        protected override object[] DoExecute(params object[] arguments)
        {
            IParametersManagerPort parametersManager = Owner.ParametersManager;
            IParameter ioSignalFile = (IParameter)parametersManager.GetElement(ENABLE_IO_SCANNER_PATH);
            IAttribute ioSignalFileValueAttribute = ioSignalFile.GetAttribute("Value");
            bool ioSignalFileValueChange = Convert.ToBoolean(ioSignalFileValueAttribute.AsObject());

            OBServiceTools obServiceTools = new OBServiceTools(Owner);

            //Download the IOSACT parameter with value = False
            ioSignalFileValueAttribute.ChangeFrom(this, false);
            // Each single-parameter download opens and closes its own connection, separate from
            // whatever the base download does.
            obServiceTools.Connect();
            obServiceTools.DownloadOneParameter(ioSignalFile);
            obServiceTools.Disconnect();

            //Call the default service to download all parameters
            object[] returnValue = base.DoExecute(arguments);

            // When the original value was false, the attribute stays false, which already matches
            // its starting state.
            if (ioSignalFileValueChange == true)
            {
                //Download the IOSACT parameter with value = True (if need to be)
                ioSignalFileValueAttribute.ChangeFrom(this, true);
                obServiceTools.Connect();
                obServiceTools.DownloadOneParameter(ioSignalFile);
                obServiceTools.Disconnect();
            }

            return returnValue;
        }
    }
}
