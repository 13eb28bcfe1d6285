namespace AtvLogicSyncFusionHmi.Properties
{
    using System;

    /// <summary>
    ///   une classe de ressource fortement typée destinée, entre autres, à la consultation des chaînes localisées.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class Resources
    {
        private static global::System.Resources.ResourceManager resourceMan;

        private static global::System.Globalization.CultureInfo resourceCulture;

        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal Resources()
        {
        }

        /// <summary>
        ///   Retourne l'instance ResourceManager mise en cache utilisée par cette classe.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager
        {
            get
            {
                if ((resourceMan == null))
                {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("AtvLogicSyncFusionHmi.Properties.Resources", typeof(Resources).Assembly);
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
        internal static global::System.Globalization.CultureInfo Culture
        {
            get
            {
                return resourceCulture;
            }
            set
            {
                resourceCulture = value;
            }
        }

        /// <summary>
        ///   Recherche une chaîne localisée semblable à Analogique.
        /// </summary>
        internal static string Analogic
        {
            get
            {
                return ResourceManager.GetString("Analogic", resourceCulture);
            }
        }

        /// <summary>
        ///   Recherche une chaîne localisée semblable à La version de ATV Logic ne correspond pas à celle en cours d&apos;utilisation sur le variateur. Pour continuer, veuillez re-téléverser la librairie dans le variateur..
        /// </summary>
        internal static string ATVLogic_Bad_Version_Msg
        {
            get
            {
                return ResourceManager.GetString("ATVLogic_Bad_Version_Msg", resourceCulture);
            }
        }

        /// <summary>
        ///   Recherche une chaîne localisée semblable à parameter &quot;brick&quot; cannot be null.
        /// </summary>
        internal static string AtvLogicBrickNotNullMessage
        {
            get
            {
                return ResourceManager.GetString("AtvLogicBrickNotNullMessage", resourceCulture);
            }
        }

        /// <summary>
        ///   Recherche une chaîne localisée semblable à Erreur dans la comparaison d&apos;un élement de paletteItem de type &apos;{0}&apos;.
        /// </summary>
        internal static string AtvLogicComparerArgExceptionMessage
        {
            get
            {
                return ResourceManager.GetString("AtvLogicComparerArgExceptionMessage", resourceCulture);
            }
        }

        /// <summary>
        ///   Recherche une chaîne localisée semblable à Auxiliaire.
        /// </summary>
        internal static string AuxTask
        {
            get
            {
                return ResourceManager.GetString("AuxTask", resourceCulture);
            }
        }

        /// <summary>
        ///   Recherche une chaîne localisée semblable à ( Binaire ).
        /// </summary>
        internal static string BinaryDisplayText
        {
            get
            {
                return ResourceManager.GetString("BinaryDisplayText", resourceCulture);
            }
        }

        /// <summary>
        ///   Recherche une chaîne localisée semblable à Aligner les ports en bas.
        /// </summary>
        internal static string btnAlignBottomTooltip
        {
            get
            {
                return ResourceManager.GetString("btnAlignBottomTooltip", resourceCulture);
            }
        }

        /// <summary>
        ///   Recherche une chaîne localisée semblable à Aligner les ports au centre.
        /// </summary>
        internal static string btnAlignCenterTooltip
        {
            get
            {
                return ResourceManager.GetString("btnAlignCenterTooltip", resourceCulture);
            }
        }

        /// <summary>
        ///   Recherche une chaîne localisée semblable à Aligner les ports à gauche.
        /// </summary>
        internal static string btnAlignLeftTooltip
        {
            get
            {
                return ResourceManager.GetString("btnAlignLeftTooltip", resourceCulture);
            }
        }

        /// <summary>
        ///   Recherche une chaîne localisée semblable à Aligner les ports au milieu.
        /// </summary>
        internal static string btnAlignMiddleTooltip
        {
            get
            {
                return ResourceManager.GetString("btnAlignMiddleTooltip", resourceCulture);
            }
        }

        /// <summary>
        ///   Recherche une chaîne localisée semblable à Aligner les ports à droite.
        /// </summary>
        internal static string btnAlignRightTooltip
        {
            get
            {
                return ResourceManager.GetString("btnAlignRightTooltip", resourceCulture);
            }
        }

        /// <summary>
        ///   Recherche une chaîne localisée semblable à Aligner les ports en haut.
        /// </summary>
        internal static string btnAlignTopTooltip
        {
            get
            {
                return ResourceManager.GetString("btnAlignTopTooltip", resourceCulture);
            }
        }

        /// <summary>
        ///   Recherche une chaîne localisée semblable à Cancel.
        /// </summary>
        internal static string btnCancelTooltip
        {
            get
            {
                return ResourceManager.GetString("btnCancelTooltip", resourceCulture);
            }
        }

        /// <summary>
        ///   Recherche une chaîne localisée semblable à Analyser le diagramme.
        /// </summary>
        internal static string btnchkAppliTooltip
        {
            get
            {
                return ResourceManager.GetString("btnchkAppliTooltip", resourceCulture);
            }
        }

        /// <summary>
        ///   Recherche une chaîne localisée semblable à Couper.
        /// </summary>
        internal static string btnCutTooltip
        {
            get
            {
                return ResourceManager.GetString("btnCutTooltip", resourceCulture);
            }
        }

        /// <summary>
        ///   Recherche une chaîne localisée semblable à Editer les propriétés des blocs fonctions.
        /// </summary>
        internal static string btnEditTooltip
        {
            get
            {
                return ResourceManager.GetString("btnEditTooltip", resourceCulture);
            }
        }

        /// <summary>
        ///   Recherche une chaîne localisée semblable à Trouver un bloc fonction dans un programme.
        /// </summary>
        internal static string btnFindTooltip
        {
            get
            {
                return ResourceManager.GetString("btnFindTooltip", resourceCulture);
            }
        }

        /// <summary>
        ///   Recherche une chaîne localisée semblable à Espacer horizontalement les blocs fonction choisis.
        /// </summary>
        internal static string btnHorzSpacingTooltip
        {
            get
            {
                return ResourceManager.GetString("btnHorzSpacingTooltip", resourceCulture);
            }
        }

        /// <summary>
        ///   Recherche une chaîne localisée semblable à Demarrer l&apos;application.
        /// </summary>
        internal static string btnRunTooltipRun
        {
            get
            {
                return ResourceManager.GetString("btnRunTooltipRun", resourceCulture);
            }
        }

        /// <summary>
        ///   Recherche une chaîne localisée semblable à Arrêter l&apos;application.
        /// </summary>
        internal static string btnRunTooltipStop
        {
            get
            {
                return ResourceManager.GetString("btnRunTooltipStop", resourceCulture);
            }
        }

        /// <summary>
        ///   Recherche une chaîne localisée semblable à Actualiser la table de monitoring.
        /// </summary>
        internal static string btnUpdateMonitorTooltip
        {
            get
            {
                return ResourceManager.GetString("btnUpdateMonitorTooltip", resourceCulture);
            }
        }

        /// <summary>
        ///   Recherche une chaîne localisée semblable à Espacer verticalement les blocs fonction choisis.
        /// </summary>
        internal static string btnVertSpacingTooltip
        {
            get
            {
                return ResourceManager.GetString("btnVertSpacingTooltip", resourceCulture);
            }
        }

        /// <summary>
        ///   Recherche une chaîne localisée semblable à Parameter &quot;comFmk&quot; cannot be null.
        /// </summary>
        internal static string ComFmkNotNullMessage
        {
            get
            {
                return ResourceManager.GetString("ComFmkNotNullMessage", resourceCulture);
            }
        }

        /// <summary>
        ///   Recherche une chaîne localisée semblable à Gestion d&apos;ordre d&apos;execution.
        /// </summary>
        internal static string ConfExecutOrderTitle
        {
            get
            {
                return ResourceManager.GetString("ConfExecutOrderTitle", resourceCulture);
            }
        }

        /// <summary>
        ///   Recherche une chaîne localisée semblable à Type de donnée.
        /// </summary>
        internal static string DataType
        {
            get
            {
                return ResourceManager.GetString("DataType", resourceCulture);
            }
        }

        /// <summary>
        ///   Recherche une chaîne localisée semblable à ( Decimal ).
        /// </summary>
        internal static string DecimalDisplayText
        {
            get
            {
                return ResourceManager.GetString("DecimalDisplayText", resourceCulture);
            }
        }

        /// <summary>
        ///   Recherche une ressource localisée de type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap DefaultFB
        {
            get
            {
                object obj = ResourceManager.GetObject("DefaultFB", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        /// <summary>
        ///   Recherche une chaîne localisée semblable à Discret.
        /// </summary>
        internal static string Discrete
        {
            get
            {
                return ResourceManager.GetString("Discrete", resourceCulture);
            }
        }

        /// <summary>
        ///   Recherche une chaîne localisée semblable à Variateur arrêté.
        /// </summary>
        internal static string drive_not_running
        {
            get
            {
                return ResourceManager.GetString("drive_not_running", resourceCulture);
            }
        }

        /// <summary>
        ///   Recherche une chaîne localisée semblable à Variateur en marche.
        /// </summary>
        internal static string drive_running
        {
            get
            {
                return ResourceManager.GetString("drive_running", resourceCulture);
            }
        }

        /// <summary>
        ///   Recherche une chaîne localisée semblable à Vous ne pouvez pas afficher le programme, car il est vide..
        /// </summary>
        internal static string Empty_Project_Loading_Message
        {
            get
            {
                return ResourceManager.GetString("Empty_Project_Loading_Message", resourceCulture);
            }
        }

        /// <summary>
        ///   Recherche une chaîne localisée semblable à Bloc fonction.
        /// </summary>
        internal static string FB_Panel_Title
        {
            get
            {
                return ResourceManager.GetString("FB_Panel_Title", resourceCulture);
            }
        }

        /// <summary>
        ///   Recherche une chaîne localisée semblable à Information.
        /// </summary>
        internal static string FBRM_Information
        {
            get
            {
                return ResourceManager.GetString("FBRM_Information", resourceCulture);
            }
        }

        /// <summary>
        ///   Recherche une chaîne localisée semblable à Impossible d&apos;afficher les blocs fonctions isolés du programme principal.
        ///Pour afficher ces blocs fonctions isolés, vous devez passer par l&apos;afficheur des bloc fonctions isolés..
        /// </summary>
        internal static string FBRM_Information_Message
        {
            get
            {
                return ResourceManager.GetString("FBRM_Information_Message", resourceCulture);
            }
        }

        /// <summary>
        ///   Recherche une chaîne localisée semblable à Difference de bloc fonction!.
        /// </summary>
        internal static string FunctionBlockLostWarning
        {
            get
            {
                return ResourceManager.GetString("FunctionBlockLostWarning", resourceCulture);
            }
        }

        /// <summary>
        ///   Recherche une chaîne localisée semblable à ( Hexa ).
        /// </summary>
        internal static string HexaDisplayText
        {
            get
            {
                return ResourceManager.GetString("HexaDisplayText", resourceCulture);
            }
        }

        internal static System.Drawing.Bitmap HorizDecrease
        {
            get
            {
                object obj = ResourceManager.GetObject("HorizDecrease", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap HorizIncrease
        {
            get
            {
                object obj = ResourceManager.GetObject("HorizIncrease", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        /// <summary>
        ///  Recherche une image similaire à (Icône).
        /// </summary>
        internal static System.Drawing.Bitmap Input_Bool
        {
            get
            {
                object obj = ResourceManager.GetObject("Input_Bool", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        /// <summary>
        ///   Recherche une chaîne localisée semblable à Information.
        /// </summary>
        internal static string Message_Title_Information
        {
            get
            {
                return ResourceManager.GetString("Message_Title_Information", resourceCulture);
            }
        }

        /// <summary>
        ///   Recherche une chaîne localisée semblable à Monitoring.
        /// </summary>
        internal static string Monitoring_Panel_Title
        {
            get
            {
                return ResourceManager.GetString("Monitoring_Panel_Title", resourceCulture);
            }
        }

        /// <summary>
        ///   Recherche une chaîne localisée semblable à Commentaire.
        /// </summary>
        internal static string MonitoringTableComment
        {
            get
            {
                return ResourceManager.GetString("MonitoringTableComment", resourceCulture);
            }
        }

        /// <summary>
        ///   Recherche une chaîne localisée semblable à Libellé.
        /// </summary>
        internal static string MonitoringTableLabel
        {
            get
            {
                return ResourceManager.GetString("MonitoringTableLabel", resourceCulture);
            }
        }

        /// <summary>
        ///   Recherche une chaîne localisée semblable à Nom.
        /// </summary>
        internal static string MonitoringTableName
        {
            get
            {
                return ResourceManager.GetString("MonitoringTableName", resourceCulture);
            }
        }

        /// <summary>
        ///   Recherche une chaîne localisée semblable à Valeur.
        /// </summary>
        internal static string MonitoringTableValue
        {
            get
            {
                return ResourceManager.GetString("MonitoringTableValue", resourceCulture);
            }
        }

        /// <summary>
        ///  Recherche une image similaire à (Icône).
        /// </summary>
        internal static System.Drawing.Bitmap Output_Bool
        {
            get
            {
                object obj = ResourceManager.GetObject("Output_Bool", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap pikachu6
        {
            get
            {
                object obj = ResourceManager.GetObject("pikachu6", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        /// <summary>
        ///   Recherche une chaîne localisée semblable à Port.
        /// </summary>
        internal static string Port
        {
            get
            {
                return ResourceManager.GetString("Port", resourceCulture);
            }
        }

        /// <summary>
        ///   Recherche une ressource localisée de type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap Port_Bool
        {
            get
            {
                object obj = ResourceManager.GetObject("Port_Bool", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        /// <summary>
        ///   Recherche une ressource localisée de type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap Port_S16
        {
            get
            {
                object obj = ResourceManager.GetObject("Port_S16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        /// <summary>
        ///   Recherche une ressource localisée de type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap Port_U16
        {
            get
            {
                object obj = ResourceManager.GetObject("Port_U16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        /// <summary>
        ///   Recherche une ressource localisée de type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap Port_Unkown
        {
            get
            {
                object obj = ResourceManager.GetObject("Port_Unkown", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        /// <summary>
        ///   Recherche une chaîne localisée semblable à Post.
        /// </summary>
        internal static string PostTask
        {
            get
            {
                return ResourceManager.GetString("PostTask", resourceCulture);
            }
        }

        /// <summary>
        ///   Recherche une chaîne localisée semblable à Pre.
        /// </summary>
        internal static string PreTask
        {
            get
            {
                return ResourceManager.GetString("PreTask", resourceCulture);
            }
        }

        /// <summary>
        ///   Recherche une chaîne localisée semblable à Diagramme non editable car le projet est ouvert en mode lecture seule..
        /// </summary>
        internal static string ProgNotEditable
        {
            get
            {
                return ResourceManager.GetString("ProgNotEditable", resourceCulture);
            }
        }

        internal static System.Drawing.Bitmap VertDecrease
        {
            get
            {
                object obj = ResourceManager.GetObject("VertDecrease", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap VertIncrease
        {
            get
            {
                object obj = ResourceManager.GetObject("VertIncrease", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        /// <summary>
        ///   Recherche une chaîne localisée semblable à ( Decimal Virtuel ).
        /// </summary>
        internal static string VirtualNumber
        {
            get
            {
                return ResourceManager.GetString("VirtualNumber", resourceCulture);
            }
        }

        /// <summary>
        ///   Recherche une chaîne localisée semblable à Attention.
        /// </summary>
        internal static string Warning
        {
            get
            {
                return ResourceManager.GetString("Warning", resourceCulture);
            }
        }
    }
}
