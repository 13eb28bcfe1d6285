namespace AutotuneDialogBoxes.Properties {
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
        ///   Retourne l'instance ResourceManager mise en cache utilisée par cette classe.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("AutotuneDialogBoxes.Properties.Resources", typeof(Resources).Assembly);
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
        ///   Recherche une chaîne localisée semblable à L&apos;opération d&apos;autoréglage a été annulée..
        /// </summary>
        internal static string AutotuneCancelled {
            get {
                return ResourceManager.GetString("AutotuneCancelled", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à L&apos;opération d&apos;autoréglage a échouée ! Vérifiez le câblage du moteur. Le moteur doit être froid !.
        /// </summary>
        internal static string AutotuneFailed {
            get {
                return ResourceManager.GetString("AutotuneFailed", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à L&apos;opération d&apos;autoréglage a réussie..
        /// </summary>
        internal static string AutotuneSuccess {
            get {
                return ResourceManager.GetString("AutotuneSuccess", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Le temps maximal disponible pour effectuer l&apos;autoréglage s&apos;est écoulé..
        /// </summary>
        internal static string AutotuneTimeOut {
            get {
                return ResourceManager.GetString("AutotuneTimeOut", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Confirmation.
        /// </summary>
        internal static string CONFIRM_DIALOG_BOX_TITLE {
            get {
                return ResourceManager.GetString("CONFIRM_DIALOG_BOX_TITLE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Impossible de démarrer l&apos;autoréglage..
        /// </summary>
        internal static string ERROR_AUTOTUNE_START {
            get {
                return ResourceManager.GetString("ERROR_AUTOTUNE_START", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Conditions de démarrage de l&apos;autoréglage non remplies. Vérifiez que le produit ne présente pas de défaut, que le moteur est à l&apos;arrêt et que l&apos;ordre du drive est à zéro..
        /// </summary>
        internal static string ERROR_AUTUTUNE_CONDITIONNOTFULLFILLED {
            get {
                return ResourceManager.GetString("ERROR_AUTUTUNE_CONDITIONNOTFULLFILLED", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Réinitialisez cette fenêtre pour démarrer la procédure d&apos;autoréglage..
        /// </summary>
        internal static string ERROR_INIT_COMM {
            get {
                return ResourceManager.GetString("ERROR_INIT_COMM", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à L&apos;autoréglage est destiné à un fonctionnement ASTATIQUE. Un nouvel autoréglage est nécessaire en cas de changement du moteur ou de la puissance du drive..
        /// </summary>
        internal static string Message_DangerDialogBody {
            get {
                return ResourceManager.GetString("Message_DangerDialogBody", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à L&apos;autoréglage n&apos;aura aucun effet en cas d&apos;utilisation d&apos;autres performances sur étagées. Il sera également inefficace pour certaines applications avec des variations de charges trop importantes..
        /// </summary>
        internal static string Message_DangerDialogFailure {
            get {
                return ResourceManager.GetString("Message_DangerDialogFailure", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Avant de démarrer l&apos;autoréglage, vérifiez que le moteur est à l arrêt et que l ordre du drive est à zéro. Avant de démarrer l&apos;autoréglage, vérifiez qu&apos;aucun défaut n&apos;est affiché par la carte Speedy..
        /// </summary>
        internal static string Message_DangerDialogHeader {
            get {
                return ResourceManager.GetString("Message_DangerDialogHeader", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Danger.
        /// </summary>
        internal static string Message_DangerTitle {
            get {
                return ResourceManager.GetString("Message_DangerTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Résultat.
        /// </summary>
        internal static string RESULT_DIALOG_BOX_TITLE {
            get {
                return ResourceManager.GetString("RESULT_DIALOG_BOX_TITLE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Progression de l&apos;autoréglage.
        /// </summary>
        internal static string WAIT_DIALOG_BOX_TITLE {
            get {
                return ResourceManager.GetString("WAIT_DIALOG_BOX_TITLE", resourceCulture);
            }
        }
    }
}
