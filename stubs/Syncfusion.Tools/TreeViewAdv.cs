// Stand-in for Syncfusion.Windows.Forms.Tools.TreeViewAdv and TreeNodeAdv (part of an outside control
// library that no package registry serves): a tree over the WinForms TreeView with typed nodes, a text
// colour per node and a multiple selection that a BeforeSelect handler can refuse.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Syncfusion.Drawing;

namespace Syncfusion.Windows.Forms.Tools
{
    public enum TreeSelectionMode
    {
        Single,
        MultiSelect,
        MultiSelectSameLevel,
        Multiple,
    }

    /// <summary>Default look of the nodes (kept as set; the nodes draw with the tree's own style).</summary>
    public class TreeNodeAdvStyleInfo
    {
        public bool EnsureDefaultOptionedChild { get; set; }
    }

    public class StyleNamePair
    {
        public StyleNamePair(string name, TreeNodeAdvStyleInfo style)
        {
            Name = name;
            Style = style;
        }

        public string Name { get; private set; }
        public TreeNodeAdvStyleInfo Style { get; private set; }
    }

    public class StyleNamePairCollection : List<StyleNamePair>
    {
    }

    /// <summary>The selection a BeforeSelect handler may refuse with Cancel.</summary>
    public class TreeViewAdvCancelableSelectionEventArgs : CancelEventArgs
    {
        public TreeViewAdvCancelableSelectionEventArgs(TreeNodeAdv[] selectedNodes)
        {
            SelectedNodes = selectedNodes;
        }

        public TreeNodeAdv[] SelectedNodes { get; private set; }
    }

    public delegate void TreeNodeAdvBeforeSelectEventHandler(object sender, TreeViewAdvCancelableSelectionEventArgs args);

    /// <summary>Child nodes of a tree or a node, or the nodes of a selection.</summary>
    public class TreeNodeAdvCollection : IEnumerable
    {
        private readonly IList inner;

        internal TreeNodeAdvCollection(IList inner)
        {
            this.inner = inner;
        }

        public int Count
        {
            get { return inner.Count; }
        }

        public TreeNodeAdv this[int index]
        {
            get { return (TreeNodeAdv)inner[index]; }
        }

        public int Add(TreeNodeAdv node)
        {
            return inner.Add(node);
        }

        public void AddRange(TreeNodeAdv[] nodes)
        {
            foreach (TreeNodeAdv node in nodes)
            {
                inner.Add(node);
            }
        }

        public void Insert(int index, TreeNodeAdv node)
        {
            inner.Insert(index, node);
        }

        public void Remove(TreeNodeAdv node)
        {
            inner.Remove(node);
        }

        public void RemoveAt(int index)
        {
            inner.RemoveAt(index);
        }

        public void Clear()
        {
            inner.Clear();
        }

        public bool Contains(TreeNodeAdv node)
        {
            return inner.Contains(node);
        }

        public int IndexOf(TreeNodeAdv node)
        {
            return inner.IndexOf(node);
        }

        /// <summary>Puts the nodes in the order of their texts.</summary>
        public void Sort(SortOrder order)
        {
            List<TreeNodeAdv> nodes = new List<TreeNodeAdv>();
            foreach (TreeNodeAdv node in inner)
            {
                nodes.Add(node);
            }
            nodes.Sort((a, b) => string.Compare(a.Text, b.Text, StringComparison.CurrentCulture));
            if (order == SortOrder.Descending)
            {
                nodes.Reverse();
            }
            inner.Clear();
            foreach (TreeNodeAdv node in nodes)
            {
                inner.Add(node);
            }
        }

        public IEnumerator GetEnumerator()
        {
            return inner.GetEnumerator();
        }
    }

    public class TreeNodeAdv : TreeNode
    {
        private bool enabled = true;

        public TreeNodeAdv()
        {
        }

        public TreeNodeAdv(string text)
            : base(text)
        {
        }

        public new TreeNodeAdvCollection Nodes
        {
            get { return new TreeNodeAdvCollection(base.Nodes); }
        }

        public new TreeNodeAdv Parent
        {
            get { return base.Parent as TreeNodeAdv; }
        }

        public new TreeViewAdv TreeView
        {
            get { return base.TreeView as TreeViewAdv; }
        }

        public bool HasChildren
        {
            get { return base.Nodes.Count > 0; }
        }

        public Color TextColor
        {
            get { return ForeColor; }
            set { ForeColor = value; }
        }

        /// <summary>A disabled node is drawn greyed and cannot be selected.</summary>
        public bool Enabled
        {
            get { return enabled; }
            set
            {
                if (enabled != value && (value ? ForeColor == SystemColors.GrayText : ForeColor.IsEmpty))
                {
                    ForeColor = value ? Color.Empty : SystemColors.GrayText;
                }
                enabled = value;
            }
        }

        public void CollapseAll()
        {
            Collapse(false);
        }

        public Font Font
        {
            get { return NodeFont; }
            set { NodeFont = value; }
        }
    }

    public class TreeViewAdv : TreeView, ISupportInitialize
    {
        private readonly List<TreeNodeAdv> selectedNodes = new List<TreeNodeAdv>();
        private readonly Label helpTextControl = new Label();
        private readonly Label toolTipControl = new Label();
        private readonly StyleNamePairCollection baseStylePairs = new StyleNamePairCollection();
        private Color borderColor = SystemColors.ControlDark;

        public new event TreeNodeAdvBeforeSelectEventHandler BeforeSelect;
        public new event EventHandler AfterSelect;

        public TreeViewAdv()
        {
            HideSelection = false;
        }

        public new TreeNodeAdvCollection Nodes
        {
            get { return new TreeNodeAdvCollection(base.Nodes); }
        }

        public TreeSelectionMode SelectionMode { get; set; }

        /// <summary>The selected nodes, the first one first.</summary>
        public TreeNodeAdvCollection SelectedNodes
        {
            get { return new TreeNodeAdvCollection(selectedNodes.AsReadOnly()); }
        }

        public new TreeNodeAdv SelectedNode
        {
            get { return selectedNodes.Count > 0 ? selectedNodes[0] : null; }
            set
            {
                if (value == null)
                {
                    SetSelection(new List<TreeNodeAdv>());
                    base.SelectedNode = null;
                }
                else if (base.SelectedNode == value)
                {
                    if (RaiseBeforeSelect(new List<TreeNodeAdv> { value }))
                    {
                        SetSelection(new List<TreeNodeAdv> { value });
                        RaiseAfterSelect();
                    }
                }
                else
                {
                    base.SelectedNode = value;
                }
            }
        }

        /// <summary>The node that has the focus.</summary>
        public TreeNodeAdv ActiveNode
        {
            get { return base.SelectedNode as TreeNodeAdv; }
            set { base.SelectedNode = value; }
        }

        /// <summary>Paints the selected nodes while the tree does not have the focus.</summary>
        public BrushInfo InactiveSelectedNodeBackground { get; set; }

        /// <summary>
        /// The colour is kept as set but never painted in this stub, unlike Syncfusion, which draws
        /// the tree's border in it.
        /// </summary>
        public Color BorderColor
        {
            get { return borderColor; }
            set { borderColor = value; }
        }

        public StyleNamePairCollection BaseStylePairs
        {
            get { return baseStylePairs; }
        }

        /// <summary>The label that shows a node's help text.</summary>
        public Label HelpTextControl
        {
            // This label, like the one behind ToolTipControl, is never added to the tree or shown
            // in this stub, whereas Syncfusion pops up a node's help text and tooltip.
            get { return helpTextControl; }
        }

        /// <summary>The label that shows a node's tooltip.</summary>
        public Label ToolTipControl
        {
            get { return toolTipControl; }
        }

        public void EnsureVisible(TreeNodeAdv node)
        {
            if (node != null)
            {
                node.EnsureVisible();
            }
        }

        public void BeginInit()
        {
        }

        public void EndInit()
        {
        }

        protected override void OnBeforeSelect(TreeViewCancelEventArgs e)
        {
            base.OnBeforeSelect(e);
            TreeNodeAdv node = e.Node as TreeNodeAdv;
            if (node != null && !node.Enabled)
            {
                e.Cancel = true;
                return;
            }
            List<TreeNodeAdv> selection = new List<TreeNodeAdv>();
            // Only the Control key extends the selection in this stub, so Shift selects no range
            // of nodes as it does in Syncfusion's multiple selection modes.
            bool extend = SelectionMode != TreeSelectionMode.Single && (ModifierKeys & Keys.Control) == Keys.Control;
            if (extend)
            {
                selection.AddRange(selectedNodes);
                if (SelectionMode == TreeSelectionMode.MultiSelectSameLevel && node != null)
                {
                    selection.RemoveAll(n => n.Parent != node.Parent);
                }
            }
            if (node != null)
            {
                if (extend && selection.Contains(node))
                {
                    selection.Remove(node);
                }
                else
                {
                    selection.Insert(0, node);
                }
            }
            if (!RaiseBeforeSelect(selection))
            {
                e.Cancel = true;
                return;
            }
            SetSelection(selection);
        }

        protected override void OnAfterSelect(TreeViewEventArgs e)
        {
            base.OnAfterSelect(e);
            RaiseAfterSelect();
        }

        private bool RaiseBeforeSelect(List<TreeNodeAdv> selection)
        {
            TreeViewAdvCancelableSelectionEventArgs args = new TreeViewAdvCancelableSelectionEventArgs(selection.ToArray());
            if (BeforeSelect != null)
            {
                BeforeSelect(this, args);
            }
            return !args.Cancel;
        }

        private void RaiseAfterSelect()
        {
            if (AfterSelect != null)
            {
                AfterSelect(this, EventArgs.Empty);
            }
        }

        private void SetSelection(List<TreeNodeAdv> selection)
        {
            foreach (TreeNodeAdv old in selectedNodes)
            {
                old.BackColor = Color.Empty;
            }
            selectedNodes.Clear();
            selectedNodes.AddRange(selection);
            foreach (TreeNodeAdv node in selectedNodes)
            {
                // Only the brush's back colour is used, and it is set on the selected nodes
                // whether or not the tree has the focus, whereas Syncfusion paints the whole brush
                // and only while the tree is unfocused.
                node.BackColor = InactiveSelectedNodeBackground != null ? InactiveSelectedNodeBackground.BackColor : SystemColors.GradientInactiveCaption;
            }
        }
    }
}
