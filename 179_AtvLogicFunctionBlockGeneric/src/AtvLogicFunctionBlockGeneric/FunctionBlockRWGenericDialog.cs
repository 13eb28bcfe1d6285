namespace AtvLogicFunctionBlockGeneric
{
    using System.Collections.Generic;
    using System.Globalization;
    using System.Windows.Forms;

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
            object[] data = (object[])base.GetDataDialog();
            data[1] = this.la0xLogicalAddresses;
            return data;
        }
    }
}
