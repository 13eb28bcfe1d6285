#pragma warning disable 1591

namespace ATV71Personalisation.Properties {
    
    
    /// <summary>
    ///   A strongly-typed resource class, for looking up localized strings, etc.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "2.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class Resources {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        internal Resources() {
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("ATV71Personalisation.Properties.Resources", typeof(Resources).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }
        
        internal static string ALL_ARE_NOT_VALIDATED {
            get {
                return ResourceManager.GetString("ALL_ARE_NOT_VALIDATED", resourceCulture);
            }
        }
        
        internal static string PARAM_VALIDATED {
            get {
                return ResourceManager.GetString("PARAM_VALIDATED", resourceCulture);
            }
        }
        
        internal static string PARAM_VALIDATION_FAILED {
            get {
                return ResourceManager.GetString("PARAM_VALIDATION_FAILED", resourceCulture);
            }
        }
        
        internal static string PARAMETER_PERSONALIZATION {
            get {
                return ResourceManager.GetString("PARAMETER_PERSONALIZATION", resourceCulture);
            }
        }
        
        internal static string PERSONALISATION_TITLE {
            get {
                return ResourceManager.GetString("PERSONALISATION_TITLE", resourceCulture);
            }
        }
    }
}
