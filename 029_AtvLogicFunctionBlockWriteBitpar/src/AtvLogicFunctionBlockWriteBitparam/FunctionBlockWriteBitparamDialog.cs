/*
 * Edits a write-bit-param function block through a tab with an ADL container drop-down, a bit
 * position spinner and a logical address grid. SetDataDialog fills the controls in a fixed order:
 * the base setup first, then the grid from the logical address dictionary, then ADL_CONTAINER_ID
 * and BIT_POSITION read by reflection from the block's ParametersList. GetDataDialog takes the
 * reverse path: it writes both values back as "0x"-prefixed hex strings, refreshes the logical
 * addresses and returns the base result. Because both methods use the same hex format, a value
 * written by one is read back unchanged by the other.
 */
namespace AtvLogicFunctionBlockWriteBitparam
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Globalization;
    using System.Reflection;
    using System.Windows.Forms;
    using AtvLogicFunctionBlockGeneric;
    using AtvLogicFunctionBlocks.Properties;

    /// <summary>
    /// This is the dialog of the function block.
    /// </summary>
    public partial class FunctionBlockWriteBitparamDialog : FunctionBlockRWGenericDialog
    {
        /// <summary>
        /// This name is matched against each parameter's Name in both directions, and String.Equals
        /// compares ordinally and case-sensitively, so it must match the block's parameter name
        /// exactly.
        /// </summary>
        private const string BitPosition = "BIT_POSITION";

        /// <summary>
        /// Initializes a new instance of the FunctionBlockWriteBitparamDialog class.
        /// </summary>
        public FunctionBlockWriteBitparamDialog()
        {
            this.InitializeComponent();

            // The combo items follow adlList order, so combo index i stands for container number i
            // + 1 in the parameter mapping below.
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

            // data[1] contains the dictionary of logical addresses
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

            try
            {
                // With no function block, nothing is loaded and the combo and spinner keep their
                // current values.
                if (this.functionBlock != null)
                {
                    // Get the function block's parameters
                    Type type = this.functionBlock.GetType();
                    // The members are found with DeclaredOnly, so ParametersList, Count, get_Item
                    // and the item properties must be declared on the runtime types themselves,
                    // not inherited from a base type.
                    object FbParameters = type.InvokeMember("ParametersList", BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly | BindingFlags.GetProperty, null, this.functionBlock, null, CultureInfo.InvariantCulture);
                    int paramCount;
                    // Count is turned into text and parsed; NumberStyles.None accepts digits only,
                    // so any text that fails to parse sets paramCount to 0 and skips the loop.
                    if (!Int32.TryParse(FbParameters.GetType().InvokeMember("Count", BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly | BindingFlags.GetProperty, null, FbParameters, null, CultureInfo.InvariantCulture).ToString(), NumberStyles.None, CultureInfo.InvariantCulture, out paramCount))
                    {
                        paramCount = 0;
                    }

                    for (int index = 0; index < paramCount; index++)
                    {
                        object p = FbParameters.GetType().InvokeMember("get_Item", BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly | BindingFlags.InvokeMethod, null, FbParameters, new object[] { index }, CultureInfo.InvariantCulture);

                        // Only entries whose OutInputType prints as "Parameters" are examined; all
                        // other entries are left alone.
                        if (String.Equals(p.GetType().InvokeMember("OutInputType", BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly | BindingFlags.GetProperty, null, p, null, CultureInfo.InvariantCulture).ToString(), "Parameters"))
                        {
                            string paramName = p.GetType().InvokeMember("Name", BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly | BindingFlags.GetProperty, null, p, null, CultureInfo.InvariantCulture).ToString();
                            if (string.Equals(paramName, "ADL_CONTAINER_ID"))
                            {
                                int paramValue;
                                // Substring(2) drops the two-character prefix that GetDataDialog
                                // writes, and the rest is parsed as hex; for example "0x3" gives
                                // 3. A value shorter than two characters makes Substring throw,
                                // and a failed parse leaves the selection unchanged.
                                if (Int32.TryParse(p.GetType().InvokeMember("InitialValue", BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly | BindingFlags.GetProperty, null, p, null, CultureInfo.InvariantCulture).ToString().Substring(2), NumberStyles.HexNumber, null, out paramValue))
                                {
                                    // Container numbers start at 1 and combo indexes start at 0,
                                    // so 3 selects index 2; "0x0" gives -1, which clears the
                                    // selection, and a number past the item count makes the setter
                                    // throw.
                                    this.cbAdlContainer.SelectedIndex = paramValue - 1;
                                }
                            }
                            else
                            {
                                int paramValue;
                                if (string.Equals(paramName, BitPosition) && Int32.TryParse(p.GetType().InvokeMember("InitialValue", BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly | BindingFlags.GetProperty, null, p, null, CultureInfo.InvariantCulture).ToString().Substring(2), NumberStyles.HexNumber, null, out paramValue))
                                {
                                    // This uses the same hex decoding, so "0xC" gives 12; the
                                    // designer sets Maximum to 15, and NumericUpDown throws
                                    // ArgumentOutOfRangeException for any value outside its range.
                                    this.numBitPosition.Value = paramValue;
                                }
                            }
                        }
                    }
                }
            }
            catch (MissingFieldException)
            {
                // Both handlers rethrow with the original stack, so reflection failures reach the
                // caller just as they would with no handler.
                throw;
            }
            catch (MissingMethodException)
            {
                throw;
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
                try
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
                                // ADL Container
                                string value = "0x" + (this.cbAdlContainer.SelectedIndex + 1).ToString("X", CultureInfo.InvariantCulture);
                                // The value is stored as "0x" plus the uppercase hex of the
                                // one-based container, so index 2 becomes "0x3"; with no
                                // selection, SelectedIndex is -1 and "0x0" is written.
                                p.GetType().InvokeMember("InitialValue", BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly | BindingFlags.SetProperty, null, p, new object[] { value }, CultureInfo.InvariantCulture);
                            }
                            else if (string.Equals(paramName, BitPosition))
                            {
                                // Bit Position
                                string value = "0x" + ((int)this.numBitPosition.Value).ToString("X", CultureInfo.InvariantCulture);
                                // The bit position uses the same format, so 12 becomes "0xC",
                                // which SetDataDialog parses back to the same spinner value.
                                p.GetType().InvokeMember("InitialValue", BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly | BindingFlags.SetProperty, null, p, new object[] { value }, CultureInfo.InvariantCulture);
                            }
                        }
                    }
                }
                catch (MissingFieldException)
                {
                    throw;
                }
                catch (MissingMethodException)
                {
                    throw;
                }
                
                // Update logical addresses according to current ADL container
                // This is needed even without our parameters!
                this.UpdateLogicalAddresses();
            }

            // This is called last, after the parameters and logical addresses have been updated.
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
