namespace AtvLogicMain.Properties {
    
    
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.VisualStudio.Editors.SettingsDesigner.SettingsSingleFileGenerator", "12.0.0.0")]
    internal sealed partial class Settings : global::System.Configuration.ApplicationSettingsBase {
        
        private static Settings defaultInstance = ((Settings)(global::System.Configuration.ApplicationSettingsBase.Synchronized(new Settings())));
        
        public static Settings Default {
            get {
                return defaultInstance;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("BOOLEAN")]
        public string BOOL {
            get {
                return ((string)(this["BOOL"]));
            }
            set {
                this["BOOL"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("S16")]
        public string Signed16TypeSetting {
            get {
                return ((string)(this["Signed16TypeSetting"]));
            }
            set {
                this["Signed16TypeSetting"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("U16")]
        public string Unsigned16TypeSetting {
            get {
                return ((string)(this["Unsigned16TypeSetting"]));
            }
            set {
                this["Unsigned16TypeSetting"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("INPUT_DISCRETE")]
        public string InputDiscrete {
            get {
                return ((string)(this["InputDiscrete"]));
            }
            set {
                this["InputDiscrete"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("OUTPUT_DISCRETE")]
        public string OutputDiscrete {
            get {
                return ((string)(this["OutputDiscrete"]));
            }
            set {
                this["OutputDiscrete"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("INPUT_ANALOG")]
        public string InputAnalog {
            get {
                return ((string)(this["InputAnalog"]));
            }
            set {
                this["InputAnalog"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("OUTPUT_ANALOG")]
        public string OutputAnalog {
            get {
                return ((string)(this["OutputAnalog"]));
            }
            set {
                this["OutputAnalog"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("AUTO_TYPE")]
        public string Undefined {
            get {
                return ((string)(this["Undefined"]));
            }
            set {
                this["Undefined"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("Target1")]
        public string _target {
            get {
                return ((string)(this["_target"]));
            }
            set {
                this["_target"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("ConfigureBlockBlank")]
        public string _confDialogBox {
            get {
                return ((string)(this["_confDialogBox"]));
            }
            set {
                this["_confDialogBox"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("ConfVirtualPort")]
        public string _confVirtualPort {
            get {
                return ((string)(this["_confVirtualPort"]));
            }
            set {
                this["_confVirtualPort"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("AtvLogicConfigureFunctionService")]
        public string _ConfigureFunctionServicePanelId {
            get {
                return ((string)(this["_ConfigureFunctionServicePanelId"]));
            }
            set {
                this["_ConfigureFunctionServicePanelId"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("AtvLogicCancelFunctionService")]
        public string _CancelFunctionServicePanelId {
            get {
                return ((string)(this["_CancelFunctionServicePanelId"]));
            }
            set {
                this["_CancelFunctionServicePanelId"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("undo")]
        public string UndoCommand {
            get {
                return ((string)(this["UndoCommand"]));
            }
            set {
                this["UndoCommand"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("data\\\\ATVLogic\\\\FunctionBlockDLL")]
        public string DllDirectory {
            get {
                return ((string)(this["DllDirectory"]));
            }
            set {
                this["DllDirectory"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("AtvLogicFunctionBlock")]
        public string PrefixDllConstant {
            get {
                return ((string)(this["PrefixDllConstant"]));
            }
            set {
                this["PrefixDllConstant"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("AtvLogicCheckTheApplicationFunctionService")]
        public string _CheckApplicationPanelId {
            get {
                return ((string)(this["_CheckApplicationPanelId"]));
            }
            set {
                this["_CheckApplicationPanelId"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("AtvLogicConfigureDialogBox")]
        public string _ConfigureDialogBoxId {
            get {
                return ((string)(this["_ConfigureDialogBoxId"]));
            }
            set {
                this["_ConfigureDialogBoxId"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("AtvLogicSetViewExecutionOrderFunctionService")]
        public string _SetExecutionOrder {
            get {
                return ((string)(this["_SetExecutionOrder"]));
            }
            set {
                this["_SetExecutionOrder"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("AtvLogicPreferencesFunctionService")]
        public string _PreferencesFunctionServicePanelId {
            get {
                return ((string)(this["_PreferencesFunctionServicePanelId"]));
            }
            set {
                this["_PreferencesFunctionServicePanelId"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("AtvLogicResetExecutionOrderFunctionService")]
        public string _ResetExecutionOrder {
            get {
                return ((string)(this["_ResetExecutionOrder"]));
            }
            set {
                this["_ResetExecutionOrder"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("ConfigurePasswordDialogBox")]
        public string _PasswordDialogBox {
            get {
                return ((string)(this["_PasswordDialogBox"]));
            }
            set {
                this["_PasswordDialogBox"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("AtvLogicPassWordFunctionService")]
        public string _PasswordOrder {
            get {
                return ((string)(this["_PasswordOrder"]));
            }
            set {
                this["_PasswordOrder"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("900, 100")]
        public global::System.Drawing.Size diagramSize {
            get {
                return ((global::System.Drawing.Size)(this["diagramSize"]));
            }
            set {
                this["diagramSize"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("AtvLogicZoomFunctionService")]
        public string _ZoomFunctionService {
            get {
                return ((string)(this["_ZoomFunctionService"]));
            }
            set {
                this["_ZoomFunctionService"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("10")]
        public int compiledDataMinSize {
            get {
                return ((int)(this["compiledDataMinSize"]));
            }
            set {
                this["compiledDataMinSize"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("ConfUserPref")]
        public string ConfUserPrefDialogBox {
            get {
                return ((string)(this["ConfUserPrefDialogBox"]));
            }
            set {
                this["ConfUserPrefDialogBox"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("CompileReport")]
        public string CompileReportDialogBox {
            get {
                return ((string)(this["CompileReportDialogBox"]));
            }
            set {
                this["CompileReportDialogBox"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("1")]
        public int versionMajor {
            get {
                return ((int)(this["versionMajor"]));
            }
            set {
                this["versionMajor"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0")]
        public int versionMinor {
            get {
                return ((int)(this["versionMinor"]));
            }
            set {
                this["versionMinor"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("data\\ATVLogic\\FunctionBlockDLL\\ATH2xxAtvLogicFunctionBlocks.dll")]
        public string FunctionBlocksDllPath {
            get {
                return ((string)(this["FunctionBlocksDllPath"]));
            }
            set {
                this["FunctionBlocksDllPath"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("AtvLogicExportFunctionService")]
        public string _Export {
            get {
                return ((string)(this["_Export"]));
            }
            set {
                this["_Export"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("AtvLogicMonitorFunctionService")]
        public string _MonitorFunctionServiceId {
            get {
                return ((string)(this["_MonitorFunctionServiceId"]));
            }
            set {
                this["_MonitorFunctionServiceId"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("AtvLogicImportFunctionService")]
        public string _Import {
            get {
                return ((string)(this["_Import"]));
            }
            set {
                this["_Import"] = value;
            }
        }
    }
}
