/*
 * Result and style enums for dialog boxes. Each style's name lists the buttons it shows, and each
 * result names the button chosen.
 */
namespace ATH2xxDriveV1DeviceServices.Common.CompatibilityDialogBoxes
{
    public static class DialogBoxUtility
    {
        public enum DialogBoxResult
        {
            Cancel = 0,
            Continue = 1,
            Ignore = 2,
            OK = 3,
            Help = 4,
        }

        public enum DialogBoxStyle
        {
            OK = 0,
            OKHelp = 1,
            IgnoreCancel = 2,
            IgnoreCancelHelp = 3,
            ContinueIgnoreCancel = 4,
            ContinueIgnoreCancelHelp = 5,
        }
    }
}
