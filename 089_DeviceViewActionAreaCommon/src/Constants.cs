namespace DeviceView.ActionArea.Common
{
    /// <summary>
    /// Class containing all constant used in this project and projects that use it.
    /// </summary>
    public static class Constants
    {
        /// <summary>
        /// The global action area identifier
        /// </summary>
        public const string GlobalActionAreaId = "GlobalActions";

        /// <summary>
        /// The system device path
        /// </summary>
        public const string SystemDevicePath = "SystemDeviceModule#SystemDeviceModule.DD.SystemDevice";

        /// <summary>
        /// The All devices
        /// </summary>
        public const string AllDevices = "*";

        /// <summary>
        /// The is edited attrbuie path
        /// </summary>
        public const string IsEditingAttribuePath = "MDL#Environment|CFG#States|CFG#ApplicativeStates|ATB#IsEditing";
        /// <summary>
        /// The get supported actions
        /// </summary>
        public const string GetSupportedActions = "GetSupportedActions";
        /// <summary>
        /// The get initial state oforeactions
        /// </summary>
        public const string GetInitialStateOfActions = "GetInitialStateOfActions";
        /// <summary>
        /// The set apply action status
        /// </summary>
        public const string SetApplyActionState = "SetApplyActionState";
        /// <summary>
        /// The set cancel action status
        /// </summary>
        public const string SetCancelActionState = "SetCancelActionState";
        /// <summary>
        /// The set ok action status
        /// </summary>
        public const string SetOkActionState = "SetOkActionState";
        /// <summary>
        /// The set help action status
        /// </summary>
        public const string SetHelpActionState = "SetHelpActionState";
        /// <summary>
        /// The execute global action
        /// </summary>
        public const string ExecuteGlobalAction = "ExecuteGlobalAction";
        /// <summary>
        /// The ok action service
        /// </summary>
        public const string OKActionService = "OKActionService";
        /// <summary>
        /// The cancel action service
        /// </summary>
        public const string CancelActionService = "CancelActionService";
        /// <summary>
        /// The apply action service
        /// </summary>
        public const string ApplyActionService = "ApplyActionService";
        /// <summary>
        /// The help action service
        /// </summary>
        public const string HelpActionService = "HelpActionService";
    }
}
