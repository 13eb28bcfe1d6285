namespace AtvLogicFunctionBlockWriteRegparam
{
    partial class FunctionBlockWriteRegparamDialog
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FunctionBlockWriteRegparamDialog));
            this.tab = new System.Windows.Forms.TabControl();
            this.tabParameters = new System.Windows.Forms.TabPage();
            this.dataGridView = new System.Windows.Forms.DataGridView();
            this.AdlContainerColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.LogicalAddressColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.cbAdlContainer = new System.Windows.Forms.ComboBox();
            this.lblAdlContainer = new System.Windows.Forms.Label();
            this.tab.SuspendLayout();
            this.tabParameters.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView)).BeginInit();
            this.SuspendLayout();
            // 
            // tabComment
            // 
            resources.ApplyResources(this.tabComment, "tabComment");
            // 
            // tab
            // 
            this.tab.Controls.Add(this.tabParameters);
            this.tab.Controls.Add(this.tabComment);
            resources.ApplyResources(this.tab, "tab");
            this.tab.Name = "tab";
            this.tab.SelectedIndex = 0;
            this.tab.Controls.SetChildIndex(this.tabComment, 0);
            this.tab.Controls.SetChildIndex(this.tabParameters, 0);
            // 
            // tabParameters
            // 
            this.tabParameters.Controls.Add(this.dataGridView);
            this.tabParameters.Controls.Add(this.cbAdlContainer);
            this.tabParameters.Controls.Add(this.lblAdlContainer);
            resources.ApplyResources(this.tabParameters, "tabParameters");
            this.tabParameters.Name = "tabParameters";
            this.tabParameters.UseVisualStyleBackColor = true;
            // 
            // dataGridView
            // 
            this.dataGridView.AllowUserToAddRows = false;
            this.dataGridView.AllowUserToDeleteRows = false;
            this.dataGridView.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridView.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.AdlContainerColumn,
            this.LogicalAddressColumn});
            resources.ApplyResources(this.dataGridView, "dataGridView");
            this.dataGridView.Name = "dataGridView";
            this.dataGridView.CellValidated += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridView_CellValidated);
            // 
            // AdlContainerColumn
            // 
            resources.ApplyResources(this.AdlContainerColumn, "AdlContainerColumn");
            this.AdlContainerColumn.Name = "AdlContainerColumn";
            this.AdlContainerColumn.ReadOnly = true;
            this.AdlContainerColumn.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.AdlContainerColumn.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // LogicalAddressColumn
            // 
            resources.ApplyResources(this.LogicalAddressColumn, "LogicalAddressColumn");
            this.LogicalAddressColumn.Name = "LogicalAddressColumn";
            this.LogicalAddressColumn.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.LogicalAddressColumn.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // cbAdlContainer
            // 
            this.cbAdlContainer.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbAdlContainer.FormattingEnabled = true;
            resources.ApplyResources(this.cbAdlContainer, "cbAdlContainer");
            this.cbAdlContainer.Name = "cbAdlContainer";
            // 
            // lblAdlContainer
            // 
            resources.ApplyResources(this.lblAdlContainer, "lblAdlContainer");
            this.lblAdlContainer.Name = "lblAdlContainer";
            // 
            // $this
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tab);
            this.Name = "FunctionBlockWriteRegparamDialog";
            this.tab.ResumeLayout(false);
            this.tab.PerformLayout();
            this.tabParameters.ResumeLayout(false);
            this.tabParameters.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.TabControl tab;
        private System.Windows.Forms.TabPage tabParameters;
        private System.Windows.Forms.Label lblAdlContainer;
        private System.Windows.Forms.ComboBox cbAdlContainer;
        private System.Windows.Forms.DataGridView dataGridView;
        private System.Windows.Forms.DataGridViewTextBoxColumn AdlContainerColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn LogicalAddressColumn;
    }
}
