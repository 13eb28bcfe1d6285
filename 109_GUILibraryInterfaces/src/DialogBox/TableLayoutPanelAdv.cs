using System.Windows.Forms;

namespace GUILibraryInterfaces.DialogBox
{
    /// <summary>
    /// Table layout panel of the dialogs and views; its callers use only what TableLayoutPanel holds.
    /// </summary>
    public class TableLayoutPanelAdv : TableLayoutPanel
    {
    }
}
