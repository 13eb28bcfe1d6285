namespace GUILibrary.Properties {
    using System;
    
    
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
        
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    resourceMan = new global::System.Resources.ResourceManager("GUILibrary.Properties.Resources", typeof(Resources).Assembly);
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

        internal static string FILE_DIALOG_CANCEL_BUTTON {
            get {
                return ResourceManager.GetString("FILE_DIALOG_CANCEL_BUTTON", resourceCulture);
            }
        }

        internal static string FILE_DIALOG_FILE_DOESNOT_EXIST {
            get {
                return ResourceManager.GetString("FILE_DIALOG_FILE_DOESNOT_EXIST", resourceCulture);
            }
        }

        internal static string FILE_DIALOG_FILE_EXIST_ASK_TO_REPLACE {
            get {
                return ResourceManager.GetString("FILE_DIALOG_FILE_EXIST_ASK_TO_REPLACE", resourceCulture);
            }
        }

        internal static string FILE_DIALOG_INVALID_PATH {
            get {
                return ResourceManager.GetString("FILE_DIALOG_INVALID_PATH", resourceCulture);
            }
        }

        internal static string FILE_DIALOG_INVALID_PATH_TITLE {
            get {
                return ResourceManager.GetString("FILE_DIALOG_INVALID_PATH_TITLE", resourceCulture);
            }
        }

        internal static string FILE_DIALOG_NETWORK_PATH_NOT_SUPPORTED {
            get {
                return ResourceManager.GetString("FILE_DIALOG_NETWORK_PATH_NOT_SUPPORTED", resourceCulture);
            }
        }

        internal static string FILE_DIALOG_OK_BUTTON {
            get {
                return ResourceManager.GetString("FILE_DIALOG_OK_BUTTON", resourceCulture);
            }
        }

        internal static string FILE_DIALOG_OPEN_BUTTON {
            get {
                return ResourceManager.GetString("FILE_DIALOG_OPEN_BUTTON", resourceCulture);
            }
        }

        internal static string FILE_DIALOG_OPEN_TITLE_DIALOG {
            get {
                return ResourceManager.GetString("FILE_DIALOG_OPEN_TITLE_DIALOG", resourceCulture);
            }
        }

        internal static string FILE_DIALOG_SAVE_BUTTON {
            get {
                return ResourceManager.GetString("FILE_DIALOG_SAVE_BUTTON", resourceCulture);
            }
        }

        internal static string FILE_DIALOG_SAVE_TITLE_DIALOG {
            get {
                return ResourceManager.GetString("FILE_DIALOG_SAVE_TITLE_DIALOG", resourceCulture);
            }
        }
    }
}
