namespace ATH2xxExeFactorySettings.Properties {
    /// <summary>
    ///   A strongly-typed resource class, for looking up localized strings, etc.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "15.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class Resources {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        internal Resources() {
        }
        
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("ATH2xxExeFactorySettings.Properties.Resources", typeof(Resources).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        internal static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }
        
        internal static string ErrorNoError {
            get {
                return ResourceManager.GetString("ErrorNoError", resourceCulture);
            }
        }
        
        internal static string ErrorOnlineFactorySettings {
            get {
                return ResourceManager.GetString("ErrorOnlineFactorySettings", resourceCulture);
            }
        }
        
        internal static string ErrorZallanex {
            get {
                return ResourceManager.GetString("ErrorZallanex", resourceCulture);
            }
        }
        
        internal static string FACTORY_SETTINGS_DIALOG_TITLE {
            get {
                return ResourceManager.GetString("FACTORY_SETTINGS_DIALOG_TITLE", resourceCulture);
            }
        }
        
        internal static string FCSCurrentOperationLabel {
            get {
                return ResourceManager.GetString("FCSCurrentOperationLabel", resourceCulture);
            }
        }
        
        internal static string FCSWarningLabel {
            get {
                return ResourceManager.GetString("FCSWarningLabel", resourceCulture);
            }
        }
        
        internal static string WARN_ON_ATVLOGIC_PROGRAM_FOUND {
            get {
                return ResourceManager.GetString("WARN_ON_ATVLOGIC_PROGRAM_FOUND", resourceCulture);
            }
        }
    }
}
