namespace ATH2xxPersonalisation
{
    /// <summary>
    /// Names of the model elements that hold the drive's HMI personalisation: the HMI
    /// configuration, the My Menu groups and the attributes of their parameters.
    /// </summary>
    public static class PersonalisationCte
    {
        public static string GetConfigurationRAM() { return "RAM"; }

        /// <summary>
        /// Configuration of the HMI parameters: ParamId, ValRank and Hidden of each keypad entry.
        /// </summary>
        public static string GetConfigurationHMI() { return "HMI"; }

        public static string GetGroupMyMenu() { return "MyMenu"; }

        public static string GetGroupTVMenuMyMenu() { return "ParametersListDataSources.TVMenu.MyMenu"; }

        public static string GetAttributeHidden() { return "Hidden"; }

        public static string GetAttributeValRank() { return "ValRank"; }

        public static string GetAttributeParamId() { return "ParamId"; }

        public static string GetAttributeMyMenu() { return "MyMenu"; }

        /// <summary>
        /// Template of the parameters that stand for a keypad menu.
        /// </summary>
        public static string GetMenuTemplate() { return "HmiMenu"; }
    }
}
