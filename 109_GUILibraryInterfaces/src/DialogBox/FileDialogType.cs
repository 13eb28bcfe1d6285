namespace GUILibraryInterfaces.DialogBox
{
    /// <summary>
    /// The file dialog ids a FileDialogSettings names.
    /// </summary>
    public static class FileDialogType
    {
        public const string OpenFileDialog = "OpenFileDialog";
        public const string SaveFileDialog = "SaveFileDialog";
    }

    /// <summary>
    /// Slot 0 of a dialog's result, as the file and safety dialogs give it.
    /// </summary>
    public enum ResultCode
    {
        Cancel = DialogBoxResult.CancelOrNo,
        OK = DialogBoxResult.YesOrOK
    }
}
