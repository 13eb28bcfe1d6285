/*
 * Edits a write-reg-param function block through a tab with an ADL container drop-down and a
 * logical address grid. SetDataDialog runs the base setup, puts the logical address dictionary
 * from the second array item into the grid, then reads ADL_CONTAINER_ID from the block's
 * ParametersList by reflection and selects the matching combo item. GetDataDialog writes the
 * selection back as a "0x"-prefixed hex string, refreshes the logical addresses and returns the
 * base result. No handler wraps the reflection calls, so their exceptions go straight to the
 * caller.
 */
namespace AtvLogicFunctionBlockWriteRegparam
{
    using System;
    using System.Collections.Generic;
    using System.Globalization;
    using System.Reflection;
    using System.Windows.Forms;
    using AtvLogicFunctionBlockGeneric;
    using AtvLogicFunctionBlocks.Properties;

    /// <summary>
    /// This is the dialog of the function block.
    /// </summary>
    public partial class FunctionBlockWriteRegparamDialog : FunctionBlockRWGenericDialog
    {
        /// <summary>
        /// Initializes a new instance of the FunctionBlockWriteRegparamDialog class.
        /// </summary>
        public FunctionBlockWriteRegparamDialog()
        {
            this.InitializeComponent();

            // The combo items follow adlList order, so combo index i stands for container number i
            // + 1 when the parameter is read and written.
            for (int i = 0; i < adlList.Length; i++)
            {
                this.cbAdlContainer.Items.Add(adlList[i]);
            }

            // dataGrid is assigned before InitializeDataGrid and the header lines below, which
            // reach this form's grid through that field.
            this.dataGrid = this.dataGridView;
            this.InitializeDataGrid();

            // Set translatable Headertext as this always breaks when set in properties
            // Don't know why but sinse whe have already set them here set them to Resources aswell...
            this.dataGrid.Columns["AdlContainerColumn"].HeaderText = FunctionBlocksResource.txtAdlContainer;
            this.dataGrid.Columns["LogicalAddressColumn"].HeaderText = FunctionBlocksResource.LogicalAddressColumnHeader;
        }

        /// <summary>
        /// Set the current data to the dialog.
        /// </summary>
        /// <param name="data">The data to set.</param>
        public override void SetDataDialog(object data)
        {
            // The base setup runs first; this.functionBlock is checked below and is not assigned
            // in this class.
            base.SetDataDialog(data);

            // data[1] contains the dictionnary of logical addresses
            var callData = data as object[];
            // If the argument is not an array, or has fewer than two items, the previous
            // dictionary is kept; if the second item is not a Dictionary<string, string>, the
            // field becomes null.
            if (callData != null && callData.Length > 1)
            {
                this.la0xLogicalAddresses = callData[1] as Dictionary<string, string>;
            }
            // The grid is filled after the dictionary is replaced, so it shows the data just
            // passed in.
            base.PopulateLogicalAddressGrid();

            // With no function block, the combo keeps its current selection.
            if (this.functionBlock != null)
            {
                // Get the function block's parameters
                Type type = this.functionBlock.GetType();
                // The members are found with DeclaredOnly, so ParametersList, Count, get_Item and
                // the item properties must be declared on the runtime types themselves, not
                // inherited from a base type.
                object FbParameters = type.InvokeMember("ParametersList", BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly | BindingFlags.GetProperty, null, this.functionBlock, null, CultureInfo.InvariantCulture);
                int paramCount;
                // Count is turned into text and parsed with NumberStyles.None, which accepts
                // digits only; if parsing fails, paramCount is 0 and the loop is skipped.
                if (!Int32.TryParse(FbParameters.GetType().InvokeMember("Count", BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly | BindingFlags.GetProperty, null, FbParameters, null, CultureInfo.InvariantCulture).ToString(), NumberStyles.None, CultureInfo.InvariantCulture, out paramCount))
                {
                    paramCount = 0;
                }

                for (int index = 0; index < paramCount; index++)
                {
                    object p = FbParameters.GetType().InvokeMember("get_Item", BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly | BindingFlags.InvokeMethod, null, FbParameters, new object[] { index }, CultureInfo.InvariantCulture);

                    // Only entries whose OutInputType prints as "Parameters" are examined.
                    if (String.Equals(p.GetType().InvokeMember("OutInputType", BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly | BindingFlags.GetProperty, null, p, null, CultureInfo.InvariantCulture).ToString(), "Parameters"))
                    {
                        string paramName = p.GetType().InvokeMember("Name", BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly | BindingFlags.GetProperty, null, p, null, CultureInfo.InvariantCulture).ToString();
                        int paramValue;

                        // The name is checked first, so InitialValue is read only for
                        // ADL_CONTAINER_ID; Substring(2) drops the prefix and the rest is parsed
                        // as hex, so "0xA" gives 10. A value shorter than two characters makes
                        // Substring throw, and a failed parse leaves the selection unchanged.
                        if (String.Equals(paramName, "ADL_CONTAINER_ID") && Int32.TryParse(p.GetType().InvokeMember("InitialValue", BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly | BindingFlags.GetProperty, null, p, null, CultureInfo.InvariantCulture).ToString().Substring(2), NumberStyles.HexNumber, null, out paramValue))
                        {
                            // Container numbers start at 1 and combo indexes start at 0, so 10
                            // selects index 9; "0x0" gives -1, which clears the selection, and a
                            // number past the item count makes the setter throw.
                            this.cbAdlContainer.SelectedIndex = paramValue - 1;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Get the settings of the dialog (from controls values)
        /// Settings are set back in properties of the function block.
        /// </summary>
        /// <returns>The dialog setting</returns>
        public override object GetDataDialog()
        {
            // With no function block, nothing is written back and the logical addresses are not
            // refreshed; only the base result is returned.
            if (this.functionBlock != null)
            {
                // Update Function Block's parameters
                Type type = this.functionBlock.GetType();
                object FbParameters = type.InvokeMember("ParametersList", BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly | BindingFlags.GetProperty, null, this.functionBlock, null, CultureInfo.InvariantCulture);
                int paramCount;
                if (!Int32.TryParse(FbParameters.GetType().InvokeMember("Count", BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly | BindingFlags.GetProperty, null, FbParameters, null, CultureInfo.InvariantCulture).ToString(), NumberStyles.None, CultureInfo.InvariantCulture, out paramCount))
                {
                    paramCount = 0;
                }

                for (int index = 0; index < paramCount; index++)
                {
                    object p = FbParameters.GetType().InvokeMember("get_Item", BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly | BindingFlags.InvokeMethod, null, FbParameters, new object[] { index }, CultureInfo.InvariantCulture);

                    if (String.Equals(p.GetType().InvokeMember("OutInputType", BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly | BindingFlags.GetProperty, null, p, null, CultureInfo.InvariantCulture).ToString(), "Parameters"))
                    {
                        string paramName = p.GetType().InvokeMember("Name", BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly | BindingFlags.GetProperty, null, p, null, CultureInfo.InvariantCulture).ToString();
                        if (String.Equals(paramName, "ADL_CONTAINER_ID"))
                        {
                            // The one-based container number is written as uppercase hex after
                            // "0x", so index 9 becomes "0xA"; with no selection, SelectedIndex is
                            // -1 and the value is "0x0".
                            string value = "0x" + (this.cbAdlContainer.SelectedIndex + 1).ToString("X", CultureInfo.InvariantCulture);
                            // The value is written in the same format that SetDataDialog parses,
                            // so reopening the dialog selects the same item.
                            p.GetType().InvokeMember("InitialValue", BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly | BindingFlags.SetProperty, null, p, new object[] { value }, CultureInfo.InvariantCulture);
                        }
                    }
                }

                // Update logical addresses according to current ADL container
                // This is needed even without our parameters!
                this.UpdateLogicalAddresses();
            }

            // This is called last, after the parameter and the logical addresses have been
            // updated.
            return base.GetDataDialog();
        }

        private void dataGridView_CellValidated(object sender, DataGridViewCellEventArgs e)
        {
            // The grid event is wired in the designer and passed unchanged to the shared base
            // handler.
            this.OnDataGridViewCellValidated(sender, e);
        }
    }
}
