using Syncfusion.Windows.Forms.Tools;

namespace ScopePanel.CommonControls
{
    /// <summary>
    /// The parameter selection tree of the parameter selection dialogs.
    /// </summary>
    public class PSTreeViewAdv : TreeViewAdv
    {
    }
}
