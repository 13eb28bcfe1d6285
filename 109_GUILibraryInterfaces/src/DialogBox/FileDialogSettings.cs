namespace GUILibraryInterfaces.DialogBox
{
    /// <summary>
    /// Kind of file dialog: open an existing file or save to a file.
    /// </summary>
    public enum FileDialogStyle
    {
        Open,
        Save
    }

    /// <summary>
    /// Settings given to a file dialog ("OpenFileDialog" or "SaveFileDialog") and the selection
    /// it hands back.
    /// </summary>
    public class FileDialogSettings
    {
        public FileDialogSettings(string dialogBoxType, string initialDirectory, string initialFileName, string filter, bool addExtension)
        {
            FileDialogId = dialogBoxType;
            InitialDirectory = initialDirectory;
            InitialFileName = initialFileName;
            Filter = filter;
            AddExtension = addExtension;
        }

        public string FileDialogId { get; set; }

        public string InitialDirectory { get; set; }

        public string InitialFileName { get; set; }

        public string Filter { get; set; }

        public bool AddExtension { get; set; }

        public bool MultiSelect { get; set; }

        public int FilterIndex { get; set; }

        public string SelectedFile { get; set; }

        public string[] SelectedFiles { get; set; }

        public string SelectedFolder { get; set; }
    }
}
