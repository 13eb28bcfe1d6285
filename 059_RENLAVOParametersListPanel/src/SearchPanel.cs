/*
 * A search bar made of a text box, a column combo box and a link. Pressing Enter in the text box,
 * pressing F3 on any part, or clicking the link all call Search. Search packs the text, an
 * optional column id and the fixed direction "Next" into OnSearch. Opening the combo raises
 * OnColumnListAsked, which lets the host answer through SetColumsLabels. That call refills the
 * combo with the resource default entry plus the searchable, labelled columns. SearchResult turns
 * the text red on failure, and typing turns it black again. Public mutators marshal to the UI
 * thread with BeginInvoke.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using ExtGUILibrary.Controls.Syncfusion.ExtPSGridGrouping;
using System.ComponentModel;
using System.Collections.Generic;
using Syncfusion.Drawing;
using Syncfusion.Windows.Forms.Tools;

namespace RENLAVO.ParametersList.Panel
{
    public class SearchPanel : UserControl
    {
        public delegate void SearchHandler(Object sender, EventArgs e, Object[] searchArgs);
        public delegate void ColumnListAskedHandler(Object sender, EventArgs e);
        public event SearchHandler OnSearch;
        public event ColumnListAskedHandler OnColumnListAsked;
        private GradientPanelExt gradientPanelExt;
        private TextBoxExt textBoxExtSearch;
        private Label inLabel;
        private ComboBox comboBoxColumnLabels;
        private GridBagLayout gridBagLayout;
        private LinkLabel linkLabelSearch;
        private IContainer components;
        private ComponentResourceManager panelResources;
        private ColumnDescriptorCollection columnLabels;

        /// <summary>
        /// If the resources define a default entry, the combo starts with it selected, which means
        /// the search covers all columns.
        /// </summary>
        public SearchPanel()
        {
            InitializeComponent();
            panelResources = new ComponentResourceManager(typeof(SearchPanel));
            if ((panelResources != null) && (panelResources.GetString("comboBoxColumnLabels.Items") != null))
            {
                comboBoxColumnLabels.SelectedIndex = 0; // default text Column labels is set
            }
        }

        /// <summary>
        /// Positions come from the GridBagLayout constraints in the resources, and several minimum
        /// sizes are then overridden in code. The same PreviewKeyDown handler is hooked on the
        /// children and on the control, so F3 works from each of them.
        /// </summary>
        private void InitializeComponent()
        {
            components = new Container();
            ComponentResourceManager resources = new ComponentResourceManager(typeof(SearchPanel));
            gradientPanelExt = new GradientPanelExt();
            textBoxExtSearch = new TextBoxExt();
            inLabel = new Label();
            comboBoxColumnLabels = new ComboBox();
            linkLabelSearch = new LinkLabel();
            gridBagLayout = new GridBagLayout(components);
            ((ISupportInitialize)gradientPanelExt).BeginInit();
            gradientPanelExt.SuspendLayout();
            ((ISupportInitialize)gridBagLayout).BeginInit();
            SuspendLayout();
            // gradientPanelExt
            resources.ApplyResources(gradientPanelExt, "gradientPanelExt");
            gradientPanelExt.BackColor = Color.Transparent;
            gradientPanelExt.BackgroundColor = new BrushInfo(GradientStyle.Vertical, new Color[] { SystemColors.ControlDark, Color.FromArgb(233, 232, 237), Color.FromArgb(250, 250, 250), SystemColors.ControlLightLight });
            gradientPanelExt.BorderColor = Color.Black;
            gradientPanelExt.BorderGap = 2;
            gradientPanelExt.BorderStyle = BorderStyle.None;
            gradientPanelExt.Controls.Add(textBoxExtSearch);
            gradientPanelExt.Controls.Add(inLabel);
            gradientPanelExt.Controls.Add(comboBoxColumnLabels);
            gradientPanelExt.Controls.Add(linkLabelSearch);
            gradientPanelExt.CornerRadius = 4;
            gradientPanelExt.ExpandLocation = new Point(0, 0);
            gradientPanelExt.ExpandSize = new Size(0, 0);
            gradientPanelExt.Name = "gradientPanelExt";
            // textBoxExtSearch
            gridBagLayout.SetConstraints(textBoxExtSearch, (GridBagConstraints)resources.GetObject("textBoxExtSearch.Constraints"));
            resources.ApplyResources(textBoxExtSearch, "textBoxExtSearch");
            gridBagLayout.SetMinimumSize(textBoxExtSearch, (Size)resources.GetObject("textBoxExtSearch.MinimumSize"));
            textBoxExtSearch.MinimumSize = new Size(200, 20);
            textBoxExtSearch.Name = "textBoxExtSearch";
            textBoxExtSearch.MaxLength = 255;
            textBoxExtSearch.OverflowIndicatorToolTipText = null;
            gridBagLayout.SetPreferredSize(textBoxExtSearch, (Size)resources.GetObject("textBoxExtSearch.PreferredSize"));
            textBoxExtSearch.KeyPress += textBoxExtSearch_KeyPress;
            textBoxExtSearch.PreviewKeyDown += OnPreviewKeyDown;
            // inLabel
            resources.ApplyResources(inLabel, "inLabel");
            inLabel.BackColor = Color.Transparent;
            gridBagLayout.SetConstraints(inLabel, (GridBagConstraints)resources.GetObject("inLabel.Constraints"));
            inLabel.MinimumSize = new Size(20, 15);
            gridBagLayout.SetMinimumSize(inLabel, (Size)resources.GetObject("inLabel.MinimumSize"));
            inLabel.Name = "inLabel";
            gridBagLayout.SetPreferredSize(inLabel, (Size)resources.GetObject("inLabel.PreferredSize"));
            // comboBoxColumnLabels
            gridBagLayout.SetConstraints(comboBoxColumnLabels, (GridBagConstraints)resources.GetObject("comboBoxColumnLabels.Constraints"));
            comboBoxColumnLabels.DropDownStyle = ComboBoxStyle.DropDownList;
            resources.ApplyResources(comboBoxColumnLabels, "comboBoxColumnLabels");
            comboBoxColumnLabels.FormattingEnabled = true;
            comboBoxColumnLabels.Items.AddRange(new Object[] { resources.GetString("comboBoxColumnLabels.Items") });
            comboBoxColumnLabels.MinimumSize = new Size(200, 0);
            gridBagLayout.SetMinimumSize(comboBoxColumnLabels, (Size)resources.GetObject("comboBoxColumnLabels.MinimumSize"));
            comboBoxColumnLabels.Name = "comboBoxColumnLabels";
            gridBagLayout.SetPreferredSize(comboBoxColumnLabels, (Size)resources.GetObject("comboBoxColumnLabels.PreferredSize"));
            comboBoxColumnLabels.Sorted = true;
            comboBoxColumnLabels.PreviewKeyDown += OnPreviewKeyDown;
            comboBoxColumnLabels.DropDown += comboBoxColumnLabels_DropDown;
            // linkLabelSearch
            resources.ApplyResources(linkLabelSearch, "linkLabelSearch");
            linkLabelSearch.BackColor = Color.Transparent;
            gridBagLayout.SetConstraints(linkLabelSearch, (GridBagConstraints)resources.GetObject("linkLabelSearch.Constraints"));
            gridBagLayout.SetMinimumSize(linkLabelSearch, (Size)resources.GetObject("linkLabelSearch.MinimumSize"));
            linkLabelSearch.MinimumSize = new Size(46, 15);
            linkLabelSearch.Name = "linkLabelSearch";
            gridBagLayout.SetPreferredSize(linkLabelSearch, (Size)resources.GetObject("linkLabelSearch.PreferredSize"));
            linkLabelSearch.TabStop = true;
            linkLabelSearch.PreviewKeyDown += OnPreviewKeyDown;
            linkLabelSearch.LinkClicked += linkLabelSearch_LinkClicked;
            // gridBagLayout
            gridBagLayout.ContainerControl = gradientPanelExt;
            // SearchPanel
            AutoScaleMode = AutoScaleMode.None;
            resources.ApplyResources(this, "$this");
            BackColor = Color.Transparent;
            Controls.Add(gradientPanelExt);
            Name = "SearchPanel";
            PreviewKeyDown += OnPreviewKeyDown;
            ((ISupportInitialize)gradientPanelExt).EndInit();
            gradientPanelExt.ResumeLayout(false);
            gradientPanelExt.PerformLayout();
            ((ISupportInitialize)gridBagLayout).EndInit();
            ResumeLayout(false);
            PerformLayout();
        }

        /// <summary>
        /// args holds [search text, column id or null, "Next"]. Nothing happens if OnSearch has no
        /// subscribers.
        /// </summary>
        public void Search(Object sender, EventArgs e)
        {
            if (OnSearch != null)
            {
                Object[] args = new Object[3];
                args[0] = textBoxExtSearch.Text;
                String defaultText="";
                if (panelResources!=null)
                {
                    defaultText = panelResources.GetString("comboBoxColumnLabels.Items");
                }
                String selectedText = comboBoxColumnLabels.Text;
                // Selecting the default entry or an empty text means all columns. Otherwise a
                // ColumnDescriptor item supplies its Id.
                if ((defaultText == selectedText) || (selectedText == ""))
                {
                    args[1] = null;
                }
                else if (comboBoxColumnLabels.SelectedItem is ColumnDescriptor)
                { 
                    args[1] = ((ColumnDescriptor)comboBoxColumnLabels.SelectedItem).Id; // search in a column
                }
                else // nothing selected 
                {
                    args[1] = null; // to search in all columns
                }
                args[2] = "Next";
                OnSearch(sender, e, args);
            }
        }

        private void linkLabelSearch_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            Search(sender,e);
        }

        private void comboBoxColumnLabels_DropDown(object sender, EventArgs e)
        {
            if (OnColumnListAsked != null)
            {
                OnColumnListAsked(sender, e);
            }
        }

        /// <summary>
        /// '\r' is the character produced by the Enter key.
        /// </summary>
        private void textBoxExtSearch_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Return key pressed
            if (e.KeyChar == '\r')
            {
                Search(sender, e);
            }
            else // if any othe key pressed => reinitialize textBoxExtSearch.Forecolor with Color black
            {
                if (textBoxExtSearch.ForeColor != Color.Black)
                {                   
                    textBoxExtSearch.ForeColor = Color.Black;
                }
            }
        }

        private void OnPreviewKeyDown(object sender, PreviewKeyDownEventArgs e)
        {
            switch (e.KeyCode)
            {
                case Keys.F3: // F3 pressed
                    Search(sender, e);
                    break;
                default:
                    break;
            }
        }
        private delegate void InvokeSetColumsLabels(ColumnDescriptorCollection columnLabels);
        /// <summary>
        /// Clearing the items also drops the current selection. The default entry is then re-added
        /// and reselected before the columns are appended.
        /// </summary>
        public void SetColumsLabels(ColumnDescriptorCollection columnLabelsList)
        {
            if (InvokeRequired)
            {
                BeginInvoke(new InvokeSetColumsLabels(SetColumsLabels), new Object[] { columnLabelsList });
                return;
            }
            // Skips the rebuild when the same set of columns is passed again. This keeps the
            // user's selection each time the drop-down reopens.
            if (IsSame(columnLabels, columnLabelsList))
            {
                return;
            }
            columnLabels = columnLabelsList;
            comboBoxColumnLabels.Items.Clear();
            String defaultText = null;
            if (panelResources!=null)
            {
                defaultText = panelResources.GetString("comboBoxColumnLabels.Items");
                if (defaultText != null)
                {
                    comboBoxColumnLabels.Items.Add(defaultText);
                    comboBoxColumnLabels.SelectedIndex = 0; // default text Column labels is set
                }               
            }
            if (columnLabelsList != null)
            {
                foreach (ColumnDescriptor columnLabel in columnLabelsList)
                {
                    // Columns with no label or not marked Searchable are left out of the list.
                    if ((!String.IsNullOrEmpty(columnLabel.Label)) && (columnLabel.Searchable))
                    {
                        comboBoxColumnLabels.Items.Add(columnLabel);
                    }
                }
            }
        }
        /// <summary>
        /// Compares the two lists as sets in both directions, so order does not matter. For
        /// example, {A,B} and {B,A} give true, while {A,A} and {A,B} have equal counts but fail
        /// because B is not in the first list. Null on either side gives false, so passing null
        /// always rebuilds.
        /// </summary>
        private bool IsSame(ColumnDescriptorCollection list1, ColumnDescriptorCollection list2)
        {
            if ((list1 == null) || (list2 == null))
            {
                return false;
            }
            if (list1.Count != list2.Count)
            {
                return false;
            }
            foreach(ColumnDescriptor colDesc in list1)
            {
                if (!list2.Contains(colDesc))
                {
                    return false;
                }
            }
            foreach (ColumnDescriptor colDesc in list2)
            {
                if (!list1.Contains(colDesc))
                {
                    return false;
                }
            }
            return true;
        }

        private delegate void InvokeSearchEnabled(Boolean bEnabled);

        /// <summary>
        /// Sets the same flag on the control and on each child.
        /// </summary>
        public void SearchEnabled(Boolean bEnabled)
        {
            if (InvokeRequired)
            {
                BeginInvoke(new InvokeSearchEnabled(SearchEnabled), new Object[] { bEnabled });
                return;
            }
            Enabled = bEnabled;
            comboBoxColumnLabels.Enabled = bEnabled;
            textBoxExtSearch.Enabled = bEnabled;
            inLabel.Enabled = bEnabled;
            linkLabelSearch.Enabled = bEnabled;
            gradientPanelExt.Enabled = bEnabled;
        }

        private delegate void InvokeSearchResult(Boolean bSucceed);
        /// <summary>
        /// The red colour stays until the next call or the next key that is not Enter in the text
        /// box.
        /// </summary>
        public void SearchResult(Boolean bSucceed)
        {
            if (InvokeRequired)
            {
                BeginInvoke(new InvokeSearchResult(SearchResult), new Object[] { bSucceed });
                return;
            }
            if (bSucceed)
            {
                textBoxExtSearch.ForeColor = Color.Black;
            }
            else
            {
                textBoxExtSearch.ForeColor = Color.Red;
            }
        }
    }
}
