namespace ATH2xxDriveV1DeviceServices.Common
{
    using ArchitectureLayer.Architecture;
    using ArchitectureLayer.Architecture.Attributes;
    using ArchitectureLayer.Services;

    using RENLAVO.SysDev.Architecture;

    /// <summary>
    /// Service to get functions to hide or show.
    /// </summary>
    [DefaultService(true)]
    internal class ATH2xxGetFunctionsIdToHideOrShow : SynchronousService
    {
        #region Fields

        /// <summary>
        /// System device brick.
        /// </summary>
        private IDeviceBrick systemDevice;

        #endregion

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="ATH2xxGetFunctionsIdToHideOrShow"/> class.
        /// </summary>
        /// <param name="serviceOwner">The owner of this service.</param>
        public ATH2xxGetFunctionsIdToHideOrShow(IArchitectureElement serviceOwner)
            : base("GetFunctionsIdToHideOrShow", serviceOwner)
        {
            if (serviceOwner is IDeviceBrick)
            {
                this.systemDevice = (IDeviceBrick)serviceOwner;
            }
        }

        #endregion

        #region Methods

        /// <summary>
        /// Sets the functions to hide or show.
        /// </summary>
        /// <param name="arguments">Current state of DTM referer.</param>
        /// <returns>
        /// Functions to hide/show.
        /// </returns>
        protected override object[] DoExecute(params object[] arguments)
        {
            // arguments[0] must be a FdtDtmContextPhase; a missing argument throws.
            FdtDtmContextPhase dtmState = (FdtDtmContextPhase)arguments[0];

            string[] idsOfFunctionsToHide = new string[0];

            string[] idsOfFunctionsToShow = new string[0];

            // Only the setup phase hides the factory settings and configuration functions; in
            // every other phase both lists are empty.
            if (dtmState == FdtDtmContextPhase.fdtDtmContextPhaseSetup)
            {
                idsOfFunctionsToHide = new string[] { "Factory Settings", "Configuration", "ExecuteATH2xxFactorySettingsService", "CustomizeATH2xxFactorySettingsService", 
                                                      "RestoreATH2xxConfigurationService", "SaveATH2xxConfigurationService" };
                idsOfFunctionsToShow = new string[] { "SetFactorySettings", "SetMacroConfigurations" };
            }

            // The hide list comes first and the show list second.
            return new object[] { idsOfFunctionsToHide, idsOfFunctionsToShow };
        }

        #endregion
    }
}
