/*
 * Declares two logger kinds, list view and grid, and the contract for a device-conversion log:
 * record a source-to-destination parameter mapping with a remark, amend a logged target value,
 * clear the log, and show it through the kernel.
 */
using ArchitectureLayer.Architecture;

namespace ATH2xxSystemServices.DeviceConversion
{
    internal enum LoggerType
    {
        ListView,
        Grid,
    }

    internal interface IDeviceConversionLogger
    {
        void LogMessage(string functionName, string srcParamId, string srcParamValue, string destParamId, string destParamValue, string remark);
        void UpdateMessage(string TargetParamId, string TargetParamValue, string newTargetValue, string Remark);
        void ClearLog();
        bool ShowLogData(IKernel kernel);
    }
}
