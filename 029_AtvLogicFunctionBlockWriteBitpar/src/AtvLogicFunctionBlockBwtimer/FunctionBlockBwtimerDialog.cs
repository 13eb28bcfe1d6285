/*
 * Lets the user choose which input change produces a pulse: OFF to ON, ON to OFF, or both, shown
 * as three radio buttons in one group box. SetDataDialog finds the Types_OF_EDGE parameter in the
 * function block's parameter list by reflection, parses its hex InitialValue and checks the
 * matching button. GetDataDialog writes the checked button back into that parameter as "0x0",
 * "0x1" or "0x2". Codes 0, 1 and 2 map to the same buttons in both directions, so a value read and
 * written again is unchanged.
 */
namespace AtvLogicFunctionBlockBwtimer
{
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Globalization;
    using System.Windows.Forms;

    /// <summary>
    /// Relies on the inherited functionBlock field and tabComment page and adds only the edge
    /// selection tab.
    /// </summary>
    public class FunctionBlockBwtimerDialog : AtvLogicFunctionBlockGeneric.FunctionBlockGenericDialog
    {
        /// <summary>
        /// Name of the parameter holding the edge code; both SetDataDialog and GetDataDialog match
        /// names against it with an ordinal comparison.
        /// </summary>
        private const string EdgeType = "Types_OF_EDGE";
        private IContainer components;
        private System.Windows.Forms.TabControl tab;
        private System.Windows.Forms.TabPage tabParameters;
        private System.Windows.Forms.GroupBox gpPulse;
        /// <summary>
        /// The three buttons share the gpPulse container, so checking one from code clears the
        /// others and at most one is checked at a time.
        /// </summary>
        private System.Windows.Forms.RadioButton rbOffandOn;
        private System.Windows.Forms.RadioButton rbOntoOff;
        private System.Windows.Forms.RadioButton rbOfftoOn;

        /// <summary>
        /// Constructor
        /// </summary>
        public FunctionBlockBwtimerDialog()
        {
            // rbOfftoOn starts checked from InitializeComponent, so a new dialog shows OFF to ON
            // until SetDataDialog finds another code.
            InitializeComponent();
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
                // With no function block the buttons keep their current state.
                if (functionBlock != null)
                {
                    // DeclaredOnly means ParametersList must be a public instance property
                    // declared on the block's own type.
                    object ParametersList = functionBlock.GetType().InvokeMember(
                        "ParametersList",
                        System.Reflection.BindingFlags.DeclaredOnly |
                        System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.GetProperty,
                        null, functionBlock, null, CultureInfo.InvariantCulture);

                    // Count is parsed from its text form; if that fails, count is 0 and the loop
                    // is skipped.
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
                        // get_Item is the indexer's getter, called with the list position.
                        object Param = ParametersList.GetType().InvokeMember(
                            "get_Item",
                            System.Reflection.BindingFlags.DeclaredOnly |
                            System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.InvokeMethod,
                            null, ParametersList, new object[] { index }, CultureInfo.InvariantCulture);

                        // Only the entry of kind Parameters named Types_OF_EDGE is read; every
                        // other entry is skipped.
                        if (string.Equals(Param.GetType().InvokeMember(
                            "OutInputType",
                            System.Reflection.BindingFlags.DeclaredOnly |
                            System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.GetProperty,
                            null, Param, null, CultureInfo.InvariantCulture).ToString(), "Parameters")
                            && string.Equals(Param.GetType().InvokeMember(
                            "Name",
                            System.Reflection.BindingFlags.DeclaredOnly |
                            System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.GetProperty,
                            null, Param, null, CultureInfo.InvariantCulture).ToString(), EdgeType))
                        {
                            // The first two characters of InitialValue, the prefix GetDataDialog
                            // writes, are dropped and the rest is parsed as hex, so "0x2" gives 2
                            // and checks rbOffandOn.
                            if (int.TryParse(Param.GetType().InvokeMember(
                                            "InitialValue",
                                            System.Reflection.BindingFlags.DeclaredOnly |
                                            System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.GetProperty,
                                            null, Param, null, CultureInfo.InvariantCulture).ToString().Substring(2), NumberStyles.HexNumber, null, out int edge))
                            {
                                switch (edge)
                                {
                                    case 0:
                                        rbOfftoOn.Checked = true;
                                        break;
                                    case 1:
                                        rbOntoOff.Checked = true;
                                        break;
                                    case 2:
                                        rbOffandOn.Checked = true;
                                        break;
                                    // Codes other than 0, 1 and 2, like text that does not parse
                                    // as hex, leave the buttons as they were.
                                    default:
                                        break;
                                }
                            }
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
            // Without a function block nothing is written and only the base result is returned.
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

                        // Every entry of kind Parameters named Types_OF_EDGE gets the same code;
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
                            null, Param, null, CultureInfo.InvariantCulture).ToString(), EdgeType))
                        {
                            // If no button is checked, edge stays empty and an empty string is
                            // written.
                            string edge = string.Empty;
                            if (rbOfftoOn.Checked)
                            {
                                edge = "0x0";
                            }
                            else if (rbOntoOff.Checked)
                            {
                                edge = "0x1";
                            }
                            else if (rbOffandOn.Checked)
                            {
                                edge = "0x2";
                            }

                            // The code is stored as text in InitialValue through the reflected
                            // property setter, in the "0x" form SetDataDialog parses.
                            Param.GetType().InvokeMember(
                            "InitialValue",
                            System.Reflection.BindingFlags.DeclaredOnly |
                            System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.SetProperty,
                            null, Param, new object[] { edge }, CultureInfo.InvariantCulture);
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
            this.tab = new System.Windows.Forms.TabControl();
            this.tabParameters = new System.Windows.Forms.TabPage();
            this.gpPulse = new System.Windows.Forms.GroupBox();
            this.rbOffandOn = new System.Windows.Forms.RadioButton();
            this.rbOntoOff = new System.Windows.Forms.RadioButton();
            this.rbOfftoOn = new System.Windows.Forms.RadioButton();
            this.tab.SuspendLayout();
            this.tabParameters.SuspendLayout();
            this.gpPulse.SuspendLayout();
            this.SuspendLayout();
            // 
            // tabComment
            // 
            this.tabComment.Location = new System.Drawing.Point(4, 22);
            this.tabComment.Size = new System.Drawing.Size(403, 278);
            // 
            // tab
            // 
            this.tab.Controls.Add(this.tabComment);
            this.tab.Controls.Add(this.tabParameters);
            this.tab.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tab.Location = new System.Drawing.Point(0, 0);
            this.tab.Name = "tab";
            this.tab.SelectedIndex = 0;
            this.tab.Size = new System.Drawing.Size(411, 304);
            this.tab.TabIndex = 3;
            this.tab.Controls.SetChildIndex(this.tabParameters, 0);
            this.tab.Controls.SetChildIndex(this.tabComment, 0);
            // 
            // tabParameters
            // 
            this.tabParameters.Controls.Add(this.gpPulse);
            this.tabParameters.Location = new System.Drawing.Point(4, 22);
            this.tabParameters.Name = "tabParameters";
            this.tabParameters.Padding = new System.Windows.Forms.Padding(3);
            this.tabParameters.Size = new System.Drawing.Size(402, 278);
            this.tabParameters.TabIndex = 1;
            this.tabParameters.Text = "Parameters";
            this.tabParameters.UseVisualStyleBackColor = true;
            // 
            // gpPulse
            // 
            this.gpPulse.Controls.Add(this.rbOffandOn);
            this.gpPulse.Controls.Add(this.rbOntoOff);
            this.gpPulse.Controls.Add(this.rbOfftoOn);
            this.gpPulse.Location = new System.Drawing.Point(6, 38);
            this.gpPulse.Name = "gpPulse";
            this.gpPulse.Size = new System.Drawing.Size(390, 135);
            this.gpPulse.TabIndex = 0;
            this.gpPulse.TabStop = false;
            this.gpPulse.Text = "Pulse when the input changes";
            // 
            // rbOffandOn
            // 
            this.rbOffandOn.AutoSize = true;
            this.rbOffandOn.Location = new System.Drawing.Point(6, 98);
            this.rbOffandOn.Name = "rbOffandOn";
            this.rbOffandOn.Size = new System.Drawing.Size(200, 17);
            this.rbOffandOn.TabIndex = 2;
            this.rbOffandOn.TabStop = true;
            this.rbOffandOn.Text = "From OFF to ON and from ON to OFF";
            this.rbOffandOn.UseVisualStyleBackColor = true;
            // 
            // rbOntoOff
            // 
            this.rbOntoOff.AutoSize = true;
            this.rbOntoOff.Location = new System.Drawing.Point(6, 61);
            this.rbOntoOff.Name = "rbOntoOff";
            this.rbOntoOff.Size = new System.Drawing.Size(102, 17);
            this.rbOntoOff.TabIndex = 1;
            this.rbOntoOff.TabStop = true;
            this.rbOntoOff.Text = "From ON to OFF";
            this.rbOntoOff.UseVisualStyleBackColor = true;
            // 
            // rbOfftoOn
            // 
            this.rbOfftoOn.AutoSize = true;
            this.rbOfftoOn.Checked = true;
            this.rbOfftoOn.Location = new System.Drawing.Point(6, 28);
            this.rbOfftoOn.Name = "rbOfftoOn";
            this.rbOfftoOn.Size = new System.Drawing.Size(102, 17);
            this.rbOfftoOn.TabIndex = 0;
            this.rbOfftoOn.TabStop = true;
            this.rbOfftoOn.Text = "From OFF to ON";
            this.rbOfftoOn.UseVisualStyleBackColor = true;
            // 
            // FunctionBlockBwtimerDialog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tab);
            this.Name = "FunctionBlockBwtimerDialog";
            this.Size = new System.Drawing.Size(411, 304);
            this.tab.ResumeLayout(false);
            this.tab.PerformLayout();
            this.tabParameters.ResumeLayout(false);
            this.gpPulse.ResumeLayout(false);
            this.gpPulse.PerformLayout();
            this.ResumeLayout(false);
        }
    }
}
