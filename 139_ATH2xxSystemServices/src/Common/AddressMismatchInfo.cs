namespace ATH2xxSystemServices.Common
{
    /// <summary>
    /// The address and reference of the drive found at the last connection (COM) and of the
    /// configured device (DTM), that the address mismatch warning shows.
    /// </summary>
    public class AddressMismatchInfo
    {
        public string ComAddress { get; set; }

        public string ComDeviceReference { get; set; }

        public string DtmAddress { get; set; }

        public string DtmDeviceReference { get; set; }
    }
}
