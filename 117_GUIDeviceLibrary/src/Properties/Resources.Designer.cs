namespace GUIDeviceLibrary.Properties
{
    using System;
    
    
    /// <summary>
    ///   Une classe de ressource fortement typée destinée, entre autres, à la consultation des chaînes localisées.
    /// </summary>
    // Cette classe a été générée automatiquement par la classe StronglyTypedResourceBuilder.
    // à l'aide d'un outil, tel que ResGen ou Visual Studio.
    // Pour ajouter ou supprimer un membre, modifiez votre fichier .ResX, puis réexécutez ResGen
    // avec l'option /str ou régénérez votre projet VS.
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "16.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class Resources {
        
        private static global::System.Resources.ResourceManager resourceMan;
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal Resources() {
        }
        
        /// <summary>
        ///   Retourne l'instance ResourceManager unique utilisée par cette classe.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("GUIDeviceLibrary.Properties.Resources", typeof(Resources).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        /// <summary>
        ///   Remplace la propriété CurrentUICulture du thread actuel pour toutes
        ///   les recherches de ressources à l'aide de cette classe de ressource fortement typée.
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
        ///   Recherche une ressource localisée de type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap ExclamBlack {
            get {
                object obj = ResourceManager.GetObject("ExclamBlack", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Recherche une ressource localisée de type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap ExclamWhite {
            get {
                object obj = ResourceManager.GetObject("ExclamWhite", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Recherche une ressource localisée de type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap Frame {
            get {
                object obj = ResourceManager.GetObject("Frame", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à The drive is in forced local mode...
        /// </summary>
        internal static string LocalForcing_WarningDialogBody {
            get {
                return ResourceManager.GetString("LocalForcing_WarningDialogBody", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à LOCAL FORCING ACTIVE
        /// </summary>
        internal static string LocalForcing_WarningDialogHeader {
            get {
                return ResourceManager.GetString("LocalForcing_WarningDialogHeader", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à A stop was requested at the drive...
        /// </summary>
        internal static string LocalStop_WarningDialogBody {
            get {
                return ResourceManager.GetString("LocalStop_WarningDialogBody", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à LOCAL STOP ACTIVE
        /// </summary>
        internal static string LocalStop_WarningDialogHeader {
            get {
                return ResourceManager.GetString("LocalStop_WarningDialogHeader", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à  The device is performing the following operation. 
        ///Please wait until the device has finished the operation..
        /// </summary>
        internal static string Message_CommandActiveDialogBody {
            get {
                return ResourceManager.GetString("Message_CommandActiveDialogBody", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Failure.
        /// </summary>
        internal static string Message_CommandActiveDialogFailure {
            get {
                return ResourceManager.GetString("Message_CommandActiveDialogFailure", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Click on OK to obtain the result of this operation..
        /// </summary>
        internal static string Message_CommandActiveDialogFooter {
            get {
                return ResourceManager.GetString("Message_CommandActiveDialogFooter", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à  {0} in progress with the device....
        /// </summary>
        internal static string Message_CommandActiveDialogHeader {
            get {
                return ResourceManager.GetString("Message_CommandActiveDialogHeader", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Danger Activation.
        /// </summary>
        internal static string Message_CommandActiveDialogTitle {
            get {
                return ResourceManager.GetString("Message_CommandActiveDialogTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Touch this button will stop and abort the operation..
        /// </summary>
        internal static string Message_DangerDialogBody {
            get {
                return ResourceManager.GetString("Message_DangerDialogBody", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Failure Operation.
        /// </summary>
        internal static string Message_DangerDialogFailure {
            get {
                return ResourceManager.GetString("Message_DangerDialogFailure", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Click on OK to try again and confirm. Cancel to exit..
        /// </summary>
        internal static string Message_DangerDialogFooter {
            get {
                return ResourceManager.GetString("Message_DangerDialogFooter", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à  An error happened during {0} operation.
        ///PLease check the device parameters, or the communication path between the CCT and the device..
        /// </summary>
        internal static string Message_DangerDialogHeader {
            get {
                return ResourceManager.GetString("Message_DangerDialogHeader", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Danger Failure.
        /// </summary>
        internal static string Message_DangerTitle {
            get {
                return ResourceManager.GetString("Message_DangerTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Before Parameters store, here are the differences between device and PC parameters. 
        ///Please check the values below before confirming...
        /// </summary>
        internal static string Message_StoreCompare {
            get {
                return ResourceManager.GetString("Message_StoreCompare", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Click on OK to try again and confirm. Cancel to exit..
        /// </summary>
        internal static string Message_TryStore {
            get {
                return ResourceManager.GetString("Message_TryStore", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Here are the differences between device and PC parameters..
        /// </summary>
        internal static string Message_UploadCompare {
            get {
                return ResourceManager.GetString("Message_UploadCompare", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Parameters difference.
        /// </summary>
        internal static string Message_WarningTitle {
            get {
                return ResourceManager.GetString("Message_WarningTitle", resourceCulture);
            }
        }

        /// <summary>
        ///   Recherche une ressource localisée de type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap PaperFrame {
            get {
                object obj = ResourceManager.GetObject("PaperFrame", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        /// <summary>
        ///   Recherche une chaîne localisée semblable à Danger Failure.
        /// </summary>
        internal static string Transfer_DangerDialogBody {
            get {
                return ResourceManager.GetString("Transfer_DangerDialogBody", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à  An error happened during {0} operation.
        ///PLease check the device parameters, or the communication path between the CCT and the device..
        /// </summary>
        internal static string Transfer_DangerDialogHeader {
            get {
                return ResourceManager.GetString("Transfer_DangerDialogHeader", resourceCulture);
            }
        }

        /// <summary>
        ///   Recherche une chaîne localisée semblable à Identify.
        /// </summary>
        internal static string UpdateIdentifyButton {
            get {
                return ResourceManager.GetString("UpdateIdentifyButton", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Identify in Progress....
        /// </summary>
        internal static string UpdateIdentifyButtonInProgress {
            get {
                return ResourceManager.GetString("UpdateIdentifyButtonInProgress", resourceCulture);
            }
        }
    }
}
