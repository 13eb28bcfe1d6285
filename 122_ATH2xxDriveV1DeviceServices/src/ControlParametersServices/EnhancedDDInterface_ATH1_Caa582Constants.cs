namespace ATH2xxDriveV1DeviceServices.ControlParametersServices
{
    /// <summary>
    /// Paths of the control parameters: the model of the Ethernet settings (the drive's parameters),
    /// and the control-parameters attributes of the system device's extra data.
    /// </summary>
    public static class EnhancedDDInterface_ATH1_Caa582Constants
    {
        public const string EthernetIPParametersManagerPath = "#DEV#Drive#DeviceModule.CD.ParameterModel";
        public const string MDL_DeviceParameters = "DeviceParameters";
        public const string SystemDeviceParameterModelPath = "#SystemDeviceModule#SystemDeviceModule.CD.ExtraData.ParameterModel";
        public const string ControlParametersPath = "MDL#Environment|CFG#States|CFG#ApplicativeStates|ATB#ControlParameters";
        public const string EthernetControlParametersPath = "MDL#Environment|CFG#States|CFG#ApplicativeStates|ATB#EthernetControlParameters";
        public const string UserControlParametersPath = "MDL#Environment|CFG#States|CFG#ApplicativeStates|ATB#UserControlParameters";
        public const string DeviceNamePrm = "MDL#Environment|CFG#ProjectInformation|ATB#DtmTag";
    }
}
