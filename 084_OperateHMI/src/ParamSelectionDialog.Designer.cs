using System.ComponentModel;
using System.Windows.Forms;
using GUILibrary.Controls.WindowsForms;
using ScopePanel.CommonControls;

namespace Operate.HMI
{
    partial class ParamSelectionDialog
    {
        private IContainer components = null;

        private PSTreeViewAdv treeView;
        private Button btnFindNext;
        private CommonTextBoxControl txtSearchBox;
        private Label lblSearch;
        private Button btnAdd;
        private Button btnCancel;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            Syncfusion.Windows.Forms.Tools.TreeNodeAdvStyleInfo treeNodeAdvStyleInfo1 = new Syncfusion.Windows.Forms.Tools.TreeNodeAdvStyleInfo();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ParamSelectionDialog));
            this.treeView = new ScopePanel.CommonControls.PSTreeViewAdv();
            this.btnFindNext = new System.Windows.Forms.Button();
            this.txtSearchBox = new GUILibrary.Controls.WindowsForms.CommonTextBoxControl();
            this.lblSearch = new System.Windows.Forms.Label();
            this.btnAdd = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.treeView)).BeginInit();
            this.SuspendLayout();
            // 
            // treeView
            // 
            treeNodeAdvStyleInfo1.EnsureDefaultOptionedChild = true;
            this.treeView.BaseStylePairs.AddRange(new Syncfusion.Windows.Forms.Tools.StyleNamePair[] {
            new Syncfusion.Windows.Forms.Tools.StyleNamePair("Standard", treeNodeAdvStyleInfo1)});
            this.treeView.BorderColor = System.Drawing.SystemColors.GrayText;
            this.treeView.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            // 
            // 
            // 
            this.treeView.HelpTextControl.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.treeView.HelpTextControl.Location = ((System.Drawing.Point)(resources.GetObject("parametersTreeViewAdv.HelpTextControl.Location")));
            this.treeView.HelpTextControl.Name = "helpText";
            this.treeView.HelpTextControl.Size = ((System.Drawing.Size)(resources.GetObject("parametersTreeViewAdv.HelpTextControl.Size")));
            this.treeView.HelpTextControl.TabIndex = ((int)(resources.GetObject("parametersTreeViewAdv.HelpTextControl.TabIndex")));
            this.treeView.HelpTextControl.Text = resources.GetString("parametersTreeViewAdv.HelpTextControl.Text");
            resources.ApplyResources(this.treeView, "treeView");
            this.treeView.Name = "treeView";
            this.treeView.SelectionMode = Syncfusion.Windows.Forms.Tools.TreeSelectionMode.MultiSelect;
            // 
            // 
            // 
            this.treeView.ToolTipControl.BackColor = System.Drawing.SystemColors.Info;
            this.treeView.ToolTipControl.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.treeView.ToolTipControl.Location = ((System.Drawing.Point)(resources.GetObject("parametersTreeViewAdv.ToolTipControl.Location")));
            this.treeView.ToolTipControl.Name = "toolTip";
            this.treeView.ToolTipControl.Size = ((System.Drawing.Size)(resources.GetObject("parametersTreeViewAdv.ToolTipControl.Size")));
            this.treeView.ToolTipControl.TabIndex = ((int)(resources.GetObject("parametersTreeViewAdv.ToolTipControl.TabIndex")));
            this.treeView.ToolTipControl.Text = resources.GetString("parametersTreeViewAdv.ToolTipControl.Text");
            this.treeView.AfterSelect += new System.EventHandler(this.OnTreeViewAfterSelect);
            this.treeView.DoubleClick += new System.EventHandler(this.OnTreeViewDoubleClick);
            this.treeView.BeforeSelect += new Syncfusion.Windows.Forms.Tools.TreeNodeAdvBeforeSelectEventHandler(this.OnTreeViewBeforeSelect);
            this.treeView.TextChanged += new System.EventHandler(this.OnTreeViewDoubleClick);
            // 
            // btnFindNext
            // 
            this.btnFindNext.Image = global::Operate.HMI.Properties.Resources.findNext;
            resources.ApplyResources(this.btnFindNext, "btnFindNext");
            this.btnFindNext.Name = "btnFindNext";
            this.btnFindNext.UseVisualStyleBackColor = true;
            this.btnFindNext.Click += new System.EventHandler(this.OnFindNextButtonClick);
            // 
            // txtSearchBox
            // 
            resources.ApplyResources(this.txtSearchBox, "txtSearchBox");
            this.txtSearchBox.Name = "txtSearchBox";
            this.txtSearchBox.KeyDown += new System.Windows.Forms.KeyEventHandler(this.OnSearchBoxKeyDown);
            this.txtSearchBox.TextChanged += new System.EventHandler(this.OnSearchBoxTextChanged);
            // 
            // lblSearch
            // 
            resources.ApplyResources(this.lblSearch, "lblSearch");
            this.lblSearch.Name = "lblSearch";
            // 
            // btnAdd
            // 
            resources.ApplyResources(this.btnAdd, "btnAdd");
            this.btnAdd.Name = "btnAdd";
            this.btnAdd.UseVisualStyleBackColor = true;
            this.btnAdd.Click += new System.EventHandler(this.OnAddCancelButtonClick);
            // 
            // btnCancel
            // 
            resources.ApplyResources(this.btnCancel, "btnCancel");
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.OnAddCancelButtonClick);
            // 
            // ParamSelectionDialog
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnAdd);
            this.Controls.Add(this.treeView);
            this.Controls.Add(this.btnFindNext);
            this.Controls.Add(this.txtSearchBox);
            this.Controls.Add(this.lblSearch);
            this.Name = "ParamSelectionDialog";
            this.PSBackColor.AttributeName = "";
            this.PSBackColor.AttributeType = "";
            this.PSBackColor.Operation = GUILibraryInterfaces.Common.PropertyModel.OperationValue.NONE;
            this.PSVisible.AttributeName = "";
            this.PSVisible.AttributeType = "";
            this.PSVisible.Operation = GUILibraryInterfaces.Common.PropertyModel.OperationValue.NONE;
            this.PSWidgetIdentifer.AttributeName = "";
            this.PSWidgetIdentifer.AttributeType = "";
            this.PSWidgetIdentifer.Operation = GUILibraryInterfaces.Common.PropertyModel.OperationValue.NONE;
            ((System.ComponentModel.ISupportInitialize)(this.treeView)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
    }
}
