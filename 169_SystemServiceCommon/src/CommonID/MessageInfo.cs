namespace DD.SystemService.Architecture.Common.CommonID
{
    /// <summary>
    /// An entry of a device conversion log: the function converted, the source parameter and value,
    /// the target parameter and value, and a remark.
    /// </summary>
    public class MessageInfo
    {
        public string FunctionName { get; set; }

        public string SourcePamramId { get; set; }

        public string SourceParamValue { get; set; }

        public string TargetParamId { get; set; }

        public string TargetParamValue { get; set; }

        public string Remark { get; set; }
    }
}
