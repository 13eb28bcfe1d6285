// Stand-in for GongSolutions.Shell (an outside shell-browsing control library that no package registry
// serves): a file-system item, a folder view, a folder tree and the file-dialog helpers around them, with
// the members 044's PSFileDialog and PSDirectoryDialog call. Folders and files are read with System.IO.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;

namespace GongSolutions.Shell
{
    /// <summary>A file or folder of the file system.</summary>
    public class ShellItem
    {
        /// <summary>
        /// Holds only a path string, so unlike GongSolutions.Shell's ShellItem, which stands for
        /// any item of the Windows shell namespace, it cannot stand for a virtual place that has no
        /// file-system path; IsFileSystem is true only while the path exists on disk.
        /// </summary>
        public ShellItem(string path)
        {
            FileSystemPath = path;
        }

        public string FileSystemPath { get; private set; }

        public bool IsFileSystem
        {
            get { return !String.IsNullOrEmpty(FileSystemPath) && (Directory.Exists(FileSystemPath) || File.Exists(FileSystemPath)); }
        }

        public bool IsFolder
        {
            get { return Directory.Exists(FileSystemPath); }
        }

        public string DisplayName
        {
            get
            {
                string name = Path.GetFileName(FileSystemPath.TrimEnd(Path.DirectorySeparatorChar, '\\', '/'));
                return String.IsNullOrEmpty(name) ? FileSystemPath : name;
            }
        }

        public ShellItem Parent
        {
            get
            {
                string parent = Path.GetDirectoryName(FileSystemPath.TrimEnd(Path.DirectorySeparatorChar));
                return String.IsNullOrEmpty(parent) ? null : new ShellItem(parent);
            }
        }

        public override string ToString()
        {
            return DisplayName;
        }
    }

    public enum ShellViewStyle
    {
        LargeIcon,
        SmallIcon,
        List,
        Details,
    }

    /// <summary>Folders visited before the current one.</summary>
    public class ShellHistory
    {
        private readonly Stack<ShellItem> back = new Stack<ShellItem>();

        public bool CanGoBack
        {
            get { return back.Count > 0; }
        }

        public void Clear()
        {
            back.Clear();
        }

        internal void Add(ShellItem folder)
        {
            back.Push(folder);
        }

        internal ShellItem GoBack()
        {
            return back.Pop();
        }
    }

    /// <summary>One entry of a "caption|pattern|caption|pattern" filter string.</summary>
    public class FilterItem
    {
        public FilterItem(string caption, string filter)
        {
            Caption = caption;
            Filter = filter;
        }

        public string Caption { get; private set; }
        public string Filter { get; private set; }

        public static FilterItem[] ParseFilterString(string filterString)
        {
            List<FilterItem> items = new List<FilterItem>();
            string[] parts = (filterString ?? String.Empty).Split('|');
            for (int i = 0; i + 1 < parts.Length; i += 2)
            {
                items.Add(new FilterItem(parts[i], parts[i + 1]));
            }
            return items.ToArray();
        }

        public override string ToString()
        {
            return Caption;
        }
    }

    /// <summary>Lists the folders and files of CurrentFolder; a double click on a folder opens it.</summary>
    public class ShellView : UserControl
    {
        private readonly ListView list = new ListView();
        private ShellItem currentFolder;
        private string filter = "*.*";

        public event EventHandler SelectionChanged;
        public event EventHandler Navigated;

        /// <summary>
        /// A plain ListView filled through System.IO, unlike GongSolutions.Shell's ShellView, which
        /// hosts the Windows Explorer folder view; here items are names only, with no shell icons,
        /// columns or context menus.
        /// </summary>
        public ShellView()
        {
            History = new ShellHistory();
            list.Dock = DockStyle.Fill;
            list.View = System.Windows.Forms.View.List;
            list.HideSelection = false;
            list.SelectedIndexChanged += delegate { if (SelectionChanged != null) SelectionChanged(this, EventArgs.Empty); };
            list.DoubleClick += delegate
            {
                if (!NavigateSelectedFolder())
                {
                    OnDoubleClick(EventArgs.Empty);
                }
            };
            Controls.Add(list);
        }

        public ShellHistory History { get; private set; }

        public StatusBar StatusBar { get; set; }

        public ShellViewStyle View
        {
            get { return (ShellViewStyle)(int)list.View; }
            set { list.View = (System.Windows.Forms.View)(int)value; }
        }

        public bool MultiSelect
        {
            get { return list.MultiSelect; }
            set { list.MultiSelect = value; }
        }

        public ShellItem CurrentFolder
        {
            get { return currentFolder; }
            set
            {
                if (currentFolder != null && value != null && currentFolder.FileSystemPath != value.FileSystemPath)
                {
                    History.Add(currentFolder);
                }
                currentFolder = value;
                RefreshContents();
                if (Navigated != null)
                {
                    Navigated(this, EventArgs.Empty);
                }
            }
        }

        public ShellItem[] SelectedItems
        {
            get { return list.SelectedItems.Cast<ListViewItem>().Select(item => (ShellItem)item.Tag).ToArray(); }
        }

        /// <summary>Patterns ("*.txt, *.log") the files shown must match.</summary>
        public string Filter
        {
            get { return filter; }
            set
            {
                filter = String.IsNullOrEmpty(value) ? "*.*" : value;
                RefreshContents();
            }
        }

        /// <summary>Opens the one selected folder; false when the selection is not one folder.</summary>
        public bool NavigateSelectedFolder()
        {
            ShellItem[] selected = SelectedItems;
            if (selected.Length == 1 && selected[0].IsFolder)
            {
                CurrentFolder = selected[0];
                return true;
            }
            return false;
        }

        public void NavigateBack()
        {
            if (History.CanGoBack)
            {
                currentFolder = History.GoBack();
                RefreshContents();
            }
        }

        public void NavigateParent()
        {
            if (currentFolder != null && currentFolder.Parent != null)
            {
                CurrentFolder = currentFolder.Parent;
            }
        }

        private void RefreshContents()
        {
            list.BeginUpdate();
            list.Items.Clear();
            if (currentFolder != null && currentFolder.IsFolder)
            {
                try
                {
                    foreach (string dir in Directory.GetDirectories(currentFolder.FileSystemPath).OrderBy(d => d))
                    {
                        AddItem(new ShellItem(dir));
                    }
                    IEnumerable<string> files = filter.Split(',', ';')
                        .Select(pattern => pattern.Trim())
                        .Where(pattern => pattern.Length > 0)
                        .SelectMany(pattern => Directory.GetFiles(currentFolder.FileSystemPath, pattern))
                        .Distinct()
                        .OrderBy(f => f);
                    foreach (string file in files)
                    {
                        AddItem(new ShellItem(file));
                    }
                }
                catch (IOException)
                {
                }
                catch (UnauthorizedAccessException)
                {
                }
            }
            list.EndUpdate();
        }

        private void AddItem(ShellItem item)
        {
            ListViewItem listItem = new ListViewItem(item.DisplayName);
            listItem.Tag = item;
            list.Items.Add(listItem);
        }
    }

    /// <summary>Back and Up buttons over a ShellView.</summary>
    public class FileDialogToolbar : ToolStrip
    {
        public FileDialogToolbar()
        {
            GripStyle = ToolStripGripStyle.Hidden;
            Items.Add("<", null, delegate { if (ShellView != null) ShellView.NavigateBack(); });
            Items.Add("..", null, delegate { if (ShellView != null) ShellView.NavigateParent(); });
        }

        public ShellView ShellView { get; set; }
    }

    /// <summary>The filters of a filter string; the one chosen restricts the files the ShellView shows.</summary>
    public class FileFilterComboBox : ComboBox
    {
        private string filterItems = String.Empty;

        public FileFilterComboBox()
        {
            DropDownStyle = ComboBoxStyle.DropDownList;
        }

        public ShellView ShellView { get; set; }

        public string FilterItems
        {
            get { return filterItems; }
            set
            {
                filterItems = value ?? String.Empty;
                Items.Clear();
                Items.AddRange(FilterItem.ParseFilterString(filterItems));
                if (Items.Count > 0)
                {
                    SelectedIndex = 0;
                }
            }
        }

        /// <summary>The pattern of the chosen filter; setting it chooses the first entry with that pattern.</summary>
        public string Filter
        {
            get { return SelectedItem == null ? "*.*" : ((FilterItem)SelectedItem).Filter; }
            set
            {
                for (int i = 0; i < Items.Count; i++)
                {
                    if (((FilterItem)Items[i]).Filter == value)
                    {
                        SelectedIndex = i;
                        break;
                    }
                }
            }
        }

        protected override void OnSelectedIndexChanged(EventArgs e)
        {
            base.OnSelectedIndexChanged(e);
            if (ShellView != null)
            {
                ShellView.Filter = Filter;
            }
        }
    }

    /// <summary>The file name typed or picked in the ShellView; Enter raises FileNameEntered.</summary>
    public class FileNameComboBox : ComboBox
    {
        private ShellView shellView;

        public event EventHandler FileNameEntered;

        public FileFilterComboBox FilterControl { get; set; }

        public ShellView ShellView
        {
            get { return shellView; }
            set
            {
                if (shellView != null)
                {
                    shellView.SelectionChanged -= OnShellViewSelectionChanged;
                }
                shellView = value;
                if (shellView != null)
                {
                    shellView.SelectionChanged += OnShellViewSelectionChanged;
                }
            }
        }

        protected override void OnKeyDown(KeyEventArgs e)
        {
            base.OnKeyDown(e);
            if (e.KeyCode == Keys.Enter && Text.Length > 0 && FileNameEntered != null)
            {
                FileNameEntered(this, EventArgs.Empty);
            }
        }

        private void OnShellViewSelectionChanged(object sender, EventArgs e)
        {
            ShellItem[] selected = shellView.SelectedItems;
            if (selected.Length == 1 && !selected[0].IsFolder)
            {
                Text = selected[0].DisplayName;
            }
        }
    }

    /// <summary>Buttons that open the usual places (desktop, documents, the file system root) in a ShellView.</summary>
    public class PlacesToolbar : ToolStrip
    {
        public PlacesToolbar()
        {
            GripStyle = ToolStripGripStyle.Hidden;
            LayoutStyle = ToolStripLayoutStyle.VerticalStackWithOverflow;
            AddPlace("Desktop", Environment.GetFolderPath(Environment.SpecialFolder.Desktop));
            AddPlace("Documents", Environment.GetFolderPath(Environment.SpecialFolder.Personal));
            AddPlace("Computer", Path.GetPathRoot(Environment.CurrentDirectory));
        }

        public ShellView ShellView { get; set; }

        private void AddPlace(string caption, string path)
        {
            Items.Add(caption, null, delegate
            {
                if (ShellView != null && Directory.Exists(path))
                {
                    ShellView.CurrentFolder = new ShellItem(path);
                }
            });
        }
    }

    /// <summary>A tree of folders, filled as its nodes are expanded.</summary>
    public class ShellTreeView : UserControl
    {
        private readonly TreeView treeView = new TreeView();

        public event EventHandler SelectionChanged;

        /// <summary>
        /// The roots are the logical drives, unlike GongSolutions.Shell's ShellTreeView, whose tree
        /// starts at the shell's Desktop namespace folder.
        /// </summary>
        public ShellTreeView()
        {
            treeView.Dock = DockStyle.Fill;
            treeView.HideSelection = false;
            treeView.BeforeExpand += delegate(object sender, TreeViewCancelEventArgs e) { FillChildren(e.Node); };
            treeView.AfterSelect += delegate { if (SelectionChanged != null) SelectionChanged(this, EventArgs.Empty); };
            Controls.Add(treeView);
            foreach (string root in Directory.GetLogicalDrives())
            {
                treeView.Nodes.Add(CreateNode(new ShellItem(root)));
            }
        }

        public TreeView TreeView
        {
            get { return treeView; }
        }

        public ShellItem SelectedFolder
        {
            get { return treeView.SelectedNode == null ? null : (ShellItem)treeView.SelectedNode.Tag; }
            set
            {
                if (value == null || !value.IsFolder)
                {
                    return;
                }
                string target = Path.GetFullPath(value.FileSystemPath).TrimEnd(Path.DirectorySeparatorChar);
                TreeNodeCollection nodes = treeView.Nodes;
                TreeNode found = null;
                bool descended = true;
                while (descended)
                {
                    descended = false;
                    foreach (TreeNode node in nodes)
                    {
                        string path = ((ShellItem)node.Tag).FileSystemPath.TrimEnd(Path.DirectorySeparatorChar);
                        if (target == path || target.StartsWith(path + Path.DirectorySeparatorChar) || path.Length == 0)
                        {
                            found = node;
                            if (target != path)
                            {
                                FillChildren(node);
                                node.Expand();
                                nodes = node.Nodes;
                                descended = true;
                            }
                            break;
                        }
                    }
                }
                if (found != null)
                {
                    treeView.SelectedNode = found;
                }
            }
        }

        private static TreeNode CreateNode(ShellItem item)
        {
            TreeNode node = new TreeNode(item.DisplayName);
            node.Tag = item;
            node.Nodes.Add(new TreeNode());
            return node;
        }

        private static void FillChildren(TreeNode node)
        {
            if (node.Nodes.Count == 1 && node.Nodes[0].Tag == null)
            {
                node.Nodes.Clear();
                try
                {
                    foreach (string dir in Directory.GetDirectories(((ShellItem)node.Tag).FileSystemPath).OrderBy(d => d))
                    {
                        node.Nodes.Add(CreateNode(new ShellItem(dir)));
                    }
                }
                catch (IOException)
                {
                }
                catch (UnauthorizedAccessException)
                {
                }
            }
        }
    }
}
