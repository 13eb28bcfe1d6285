/*
 * Groups message identifier strings into four nested classes by kind: events, information queries,
 * actions to perform and information to set. Every value is spelled exactly like its constant's
 * name. Because they are const, the strings are copied into each assembly that uses them, so
 * changing one means rebuilding those assemblies. They can also serve directly as switch case
 * labels.
 */
#region Class members

namespace ATV71SketchviewCommon
{
    public static class MessageIds
    {
        /// <summary>
        /// Event message identifiers, six in all.
        /// </summary>
        public static class Event
        {
            #region Events IDs

            public const string SetControlValue = "SetControlValue";

            public const string SetAutotuneEnabled = "SetAutotuneEnabled";

            public const string HighlightActiveParameterSet = "HighlightActiveParameterSet";

            public const string StartTrace = "StartTrace";

            public const string PR2Activated = "PR2Activated";

            public const string PR4Activated = "PR4Activated";

            #endregion
        }

        /// <summary>
        /// Information query identifiers, two in all.
        /// </summary>
        public static class GetInfo
        {
            public const string UserIsObserver = "UserIsObserver";

            public const string GetSupportedSettingParameters = "GetSupportedSettingParameters";
        }

        /// <summary>
        /// Action identifiers, 21 in all. Most read or write edit-mode values, labels, codes or
        /// addresses. The add and remove entries come in pairs, in plain and user
        /// switching-parameter forms.
        /// </summary>
        public static class PerformAction
        {
            public const string Initialize = "Initialize";

            public const string UnregisterLinker = "UnregisterLinker";

            public const string GetIncrementedEditModeValue = "GetIncrementedEditModeValue";

            public const string GetDecrementedEditModeValue = "GetDecrementedEditModeValue";

            public const string GetSafetyMessage = "GetSafetyMessage";

            public const string GetEditModeValue = "GetEditModeValue";

            public const string ExecuteAutotune = "ExecuteAutotune";

            public const string GetCurrentValue = "GetCurrentValue";

            public const string GetDefaultValue = "GetDefaultValue";

            public const string GetShortLabel = "GetShortLabel";

            public const string GetMaximumEditModeValue = "GetMaximumEditModeValue";

            public const string GetMinimumEditModeValue = "GetMinimumEditModeValue";

            public const string WriteEditModeValue = "WriteEditModeValue";

            public const string GetAssignedParameterText = "GetAssignedParameterText";

            public const string GetAssignedParameterAddress = "GetAssignedParameterAddress";

            public const string GetCodeOfEnumeration = "GetCodeOfEnumeration";

            public const string GetDisplayedValueOfCode = "GetDisplayedValueOfCode";

            public const string AddSwitchingParameter = "AddSwitchingParameter";

            public const string RemoveSwitchingParameter = "RemoveSwitchingParameter";

            public const string AddUserSwitchingParameter = "AddUserSwitchingParameter";

            public const string RemoveUserSwitchingParameter = "RemoveUserSwitchingParameter";
        }

        /// <summary>
        /// Identifiers for messages that set information, two in all.
        /// </summary>
        public static class SetInfo
        {
            public const string MarkParameterValidatedStatusChanged = "MarkParameterValidatedStatusChanged";

            public const string RestorePreviouslyValidatedNumericValue = "RestorePreviouslyValidatedNumericValue";
        }
    }

    #endregion
}
