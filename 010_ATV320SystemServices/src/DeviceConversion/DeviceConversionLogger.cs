using System.Collections.Generic;
using ArchitectureLayer.Architecture;
using ATH2xxSystemServices.DeviceConversion;
using DD.FM.Architecture;
using DD.SystemService.Architecture.Common.CommonID;

namespace ATV320SystemServices.DeviceConversion
{
    /// <summary>
    /// Keeps the entries of a device conversion and shows them in the conversion limitations dialog,
    /// where the user continues or cancels the conversion.
    /// </summary>
    internal class DeviceConversionLogger : IDeviceConversionLogger
    {
        private const string cFunctionManagerBrickPath = "{0}#FunctionModule#FunctionModule.DD.UserFunctions";

        private readonly List<MessageInfo> messageInfos = new List<MessageInfo>();

        public void LogMessage(string functionName, string srcParamId, string srcParamValue, string destParamId, string destParamValue, string remark)
        {
            MessageInfo messageInfo = new MessageInfo();
            messageInfo.FunctionName = functionName;
            messageInfo.SourcePamramId = srcParamId;
            messageInfo.SourceParamValue = srcParamValue;
            messageInfo.TargetParamId = destParamId;
            messageInfo.TargetParamValue = destParamValue;
            messageInfo.Remark = remark;
            messageInfos.Add(messageInfo);
        }

        /// <summary>
        /// The entries of this target parameter and value take the new value and remark.
        /// </summary>
        public void UpdateMessage(string TargetParamId, string TargetParamValue, string newTargetValue, string Remark)
        {
            foreach (MessageInfo messageInfo in messageInfos)
            {
                if (messageInfo.TargetParamId == TargetParamId && messageInfo.TargetParamValue == TargetParamValue)
                {
                    messageInfo.TargetParamValue = newTargetValue;
                    messageInfo.Remark = Remark;
                }
            }
        }

        public void ClearLog()
        {
            messageInfos.Clear();
        }

        /// <summary>
        /// True when the user continued the conversion from the dialog.
        /// </summary>
        public bool ShowLogData(IKernel kernel)
        {
            FunctionsManagerBrick fnManager = kernel.ElementsProvider.GetElement<FunctionsManagerBrick>(string.Format(cFunctionManagerBrickPath, kernel.DomainId));
            object[] result = fnManager == null ? null : fnManager.DisplayComplexDialogBox(ConversionConstants.ConversionLimitationsId, messageInfos, fnManager);
            return result != null && result.Length > 0 && bool.TrueString.Equals(result[0]);
        }
    }
}
