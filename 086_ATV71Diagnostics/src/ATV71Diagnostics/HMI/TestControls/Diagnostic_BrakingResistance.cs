/*
 * Shows the braking resistance test as a caption, a status label and a large countdown number that
 * stays hidden until the test is launched. SetState updates the status text from the test's state,
 * then passes the info on to the base control. GetExportData copies the caption and status into a
 * DiagnosticsBrakingResistance section for the report. Seconds keeps the countdown as the label's
 * text, so reading it parses that text back.
 */
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;
using ATV71Diagnostics.Common;

namespace ATV71Diagnostics.HMI.TestControls
{
    /// <summary>
    /// Braking resistance test. The panel times the test: while launched, the control shows the
    /// seconds left that the panel's timer counts down.
    /// </summary>
    public class Diagnostic_BrakingResistance : DiagnosticsTestControl
    {
        private Label lblTestStatus;
        private Label lblResult;
        private Label lblSeconds;

        public Diagnostic_BrakingResistance(HMIPresenter hmiPresenter)
            : base(hmiPresenter)
        {
            InitializeComponent();
        }

        /// <summary>
        /// Seconds left before the end of the test.
        /// </summary>
        public int Seconds
        {
            // Parses with the invariant culture, as the setter formats, so a value round-trips: 15
            // is written as "15" and read back as 15. The label starts at "0".
            get { return int.Parse(lblSeconds.Text, CultureInfo.InvariantCulture); }
            set { lblSeconds.Text = value.ToString(CultureInfo.InvariantCulture); }
        }

        /// <summary>
        /// Shows the countdown while the test runs and hides it when it ends.
        /// </summary>
        public void Launched(bool launched)
        {
            lblSeconds.Visible = launched;
        }

        public override DiagnosticsTestType GetTestType()
        {
            return DiagnosticsTestType.BrakingResistanceTest;
        }

        public override object GetExportData()
        {
            DiagnosticsBrakingResistance exportData = new DiagnosticsBrakingResistance();
            exportData.result = lblTestStatus.Text;
            exportData.result_label = lblResult.Text;
            return exportData;
        }

        public override void SetState(DiagnosticsInfo diagnosticsInfo)
        {
            if (diagnosticsInfo != null)
            {
                // A null info skips the label update but is still passed to the base SetState.
                SetStateLabel(lblTestStatus, diagnosticsInfo.State);
            }

            base.SetState(diagnosticsInfo);
        }

        private void InitializeComponent()
        {
            lblTestStatus = new Label();
            lblResult = new Label();
            lblSeconds = new Label();
            SuspendLayout();
            lblResult.AutoSize = true;
            lblResult.Font = new Font("Arial", 11.25F, FontStyle.Bold);
            lblResult.Location = new Point(10, 10);
            lblResult.Name = "lblResult";
            lblResult.Text = "Braking resistance test result";
            lblTestStatus.AutoSize = true;
            lblTestStatus.Font = new Font("Arial", 11.25F, FontStyle.Bold);
            lblTestStatus.ForeColor = Color.FromArgb(98, 100, 105);
            lblTestStatus.Location = new Point(240, 10);
            lblTestStatus.Name = "lblTestStatus";
            lblTestStatus.Text = "Not Launched";
            lblSeconds.AutoSize = true;
            lblSeconds.Font = new Font("Arial", 20F, FontStyle.Bold);
            lblSeconds.Location = new Point(10, 45);
            lblSeconds.Name = "lblSeconds";
            lblSeconds.Text = "0";
            lblSeconds.Visible = false;
            BackColor = Color.Transparent;
            Controls.Add(lblSeconds);
            Controls.Add(lblTestStatus);
            Controls.Add(lblResult);
            Name = "Diagnostic_BrakingResistance";
            Size = new Size(426, 90);
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
