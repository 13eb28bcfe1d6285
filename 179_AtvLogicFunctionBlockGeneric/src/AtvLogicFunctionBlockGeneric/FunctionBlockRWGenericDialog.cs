namespace AtvLogicFunctionBlockGeneric
{
    using System.Collections.Generic;
    using System.Drawing;
    using System.Globalization;
    using System.Windows.Forms;
    using AtvLogicDataProject.FunctionBlocks;

    /// <summary>
    /// Panel of the blocks that read or write drive parameters through an ADL container (LA01 to LA08): besides
    /// the generic Comment tab, a grid shows each container with the logical address ("0x" + hex) it is
    /// associated with; the edited associations are given back with the block.
    /// </summary>
    public class FunctionBlockRWGenericDialog : FunctionBlockGenericDialog
    {
        private const string LogicalAddressPrefix = "0x";

        /// <summary>
        /// The ADL containers, in container number order (index + 1 is the container number).
        /// </summary>
        protected readonly string[] adlList = new string[] { "LA01", "LA02", "LA03", "LA04", "LA05", "LA06", "LA07", "LA08" };

        /// <summary>
        /// The grid of containers (first column) and logical addresses (second column), set by the derived dialog.
        /// </summary>
        protected DataGridView dataGrid;

        /// <summary>
        /// The logical address of each ADL container, "0x" + hex.
        /// </summary>
        protected Dictionary<string, string> la0xLogicalAddresses = new Dictionary<string, string>();

        private const string AdlContainerParameter = "ADL_CONTAINER_ID";

        /// <summary>
        /// The container the block reads or writes through, when this base laid out the parameters page.
        /// </summary>
        private ComboBox adlContainer;

        /// <summary>
        /// Lays out the dialog of a block whose only parameter is its ADL container (ADL_CONTAINER_ID, "0x" + hex
        /// container number), as the register blocks' dialogs show it: a parameters page with the container choice
        /// and the logical address grid, then the comment page.
        /// </summary>
        protected void AddParametersPage(string pageText, string containerText, string addressText)
        {
            TabControl tab = new TabControl { Name = "tab", Dock = DockStyle.Fill };
            TabPage tabParameters = new TabPage { Name = "tabParameters", Text = pageText, UseVisualStyleBackColor = true };
            this.adlContainer = new ComboBox { Name = "cbAdlContainer", DropDownStyle = ComboBoxStyle.DropDownList, Location = new Point(130, 9), Width = 120 };
            this.adlContainer.Items.AddRange(this.adlList);
            this.dataGrid = new DataGridView { Name = "dataGridView", AllowUserToAddRows = false, AllowUserToDeleteRows = false, Location = new Point(6, 40), Size = new Size(390, 230) };
            this.dataGrid.Columns.Add(new DataGridViewTextBoxColumn { Name = "AdlContainerColumn", HeaderText = containerText, ReadOnly = true, SortMode = DataGridViewColumnSortMode.NotSortable });
            this.dataGrid.Columns.Add(new DataGridViewTextBoxColumn { Name = "LogicalAddressColumn", HeaderText = addressText, SortMode = DataGridViewColumnSortMode.NotSortable });
            this.dataGrid.CellValidated += this.OnDataGridViewCellValidated;
            this.InitializeDataGrid();
            tabParameters.Controls.Add(new Label { Name = "lblAdlContainer", Text = containerText, Location = new Point(6, 12), AutoSize = true });
            tabParameters.Controls.Add(this.adlContainer);
            tabParameters.Controls.Add(this.dataGrid);
            tab.Controls.Add(tabParameters);
            tab.Controls.Add(this.tabComment);
            this.Controls.Add(tab);
            this.Size = new Size(411, 304);
        }

        /// <summary>
        /// The block's ADL_CONTAINER_ID parameter, when it has one.
        /// </summary>
        private InputOutputParameterInternal AdlContainerOf(object block)
        {
            FunctionBlock functionBlock = block as FunctionBlock;
            if (functionBlock != null)
            {
                foreach (InputOutputParameterInternal parameter in functionBlock.ParametersList)
                {
                    if (parameter.OutInputType == InputOutputParameterInternal.InputOutputParameterInternalType.Parameters && parameter.Name == AdlContainerParameter)
                    {
                        return parameter;
                    }
                }
            }

            return null;
        }

        /// <summary>
        /// Set data information: { block, ADL container associations }; the parameters page shows them.
        /// </summary>
        public override void SetDataDialog(object data)
        {
            base.SetDataDialog(data);
            if (this.adlContainer != null)
            {
                object[] dataArray = data as object[];
                if (dataArray != null && dataArray.Length > 1)
                {
                    this.la0xLogicalAddresses = dataArray[1] as Dictionary<string, string>;
                }

                this.PopulateLogicalAddressGrid();
                InputOutputParameterInternal container = this.AdlContainerOf(this.functionBlock);
                int number;
                if (container != null && container.InitialValue != null && container.InitialValue.Length > 2
                    && int.TryParse(container.InitialValue.Substring(2), NumberStyles.HexNumber, CultureInfo.InvariantCulture, out number))
                {
                    this.adlContainer.SelectedIndex = number - 1;
                }
            }
        }

        /// <summary>
        /// One row per ADL container.
        /// </summary>
        protected void InitializeDataGrid()
        {
            this.dataGrid.Rows.Clear();
            foreach (string adl in this.adlList)
            {
                this.dataGrid.Rows.Add(adl, string.Empty);
            }
        }

        /// <summary>
        /// Shows the logical address of each container.
        /// </summary>
        protected void PopulateLogicalAddressGrid()
        {
            foreach (DataGridViewRow row in this.dataGrid.Rows)
            {
                string address;
                row.Cells[1].Value = this.la0xLogicalAddresses != null && this.la0xLogicalAddresses.TryGetValue((string)row.Cells[0].Value, out address) ? address : string.Empty;
            }
        }

        /// <summary>
        /// Takes the logical addresses shown in the grid back into the associations.
        /// </summary>
        protected void UpdateLogicalAddresses()
        {
            if (this.la0xLogicalAddresses == null)
            {
                this.la0xLogicalAddresses = new Dictionary<string, string>();
            }

            foreach (DataGridViewRow row in this.dataGrid.Rows)
            {
                string address = row.Cells[1].Value as string;
                if (!string.IsNullOrEmpty(address))
                {
                    this.la0xLogicalAddresses[(string)row.Cells[0].Value] = address;
                }
            }
        }

        /// <summary>
        /// A logical address is written "0x" + hex (16 bits); any other text is put back to the container's current address.
        /// </summary>
        protected void OnDataGridViewCellValidated(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex < 0 || e.ColumnIndex != 1)
            {
                return;
            }

            DataGridViewCell cell = this.dataGrid.Rows[e.RowIndex].Cells[e.ColumnIndex];
            string text = cell.Value as string;
            ushort address;
            if (text != null && text.StartsWith(LogicalAddressPrefix, System.StringComparison.OrdinalIgnoreCase)
                && ushort.TryParse(text.Substring(LogicalAddressPrefix.Length), NumberStyles.HexNumber, CultureInfo.InvariantCulture, out address))
            {
                cell.Value = LogicalAddressPrefix + address.ToString("X4", CultureInfo.InvariantCulture);
            }
            else
            {
                string current;
                cell.Value = this.la0xLogicalAddresses != null && this.la0xLogicalAddresses.TryGetValue((string)this.dataGrid.Rows[e.RowIndex].Cells[0].Value, out current) ? current : string.Empty;
            }
        }

        /// <summary>
        /// Get data information: { block, ADL container associations }.
        /// </summary>
        /// <returns>data information</returns>
        public override object GetDataDialog()
        {
            if (this.adlContainer != null && this.functionBlock != null)
            {
                InputOutputParameterInternal container = this.AdlContainerOf(this.functionBlock);
                if (container != null)
                {
                    container.InitialValue = LogicalAddressPrefix + (this.adlContainer.SelectedIndex + 1).ToString("X", CultureInfo.InvariantCulture);
                }

                this.UpdateLogicalAddresses();
            }

            object[] data = (object[])base.GetDataDialog();
            data[1] = this.la0xLogicalAddresses;
            return data;
        }
    }
}
