namespace CommonDomain.WizardManager.Common
{
    /// <summary>
    /// The actions of a wizard: the buttons that move between its pages or end it.
    /// </summary>
    public enum ACTIONTYPE
    {
        NEXT,
        BACK,
        FINISH,
        CANCEL
    }
}
