namespace ATV71Diagnostics.HMI.Properties {
    /// <summary>
    ///   Une classe de ressource fortement typée destinée, entre autres, à la consultation des chaînes localisées.
    /// </summary>
    // Cette classe a été générée automatiquement par la classe StronglyTypedResourceBuilder
    // à l'aide d'un outil, tel que ResGen ou Visual Studio.
    // Pour ajouter ou supprimer un membre, modifiez votre fichier .ResX, puis réexécutez ResGen
    // avec l'option /str ou régénérez votre projet VS.
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "2.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class Resources {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;

        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal Resources() {
        }
        
        /// <summary>
        ///   Retourne l'instance System.Resources.ResourceManager mise en cache utilisée par cette classe.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("ATV71Diagnostics.HMI.Properties.Resources", typeof(Resources).Assembly);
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
        /// Looks up a localized string similar to Failure to follow these instructions will cause death or serious injury..
        /// </summary>
        internal static string BusVoltageTest_StatementOfAvoidance {
            get {
                return ResourceManager.GetString("BusVoltageTest_StatementOfAvoidance", resourceCulture);
            }
        }
        /// <summary>
        /// Looks up a localized string similar to Failure to follow these instructions will cause death or serious injury..
        /// </summary>
        internal static string CurrentRatingTest_StatementOfAvoidance {
            get {
                return ResourceManager.GetString("CurrentRatingTest_StatementOfAvoidance", resourceCulture);
            }
        }
        /// <summary>
        /// Recherche une chaîne localisée semblable à Description.
        /// </summary>
        internal static string DescriptionTitle {
            get {
                return ResourceManager.GetString("DescriptionTitle", resourceCulture);
            }
        }
        /// <summary>
        /// Recherche une chaîne localisée semblable à Diagnostics.
        /// </summary>
        internal static string Diagnostcis_Title {
            get {
                return ResourceManager.GetString("Diagnostcis_Title", resourceCulture);
            }
        }
        /// <summary>
        /// Recherche une chaîne localisée semblable à Document Format (*.pdf)|*.pdf.
        /// </summary>
        internal static string Diagnostics_Export_Filter {
            get {
                return ResourceManager.GetString("Diagnostics_Export_Filter", resourceCulture);
            }
        }
        /// <summary>
        /// Recherche une chaîne localisée semblable à CAUTION.
        /// </summary>
        internal static string Diagnostics_StatementOfConsequence {
            get {
                return ResourceManager.GetString("Diagnostics_StatementOfConsequence", resourceCulture);
            }
        }
        /// <summary>
        /// Looks up a localized string similar to T-PEC-DANGER001A.
        ///8.1..
        /// </summary>
        internal static string Diagnostics_StatementOfHazard {
            get {
                return ResourceManager.GetString("Diagnostics_StatementOfHazard", resourceCulture);
            }
        }
        /// <summary>
        /// Looks up a localized string similar to Warning.
        /// </summary>
        internal static string DiagnosticsSafetyWarningTitle {
            get {
                return ResourceManager.GetString("DiagnosticsSafetyWarningTitle", resourceCulture);
            }
        }
        /// <summary>
        /// Recherche une chaîne localisée semblable à Inputs Result.
        /// </summary>
        internal static string InputsTitle {
            get {
                return ResourceManager.GetString("InputsTitle", resourceCulture);
            }
        }
        /// <summary>
        /// Looks up a localized string similar to Failure to follow these instructions will cause death or serious injury..
        /// </summary>
        internal static string IOTest_StatementOfAvoidance {
            get {
                return ResourceManager.GetString("IOTest_StatementOfAvoidance", resourceCulture);
            }
        }
        /// <summary>
        /// Looks up a localized string similar to No application is associated with the specified file for this operation.
        /// </summary>
        internal static string Message_NoApplicationIsAssociated {
            get {
                return ResourceManager.GetString("Message_NoApplicationIsAssociated", resourceCulture);
            }
        }
        /// <summary>
        /// Looks up a localized string similar to (%s) file saved.
        /// </summary>
        internal static string Message_PdfFileSavedSuccessfully {
            get {
                return ResourceManager.GetString("Message_PdfFileSavedSuccessfully", resourceCulture);
            }
        }
        /// <summary>
        /// Looks up a localized string similar to  The file %s is being used by another process.
        /// </summary>
        internal static string Message_TheFileIsInUse {
            get {
                return ResourceManager.GetString("Message_TheFileIsInUse", resourceCulture);
            }
        }
        /// <summary>
        /// Looks up a localized string similar to The file %s is on READ ONLY mode.
        /// </summary>
        internal static string Message_TheFileIsReadOnly {
            get {
                return ResourceManager.GetString("Message_TheFileIsReadOnly", resourceCulture);
            }
        }
        /// <summary>
        /// Recherche une chaîne localisée semblable à Outputs Result.
        /// </summary>
        internal static string OutputsTitle {
            get {
                return ResourceManager.GetString("OutputsTitle", resourceCulture);
            }
        }
        /// <summary>
        /// Recherche une chaîne localisée semblable à Result.
        /// </summary>
        internal static string ResultTitle {
            get {
                return ResourceManager.GetString("ResultTitle", resourceCulture);
            }
        }
        /// <summary>
        /// Looks up a localized string similar to Failure to follow these instructions will cause death or serious injury..
        /// </summary>
        internal static string ThyristorTest_StatementOfAvoidance {
            get {
                return ResourceManager.GetString("ThyristorTest_StatementOfAvoidance", resourceCulture);
            }
        }
        /// <summary>
        /// Looks up a localized string similar to Failure to follow these instructions will cause death or serious injury..
        /// </summary>
        internal static string TransistorTest_StatementOfAvoidance {
            get {
                return ResourceManager.GetString("TransistorTest_StatementOfAvoidance", resourceCulture);
            }
        }
        /// <summary>
        /// Recherche une ressource localisée de type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap Warning {
            get {
                object obj = ResourceManager.GetObject("Warning", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
    }
}
