/*
 * String identifiers for messages, grouped by kind: events, information queries, setting updates
 * and actions. Senders and receivers compare against these constants, so both sides must use the
 * same group and constant for a message to match.
 */
namespace ATV320OperateCommon
{
    public static class MessageIds
    {
        /// <summary>
        /// Identifiers for event messages.
        /// </summary>
        public static class Event
        {
            public const string SetControlValue = "SetControlValue";
            public const string SetRefreshTimeStampValue = "SetRefreshTimeStampValue";
        }

        /// <summary>
        /// Identifiers for queries that read user or parameter information.
        /// </summary>
        public static class GetInfo
        {
            public const string UserIsObserver = "UserIsObserver";
            /// <summary>
            /// From here on, the string values carry a "Get" prefix that the constant names lack,
            /// so match on the constant and not on its name.
            /// </summary>
            public const string SupportedMonitoringParameters = "GetSupportedMonitoringParameters";
            public const string SupportedSettingParameters = "GetSupportedSettingParameters";
            public const string CurrentMonitoringParameters = "GetCurrentMonitoringParameters";
            public const string CurrentSettingParameters = "GetCurrentSettingParameters";
            /// <summary>
            /// Its value spells out "InputOutputTerminal" rather than "IO".
            /// </summary>
            public const string CurrentIOParameters = "GetCurrentInputOutputTerminalParameters";
        }

        /// <summary>
        /// Identifiers for messages that change the stored state of a parameter.
        /// </summary>
        public static class SetInfo
        {
            public const string MarkParameterValidatedStatusChanged = "MarkParameterValidatedStatusChanged";
            public const string RestorePreviouslyValidatedNumericValue = "RestorePreviouslyValidatedNumericValue";
        }

        /// <summary>
        /// Identifiers for action requests.
        /// </summary>
        public static class PerformAction
        {
            public const string Initialize = "Initialize";
            public const string GetIncrementedEditModeValue = "GetIncrementedEditModeValue";
            public const string GetDecrementedEditModeValue = "GetDecrementedEditModeValue";
            public const string GetSafetyMessage = "GetSafetyMessage";
            public const string GetEditModeValue = "GetEditModeValue";
            public const string AddMonitoringParameters = "AddMonitoringParameters";
            public const string AddSettingParameters = "AddSettingParameters";
            public const string WriteEditModeValue = "WriteEditModeValue";

            /// <summary>
            /// Identifiers for ending parameter notifications, split by parameter group or covering
            /// all of them.
            /// </summary>
            public static class Unlink
            {
                public const string MonitoringParameterNotifications = "UnlinkMonitoringParameterNotifications";
                public const string SettingParameterNotifications = "UnlinkSettingParameterNotifications";
                public const string AllParameterNotifications = "UnlinkAllParameterNotifications";
                /// <summary>
                /// Its value starts with "Unregister" rather than "Unlink", unlike the other three.
                /// </summary>
                public const string IOParameterNotifications = "UnregisterInputOutputTerminalParametersNotifications";
            }
        }
    }
}
