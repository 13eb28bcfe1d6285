using System.Windows.Forms;

namespace ATH2xxProtection.DialogBox
{
    /// <summary>
    /// Outcome of a dialog box; the numeric values are fixed by the explicit assignments.
    /// </summary>
    public enum DialogBoxResult
    {
        CancelOrNo = 0, // dialog is cancelled
        YesOrOK = 1, // dialog is accepted
        Continue = 2, // msg passed to kernel: get next data, 
        Help = 3
    }
}
