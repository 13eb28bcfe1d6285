using System.Windows.Forms;
using System.Xml;
using RENLAVO.SysDev.SystemTools;

namespace GroupHierarchyTools.Screen
{
    /// <summary>
    /// Shows a group hierarchy (devices and their groups, as XML) in a tree view with check boxes,
    /// and gives back the hierarchy with the checked nodes selected.
    /// </summary>
    public class ScreenTools
    {
        private const string _SelectedAttribute = "selected";
        private const string _LabelAttribute = "label";

        public HierarchyDataProvidersCollectorDefault HierarchyDeviceDataProvidersProvider { get; set; }

        /// <summary>
        /// Checking or unchecking a node does the same to the nodes under it.
        /// </summary>
        public void InitializeTreeView(TreeView treeView)
        {
            treeView.CheckBoxes = true;
            treeView.AfterCheck += TreeViewAfterCheck;
        }

        private void TreeViewAfterCheck(object sender, TreeViewEventArgs e)
        {
            if (e.Action != TreeViewAction.Unknown)
            {
                SetChecked(e.Node.Nodes, e.Node.Checked);
            }
        }

        private static void SetChecked(TreeNodeCollection nodes, bool isChecked)
        {
            foreach (TreeNode node in nodes)
            {
                node.Checked = isChecked;
                SetChecked(node.Nodes, isChecked);
            }
        }

        /// <summary>
        /// The tree of the hierarchy, each node holding its XML element; null when the XML is empty.
        /// </summary>
        public TreeNode BuildHierarchyTreeNode(string hierarchyXml)
        {
            TreeNode rootNode = null;
            if (!string.IsNullOrEmpty(hierarchyXml))
            {
                XmlDocument document = new XmlDocument();
                document.XmlResolver = null;
                document.LoadXml(hierarchyXml);
                rootNode = BuildNode(document.DocumentElement);
            }
            return rootNode;
        }

        private static TreeNode BuildNode(XmlElement element)
        {
            TreeNode node = new TreeNode(element.GetAttribute(_LabelAttribute));
            node.Tag = element;
            node.Checked = element.GetAttribute(_SelectedAttribute) == "true";
            foreach (XmlNode child in element.ChildNodes)
            {
                if (child is XmlElement)
                {
                    node.Nodes.Add(BuildNode((XmlElement)child));
                }
            }
            return node;
        }

        public void DestroyHierarchyTreeNode(TreeNode node)
        {
            foreach (TreeNode child in node.Nodes)
            {
                DestroyHierarchyTreeNode(child);
            }
            node.Tag = null;
            node.Nodes.Clear();
        }

        /// <summary>
        /// The hierarchy of the tree, each node selected when it is checked. With checkedOnly, the
        /// nodes neither checked nor holding a checked node are left out.
        /// </summary>
        public string GetHierarchyXml(TreeNode rootNode, bool checkedOnly)
        {
            XmlDocument document = new XmlDocument();
            XmlElement root = BuildElement(document, rootNode, checkedOnly);
            if (root != null)
            {
                document.AppendChild(root);
            }
            return document.OuterXml;
        }

        private static XmlElement BuildElement(XmlDocument document, TreeNode node, bool checkedOnly)
        {
            XmlElement source = (XmlElement)node.Tag;
            XmlElement element = document.CreateElement(source.Name);
            foreach (XmlAttribute attribute in source.Attributes)
            {
                element.SetAttribute(attribute.Name, attribute.Value);
            }
            element.SetAttribute(_SelectedAttribute, node.Checked ? "true" : "false");
            foreach (TreeNode child in node.Nodes)
            {
                XmlElement childElement = BuildElement(document, child, checkedOnly);
                if (childElement != null)
                {
                    element.AppendChild(childElement);
                }
            }
            return (!checkedOnly || node.Checked || element.HasChildNodes) ? element : null;
        }
    }
}
