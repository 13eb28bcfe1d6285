namespace ATH2xxSafetyMonitoringBusiness
{
    /**
     * @brief   Defines string constants for the different messages used by the human-machine interface.
     */

    public static class UIMessageDefs
    {
        public static class GetInfo
        {
            public const string UserIsObserver = "UserIsObserver";
        }

        public static class SetInfo
        {
            /// <summary>
            /// Compared with SetInfoRqst.InfoId, so this value must match the string the sender
            /// uses.
            /// </summary>
            public const string SafetyRegisterParamterSelectionHasChanged = "SafetyRegisterParamterSelectionHasChanged";
        }
    };
}
