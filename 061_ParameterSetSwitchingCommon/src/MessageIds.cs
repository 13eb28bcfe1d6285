namespace ParameterSetSwitchingCommon
{
    /// <summary>
    /// A static class that contains all message IDs used in the core application that are shared with the other
    /// citizens/ panels.
    /// </summary>
    public static class MessageIds
    {
        /// <summary>
        /// A static class that contains all event message IDs.
        /// </summary>
        public static class Event
        {
            /// <summary>
            /// Message ID specifying to set the value of an edit control in the UI.
            /// </summary>
            public const string SetControlValue = "SetControlValue";

            /// <summary>
            /// Message ID specifying a control is to be enabled (usually a TextBox) or not.
            /// </summary>
            public const string SetAutotuneEnabled = "SetAutotuneEnabled";

            /// <summary>
            /// Message ID specifying to set the entire control highlighting a parameter set including the numeric value
            /// plus the 'Active' sub-control
            /// </summary>
            public const string HighlightActiveParameterSet = "HighlightActiveParameterSet";

            /// <summary>
            /// Message to set an additional panel to talk to UI controls.
            /// </summary>
            public const string SetPanelStatus = "SetEnableStatusTopPanel1";

            /// <summary>
            /// Message containing the command invocation/ action 'PR2' and that it was activated.
            /// </summary>
            public const string PR2Activated = "PR2Activated";

            /// <summary>
            /// Message containing the command invocation/ action 'PR4' and that it was activated.
            /// </summary>
            public const string PR4Activated = "PR4Activated";
        }

        /// <summary>
        /// A static class that contains all 'GetInfo' message IDs (request/ response pair).
        /// </summary>
        public static class GetInfo
        {
            /// <summary>
            /// Message ID to query whether a user is an observer or not.
            /// </summary>
            public const string UserIsObserver = "UserIsObserver";

            /// <summary>
            /// Message ID to obtain supported settings for a Citizen from process command processing module.
            /// </summary>
            public const string GetSupportedSettingParameters = "GetSupportedSettingParameters";
        }

        /// <summary>
        /// A static class that contains all 'PerformAction' message IDs (request/ response pair).
        /// </summary>
        public static class PerformAction
        {
            /// <summary>
            /// Message ID to start citizen initialisation.
            /// </summary>
            public const string Initialize = "Initialize";

            /// <summary>
            /// Message ID to unregister all parameter linkers.
            /// </summary>
            public const string UnregisterLinker = "UnregisterLinker";

            /// <summary>
            /// Message ID to increment and return the EditMode value based on the parameter's inc step size.
            /// </summary>
            public const string GetIncrementedEditModeValue = "GetIncrementedEditModeValue";

            /// <summary>
            /// Message ID to decrement and return the EditMode value based on the parameter's inc step size.
            /// </summary>
            public const string GetDecrementedEditModeValue = "GetDecrementedEditModeValue";

            /// <summary>
            /// Message ID to combine the safety validation and get the final proceed message for display.
            /// </summary>
            public const string GetSafetyMessage = "GetSafetyMessage";

            /// <summary>
            /// Message ID to request the citizen for the EditModeValue.
            /// </summary>
            public const string GetEditModeValue = "GetEditModeValue";

            /// <summary>
            /// Message ID to start autotune on the drive so that it identifies motor model parameters e.g. motor phase
            /// resistance, motor leakage inductance etc.
            /// </summary>
            public const string ExecuteAutotune = "ExecuteAutotune";

            /// <summary>
            /// Message ID to get the current reading for a parameter.
            /// </summary>
            public const string GetCurrentValue = "GetCurrentValue";

            /// <summary>
            /// Message ID to request a default parameter value.
            /// </summary>
            public const string GetDefaultValue = "GetDefaultValue";

            /// <summary>
            /// Message ID to request a short parameter label.
            /// </summary>
            public const string GetShortLabel = "GetShortLabel";

            /// <summary>
            /// Message id for either to fetch maximum range value of a parameter using maximumrange QMC tag.
            /// </summary>
            public const string GetMaximumEditModeValue = "GetMaximumEditModeValue";

            /// <summary>
            /// Message id for either to fetch minimum range value of a parameter using minimumrange QMC tag.
            /// </summary>
            public const string GetMinimumEditModeValue = "GetMinimumEditModeValue";

            /// <summary>
            /// Message ID to write the edit mode value.
            /// </summary>
            public const string WriteEditModeValue = "WriteEditModeValue";

            /// <summary>
            /// Message ID to retrieve the parameter text assigned in the PDM file.
            /// </summary>
            public const string GetAssignedParameterText = "GetAssignedParameterText";

            /// <summary>
            /// Message ID to retrieve the parameter address assigned in the PDM file.
            /// </summary>
            public const string GetAssignedParameterAddress = "GetAssignedParameterAddress";

            /// <summary>
            /// Message ID to retrieve the Code of Enumeration.
            /// </summary>
            public const string GetCodeOfEnumeration = "GetCodeOfEnumeration";

            /// <summary>
            /// Message ID to retrieve the Value of the Enumerations based on Code.
            /// </summary>
            public const string GetDisplayedValueOfCode = "GetDisplayedValueOfCode";

            /// <summary>
            /// Message ID to switch parameter values between the available parameter sets.
            /// </summary>
            public const string AddSwitchingParameter = "AddSwitchingParameter";

            /// <summary>
            /// Message ID to switch parameter values between the available parameter sets.
            /// </summary>
            public const string RemoveSwitchingParameter = "RemoveSwitchingParameter";

            /// <summary>
            /// Message ID to switch parameter values between the available parameter sets when switching is requested by user.
            /// </summary>
            public const string AddUserSwitchingParameter = "AddUserSwitchingParameter";

            /// <summary>
            /// Message ID to switch parameter values between the available parameter sets when switching is requested by user.
            /// </summary>
            public const string RemoveUserSwitchingParameter = "RemoveUserSwitchingParameter";
        }

        /// <summary>
        /// A static class that contains all 'SetInfo' message IDs.
        /// </summary>
        public static class SetInfo
        {
            /// <summary>
            /// Message ID to mark the filtered parameter data.
            /// </summary>
            public const string MarkParameterValidatedStatusChanged = "MarkParameterValidatedStatusChanged";

            /// <summary>
            /// Message to restore the numeric up/down value with previous validated value.
            /// </summary>
            public const string RestorePreviouslyValidatedNumericValue = "RestorePreviouslyValidatedNumericValue";
        }
    }
}
