using System.Collections.Generic;

namespace ATV320SystemServices.DeviceConversion
{
    /// <summary>
    /// Values shared by the steps of a device conversion: the dialog ids, the place of the saved
    /// parameter models in the conversion arguments, the source family and the values found out of
    /// the target's range.
    /// </summary>
    internal static class ConversionConstants
    {
        /// <summary>
        /// Dialog id of the target reference selection (ReferenceSelectionDialog).
        /// </summary>
        public const string Atv320TopoPanelId = "Atv320TopoPanelId";

        /// <summary>
        /// Dialog id of the conversion results and limitations (ConversionLimitationsDialog).
        /// </summary>
        public const string ConversionLimitationsId = "ConversionLimitationsId";

        /// <summary>
        /// Index of the saved parameter models (IList&lt;DeviceSavedPMStructure&gt;) in the arguments.
        /// </summary>
        public const int PM_Index = 0;

        /// <summary>
        /// Family of the device being converted.
        /// </summary>
        public static string SourceDeviceType = string.Empty;

        /// <summary>
        /// Target parameter id and the first value given to it that was out of its range.
        /// </summary>
        public static readonly Dictionary<string, string> OutOfRangeParam = new Dictionary<string, string>();
    }
}
