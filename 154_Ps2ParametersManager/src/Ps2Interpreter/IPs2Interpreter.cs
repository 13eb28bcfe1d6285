using Ps2OBInterpreter;

namespace Ps2Interpreter
{
    /// <summary>
    /// The ATV71 drive's PS2 parameter interpreter, addressed by parameter mnemonic.
    /// </summary>
    public interface IPs2Interpreter : IPs2OBInterpreter
    {
        /// <summary>
        /// Number of decimal places of the parameter's displayed value.
        /// </summary>
        int GetParameterNumberOfDecimal(string sMnemo);

        /// <summary>
        /// The displayed value of a real (interpreter) value of the parameter.
        /// </summary>
        string TransformRealValueToDisplayedValue(string sMnemo, int iRealValue);
    }
}
