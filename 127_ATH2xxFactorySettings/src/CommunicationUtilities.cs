namespace ATH2xxFactorySettings
{
    /// <summary>
    /// Constants of the factory-settings commands of the drive (the parameters they concern and the
    /// configurations of the drive they copy from and into) and the factory-settings modes.
    /// </summary>
    public static class CommunicationUtilities
    {
        #region Constants

        public const uint _CGTYParameterAddress = 8003;

        public const byte _AllParametersMask = 1;
        public const byte _CustomerFactorySettingsMask = 8;

        public const byte _RAMConfiguration = 0;
        public const byte _EEPROMCurrentConfiguration = 1;
        public const byte _CustomerConfiguration = 2;
        public const byte _Configuration1 = 3;
        public const byte _Configuration2 = 4;
        public const byte _ROMConfiguration = 255;

        /// <summary>
        /// Raw CGTY values: customer (CUS) and OEM.
        /// </summary>
        public const ushort _CustomerModeValue = 0x0000;
        public const ushort _OEMModeValue = 0x000A;

        #endregion Constants

        #region Public Enumerations

        /// <summary>
        /// Factory settings of the drive: those of the customer (CUS), or those of the factory (the OEM's);
        /// LimitedCUS for any other CGTY.
        /// </summary>
        public enum FactorySettingsMode
        {
            CUSTOMER_ZONE,
            FACTORY_ZONE,
            FactorySettingsLimitedCUS,
            FactorySettingsModeCustomer = CUSTOMER_ZONE,
            FactorySettingsModeOEM = FACTORY_ZONE
        }

        #endregion Public Enumerations
    }
}
