namespace ATV320SystemServices.Properties {
    using System;
    
    
    /// <summary>
    ///   A strongly-typed resource class, for looking up localized strings, etc.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class Resources {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal Resources() {
        }
        
        /// <summary>
        ///   Returns the cached ResourceManager instance used by this class.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("ATV320SystemServices.Properties.Resources", typeof(Resources).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        /// <summary>
        ///   Overrides the current thread's CurrentUICulture property for all
        ///   resource lookups using this strongly typed resource class.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap ATV320Vario {
            get {
                object obj = ResourceManager.GetObject("ATV320Vario", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap ATV320_Book {
            get {
                object obj = ResourceManager.GetObject("ATV320_Book", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap ATV320_Compact {
            get {
                object obj = ResourceManager.GetObject("ATV320_Compact", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap Info_gray {
            get {
                object obj = ResourceManager.GetObject("Info_gray", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Attention.
        /// </summary>
        internal static string ATTENTION_LABEL {
            get {
                return ResourceManager.GetString("ATTENTION_LABEL", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to This ATV312 reference is not supported..
        /// </summary>
        internal static string ATV312_Ref_NoSupport {
            get {
                return ResourceManager.GetString("ATV312_Ref_NoSupport", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Click Continue to go on.
        /// </summary>
        internal static string ClickContinue {
            get {
                return ResourceManager.GetString("ClickContinue", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The command reference cannot be applied..
        /// </summary>
        internal static string CmdReferenceCannotApply {
            get {
                return ResourceManager.GetString("CmdReferenceCannotApply", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The drive will be disconnected..
        /// </summary>
        internal static string COMMAND_DISCONNECT_SAFETY_DIALOGBOX_BODY {
            get {
                return ResourceManager.GetString("COMMAND_DISCONNECT_SAFETY_DIALOGBOX_BODY", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The drive could not be disconnected..
        /// </summary>
        internal static string COMMAND_DISCONNECT_SAFETY_DIALOGBOX_FAILURE {
            get {
                return ResourceManager.GetString("COMMAND_DISCONNECT_SAFETY_DIALOGBOX_FAILURE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Disconnection.
        /// </summary>
        internal static string COMMAND_DISCONNECT_SAFETY_DIALOGBOX_HEADER {
            get {
                return ResourceManager.GetString("COMMAND_DISCONNECT_SAFETY_DIALOGBOX_HEADER", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Disconnect.
        /// </summary>
        internal static string COMMAND_DISCONNECT_SAFETY_DIALOGBOX_TITLE {
            get {
                return ResourceManager.GetString("COMMAND_DISCONNECT_SAFETY_DIALOGBOX_TITLE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Command mode.
        /// </summary>
        internal static string COMMAND_MODE_TITLE {
            get {
                return ResourceManager.GetString("COMMAND_MODE_TITLE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Conversion error.
        /// </summary>
        internal static string ConversionError {
            get {
                return ResourceManager.GetString("ConversionError", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Copying the parameter to the target failed..
        /// </summary>
        internal static string CopyParamToTargetFailed {
            get {
                return ResourceManager.GetString("CopyParamToTargetFailed", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to DC injection braking will be disabled..
        /// </summary>
        internal static string DCB_WILL_BE_DISABLED {
            get {
                return ResourceManager.GetString("DCB_WILL_BE_DISABLED", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The drive is in DC injection braking..
        /// </summary>
        internal static string DRIVE_STATE_IN_DCB {
            get {
                return ResourceManager.GetString("DRIVE_STATE_IN_DCB", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Motor fluxing will be disabled..
        /// </summary>
        internal static string FLU_WILL_BE_DISABLED {
            get {
                return ResourceManager.GetString("FLU_WILL_BE_DISABLED", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Reference channel 2 is used..
        /// </summary>
        internal static string FR2Used {
            get {
                return ResourceManager.GetString("FR2Used", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The device will be converted. Some settings may not be kept..
        /// </summary>
        internal static string Message_DeviceConversionBody {
            get {
                return ResourceManager.GetString("Message_DeviceConversionBody", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Device conversion.
        /// </summary>
        internal static string Message_DeviceConversionHeader {
            get {
                return ResourceManager.GetString("Message_DeviceConversionHeader", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The warning could not be shown..
        /// </summary>
        internal static string Message_WarningDialogFailure {
            get {
                return ResourceManager.GetString("Message_WarningDialogFailure", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The parameter does not exist..
        /// </summary>
        internal static string ParameterNotExist {
            get {
                return ResourceManager.GetString("ParameterNotExist", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Relay R.
        /// </summary>
        internal static string RelayR {
            get {
                return ResourceManager.GetString("RelayR", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Reverse inhibition error.
        /// </summary>
        internal static string ReverseInhibitionError {
            get {
                return ResourceManager.GetString("ReverseInhibitionError", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Save the results.
        /// </summary>
        internal static string SaveResults {
            get {
                return ResourceManager.GetString("SaveResults", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The speed loop has changed..
        /// </summary>
        internal static string SpeedLoopChange {
            get {
                return ResourceManager.GetString("SpeedLoopChange", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Success.
        /// </summary>
        internal static string Success {
            get {
                return ResourceManager.GetString("Success", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to ATV312 support.
        /// </summary>
        internal static string Support_Atv312 {
            get {
                return ResourceManager.GetString("Support_Atv312", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The target device could not be set..
        /// </summary>
        internal static string TargetDevice_Fail {
            get {
                return ResourceManager.GetString("TargetDevice_Fail", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The target topology could not be set..
        /// </summary>
        internal static string TargetTopo_Fail {
            get {
                return ResourceManager.GetString("TargetTopo_Fail", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Target value set.
        /// </summary>
        internal static string TargetValueSet {
            get {
                return ResourceManager.GetString("TargetValueSet", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The value is not in range..
        /// </summary>
        internal static string ValueNotInRange {
            get {
                return ResourceManager.GetString("ValueNotInRange", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Warning.
        /// </summary>
        internal static string WarningTitle {
            get {
                return ResourceManager.GetString("WarningTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Wire control error.
        /// </summary>
        internal static string WireControlError {
            get {
                return ResourceManager.GetString("WireControlError", resourceCulture);
            }
        }
    }
}
