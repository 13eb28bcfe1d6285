namespace AtvLogicDataProject.Properties {
    
    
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
        public string S16 {
            get {
                return ((string)(this["S16"]));
            }
            set {
                this["S16"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("U16")]
        public string U16 {
            get {
                return ((string)(this["U16"]));
            }
            set {
                this["U16"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("200, 800")]
        public global::System.Drawing.SizeF DefaultDiagramSize {
            get {
                return ((global::System.Drawing.SizeF)(this["DefaultDiagramSize"]));
            }
            set {
                this["DefaultDiagramSize"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("INPUT_DISCRETE")]
        public string Input_discrete {
            get {
                return ((string)(this["Input_discrete"]));
            }
            set {
                this["Input_discrete"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("INPUT_ANALOG")]
        public string Input_analog {
            get {
                return ((string)(this["Input_analog"]));
            }
            set {
                this["Input_analog"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("OUTPUT_DISCRETE")]
        public string Output_discrete {
            get {
                return ((string)(this["Output_discrete"]));
            }
            set {
                this["Output_discrete"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("OUTPUT_ANALOG")]
        public string Output_analog {
            get {
                return ((string)(this["Output_analog"]));
            }
            set {
                this["Output_analog"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("CTE_")]
        public string Constant {
            get {
                return ((string)(this["Constant"]));
            }
            set {
                this["Constant"] = value;
            }
        }
    }
}
