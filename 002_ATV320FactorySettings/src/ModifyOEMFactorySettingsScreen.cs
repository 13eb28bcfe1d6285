namespace ATV320FactorySettings
{
    /// <summary>
    ///  Confirmation of a new choice of the OEM factory settings, once they were chosen: the OEM
    ///  confirmation (its ShowModal and ModalResult).
    /// </summary>
    public class ModifyOEMFactorySettingsScreen : ConfirmOEMFactorySettingsScreen
    {
    }
}
