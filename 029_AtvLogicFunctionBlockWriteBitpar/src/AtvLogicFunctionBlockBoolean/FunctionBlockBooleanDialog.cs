/*
 * Edits the 16-row truth table of a four-input Boolean function block, stored as one 16-bit hex
 * parameter. The constructor fills the read-only input columns with every combination of four
 * bits. SetDataDialog reads the block's parameter list by reflection, sets each row's output from
 * the matching bit of the OUT_VALUES value, and renames the column headers after the block's
 * ports. GetDataDialog packs the output column back into a hex string and writes it into the same
 * parameter. In both directions row r maps to bit r of the value, so a value read and written
 * again is unchanged.
 */
namespace AtvLogicFunctionBlockBoolean
{
    using System;
    using System.Collections;
    using System.ComponentModel;
    using System.Drawing;
    using System.Globalization;
    using System.Windows.Forms;

    /// <summary>
    /// Function Block Boolean dialog.
    /// </summary>
    public class FunctionBlockBooleanDialog : AtvLogicFunctionBlockGeneric.FunctionBlockGenericDialog
    {
        /// <summary>
        /// Name of the parameter whose InitialValue holds the truth table; SetDataDialog and
        /// GetDataDialog match parameter names against it with an ordinal comparison.
        /// </summary>
        public const string OutValues = "OUT_VALUES";
        private IContainer components;
        private System.Windows.Forms.TabControl tab;
        private System.Windows.Forms.TabPage tabParameters;
        /// <summary>
        /// One row per input combination; the rows are created in the constructor and users cannot
        /// add or delete rows, so RowCount stays 16.
        /// </summary>
        private System.Windows.Forms.DataGridView truthTable;
        /// <summary>
        /// input1 to input4 sit at grid positions 0 to 3, which SetDataDialog relies on when it
        /// renames headers by column index.
        /// </summary>
        private System.Windows.Forms.DataGridViewTextBoxColumn input1;
        private System.Windows.Forms.DataGridViewTextBoxColumn input2;
        private System.Windows.Forms.DataGridViewTextBoxColumn input3;
        private System.Windows.Forms.DataGridViewTextBoxColumn input4;
        /// <summary>
        /// Combo column offering only the strings "0" and "1"; GetDataDialog reads its cell values
        /// back as strings.
        /// </summary>
        private System.Windows.Forms.DataGridViewComboBoxColumn output;

        /// <summary>
        /// Constructor
        /// </summary>
        public FunctionBlockBooleanDialog()
        {
            InitializeComponent();
            // Resource texts replace the designer header defaults; SetDataDialog may later
            // overwrite them with port names.
            input1.HeaderText = AtvLogicFunctionBlocks.Properties.FunctionBlocksResource.input1HeaderText;
            input2.HeaderText = AtvLogicFunctionBlocks.Properties.FunctionBlocksResource.input2HeaderText;
            input3.HeaderText = AtvLogicFunctionBlocks.Properties.FunctionBlocksResource.input3HeaderText;
            input4.HeaderText = AtvLogicFunctionBlocks.Properties.FunctionBlocksResource.input4HeaderText;
            output.HeaderText = AtvLogicFunctionBlocks.Properties.FunctionBlocksResource.outputHeaderText;
            tabParameters.Text = AtvLogicFunctionBlocks.Properties.FunctionBlocksResource.tabParametersText;

            // Row i holds the bits of i with input1 as the lowest bit, e.g. row 6 (binary 0110)
            // gets input1=0, input2=1, input3=1, input4=0, so the 16 rows cover each combination
            // exactly once.
            for (int i = 0; i < 16; i++)
            {
                truthTable.Rows.Add();
                truthTable[input1.Name, i].Value = i % 2;
                truthTable[input2.Name, i].Value = (i >> 1) & 1;
                truthTable[input3.Name, i].Value = (i >> 2) & 1;
                truthTable[input4.Name, i].Value = (i >> 3) & 1;
            }
        }

        /// <summary>
        /// Function to initialize Dialog with Function Block Data
        /// </summary>
        /// <param name="data">Data to set to dialog</param>
        public override void SetDataDialog(object data)
        {
            base.SetDataDialog(data);

            try
            {
                // functionBlock is an inherited field; when it is null nothing below runs and the
                // grid keeps its constructor contents.
                if (functionBlock != null)
                {
                    // The block is reached only by reflection, and DeclaredOnly means
                    // ParametersList must be a public instance property declared on the block's
                    // own type, not inherited.
                    object ParametersList = functionBlock.GetType().InvokeMember(
                        "ParametersList",
                        System.Reflection.BindingFlags.DeclaredOnly |
                        System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.GetProperty,
                        null, functionBlock, null, CultureInfo.InvariantCulture);
                    string count = ParametersList.GetType().InvokeMember(
                        "Count",
                        System.Reflection.BindingFlags.DeclaredOnly |
                        System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.GetProperty,
                        null, ParametersList, null, CultureInfo.InvariantCulture).ToString();
                    // Count is turned into text and parsed back; if parsing fails, cnt falls back
                    // to 0 and the loop does nothing.
                    if (!int.TryParse(
                        count, NumberStyles.None, CultureInfo.InvariantCulture, out int cnt))
                    {
                        cnt = 0;
                    }

                    // Counters of ports already seen, so only the first four input ports and the
                    // first output port rename headers.
                    int inputPort = 0;
                    int outputPort = 0;

                    for (int index = 0; index < cnt; index++)
                    {
                        // get_Item is the indexer's getter, called with the list position as its
                        // single argument.
                        object Param = ParametersList.GetType().InvokeMember(
                            "get_Item",
                            System.Reflection.BindingFlags.DeclaredOnly |
                            System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.InvokeMethod,
                            null, ParametersList, new object[] { index }, CultureInfo.InvariantCulture);
                        string type = Param.GetType().InvokeMember(
                            "OutInputType",
                            System.Reflection.BindingFlags.DeclaredOnly |
                            System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.GetProperty,
                            null, Param, null, CultureInfo.InvariantCulture).ToString();
                        if (string.Equals(type, "Parameters"))
                        {
                            // The first two characters of InitialValue, the prefix GetDataDialog
                            // writes, are dropped and the rest is parsed as hex into a short;
                            // "0x8001" parses to -32767, whose bit pattern still has bits 0 and 15
                            // set. If the name differs or parsing fails, the output column is left
                            // unchanged.
                            if (string.Equals(Param.GetType().InvokeMember(
                                "Name",
                                System.Reflection.BindingFlags.DeclaredOnly |
                                System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.GetProperty,
                                null, Param, null, CultureInfo.InvariantCulture).ToString(), OutValues)
                                && short.TryParse(
                                    Param.GetType().InvokeMember("InitialValue",
                                    System.Reflection.BindingFlags.DeclaredOnly |
                                    System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.GetProperty,
                                    null, Param, null, CultureInfo.InvariantCulture).ToString().Substring(2), NumberStyles.HexNumber, null, out short value))
                            {
                                // On a little-endian machine GetBytes puts the low byte first, so
                                // BitArray index i is bit i of value and decides row i; for 0x8001
                                // rows 0 and 15 become "1" and the rest "0".
                                BitArray outputValues = new BitArray(BitConverter.GetBytes(value));

                                for (int boolVal = 0; boolVal < 16; boolVal++)
                                {
                                    // Items[1] is "1" and Items[0] is "0", as added in
                                    // InitializeComponent.
                                    if (outputValues[boolVal])
                                    {
                                        truthTable[output.Name, boolVal].Value = output.Items[1];
                                    }
                                    else
                                    {
                                        truthTable[output.Name, boolVal].Value = output.Items[0];
                                    }
                                }
                            }
                        }

                        // Input port names go to columns 0 to 3 in the order the ports appear in
                        // the list; a fifth input port and any later ones are ignored.
                        if (string.Equals(type, "InputPort") && (inputPort < 4))
                        {
                            string name = Param.GetType().InvokeMember(
                                "Name",
                                System.Reflection.BindingFlags.DeclaredOnly |
                                System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.GetProperty,
                                null, Param, null, CultureInfo.InvariantCulture).ToString();
                            truthTable.Columns[inputPort].HeaderText = name;
                            inputPort++;
                        }

                        // Only the first output port names the output column.
                        if (string.Equals(type, "OutputPort") && (outputPort < 1))
                        {
                            string name = Param.GetType().InvokeMember(
                                "Name",
                                System.Reflection.BindingFlags.DeclaredOnly |
                                System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.GetProperty,
                                null, Param, null, CultureInfo.InvariantCulture).ToString();
                            outputPort++;
                            output.HeaderText = name;
                        }
                    }
                }
            }
            catch (MissingFieldException)
            {
                // Reflection failures for a member the block or parameter lacks are rethrown
                // unchanged to the caller.
                throw;
            }
            catch (MissingMethodException)
            {
                throw;
            }
        }

        /// <summary>
        /// Function to retrieve Data from Dialog
        /// </summary>
        /// <returns> Data available in dialog</returns>
        public override object GetDataDialog()
        {
            // With no function block nothing is written and only the base result is returned.
            if (functionBlock != null)
            {
                try
                {
                    object ParametersList = functionBlock.GetType().InvokeMember(
                        "ParametersList",
                        System.Reflection.BindingFlags.DeclaredOnly |
                        System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.GetProperty,
                        null, functionBlock, null, CultureInfo.InvariantCulture);
                    // As in SetDataDialog, an unparsable Count is treated as 0.
                    if (!int.TryParse(
                        ParametersList.GetType().InvokeMember(
                        "Count",
                        System.Reflection.BindingFlags.DeclaredOnly |
                        System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.GetProperty,
                        null, ParametersList, null, CultureInfo.InvariantCulture).ToString(), NumberStyles.None, CultureInfo.InvariantCulture, out int count))
                    {
                        count = 0;
                    }

                    for (int index = 0; index < count; index++)
                    {
                        object Param = ParametersList.GetType().InvokeMember(
                            "get_Item",
                            System.Reflection.BindingFlags.DeclaredOnly |
                            System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.InvokeMethod,
                            null, ParametersList, new object[] { index }, CultureInfo.InvariantCulture);

                        // Only the entry of kind Parameters named OUT_VALUES is rewritten; all
                        // other entries are left alone.
                        if (string.Equals(Param.GetType().InvokeMember(
                            "OutInputType",
                            System.Reflection.BindingFlags.DeclaredOnly |
                            System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.GetProperty,
                            null, Param, null, CultureInfo.InvariantCulture).ToString(), "Parameters")
                            && string.Equals(Param.GetType().InvokeMember(
                            "Name",
                            System.Reflection.BindingFlags.DeclaredOnly |
                            System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.GetProperty,
                            null, Param, null, CultureInfo.InvariantCulture).ToString(), OutValues))
                        {
                            string bits = string.Empty;
                            // Rows are appended from last to first, so bits[0] is row 15 and the
                            // last character is row 0; an empty cell contributes "0".
                            for (int boolVal = 0; boolVal < truthTable.RowCount; boolVal++)
                            {
                                bits = bits.Insert(bits.Length, (string)truthTable[output.Name, truthTable.RowCount - boolVal - 1].Value ?? "0");
                            }

                            int value = 0;
                            // A nonzero character at position letter adds 2 to the power of its
                            // distance from the end, so row r adds 2^r; with rows 0 and 2 set,
                            // bits ends in "101" and value is 5.
                            for (int letter = 0; letter < bits.Length; letter++)
                            {
                                if (int.TryParse(bits[letter].ToString(), NumberStyles.Number, CultureInfo.InvariantCulture, out int nb) && (nb != 0))
                                {
                                    value += (int)Math.Pow(2, bits.Length - letter - 1);
                                }
                            }

                            // The result is "0x" plus uppercase hex without padding, e.g. rows 0
                            // and 15 give "0x8001", the form SetDataDialog parses after dropping
                            // the prefix.
                            bits = "0x" + value.ToString("X", CultureInfo.InvariantCulture);
                            // InitialValue is set through the reflected property setter on the
                            // parameter object returned by get_Item.
                            Param.GetType().InvokeMember(
                            "InitialValue",
                            System.Reflection.BindingFlags.DeclaredOnly |
                            System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.SetProperty,
                            null, Param, new object[] { bits }, CultureInfo.InvariantCulture);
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
            }

            return base.GetDataDialog();
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // The designer container is disposed only on an explicit Dispose, not from a
            // finalizer; the base class then releases its own resources.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle5 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle6 = new System.Windows.Forms.DataGridViewCellStyle();
            this.tab = new System.Windows.Forms.TabControl();
            this.tabParameters = new System.Windows.Forms.TabPage();
            this.truthTable = new System.Windows.Forms.DataGridView();
            this.input1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.input2 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.input3 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.input4 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.output = new System.Windows.Forms.DataGridViewComboBoxColumn();
            this.tab.SuspendLayout();
            this.tabParameters.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.truthTable)).BeginInit();
            this.SuspendLayout();
            // 
            // tabComment
            // 
            this.tabComment.Location = new System.Drawing.Point(4, 22);
            this.tabComment.Size = new System.Drawing.Size(406, 408);
            // 
            // tab
            // 
            this.tab.Controls.Add(this.tabParameters);
            this.tab.Controls.Add(this.tabComment);
            this.tab.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tab.Location = new System.Drawing.Point(0, 0);
            this.tab.Name = "tab";
            this.tab.SelectedIndex = 0;
            this.tab.Size = new System.Drawing.Size(414, 304);
            this.tab.TabIndex = 3;
            this.tab.Controls.SetChildIndex(this.tabComment, 0);
            this.tab.Controls.SetChildIndex(this.tabParameters, 0);
            // 
            // tabParameters
            // 
            this.tabParameters.AutoScroll = true;
            this.tabParameters.Controls.Add(this.truthTable);
            this.tabParameters.Location = new System.Drawing.Point(4, 22);
            this.tabParameters.Name = "tabParameters";
            this.tabParameters.Padding = new System.Windows.Forms.Padding(3);
            this.tabParameters.Size = new System.Drawing.Size(406, 278);
            this.tabParameters.TabIndex = 1;
            this.tabParameters.Text = "Parameters";
            this.tabParameters.UseVisualStyleBackColor = true;
            // 
            // truthTable
            // 
            this.truthTable.AllowUserToAddRows = false;
            this.truthTable.AllowUserToDeleteRows = false;
            this.truthTable.AllowUserToResizeColumns = false;
            this.truthTable.AllowUserToResizeRows = false;
            this.truthTable.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.truthTable.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.input1,
            this.input2,
            this.input3,
            this.input4,
            this.output});
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.TopCenter;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.truthTable.DefaultCellStyle = dataGridViewCellStyle1;
            this.truthTable.Location = new System.Drawing.Point(20, 20);
            this.truthTable.Name = "truthTable";
            this.truthTable.RowHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.Single;
            this.truthTable.RowHeadersVisible = false;
            this.truthTable.ScrollBars = System.Windows.Forms.ScrollBars.None;
            this.truthTable.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.truthTable.Size = new System.Drawing.Size(348, 372);
            this.truthTable.TabIndex = 13;
            // 
            // input1
            // 
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.TopCenter;
            dataGridViewCellStyle2.BackColor = System.Drawing.SystemColors.AppWorkspace;
            this.input1.DefaultCellStyle = dataGridViewCellStyle2;
            this.input1.HeaderText = "Input 1";
            this.input1.Name = "input1";
            this.input1.ReadOnly = true;
            this.input1.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.input1.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.input1.Width = 70;
            // 
            // input2
            // 
            dataGridViewCellStyle3.BackColor = System.Drawing.SystemColors.AppWorkspace;
            this.input2.DefaultCellStyle = dataGridViewCellStyle3;
            this.input2.HeaderText = "Input 2";
            this.input2.Name = "input2";
            this.input2.ReadOnly = true;
            this.input2.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.input2.Width = 70;
            // 
            // input3
            // 
            dataGridViewCellStyle4.BackColor = System.Drawing.SystemColors.AppWorkspace;
            this.input3.DefaultCellStyle = dataGridViewCellStyle4;
            this.input3.HeaderText = "Input 3";
            this.input3.Name = "input3";
            this.input3.ReadOnly = true;
            this.input3.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.input3.Width = 70;
            // 
            // input4
            // 
            dataGridViewCellStyle5.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle5.BackColor = System.Drawing.SystemColors.AppWorkspace;
            this.input4.DefaultCellStyle = dataGridViewCellStyle5;
            this.input4.HeaderText = "Input 4";
            this.input4.Name = "input4";
            this.input4.ReadOnly = true;
            this.input4.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.input4.Width = 70;
            // 
            // output
            // 
            this.output.AutoComplete = false;
            dataGridViewCellStyle6.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle6.BackColor = System.Drawing.SystemColors.ActiveCaptionText;
            dataGridViewCellStyle6.ForeColor = System.Drawing.Color.Black;
            dataGridViewCellStyle6.NullValue = "\"0\"";
            dataGridViewCellStyle6.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.output.DefaultCellStyle = dataGridViewCellStyle6;
            this.output.DisplayStyle = System.Windows.Forms.DataGridViewComboBoxDisplayStyle.ComboBox;
            this.output.HeaderText = "Output";
            this.output.Items.AddRange(new object[] {
            "0",
            "1"});
            this.output.Name = "output";
            this.output.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.output.Width = 65;
            // 
            // FunctionBlockBooleanDialog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tab);
            this.Name = "FunctionBlockBooleanDialog";
            this.Size = new System.Drawing.Size(414, 304);
            this.tab.ResumeLayout(false);
            this.tab.PerformLayout();
            this.tabParameters.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.truthTable)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
