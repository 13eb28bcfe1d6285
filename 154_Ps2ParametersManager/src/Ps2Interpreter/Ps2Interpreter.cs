using System;
using System.Globalization;
using ArchitectureLayer.Architecture;
using ParametersManager.Architecture;
using ParametersManager.Valorizations.Attributes;

namespace Ps2Interpreter
{
    /// <summary>
    /// The PS2 interpreter of the drive's parameter set: a parameter is named by its mnemonic, whose
    /// Modbus (logical) address the drive's parameter model holds, and the PS2 object base
    /// interpreter answers for that address.
    /// </summary>
    public class Ps2Interpreter : Ps2OBInterpreter.Ps2OBInterpreter, IPs2Interpreter
    {
        private const string _ADDRESS_PATH = "MDL#DeviceParameters|CFG#RAM|PRM#{0}|ATB#mbAddress";
        private const string _ERROR_NO_ADDRESS = "The parameter {0} has no Modbus address.";

        private readonly IParametersManagerPort parametersManager;

        public Ps2Interpreter(IKernel kernel, IParametersManagerPort parametersManager)
            : base(kernel)
        {
            this.parametersManager = parametersManager;
        }

        public int GetParameterNumberOfDecimal(string sMnemo)
        {
            return GetParameterNumberOfDecimal(GetAddress(sMnemo));
        }

        public string TransformRealValueToDisplayedValue(string sMnemo, int iRealValue)
        {
            return TransformRealValueToDisplayedValue(GetAddress(sMnemo), iRealValue);
        }

        private ushort GetAddress(string sMnemo)
        {
            IAttribute address = parametersManager.GetAttribute(string.Format(CultureInfo.InvariantCulture, _ADDRESS_PATH, sMnemo));
            if (address == null)
            {
                throw new ArgumentException(string.Format(CultureInfo.InvariantCulture, _ERROR_NO_ADDRESS, sMnemo));
            }
            return Convert.ToUInt16(address.AsObject(), CultureInfo.InvariantCulture);
        }
    }
}
