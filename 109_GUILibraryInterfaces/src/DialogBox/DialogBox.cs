namespace GUILibraryInterfaces.DialogBox
{
    public enum DialogBoxStyle
    {
        Ok,
        OkHelp,
        OkCancelHelp,
        OkCancel,
        YesNo,
        YesNoHelp,
        SaveContinueCancelHelp,
    };

    /// <summary>
    /// CancelOrNo is 0, so an unassigned result reads as cancel.
    /// </summary>
    public enum DialogBoxResult
    {
        //CancelOrNO
        CancelOrNo,
        //OkOrYes
        YesOrOK,
        //Help
        Help,
        //Save
        Save,
        //continue
        Continue
    };
}
