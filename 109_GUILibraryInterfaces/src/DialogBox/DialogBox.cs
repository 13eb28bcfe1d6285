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
        // Window styles the dialog designers set
        Standard,
        ModelDialog,
        NoCancel,
        TitlePaneControlButton,
        Resizable,
        UnStyled,
        OKCancel = OkCancel,
        OK_ONLY = Ok,
        OK_HELP = OkHelp,
        OK_CANCEL = OkCancel,
        OK_HELP_CANCEL = OkCancelHelp,
        // A message box with a single Yes button
        Yes = UnStyled + 1,
        // The device conversion dialogs: no style of their own (the standard buttons), and Save, Continue, Cancel and Help
        None,
        // A window style: the window takes the size of its content
        AlignedOnContent,
        // A window style: the dialog is shown inside its host, not as a top-level window
        NotTopLevelWindow,
        OK_WITHOUT_APPLY = SaveContinueCancelHelp,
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
        Continue,
        // Names the dialogs use for the same results
        OK = YesOrOK,
        Yes = YesOrOK,
        Allow = YesOrOK,
        OkButtonPressed = YesOrOK,
        Cancel = CancelOrNo,
        CANCEL = CancelOrNo,
        CancelButtonPressed = CancelOrNo
    };
}
