namespace ATV71Personalisation
{
    using System.Collections;
    using System.Drawing;
    using System.Windows.Forms;

    /// <summary>
    /// A tree view whose nodes are selected several at a time: a click selects the node alone, a click with Ctrl
    /// adds it to the selection or takes it out. SelectedNodes holds the selection, drawn highlighted; a node that
    /// leaves it gets the tree's colours back and CustomizeAfterSelect lets the owner colour it again.
    /// </summary>
    public class TreeViewMS : TreeView
    {
        private ArrayList selectedNodes = new ArrayList();

        /// <summary>
        /// Raised for each node that leaves the selection.
        /// </summary>
        public event TreeViewEventHandler CustomizeAfterSelect;

        public ArrayList SelectedNodes
        {
            get { return selectedNodes; }
            set { selectedNodes = value; }
        }

        protected override void OnAfterSelect(TreeViewEventArgs e)
        {
            if (e.Node != null && (ModifierKeys & Keys.Control) == Keys.Control && selectedNodes.Contains(e.Node))
            {
                selectedNodes.Remove(e.Node);
                Unselect(e.Node);
            }
            else if (e.Node != null)
            {
                if ((ModifierKeys & Keys.Control) != Keys.Control)
                {
                    foreach (TreeNode node in selectedNodes)
                    {
                        if (node != e.Node)
                        {
                            Unselect(node);
                        }
                    }
                    selectedNodes.Clear();
                }
                selectedNodes.Add(e.Node);
                e.Node.BackColor = SystemColors.Highlight;
                e.Node.ForeColor = SystemColors.HighlightText;
            }
            base.OnAfterSelect(e);
        }

        private void Unselect(TreeNode node)
        {
            node.BackColor = BackColor;
            node.ForeColor = ForeColor;
            if (CustomizeAfterSelect != null)
            {
                CustomizeAfterSelect(this, new TreeViewEventArgs(node));
            }
        }
    }
}
