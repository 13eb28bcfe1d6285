namespace RsxOBFunctionalPanel
{
    /// <summary>
    /// A parameter that an option board can exchange (IO scanning, combo lists): its code, its
    /// Modbus address and its label. Lists show it by its code (DisplayMember "mnemo").
    /// </summary>
    public class ParamInfo
    {
        public ParamInfo(string mnemo, ushort mbAddress, string description)
        {
            this.mnemo = mnemo;
            this.mbAddress = mbAddress;
            this.description = description;
        }

        public string mnemo { get; private set; }

        public ushort mbAddress { get; private set; }

        public string description { get; private set; }
    }
}
