using System;
using System.Collections.ObjectModel;
using System.Runtime.Serialization;
using System.Security.Permissions;
using UIMessagesLibrary.UISpecificMessages;

namespace ATH2xxOperateCommon
{
    /// <summary>
    /// Contains event arguments which wrap arbitrary data for passage as a parameter to an event handler.
    /// </summary>
    /// <typeparam name="T">Type of the wrapped event data.</typeparam>
    public class EventArgs<T> : EventArgs
    {
        /// <summary>
        /// Value can only be set here, so handlers see the data fixed when the event was raised.
        /// </summary>
        public EventArgs(T value)
        {
            Value = value;
        }

        /// <summary>
        /// Gets the event's data (stored within type-safe argument as type specified at time of event-declaration).
        /// </summary>
        public T Value { get; private set; }
    }

    [Serializable]
    public class IOParamControlInfo : ParamControlInfo
    {
        /// <summary>
        /// Gets or sets whether the input or output is present.
        /// </summary>
        public bool Available { get; set; }
        
        /// <summary>
        /// Gets or sets whether the input or output is active.
        /// </summary>
        public bool Activated { get; set; }
    }

    /// <summary>
    /// Hides the inherited Activated with a separate value. Code that holds the object as
    /// IOParamControlInfo reads and writes the base property, not this one, so both properties can
    /// hold different values.
    /// </summary>
    [Serializable]
    public class IOBitParamControlInfo : IOParamControlInfo
    {
        /// <summary>
        /// Gets or sets whether the input or output is active.
        /// </summary>
        public new bool Activated { get; set; }
    }

    [Serializable]
    public class IOAnalogParamControlInfo : IOParamControlInfo
    {
        /// <summary>
        /// Gets or sets the numeric value (including unit) of the analog input or output (e.g. "1,234 mA").
        /// </summary>
        public string AnalogValue { get; set; }
    }

    [Serializable]
    public class ParamControlInfo
    {
        /// <summary>
        /// Gets or sets the edit field's ID referenced by control messages: combination of "{PanelId}:{ElementId}:{RouteId}".
        /// </summary>
        public string Id { get; set; }

        /// <summary>
        /// Gets or sets this edit field's format ID (e.g. "OL2.1").
        /// </summary>
        public string Code { get; set; }

        /// <summary>
        /// Gets or sets this edit field's localized text. For edit fields with unit-of-measure,
        /// this property does not include the unit (e.g. "Schweissen -> Dauer"), use ValueControlInfo
        /// or MonitoringParamValue if the unit is needed.
        /// </summary>
        public string LongLabel { get; set; }

        /// <summary>
        /// Gets or sets the edit field's value, taking formatting into account,
        /// and including any unit for edit fields with unit-of-measure (e.g. "12,855 s", "#16", "On", "Inner").
        /// </summary>
        public string Value { get; set; }
    }

    [Serializable]
    public class PerformActionRspExt : PerformActionRsp
    {
        public PerformActionRspExt(string panelId) : base(panelId)
        {
            Result = null;
        }

        public object Result { get; set; }

        #region Custom Serialization

        /// <summary>
        /// Deserialization constructor that passes the stream to the base. It is kept protected so
        /// that only the serializer and derived types call it.
        /// </summary>
        protected PerformActionRspExt(SerializationInfo info, StreamingContext context) : base(info, context)
        {
        }

        /// <summary>
        /// The key "Result" must match the one read in UnbuildSerializedSpecificData. The runtime
        /// type of Result must itself be serializable by the formatter in use, or serializing this
        /// reply fails.
        /// </summary>
        protected override void BuildSerializedSpecificData(SerializationInfo info, StreamingContext context)
        {
            info.AddValue("Result", Result);
        }

        protected override void UnbuildSerializedSpecificData(SerializationInfo info, StreamingContext context)
        {
            // Returns the stored object typed as object. Callers must cast it to the type the
            // sending side put in Result.
            Result = info.GetValue("Result", typeof(object));
        }

        #endregion
    }

    [Serializable]
    public class SettingParamControlInfo : ParamControlInfo
    {
        /// <summary>
        /// Gets or sets the type of control used to display and change this edit field's value.
        /// </summary>
        public ValueControlType ValueControlType { get; set; }

        /// <summary>
        /// Gets or sets whether this setting edit field is enabled and can be changed. When ControlEnabled is not true for a given edit field,
        /// the HMI should display its value using a non-interactive disabled control.
        /// </summary>
        public bool ValueControlEnabled { get; set; }

        /// <summary>
        /// Gets or sets ordered collection of items for combobox-type edit fields that have a menu of values (e.g. "#8", "#16", "Fast").
        /// </summary>
        public Collection<string> EnumItems { get; set; }

        /// <summary>
        /// Gets or sets whether the 880 reports that the current value for this setting is invalid and not acceptable for use.
        /// The HMI should display the setting edit field with a warning indicator.
        /// </summary>
        public bool ControlNotValidated { get; set; }

        /// <summary>
        /// Gets or sets whether the 880 reports that the current value for this setting is validated by certification guard.
        /// The HMI should display the setting edit field using a special border color and a symbol (globe-lock).
        /// </summary>
        public bool SafetyValidated { get; set; }
    }

    public static class Utilities
    {
        /// <summary>
        /// Returns the text before the first space, e.g. "12,855 s" gives "12,855" and "#16" gives
        /// "#16". The number is not parsed, so the decimal comma stays. Null or empty input gives
        /// an empty string. A leading space also gives an empty string, because the first piece is
        /// then empty.
        /// </summary>
        public static string GetValueWithoutUnit(string numericText)
        {
            if (string.IsNullOrEmpty(numericText))
            {
                return string.Empty;
            }

            string valueWithoutUnit = string.Empty;
            string[] valuePieces = numericText.Split(' ');
            if (valuePieces.Length >= 1)
            {
                valueWithoutUnit = valuePieces[0];
            }

            return valueWithoutUnit;
        }

        /// <summary>
        /// Compares item by item in order, with a case-sensitive ordinal comparison, so a reordered
        /// menu counts as changed. If either collection is null the result is false, even when both
        /// are null. Null items at the same position count as equal.
        /// </summary>
        public static bool AreEnumItemsEqual(Collection<string> oldEnumItems, Collection<string> newEnumItems)
        {
            if ((oldEnumItems == null) || (newEnumItems == null) || (oldEnumItems.Count != newEnumItems.Count))
            {
                return false;
            }

            bool isEqual = true;
            for (int i = 0; i < oldEnumItems.Count; i++)
            {
                if (!string.Equals(oldEnumItems[i], newEnumItems[i]))
                {
                    isEqual = false;
                    break;
                }
            }

            return isEqual;
        }
    }

    /// <summary>
    /// These strings are matched by value between the screens and the controller, so the values
    /// must not change even where they differ from the constant names.
    /// </summary>
    public static class MessageIds
    {
        public static class Event
        {
            #region ATH2xx specific Events

            public const string SetControlValue = "SetControlValue";
            public const string AP25_DEPENDENT_GROUP_VISIBILITY = "ShowAndHideAP25DependentsInSettingsGroup";
            public const string RPEN_DEPENDENT_GROUP_VISIBILITY = "ShowAndHideRPENDependentsInSettingsGroup";
            public const string FMM_DEPENDENT_GROUP_VISIBILITY = "ShowAndHideFMMDependentsInSettingsGroup";
            public const string DCOR_DEPENDENT_GROUP_VISIBILITY = "ShowAndHideDCORDependentsInSettingsGroup";
            public const string CFF1_DEPENDENT_GROUP_VISIBILITY = "ShowAndHideCFF1DependentsInSettingsGroup";
            public const string FMS_DEPENDENT_GROUP_VISIBILITY = "ShowAndHideFMSDependentsInSettingsGroup";

            #endregion
        }

        /// <summary>
        /// Names of requests that read data from the controller.
        /// </summary>
        public static class GetInfo
        {
            public const string UserIsObserver = "UserIsObserver";
            public const string SupportedMonitoringParameters = "GetSupportedMonitoringParameters";
            public const string SupportedSettingParameters = "GetSupportedSettingParameters";
            public const string CurrentMonitoringParameters = "GetCurrentMonitoringParameters";
            public const string CurrentSettingParameters = "GetCurrentSettingParameters";
            public const string CurrentIOParameters = "GetCurrentInputOutputTerminalParameters";
            public const string TDCParametersWithLongLabel = "TDCParametersWithLongLabel";
            public const string MBOParametersWithLongLabel = "MBOParametersWithLongLabel";
            public const string TDCParameters = "TDCParameters";
            public const string MBOParameters = "MBOParameters";
            public const string RPENParameters = "RPENParameters";
            public const string FMMParameters = "FMMParameters";
            public const string DCORParameters = "DCORParameters";
            public const string CFF1Parameters = "CFF1Parameters";
        }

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
            public static class Unlink
            {
                public const string MonitoringParameterNotifications = "UnlinkMonitoringParameterNotifications";
                public const string SettingParameterNotifications = "UnlinkSettingParameterNotifications";
                public const string AllParameterNotifications = "UnlinkAllParameterNotifications";
                /// <summary>
                /// The value says "Unregister", not "Unlink" like its siblings, and must stay
                /// exactly as it is.
                /// </summary>
                public const string IOParameterNotifications = "UnregisterInputOutputTerminalParametersNotifications";
            }
        }
        
        /// <summary>
        /// Names of requests that change state on the controller.
        /// </summary>
        public static class SetInfo
        {
            public const string MarkParameterValidatedStatusChanged = "MarkParameterValidatedStatusChanged";
            public const string RestorePreviouslyValidatedNumericValue = "RestorePreviouslyValidatedNumericValue";
        }
    }

    /// <summary>
    /// Unassigned is the first member, so a field that was never set reads as Unassigned.
    /// </summary>
    [Serializable]
    public enum ValueControlType
    {
        Unassigned,
        Combobox,
        NumericUpDown
    }
}
