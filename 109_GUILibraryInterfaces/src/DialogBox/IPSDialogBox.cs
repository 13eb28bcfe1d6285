/*
 * Exposes a dialog's result objects, its title and whether its title bar is shown.
 */
using System;
using System.Windows.Forms;

namespace GUILibraryInterfaces.DialogBox
{
    public interface IPSDialogBox
    {
        System.Object[] Result { get; }
        string Title { get; }
        bool ShowTitleBar { get; }
    }
}
