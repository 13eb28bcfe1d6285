/*
 * Provides the editing dialog for READ_REG_PARAM blocks, which pairs an ADL container choice with
 * a grid of logical addresses. SetDataDialog takes the address dictionary from the incoming data
 * and fills the grid. It then reads the block's ADL_CONTAINER_ID parameter by reflection to select
 * the matching combo box entry. GetDataDialog runs the reverse path: it writes the selected entry
 * back to that parameter as a hexadecimal string and calls UpdateLogicalAddresses before returning
 * the base result. Combo index and container ID stay one apart in both directions, so a load
 * followed by a save round-trips.
 */
namespace AtvLogicFunctionBlockReadRegparam
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Globalization;
    using System.Reflection;
    using System.Windows.Forms;

    using AtvLogicFunctionBlockGeneric;

    public class FunctionBlockReadRegparamDialog : FunctionBlockRWGenericDialog
    {
        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="FunctionBlockReadRegparamDialog"/> class.
        /// </summary>
        public FunctionBlockReadRegparamDialog()
        {
            this.InitializeComponent();
            
            // Items are added in adlList order, so combo index i stands for container ID i+1 in
            // SetDataDialog and GetDataDialog.
            for (int i = 0; i < adlList.Length; i++)
            {
                this.cbAdlContainer.Items.Add(adlList[i]);
            }

            // The inherited dataGrid field is pointed at this dialog's grid before
            // InitializeDataGrid runs and before the header lookups below go through it.
            this.dataGrid = this.dataGridView;
            this.InitializeDataGrid();

            // The lookups use the column Name values set in InitializeComponent, so renaming a
            // column there breaks these two lines.
            this.dataGrid.Columns["AdlContainerColumn"].HeaderText = AtvLogicFunctionBlocks.Properties.FunctionBlocksResource.txtAdlContainer;
            this.dataGrid.Columns["LogicalAddressColumn"].HeaderText = AtvLogicFunctionBlocks.Properties.FunctionBlocksResource.LogicalAddressColumnHeader;
        }
        #endregion

        #region Methods
        
        /// <summary>
        /// Set data information
        /// </summary>
        /// <param name="data">data information</param>
        public override void SetDataDialog(object data)
        {
            base.SetDataDialog(data);

            // The address dictionary is taken from the second element of an object array; if data
            // is not such an array or has fewer than two elements, the field keeps its previous
            // value, and a second element of another type sets it to null.
            object[] dataArray = data as object[];
            if (dataArray != null && dataArray.Length > 1)
            {
                this.la0xLogicalAddresses = dataArray[1] as Dictionary<string, string>;
            }

            // The grid is refilled on every call, even when no new dictionary arrived.
            this.PopulateLogicalAddressGrid();

            if (this.functionBlock != null)
            {
                // ParametersList is read as a public instance property declared on the block's own
                // type, not one inherited from a base type.
                object parametersList = this.functionBlock.GetType().InvokeMember("ParametersList", BindingFlags.Instance | BindingFlags.Public | BindingFlags.GetProperty | BindingFlags.DeclaredOnly, null, this.functionBlock, null, CultureInfo.InvariantCulture);

                int paramNumber;
                // Count is converted through its string form with NumberStyles.None, so a value
                // that fails to parse makes the loop below run zero times.
                if (!int.TryParse(parametersList.GetType().InvokeMember("Count", BindingFlags.Instance | BindingFlags.Public | BindingFlags.GetProperty | BindingFlags.DeclaredOnly, null, parametersList, null, CultureInfo.InvariantCulture).ToString(), NumberStyles.None, CultureInfo.InvariantCulture, out paramNumber))
                {
                    paramNumber = 0;
                }

                for (int i = 0; i < paramNumber; i++)
                {
                    // get_Item is the indexer's getter, called by name with the index i.
                    object parameter = parametersList.GetType().InvokeMember("get_Item", BindingFlags.Instance | BindingFlags.Public | BindingFlags.InvokeMethod | BindingFlags.DeclaredOnly, null, parametersList, new object[] { i }, CultureInfo.InvariantCulture);

                    int initialValue;
                    // The && tests short-circuit, so InitialValue is parsed only for the
                    // ADL_CONTAINER_ID entry of the Parameters group; the loop does not stop at a
                    // match, so the last matching entry wins.
                    if (string.Equals(parameter.GetType().InvokeMember("OutInputType", BindingFlags.Instance | BindingFlags.Public | BindingFlags.GetProperty | BindingFlags.DeclaredOnly, null, parameter, null, CultureInfo.InvariantCulture).ToString(), "Parameters")
                        && string.Equals(parameter.GetType().InvokeMember("Name", BindingFlags.Instance | BindingFlags.Public | BindingFlags.GetProperty | BindingFlags.DeclaredOnly, null, parameter, null, CultureInfo.InvariantCulture).ToString(), "ADL_CONTAINER_ID")
                        && int.TryParse(parameter.GetType().InvokeMember("InitialValue", BindingFlags.Instance | BindingFlags.Public | BindingFlags.GetProperty | BindingFlags.DeclaredOnly, null, parameter, null, CultureInfo.InvariantCulture).ToString().Substring(2), NumberStyles.HexNumber, null, out initialValue)) // skip the "0x" prefix
                    {
                        // Stored ID to combo index: "0x3" becomes hex "3", value 3, index 2.
                        this.cbAdlContainer.SelectedIndex = initialValue - 1;
                    }
                }
            }
        }

        /// <summary>
        /// Get data information
        /// </summary>
        /// <returns>data information</returns>
        public override object GetDataDialog()
        {
            if (this.functionBlock != null)
            {
                object parametersList = this.functionBlock.GetType().InvokeMember("ParametersList", BindingFlags.Instance | BindingFlags.Public | BindingFlags.GetProperty | BindingFlags.DeclaredOnly, null, this.functionBlock, null, CultureInfo.InvariantCulture);
                
                int paramNumber;
                if (!int.TryParse(parametersList.GetType().InvokeMember("Count", BindingFlags.Instance | BindingFlags.Public | BindingFlags.GetProperty | BindingFlags.DeclaredOnly, null, parametersList, null, CultureInfo.InvariantCulture).ToString(), NumberStyles.None, CultureInfo.InvariantCulture, out paramNumber))
                {
                    paramNumber = 0;
                }

                for (int i = 0; i < paramNumber; i++)
                {
                    object parameter = parametersList.GetType().InvokeMember("get_Item", BindingFlags.Instance | BindingFlags.Public | BindingFlags.InvokeMethod | BindingFlags.DeclaredOnly, null, parametersList, new object[] { i }, CultureInfo.InvariantCulture);

                    if (string.Equals(parameter.GetType().InvokeMember("OutInputType", BindingFlags.Instance | BindingFlags.Public | BindingFlags.GetProperty | BindingFlags.DeclaredOnly, null, parameter, null, CultureInfo.InvariantCulture).ToString(), "Parameters")
                        && string.Equals(parameter.GetType().InvokeMember("Name", BindingFlags.Instance | BindingFlags.Public | BindingFlags.GetProperty | BindingFlags.DeclaredOnly, null, parameter, null, CultureInfo.InvariantCulture).ToString(), "ADL_CONTAINER_ID"))
                    {
                        // Inverse of the read in SetDataDialog: index 10 gives 11, formatted in
                        // upper-case hex as "0xB"; with no selection, index -1 gives "0x0".
                        string initialValue = "0x" + (this.cbAdlContainer.SelectedIndex + 1).ToString("X", CultureInfo.InvariantCulture);

                        parameter.GetType().InvokeMember("InitialValue", BindingFlags.Instance | BindingFlags.Public | BindingFlags.SetProperty | BindingFlags.DeclaredOnly, null, parameter, new object[] { initialValue }, CultureInfo.InvariantCulture);
                    }
                }

                // Runs after the container ID has been stored, and only when a block is attached.
                this.UpdateLogicalAddresses();
            }

            return base.GetDataDialog();
        }

        /// <summary>
        /// Handles dataGridView event.
        /// </summary>
        /// <param name="sender">dataGrid</param>
        /// <param name="e">DataGridView event</param>
        private void dataGridView_CellValidated(object sender, DataGridViewCellEventArgs e)
        {
            // Forwards the grid's CellValidated event, wired in InitializeComponent, to the
            // inherited handler.
            this.OnDataGridViewCellValidated(sender, e);
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // Owned components are released only on an explicit Dispose; the base class then
            // disposes the rest.
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }

            base.Dispose(disposing);
        }

        #endregion

        #region Windows Forms Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FunctionBlockReadRegparamDialog));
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
            // 
            // tab.Controls
            // 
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
            // FunctionBlockReadRegparamDialog
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tab);
            this.Name = "FunctionBlockReadRegparamDialog";
            this.tab.ResumeLayout(false);
            this.tab.PerformLayout();
            this.tabParameters.ResumeLayout(false);
            this.tabParameters.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private IContainer components;
        private TabControl tab;
        private TabPage tabParameters;
        private Label lblAdlContainer;
        /// <summary>
        /// Drop-down list style, so the user can only pick an existing entry and cannot type a
        /// value.
        /// </summary>
        private ComboBox cbAdlContainer;
        private DataGridView dataGridView;
        /// <summary>
        /// Read-only, unsortable and fixed-width; LogicalAddressColumn is the grid's only editable
        /// column.
        /// </summary>
        private DataGridViewTextBoxColumn AdlContainerColumn;
        private DataGridViewTextBoxColumn LogicalAddressColumn;
    }
}
