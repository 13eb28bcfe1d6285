using System.Collections.Generic;
using Syncfusion.Windows.Forms.Tools;

namespace ExtGUILibrary.Controls.Syncfusion.ExtPSTreeView
{
    /// <summary>
    /// Tree of a tree view screen panel.
    /// </summary>
    public class ExtPSTreeView : TreeViewAdv
    {
        /// <summary>All the nodes of the tree, parents before their children.</summary>
        public IList<TreeNodeAdv> NodeList
        {
            get
            {
                List<TreeNodeAdv> nodes = new List<TreeNodeAdv>();
                AddNodes(Nodes, nodes);
                return nodes;
            }
        }

        /// <summary>A disabled node is greyed and cannot be selected.</summary>
        public void EnableNode(TreeNodeAdv node, bool enable)
        {
            node.Enabled = enable;
        }

        public void SelectNode(TreeNodeAdv node)
        {
            SelectedNode = node;
            EnsureVisible(node);
        }

        private static void AddNodes(TreeNodeAdvCollection nodes, List<TreeNodeAdv> list)
        {
            foreach (TreeNodeAdv node in nodes)
            {
                list.Add(node);
                AddNodes(node.Nodes, list);
            }
        }
    }
}
