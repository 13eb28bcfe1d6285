// Stand-in for the drive: its diagnostics (see DriveStandIn.cs). The store's <Diagnostics command result value/> names
// the register of the diagnostics command (DIAC), the register of its result (DIAG) and the result the drive gives. A
// test started by a command written to the command register runs at once and ends there: the command register reads 0
// again (no test in progress) and the result register holds the store's result.
using System.Xml;

namespace DriveStandIn
{
    public partial class Drive
    {
        #region Diagnostics

        /// <summary>Registers of the diagnostics command and result (none: the drive runs no test), and the result.</summary>
        private ushort diagnosticsCommand;
        private ushort diagnosticsResult;
        private ushort diagnosticsResultValue;

        private void LoadDiagnostics(XmlElement element)
        {
            diagnosticsCommand = (ushort)Number(element, "command");
            diagnosticsResult = (ushort)Number(element, "result");
            diagnosticsResultValue = (ushort)Number(element, "value");
        }

        /// <summary>
        /// After registers are written: a test written to the command register ends with its result.
        /// </summary>
        private void OnDiagnosticsWritten(int address, int count)
        {
            if (diagnosticsCommand != 0 && diagnosticsCommand >= address && diagnosticsCommand < address + count)
            {
                Registers[diagnosticsCommand] = 0;
                Registers[diagnosticsResult] = diagnosticsResultValue;
            }
        }

        #endregion
    }
}
