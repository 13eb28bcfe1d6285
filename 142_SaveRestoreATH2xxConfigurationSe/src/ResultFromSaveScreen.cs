namespace SaveRestoreATH2xxConfigurationService.src
{
    /// <summary>
    /// Result of the save of the configuration: the result screen of the factory settings (its ShowModal), with
    /// the message of the save.
    /// </summary>
    public class ResultFromSaveScreen : ATV320FactorySettings.ResultFromFactorySettingsScreen
    {
    }
}
