namespace AtvLogicConfigure.Properties {
    using System;
    
    
    /// <summary>
    ///   Une classe de ressource fortement typée destinée, entre autres, à la consultation des chaînes localisées.
    /// </summary>
    // Cette classe a été générée automatiquement par la classe StronglyTypedResourceBuilder
    // à l'aide d'un outil, tel que ResGen ou Visual Studio.
    // Pour ajouter ou supprimer un membre, modifiez votre fichier .ResX, puis réexécutez ResGen
    // avec l'option /str ou régénérez votre projet VS.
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
        ///   Retourne l'instance ResourceManager mise en cache utilisée par cette classe.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if ((resourceMan == null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("AtvLogicConfigure.Properties.Resources", typeof(Resources).Assembly);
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
        ///   Recherche une chaîne localisée semblable à &amp;Author&amp;:.
        /// </summary>
        internal static string AuthorLabelText {
            get {
                return ResourceManager.GetString("AuthorLabelText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to &quot;The value of the aux training possibilities has been changed to the maximum value of the range.&quot;.
        /// </summary>
        internal static string Aux_Value_Max {
            get {
                return ResourceManager.GetString("Aux_Value_Max", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to &quot;The value of the aux training possibilities has been changed to the minimum value of the range.&quot;.
        /// </summary>
        internal static string Aux_Value_Min {
            get {
                return ResourceManager.GetString("Aux_Value_Min", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Comment.
        /// </summary>
        internal static string CommentGroupBoxText {
            get {
                return ResourceManager.GetString("CommentGroupBoxText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à &amp;Date must have 8 digits !!!.
        /// </summary>
        internal static string Date_Digits {
            get {
                return ResourceManager.GetString("Date_Digits", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à &amp;Date is not valide !!!.
        /// </summary>
        internal static string Date_Message {
            get {
                return ResourceManager.GetString("Date_Message", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à &amp;Date:.
        /// </summary>
        internal static string DateLabelText {
            get {
                return ResourceManager.GetString("DateLabelText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Auxilliary.
        /// </summary>
        internal static string GrpAuxText {
            get {
                return ResourceManager.GetString("GrpAuxText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Pre post.
        /// </summary>
        internal static string GrpPrePostText {
            get {
                return ResourceManager.GetString("GrpPrePostText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à &apos; is not a valid integer.
        /// </summary>
        internal static string Is_Integer {
            get {
                return ResourceManager.GetString("Is_Integer", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Value between {0} and {1}.
        /// </summary>
        internal static string Lbl_Aux_Value_Range {
            get {
                return ResourceManager.GetString("Lbl_Aux_Value_Range", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à ms.
        /// </summary>
        internal static string LblAuxUnit {
            get {
                return ResourceManager.GetString("LblAuxUnit", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à &amp;Duration:.
        /// </summary>
        internal static string LblNumberPeriodsText {
            get {
                return ResourceManager.GetString("LblNumberPeriodsText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à &amp;Maximum size of the PrePost frame:.
        /// </summary>
        internal static string LblPreMaxSizeText {
            get {
                return ResourceManager.GetString("LblPreMaxSizeText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Kbytes.
        /// </summary>
        internal static string LblPrePostUnit {
            get {
                return ResourceManager.GetString("LblPrePostUnit", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Main.
        /// </summary>
        internal static string MainGroupBoxText {
            get {
                return ResourceManager.GetString("MainGroupBoxText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Warning.
        /// </summary>
        internal static string Message_Title_Warning {
            get {
                return ResourceManager.GetString("Message_Title_Warning", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Application.
        /// </summary>
        internal static string TabApplication {
            get {
                return ResourceManager.GetString("TabApplication", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Task.
        /// </summary>
        internal static string TasksTabPageText {
            get {
                return ResourceManager.GetString("TasksTabPageText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Enter 0 for today&apos;s date.
        /// </summary>
        internal static string Today_Date_Message {
            get {
                return ResourceManager.GetString("Today_Date_Message", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Unsupported data type..
        /// </summary>
        internal static string UnsupportedTypeMessage {
            get {
                return ResourceManager.GetString("UnsupportedTypeMessage", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à &amp;Version:.
        /// </summary>
        internal static string VersionLabelText {
            get {
                return ResourceManager.GetString("VersionLabelText", resourceCulture);
            }
        }
    }
}
