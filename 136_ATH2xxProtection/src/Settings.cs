/*
 * Generated user-scoped settings that hold the COD, COD2 and KEY codes as ushort, each defaulting
 * to 0. One synchronized instance is exposed through Default. The protection manager sets and
 * saves these values when writing passwords and reads them back to choose the level and the
 * locking state.
 */
namespace ATH2xxProtection {
    
    
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.VisualStudio.Editors.SettingsDesigner.SettingsSingleFileGenerator", "16.10.0.0")]
    internal sealed partial class Settings : global::System.Configuration.ApplicationSettingsBase {
        
        /// <summary>
        /// ApplicationSettingsBase.Synchronized wraps the single instance so that access from
        /// several threads is synchronized.
        /// </summary>
        private static Settings defaultInstance = ((Settings)(global::System.Configuration.ApplicationSettingsBase.Synchronized(new Settings())));
        
        public static Settings Default {
            get {
                return defaultInstance;
            }
        }
        
        /// <summary>
        /// User-scoped, so saved values are stored per user and reloaded later. When nothing has
        /// been saved, the getter returns 0 from the default value.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0")]
        public ushort COD {
            get {
                return ((ushort)(this["COD"]));
            }
            set {
                this["COD"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0")]
        public ushort COD2 {
            get {
                return ((ushort)(this["COD2"]));
            }
            set {
                this["COD2"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0")]
        public ushort KEY {
            get {
                return ((ushort)(this["KEY"]));
            }
            set {
                this["KEY"] = value;
            }
        }
    }
}
