/*
 * Shows the I/O test result as a fixed fifteen-row table of channel and result, plus a status
 * label. SetState colours the status label, and when a run has completed or errored it decodes the
 * "DIAG" parameter into a 16-bit array whose bit i sets row i to Fail when set and Pass when
 * clear. GetExportData then copies each row's two cells and both labels into a DiagnosticsIOTest
 * object, by row position.
 */
#region Namespace
using System;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;

using ATV71Diagnostics.Common;
#endregion

namespace ATV71Diagnostics.HMI.TestControls
{
    public class Diagnostic_IOTest : DiagnosticsTestControl
    {
        #region Private Members
        /// <summary>
        /// Last state passed to SetState, stored whether or not result bits were decoded.
        /// </summary>
        private DiagnosticTestState testState;
        private System.ComponentModel.IContainer components;
        private ListView lstViewBits;
        private ColumnHeader colDescription;
        private ColumnHeader colResult;
        private Label lblResult;
        private Label lblTestStatus;
        #endregion
        #region Constructor
        public Diagnostic_IOTest(HMIPresenter hmiPresenter)
            : base(hmiPresenter)
        {
            InitializeComponent();
        }
        #endregion
        #region Protected Methods
        public override DiagnosticsTestType GetTestType()
        {
            return DiagnosticsTestType.IoTest;
        }

        /// <summary>
        /// Cells are read purely by row index, so the rows must stay in the order
        /// InitializeComponent adds them (24V, PWR, LI1 to LI6, R1, R2, 10V, AI1, AI2, AO1,
        /// calibration); inserting or moving a row shifts every field after it. Before any result
        /// arrives, each result cell is an empty string.
        /// </summary>
        public override object GetExportData()
        {
            var diagnosticTestData = new DiagnosticsIOTest
            {
                TwentyFourVolt_description = lstViewBits.Items[0].SubItems[0].Text,
                TwentyFourVolt_result = lstViewBits.Items[0].SubItems[1].Text,
                PWR_description = lstViewBits.Items[1].SubItems[0].Text,
                PWR_result = lstViewBits.Items[1].SubItems[1].Text,
                LI1_description = lstViewBits.Items[2].SubItems[0].Text,
                LI1_result = lstViewBits.Items[2].SubItems[1].Text,
                LI2_description = lstViewBits.Items[3].SubItems[0].Text,
                LI2_result = lstViewBits.Items[3].SubItems[1].Text,
                LI3_description = lstViewBits.Items[4].SubItems[0].Text,
                LI3_result = lstViewBits.Items[4].SubItems[1].Text,
                LI4_description = lstViewBits.Items[5].SubItems[0].Text,
                LI4_result = lstViewBits.Items[5].SubItems[1].Text,
                LI5_description = lstViewBits.Items[6].SubItems[0].Text,
                LI5_result = lstViewBits.Items[6].SubItems[1].Text,
                LI6_description = lstViewBits.Items[7].SubItems[0].Text,
                LI6_result = lstViewBits.Items[7].SubItems[1].Text,
                R1_description = lstViewBits.Items[8].SubItems[0].Text,
                R1_result = lstViewBits.Items[8].SubItems[1].Text,
                R2_description = lstViewBits.Items[9].SubItems[0].Text,
                R2_result = lstViewBits.Items[9].SubItems[1].Text,
                TenVolt_description = lstViewBits.Items[10].SubItems[0].Text,
                TenVolt_result = lstViewBits.Items[10].SubItems[1].Text,
                AI1_description = lstViewBits.Items[11].SubItems[0].Text,
                AI1_result = lstViewBits.Items[11].SubItems[1].Text,
                AI2_description = lstViewBits.Items[12].SubItems[0].Text,
                AI2_result = lstViewBits.Items[12].SubItems[1].Text,
                AO1_description = lstViewBits.Items[13].SubItems[0].Text,
                AO1_result = lstViewBits.Items[13].SubItems[1].Text,
                CaliberationTest_description = lstViewBits.Items[14].SubItems[0].Text,
                CaliberationTest_result = lstViewBits.Items[14].SubItems[1].Text,
                result = lblTestStatus.Text,
                result_label = lblResult.Text
            };

            return diagnosticTestData;
        }

        public override void SetState(DiagnosticsInfo diagnosticsInfo)
        {
            // A null info skips the local work but is still passed on to the base SetState.
            if (diagnosticsInfo != null)
            {
                SetStateLabel(lblTestStatus, diagnosticsInfo.State);
                testState = diagnosticsInfo.State;

                // Bits are decoded only once a run has ended; while not launched or in progress,
                // the table keeps its previous contents.
                if (diagnosticsInfo.State == DiagnosticTestState.Completed ||
                    diagnosticsInfo.State == DiagnosticTestState.Error)
                {
                    if (diagnosticsInfo.Parameters != null && diagnosticsInfo.Parameters.Count > 0)
                    {
                        foreach (ParameterInfo parameter in diagnosticsInfo.Parameters)
                        {
                            // Only the first parameter whose LinkedParameterId is exactly "DIAG"
                            // and whose value is non-null is used. The loop stops there even when
                            // the value does not parse; GetBits then returns null and the table is
                            // left unchanged.
                            if (string.Equals(parameter.LinkedParameterId, "DIAG") && parameter.Value != null)
                            {
                                BitArray bits = GetBits(parameter.Value);
                                if (bits != null)
                                {
                                    AssignResultBits(bits);
                                }
                                break;
                            }
                        }
                    }
                }
            }
            base.SetState(diagnosticsInfo);
        }
        #endregion
        #region Private Methods
        /// <summary>
        /// Example: a DIAG value of "5" sets bits 0 and 2, so 24V and LI1 show Fail and the other
        /// thirteen rows show Pass. The 16-bit array covers all fifteen rows.
        /// </summary>
        private void AssignResultBits(BitArray result)
        {
            for (int iterator = 0; iterator < lstViewBits.Items.Count; iterator++)
            {
                if (lstViewBits.Items[iterator].SubItems.Count > 0)
                {
                    lstViewBits.Items[iterator].SubItems[1].Text = result.Get(iterator)
                        ? Result.Fail.ToString()
                        : Result.Pass.ToString();
                }
            }
        }
        #endregion
        #region IDisposable Support
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion
        #region Windows Form Designer generated code

        /// <summary>
        /// The row order set here fixes both the bit-to-row mapping and the export order.
        /// </summary>
        private void InitializeComponent()
        {
            lstViewBits = new ListView();
            colDescription = new ColumnHeader();
            colResult = new ColumnHeader();
            lblResult = new Label();
            lblTestStatus = new Label();
            SuspendLayout();
            // 
            // lstViewBits
            // 
            lstViewBits.AutoArrange = false;
            lstViewBits.BackColor = Color.White;
            lstViewBits.Columns.AddRange(new[] {
            colDescription,
            colResult});
            lstViewBits.Font = new Font("Arial", 9.75F, FontStyle.Bold, GraphicsUnit.Point, ((byte) (0)));
            lstViewBits.FullRowSelect = true;
            lstViewBits.GridLines = true;
            lstViewBits.HeaderStyle = ColumnHeaderStyle.Nonclickable;
            lstViewBits.HideSelection = false;
            lstViewBits.Items.AddRange(new[] {
            new ListViewItem(new[] {
                    "24V",
                    ""}, "(none)", Color.Empty, Color.Empty, new Font("Arial", 9.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte) (0)))),
            new ListViewItem(new[] {
                    "PWR",
                    ""}, "(none)", Color.Empty, Color.Empty, new Font("Arial", 9.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte) (0)))),
            new ListViewItem(new[] {
                    "LI1",
                    ""}, -1, Color.Empty, Color.Empty, new Font("Arial", 9.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte) (0)))),
            new ListViewItem(new[] {
                    "LI2",
                    ""}, -1, Color.Empty, Color.Empty, new Font("Arial", 9.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte) (0)))),
            new ListViewItem(new[] {
                    "LI3",
                    ""}, -1, Color.Empty, Color.Empty, new Font("Arial", 9.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte) (0)))),
            new ListViewItem(new[] {
                    "LI4",
                    ""}, -1, Color.Empty, Color.Empty, new Font("Arial", 9.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte) (0)))),
            new ListViewItem(new[] {
                    "LI5",
                    ""}, -1, Color.Empty, Color.Empty, new Font("Arial", 9.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte) (0)))),
            new ListViewItem(new[] {
                    "LI6",
                    ""}, -1, Color.Empty, Color.Empty, new Font("Arial", 9.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte) (0)))),
            new ListViewItem(new[] {
                    "R1",
                    ""}, -1, Color.Empty, Color.Empty, new Font("Arial", 9.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte) (0)))),
            new ListViewItem(new[] {
                    "R2",
                    ""}, -1, Color.Empty, Color.Empty, new Font("Arial", 9.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte) (0)))),
            new ListViewItem(new[] {
                    "10V",
                    ""}, -1, Color.Empty, Color.Empty, new Font("Arial", 9.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte) (0)))),
            new ListViewItem(new[] {
                    "AI1",
                    ""}, -1, Color.Empty, Color.Empty, new Font("Arial", 9.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte) (0)))),
            new ListViewItem(new[] {
                    "AI2",
                    ""}, -1, Color.Empty, Color.Empty, new Font("Arial", 9.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte) (0)))),
            new ListViewItem(new[] {
                    "AO1",
                    ""}, -1, Color.Empty, Color.Empty, new Font("Arial", 9.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte) (0)))),
            new ListViewItem(new[] {
                    "Calibration test",
                    ""}, -1, Color.Empty, Color.Empty, new Font("Arial", 9.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte) (0))))});
            lstViewBits.Location = new Point(10, 10);
            lstViewBits.MultiSelect = false;
            lstViewBits.Name = "lstViewBits";
            lstViewBits.ShowGroups = false;
            lstViewBits.ShowItemToolTips = true;
            lstViewBits.Size = new Size(411, 285);
            lstViewBits.TabIndex = 0;
            lstViewBits.UseCompatibleStateImageBehavior = false;
            lstViewBits.View = View.Details;
            // 
            // colDescription
            // 
            colDescription.Text = "Description";
            colDescription.Width = 277;
            // 
            // colResult
            // 
            colResult.Text = "Result";
            colResult.Width = 129;
            // 
            // lblResult
            // 
            lblResult.AutoSize = true;
            lblResult.Font = new Font("Arial", 11.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte) (0)));
            lblResult.ForeColor = Color.FromArgb(0, 37, 58);
            lblResult.Location = new Point(10, 306);
            lblResult.Name = "lblResult";
            lblResult.Size = new Size(100, 18);
            lblResult.TabIndex = 1;
            lblResult.Text = "IO test result";
            // 
            // lblTestStatus
            // 
            lblTestStatus.AutoSize = true;
            lblTestStatus.Font = new Font("Arial", 11.25F, FontStyle.Bold, GraphicsUnit.Point,
                ((Byte) (0)));
            lblTestStatus.ForeColor = Color.FromArgb(98, 100, 105);
            lblTestStatus.Location = new Point(114, 306);
            lblTestStatus.Name = "lblTestStatus";
            lblTestStatus.Size = new Size(107, 18);
            lblTestStatus.TabIndex = 2;
            lblTestStatus.Text = "Not Launched";
            // 
            // Diagnostic_IOTest
            // 
            AutoScaleDimensions = new SizeF(7F, 15F);
            AutoScaleMode = AutoScaleMode.Font;
            BackColor = Color.Transparent;
            Controls.Add(lblTestStatus);
            Controls.Add(lblResult);
            Controls.Add(lstViewBits);
            Name = "Diagnostic_IOTest";
            Size = new Size(424, 324);
            ResumeLayout(false);
            PerformLayout();
        }

        #endregion
    }
}
