/*
 * Backs an editor dialog for a read-bit-parameter function block, built on a shared read/write
 * dialog base. It offers a container picker, a bit position from 0 to 15 and a grid of logical
 * addresses. SetDataDialog fills these controls from the block's parameter list, reached through
 * reflection, and GetDataDialog writes them back as "0x"-prefixed hexadecimal strings. The two
 * methods use the same text format, so values survive a load and save round trip.
 */
namespace AtvLogicFunctionBlockReadBitparam {
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Globalization;
    using System.Drawing;
    using System.Windows.Forms;

    /// <summary>
    /// Read Bit Param dialog
    /// </summary>
    public class FunctionBlockReadBitparamDialog : AtvLogicFunctionBlockGeneric.FunctionBlockRWGenericDialog {
        /// <summary>
        /// Bit Position property name
        /// </summary>
        private const string BitPosition = "BIT_POSITION";
        #region dialog fields
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        private System.Windows.Forms.TabControl tab;
        private System.Windows.Forms.TabPage tabParameters;
        private System.Windows.Forms.Label lblAdlContainer;
        private System.Windows.Forms.Label lblBitPosition;
        /// <summary>
        /// Its designer range is 0 to 15, so a loaded bit position must lie in that range before it
        /// is assigned.
        /// </summary>
        private System.Windows.Forms.NumericUpDown numBitPosition;
        private System.Windows.Forms.ComboBox cbAdlContainer;
        private System.Windows.Forms.DataGridView dataGridView;
        private System.Windows.Forms.DataGridViewTextBoxColumn AdlContainerColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn LogicalAddressColumn;
        #endregion
        /// <summary>
        /// Constructor
        /// </summary>
        public FunctionBlockReadBitparamDialog () {
            this.InitializeComponent();
            // initializes list of ADL containers
            for (int i = 0; i < this.adlList.Length; i++) {
                // List order sets the mapping: the item at index i stands for container id i + 1
                // in SetDataDialog and GetDataDialog.
                this.cbAdlContainer.Items.Add(this.adlList[i]);
            }
            // initializes data grid view
            this.dataGrid = this.dataGridView;
            this.InitializeDataGrid();
            // Columns are looked up by the Name set in InitializeComponent, so renaming a column
            // there breaks these two lines.
            this.dataGrid.Columns["AdlContainerColumn"].HeaderText = AtvLogicFunctionBlocks.Properties.FunctionBlocksResource.txtAdlContainer;
            this.dataGrid.Columns["LogicalAddressColumn"].HeaderText = AtvLogicFunctionBlocks.Properties.FunctionBlocksResource.LogicalAddressColumnHeader;
        }

        /// <summary>
        /// This method is called once the function block is created in order to load its data to the dialog
        /// </summary>
        /// <param name="data">Data passed to the dialog</param>
        public override void SetDataDialog(Object data) {
            // The base runs first; the lines below then read this.functionBlock.
            base.SetDataDialog(data);

            Object[] param = data as Object[];
            // The logical address map is only replaced when data is an array with at least two
            // items; otherwise the previous map stays.
            if (param != null && param.Length > 1) {
                this.la0xLogicalAddresses = param[1] as Dictionary<string, string>;
            }
            
            // The grid is populated even when there is no function block, so the parameter loop
            // below is its only guarded part.
            this.PopulateLogicalAddressGrid();

            if (this.functionBlock != null) {
                // Every member is reached by reflection with DeclaredOnly, so each property must
                // be declared on the runtime type itself, not inherited.
                object pl = this.functionBlock.GetType().InvokeMember("ParametersList", System.Reflection.BindingFlags.DeclaredOnly | System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.GetProperty, null, this.functionBlock, new object[] { }, CultureInfo.InvariantCulture);
                int nParameters;
                // Count is turned into text and parsed with NumberStyles.None, which accepts plain
                // digits only; if parsing fails the loop runs zero times.
                if (!Int32.TryParse(pl.GetType().InvokeMember("Count", System.Reflection.BindingFlags.DeclaredOnly | System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.GetProperty, null, pl, new object[] { }, CultureInfo.InvariantCulture).ToString(), NumberStyles.None, CultureInfo.InvariantCulture, out nParameters)) {
                    nParameters = 0;
                }
                for (int i = 0; i < nParameters; i++) {
                    // get_Item is the indexer's getter, called as a method with the position i.
                    object parameter = pl.GetType().InvokeMember("get_Item", System.Reflection.BindingFlags.DeclaredOnly | System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.InvokeMethod, null, pl, new object[] { i }, CultureInfo.InvariantCulture);
                    // Only entries whose OutInputType text is exactly "Parameters" are considered;
                    // all others are skipped.
                    if (string.Equals(parameter.GetType().InvokeMember("OutInputType", System.Reflection.BindingFlags.DeclaredOnly | System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.GetProperty, null, parameter, new object[] { }, CultureInfo.InvariantCulture).ToString(), "Parameters")) {
                        string name = parameter.GetType().InvokeMember("Name", System.Reflection.BindingFlags.DeclaredOnly | System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.GetProperty, null, parameter, new object[] { }, CultureInfo.InvariantCulture).ToString();
                        // Adl Container index
                        if (string.Equals(name, "ADL_CONTAINER_ID")) {
                            int value;
                            // Substring(2) drops the two-character prefix before hex parsing, so
                            // "0x3" parses to 3 and selects index 2. An unparsable value leaves
                            // the selection unchanged.
                            if (Int32.TryParse(parameter.GetType().InvokeMember("InitialValue", System.Reflection.BindingFlags.DeclaredOnly | System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.GetProperty, null, parameter, new object[] { }, CultureInfo.InvariantCulture).ToString().Substring(2), NumberStyles.HexNumber, null, out value)) {
                                this.cbAdlContainer.SelectedIndex = value - 1;
                            }
                        }
                        else if (string.Equals(name, BitPosition)) {
                            int value;
                            if (Int32.TryParse(parameter.GetType().InvokeMember("InitialValue", System.Reflection.BindingFlags.DeclaredOnly | System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.GetProperty, null, parameter, new object[] { }, CultureInfo.InvariantCulture).ToString().Substring(2), NumberStyles.HexNumber, null, out value)) {
                                // For example "0xF" becomes 15, the control's upper limit.
                                this.numBitPosition.Value = value;
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// This method is called in order to save the dialog data to the function block
        /// </summary>
        /// <returns>returns an object with the dialog info</returns>
        public override object GetDataDialog() {
            // Without a function block, nothing is written back and UpdateLogicalAddresses is
            // skipped, but the base result is still returned.
            if (this.functionBlock != null) {
                object pl = this.functionBlock.GetType().InvokeMember("ParametersList", System.Reflection.BindingFlags.DeclaredOnly | System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.GetProperty, null, this.functionBlock, new object[] { }, CultureInfo.InvariantCulture);
                int nParameters;
                if (!Int32.TryParse(pl.GetType().InvokeMember("Count", System.Reflection.BindingFlags.DeclaredOnly | System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.GetProperty, null, pl, new object[] { }, CultureInfo.InvariantCulture).ToString(), NumberStyles.None, CultureInfo.InvariantCulture, out nParameters)) {
                    nParameters = 0;
                }
                for (int i = 0; i < nParameters; i++) {
                    object parameter = pl.GetType().InvokeMember("get_Item", System.Reflection.BindingFlags.DeclaredOnly | System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.InvokeMethod, null, pl, new object[] { i }, CultureInfo.InvariantCulture);
                    if (string.Equals(parameter.GetType().InvokeMember("OutInputType", System.Reflection.BindingFlags.DeclaredOnly | System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.GetProperty, null, parameter, new object[] { }, CultureInfo.InvariantCulture).ToString(), "Parameters")) {
                        string name = parameter.GetType().InvokeMember("Name", System.Reflection.BindingFlags.DeclaredOnly | System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.GetProperty, null, parameter, new object[] { }, CultureInfo.InvariantCulture).ToString();
                        if (string.Equals(name, "ADL_CONTAINER_ID")) {
                            // The index is stored one-based in uppercase hex: index 10 gives
                            // "0xB". With no selection, SelectedIndex is -1 and "0x0" is written.
                            string value = "0x" + (this.cbAdlContainer.SelectedIndex + 1).ToString("X", CultureInfo.InvariantCulture);
                            parameter.GetType().InvokeMember("InitialValue", System.Reflection.BindingFlags.DeclaredOnly | System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.SetProperty, null, parameter, new object[] { value }, CultureInfo.InvariantCulture);
                        }
                        else if (string.Equals(name, BitPosition)) {
                            // The decimal control value is cast to int before formatting, so bit
                            // 12 is stored as "0xC", the format SetDataDialog parses back.
                            string value = "0x" + ((int)this.numBitPosition.Value).ToString("X", CultureInfo.InvariantCulture);
                            parameter.GetType().InvokeMember("InitialValue", System.Reflection.BindingFlags.DeclaredOnly | System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.SetProperty, null, parameter, new object[] { value }, CultureInfo.InvariantCulture);
                        }
                    }
                }
                // Runs after both parameters are written, once per save, and only when a function
                // block exists.
                this.UpdateLogicalAddresses();
            }
            return base.GetDataDialog();
        }

        /// <summary>
        /// Wired to CellValidated in InitializeComponent; it passes each validated cell to the base
        /// handler for logical address entries.
        /// </summary>
        void dataGridView_CellValidated(object sender, DataGridViewCellEventArgs e) {
            base.OnDataGridViewCellValidated(sender, e);
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing) {
            // Designer components are disposed only on an explicit dispose, not during
            // finalization; the base then releases its own resources.
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Designer created code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent() {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AtvLogicFunctionBlockReadBitparam.FunctionBlockReadBitparamDialog));
            this.tab = new System.Windows.Forms.TabControl();
            this.tabParameters = new System.Windows.Forms.TabPage();
            this.dataGridView = new System.Windows.Forms.DataGridView();
            this.AdlContainerColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.LogicalAddressColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.cbAdlContainer = new System.Windows.Forms.ComboBox();
            this.numBitPosition = new System.Windows.Forms.NumericUpDown();
            this.lblBitPosition = new System.Windows.Forms.Label();
            this.lblAdlContainer = new System.Windows.Forms.Label();
            this.tab.SuspendLayout();
            this.tabParameters.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numBitPosition)).BeginInit();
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
            this.tabParameters.Controls.Add(this.numBitPosition);
            this.tabParameters.Controls.Add(this.lblBitPosition);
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
            // numBitPosition
            // 
            resources.ApplyResources(this.numBitPosition, "numBitPosition");
            this.numBitPosition.Maximum = new decimal(new int[] {
            15,
            0,
            0,
            0});
            this.numBitPosition.Name = "numBitPosition";
            // 
            // lblBitPosition
            // 
            resources.ApplyResources(this.lblBitPosition, "lblBitPosition");
            this.lblBitPosition.Name = "lblBitPosition";
            // 
            // lblAdlContainer
            // 
            resources.ApplyResources(this.lblAdlContainer, "lblAdlContainer");
            this.lblAdlContainer.Name = "lblAdlContainer";
            // 
            // FunctionBlockReadBitparamDialog
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tab);
            this.Name = "FunctionBlockReadBitparamDialog";
            this.tab.ResumeLayout(false);
            this.tab.PerformLayout();
            this.tabParameters.ResumeLayout(false);
            this.tabParameters.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numBitPosition)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion
    }
}
