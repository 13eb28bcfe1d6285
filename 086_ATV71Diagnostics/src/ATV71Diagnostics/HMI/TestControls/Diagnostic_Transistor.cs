/*
 * Shows the transistor test as a two-column list of twelve fault rows, a caption and a status
 * label. SetState updates the status. Once the test is Completed or in Error, it takes the first
 * parameter linked to DIAG that has a value, turns it into bits with GetBits and writes Pass or
 * Fail into each row's Result column. GetExportData flattens the list into description and result
 * pairs and maps them onto the DiagnosticsTransistorTest fields.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;
using ATV71Diagnostics.Common;

namespace ATV71Diagnostics.HMI.TestControls
{
    /// <summary>
    /// Transistor test: one row per transistor fault (open, short circuit) of the six
    /// transistors, in the order of the report's fields. Bit i of DIAG sets row i: a set bit shows
    /// Pass, a clear bit Fail, as for the thyristor test.
    /// </summary>
    public class Diagnostic_Transistor : DiagnosticsTestControl
    {
        private const int TransistorCount = 6;
        private ListView lstViewBits;
        private Label lblTestStatus;
        private Label lblResult;

        public Diagnostic_Transistor(HMIPresenter hmiPresenter)
            : base(hmiPresenter)
        {
            InitializeComponent();
        }

        public override DiagnosticsTestType GetTestType()
        {
            return DiagnosticsTestType.TransistorTest;
        }

        public override object GetExportData()
        {
            DiagnosticsTransistorTest exportData = new DiagnosticsTransistorTest();
            // Each row gives two texts, so with 6 transistors the array holds 12 × 2 = 24 entries.
            // The fixed indices 0 to 23 below depend on that row count, so any change to
            // TransistorCount or to the rows must keep this mapping in step.
            string[] texts = new string[lstViewBits.Items.Count * 2];
            for (int i = 0; i < lstViewBits.Items.Count; i++)
            {
                texts[2 * i] = lstViewBits.Items[i].SubItems[0].Text;
                texts[2 * i + 1] = lstViewBits.Items[i].SubItems[1].Text;
            }

            // Rows alternate open and short circuit for each transistor, so transistor n's open
            // row is row 2(n−1) and its short circuit row comes next. For example, Trans3Open
            // takes texts 8 and 9, which come from row 4.
            exportData.Trans1Open_description = texts[0];
            exportData.Trans1Open_result = texts[1];
            exportData.Trans1ShortCircut_description = texts[2];
            exportData.Trans1ShortCircut_result = texts[3];
            exportData.Trans2Open_description = texts[4];
            exportData.Trans2Open_result = texts[5];
            exportData.Trans2ShortCircut_description = texts[6];
            exportData.Trans2ShortCircut_result = texts[7];
            exportData.Trans3Open_description = texts[8];
            exportData.Trans3Open_result = texts[9];
            exportData.Trans3ShortCircut_description = texts[10];
            exportData.Trans3ShortCircut_result = texts[11];
            exportData.Trans4Open_description = texts[12];
            exportData.Trans4Open_result = texts[13];
            exportData.Trans4ShortCircut_description = texts[14];
            exportData.Trans4ShortCircut_result = texts[15];
            exportData.Trans5Open_description = texts[16];
            exportData.Trans5Open_result = texts[17];
            exportData.Trans5ShortCircut_description = texts[18];
            exportData.Trans5ShortCircut_result = texts[19];
            exportData.Trans6Open_description = texts[20];
            exportData.Trans6Open_result = texts[21];
            exportData.Trans6ShortCircut_description = texts[22];
            exportData.Trans6ShortCircut_result = texts[23];
            exportData.result = lblTestStatus.Text;
            exportData.result_label = lblResult.Text;
            return exportData;
        }

        public override void SetState(DiagnosticsInfo diagnosticsInfo)
        {
            if (diagnosticsInfo != null)
            {
                SetStateLabel(lblTestStatus, diagnosticsInfo.State);
                // Results are written only in the Completed and Error states; in any other state
                // the rows keep their last texts.
                if ((diagnosticsInfo.State == DiagnosticTestState.Completed || diagnosticsInfo.State == DiagnosticTestState.Error)
                    && diagnosticsInfo.Parameters != null)
                {
                    foreach (ParameterInfo parameter in diagnosticsInfo.Parameters)
                    {
                        if (String.Equals(parameter.LinkedParameterId, "DIAG") && parameter.Value != null)
                        {
                            BitArray bits = GetBits(parameter.Value);
                            if (bits != null)
                            {
                                // Row i takes bit i, so bit 0 is transistor 1 open and bit 3 is
                                // transistor 2 short circuit. Bits beyond the twelve rows are not
                                // read.
                                for (int i = 0; i < lstViewBits.Items.Count; i++)
                                {
                                    lstViewBits.Items[i].SubItems[1].Text = bits.Get(i) ? Result.Pass.ToString() : Result.Fail.ToString();
                                }
                            }
                            // Only the first DIAG parameter with a value is used. If GetBits
                            // returns null, the rows keep their previous results.
                            break;
                        }
                    }
                }
            }

            base.SetState(diagnosticsInfo);
        }

        /// <summary>
        /// For each transistor from 1 to 6, an open row is added and then a short circuit row. This
        /// fixes the row order that SetState and GetExportData index by.
        /// </summary>
        private void InitializeComponent()
        {
            lstViewBits = new ListView();
            lblTestStatus = new Label();
            lblResult = new Label();
            SuspendLayout();
            lstViewBits.Columns.Add("Description", 277);
            lstViewBits.Columns.Add("Result", 129);
            lstViewBits.Font = new Font("Arial", 9.75F, FontStyle.Bold);
            lstViewBits.FullRowSelect = true;
            lstViewBits.GridLines = true;
            lstViewBits.HeaderStyle = ColumnHeaderStyle.Nonclickable;
            lstViewBits.View = View.Details;
            for (int i = 1; i <= TransistorCount; i++)
            {
                lstViewBits.Items.Add(new ListViewItem(new string[] { "Transistor " + i + " open", "" }));
                lstViewBits.Items.Add(new ListViewItem(new string[] { "Transistor " + i + " short circuit", "" }));
            }
            lstViewBits.Location = new Point(10, 10);
            lstViewBits.Name = "lstViewBits";
            lstViewBits.Size = new Size(413, 250);
            lblResult.AutoSize = true;
            lblResult.Font = new Font("Arial", 11.25F, FontStyle.Bold);
            lblResult.Location = new Point(10, 271);
            lblResult.Name = "lblResult";
            lblResult.Text = "Transistor test result";
            lblTestStatus.AutoSize = true;
            lblTestStatus.Font = new Font("Arial", 11.25F, FontStyle.Bold);
            lblTestStatus.ForeColor = Color.FromArgb(98, 100, 105);
            lblTestStatus.Location = new Point(170, 271);
            lblTestStatus.Name = "lblTestStatus";
            lblTestStatus.Text = "Not Launched";
            BackColor = Color.Transparent;
            Controls.Add(lblTestStatus);
            Controls.Add(lblResult);
            Controls.Add(lstViewBits);
            Name = "Diagnostic_Transistor";
            Size = new Size(426, 300);
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
