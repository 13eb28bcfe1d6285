namespace ATV320Personalisation
{
    /// <summary>
    /// Names of the model elements that hold the drive's HMI personalisation: the HMI and My Menu
    /// configurations, their groups and the attributes of their parameters.
    /// </summary>
    public static class PersonalisationCte
    {
        /// <summary>
        /// Configuration of the "&lt;code&gt;_Protect" parameters, each with a Hidden attribute.
        /// </summary>
        public const string HMI_PROTECTED_PARAMETERS = "HMI_PROTECTED_PARAMETERS";

        public static string GetConfigurationRAM() { return "RAM"; }

        public static string GetConfigurationConf0() { return "Cfg0User"; }

        /// <summary>
        /// Configuration of the HMI parameters: ParamId, ValRank and Hidden of each keypad entry.
        /// </summary>
        public static string GetConfigurationHMI() { return "HMI"; }

        /// <summary>
        /// Configuration of the My Menu entries GetHmiMenuEntry() + 0 .. GetMyMenuEntryMax() - 1.
        /// </summary>
        public static string GetConfigurationMyMenuHMI() { return "HMI_MyMenu"; }

        public static string GetGroupMyMenu() { return "MyMenu"; }

        public static string GetGroupTVMenuMyMenu() { return "ParametersListDataSources.TVMenu.MyMenu"; }

        public static string GetGroupConfigurationTree() { return "HmiMenu_V0_ConfigurationTree"; }

        public static string GetGroupFullConfigTree() { return "HmiMenu_V0_FullConfiguration"; }

        public static string GetAttributeHidden() { return "Hidden"; }

        public static string GetAttributeValRank() { return "ValRank"; }

        public static string GetAttributeParamId() { return "ParamId"; }

        public static string GetAttributeMyMenu() { return "MyMenu"; }

        public static string GetAttributeIdentHMI() { return "IdentHMI"; }

        public static string GetAttributeGroupMenuIdent() { return "GroupMenuIdent"; }

        /// <summary>
        /// Template of the parameters that stand for a keypad menu.
        /// </summary>
        public static string GetMenuTemplate() { return "HmiMenu"; }

        public static string GetHmiMenuEntry() { return "MyMenuEntry"; }

        public static int GetMyMenuEntryMax() { return 25; }
    }
}
