namespace ATV71OperatePanel.Properties {
    /// <summary>
    ///   A strongly-typed resource class, for looking up localized strings, etc.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "2.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class Resources {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    resourceMan = new global::System.Resources.ResourceManager("ATV71OperatePanel.Properties.Resources", typeof(Resources).Assembly);
                }
                return resourceMan;
            }
        }
        
        internal static string ACTIVE_STATE {
            get {
                return ResourceManager.GetString("ACTIVE_STATE", resourceCulture);
            }
        }
        
        internal static System.Drawing.Bitmap add_button {
            get {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("add_button", resourceCulture)));
            }
        }
        
        internal static System.Drawing.Bitmap find_next {
            get {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("find_next", resourceCulture)));
            }
        }
    }
}
