/*
 * Shows the current rating diagnostic test. It has three editable fields for IPUW, IPVW and IPWW,
 * three disabled read-back fields for IPUR, IPVR and IPWR, and a status label. The presenter
 * passed to the constructor goes to the base class. Each state update is written to the status
 * label and remembered. While that state is InProgress, pushed values for the three read-back
 * fields are dropped. GetExportData snapshots the labels and current values of all six fields plus
 * the status text.
 */
using System;
using System.Windows.Forms;
using ATV71SketchviewCommon;
using ATV71Diagnostics.Common;

namespace ATV71Diagnostics.HMI.TestControls
{
    public class Diagnostic_CurrentRating : DiagnosticsTestControl
    {
        /// <summary>
        /// Last state received through SetState; SetControlValue reads it to decide whether
        /// read-back values may be applied. It keeps its previous value when SetState receives
        /// null.
        /// </summary>
        private ATV71Diagnostics.Common.DiagnosticTestState testState;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary>
        ///  Required method for Designer support - do not modify
        ///  the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Diagnostic_CurrentRating));
            this.grpInputs = new System.Windows.Forms.GroupBox();
            this.tblLayoutInputs = new System.Windows.Forms.TableLayoutPanel();
            this.ipuwSketchviewUserControl = new ATV71SketchviewHMIControls.SketchviewUserControl();
            this.ipwwSketchviewUserControl = new ATV71SketchviewHMIControls.SketchviewUserControl();
            this.ipvwSketchviewUserControl = new ATV71SketchviewHMIControls.SketchviewUserControl();
            this.grpOutputs = new System.Windows.Forms.GroupBox();
            this.tblLayoutOutputs = new System.Windows.Forms.TableLayoutPanel();
            this.ipurSketchviewUserControl = new ATV71SketchviewHMIControls.SketchviewUserControl();
            this.ipwrSketchviewUserControl = new ATV71SketchviewHMIControls.SketchviewUserControl();
            this.ipvrSketchviewUserControl = new ATV71SketchviewHMIControls.SketchviewUserControl();
            this.lblTestStatus = new System.Windows.Forms.Label();
            this.lblResult = new System.Windows.Forms.Label();
            this.grpInputs.SuspendLayout();
            this.tblLayoutInputs.SuspendLayout();
            this.grpOutputs.SuspendLayout();
            this.tblLayoutOutputs.SuspendLayout();
            this.SuspendLayout();
            // 
            // grpInputs
            // 
            this.grpInputs.Controls.Add(this.tblLayoutInputs);
            this.grpInputs.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.grpInputs.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(98)))), ((int)(((byte)(100)))), ((int)(((byte)(105)))));
            this.grpInputs.Location = new System.Drawing.Point(10, 10);
            this.grpInputs.Name = "grpInputs";
            this.grpInputs.Size = new System.Drawing.Size(288, 129);
            this.grpInputs.TabIndex = 0;
            this.grpInputs.TabStop = false;
            this.grpInputs.Text = "Inputs";
            // 
            // tblLayoutInputs
            // 
            this.tblLayoutInputs.AutoSize = true;
            this.tblLayoutInputs.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.tblLayoutInputs.ColumnCount = 1;
            this.tblLayoutInputs.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tblLayoutInputs.Controls.Add(this.ipuwSketchviewUserControl, 0, 0);
            this.tblLayoutInputs.Controls.Add(this.ipwwSketchviewUserControl, 0, 2);
            this.tblLayoutInputs.Controls.Add(this.ipvwSketchviewUserControl, 0, 1);
            this.tblLayoutInputs.Location = new System.Drawing.Point(6, 29);
            this.tblLayoutInputs.Name = "tblLayoutInputs";
            this.tblLayoutInputs.RowCount = 3;
            this.tblLayoutInputs.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tblLayoutInputs.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tblLayoutInputs.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tblLayoutInputs.Size = new System.Drawing.Size(277, 78);
            this.tblLayoutInputs.TabIndex = 12;
            // 
            // ipuwSketchviewUserControl
            // 
            this.ipuwSketchviewUserControl.EnumItems = ((System.Collections.ObjectModel.Collection<string>)(resources.GetObject("ipuwSketchviewUserControl.EnumItems")));
            this.ipuwSketchviewUserControl.Font = new System.Drawing.Font("Arial", 9F);
            this.ipuwSketchviewUserControl.ForeColor = System.Drawing.Color.Black;
            this.ipuwSketchviewUserControl.GroupName = null;
            this.ipuwSketchviewUserControl.LabelText = "IPUW Current U/T1 (write)";
            this.ipuwSketchviewUserControl.LabelWidth = 170F;
            this.ipuwSketchviewUserControl.LinkedParameterName = "IPUW";
            this.ipuwSketchviewUserControl.Location = new System.Drawing.Point(1, 1);
            this.ipuwSketchviewUserControl.Margin = new System.Windows.Forms.Padding(1);
            this.ipuwSketchviewUserControl.Name = "ipuwSketchviewUserControl";
            this.ipuwSketchviewUserControl.Size = new System.Drawing.Size(275, 24);
            this.ipuwSketchviewUserControl.TabIndex = 9;
            this.ipuwSketchviewUserControl.Value = "";
            this.ipuwSketchviewUserControl.ValueControlEnabled = true;
            this.ipuwSketchviewUserControl.ValueControlType = ATV71SketchviewCommon.ValueControlType.TextBox;
            this.ipuwSketchviewUserControl.ValueControlWidth = 80F;
            // 
            // ipwwSketchviewUserControl
            // 
            this.ipwwSketchviewUserControl.EnumItems = ((System.Collections.ObjectModel.Collection<string>)(resources.GetObject("ipwwSketchviewUserControl.EnumItems")));
            this.ipwwSketchviewUserControl.Font = new System.Drawing.Font("Arial", 9F);
            this.ipwwSketchviewUserControl.ForeColor = System.Drawing.Color.Black;
            this.ipwwSketchviewUserControl.GroupName = null;
            this.ipwwSketchviewUserControl.LabelText = "IPWW Current W/T3 (write)";
            this.ipwwSketchviewUserControl.LabelWidth = 170F;
            this.ipwwSketchviewUserControl.LinkedParameterName = "IPWW";
            this.ipwwSketchviewUserControl.Location = new System.Drawing.Point(1, 53);
            this.ipwwSketchviewUserControl.Margin = new System.Windows.Forms.Padding(1);
            this.ipwwSketchviewUserControl.Name = "ipwwSketchviewUserControl";
            this.ipwwSketchviewUserControl.Size = new System.Drawing.Size(275, 24);
            this.ipwwSketchviewUserControl.TabIndex = 11;
            this.ipwwSketchviewUserControl.Value = "";
            this.ipwwSketchviewUserControl.ValueControlEnabled = true;
            this.ipwwSketchviewUserControl.ValueControlType = ATV71SketchviewCommon.ValueControlType.TextBox;
            this.ipwwSketchviewUserControl.ValueControlWidth = 80F;
            // 
            // ipvwSketchviewUserControl
            // 
            this.ipvwSketchviewUserControl.EnumItems = ((System.Collections.ObjectModel.Collection<string>)(resources.GetObject("ipvwSketchviewUserControl.EnumItems")));
            this.ipvwSketchviewUserControl.Font = new System.Drawing.Font("Arial", 9F);
            this.ipvwSketchviewUserControl.ForeColor = System.Drawing.Color.Black;
            this.ipvwSketchviewUserControl.GroupName = null;
            this.ipvwSketchviewUserControl.LabelText = "IPVW Current V/T2 (write)";
            this.ipvwSketchviewUserControl.LabelWidth = 170F;
            this.ipvwSketchviewUserControl.LinkedParameterName = "IPVW";
            this.ipvwSketchviewUserControl.Location = new System.Drawing.Point(1, 27);
            this.ipvwSketchviewUserControl.Margin = new System.Windows.Forms.Padding(1);
            this.ipvwSketchviewUserControl.Name = "ipvwSketchviewUserControl";
            this.ipvwSketchviewUserControl.Size = new System.Drawing.Size(275, 24);
            this.ipvwSketchviewUserControl.TabIndex = 10;
            this.ipvwSketchviewUserControl.Value = "";
            this.ipvwSketchviewUserControl.ValueControlEnabled = true;
            this.ipvwSketchviewUserControl.ValueControlType = ATV71SketchviewCommon.ValueControlType.TextBox;
            this.ipvwSketchviewUserControl.ValueControlWidth = 80F;
            // 
            // grpOutputs
            // 
            this.grpOutputs.Controls.Add(this.tblLayoutOutputs);
            this.grpOutputs.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.grpOutputs.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(98)))), ((int)(((byte)(100)))), ((int)(((byte)(105)))));
            this.grpOutputs.Location = new System.Drawing.Point(304, 10);
            this.grpOutputs.Name = "grpOutputs";
            this.grpOutputs.Size = new System.Drawing.Size(288, 129);
            this.grpOutputs.TabIndex = 1;
            this.grpOutputs.TabStop = false;
            this.grpOutputs.Text = "Ouputs";
            // 
            // tblLayoutOutputs
            // 
            this.tblLayoutOutputs.AutoSize = true;
            this.tblLayoutOutputs.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.tblLayoutOutputs.ColumnCount = 1;
            this.tblLayoutOutputs.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tblLayoutOutputs.Controls.Add(this.ipurSketchviewUserControl, 0, 0);
            this.tblLayoutOutputs.Controls.Add(this.ipwrSketchviewUserControl, 0, 2);
            this.tblLayoutOutputs.Controls.Add(this.ipvrSketchviewUserControl, 0, 1);
            this.tblLayoutOutputs.Location = new System.Drawing.Point(6, 29);
            this.tblLayoutOutputs.Name = "tblLayoutOutputs";
            this.tblLayoutOutputs.RowCount = 3;
            this.tblLayoutOutputs.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tblLayoutOutputs.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tblLayoutOutputs.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tblLayoutOutputs.Size = new System.Drawing.Size(277, 78);
            this.tblLayoutOutputs.TabIndex = 13;
            // 
            // ipurSketchviewUserControl
            // 
            this.ipurSketchviewUserControl.Enabled = false;
            this.ipurSketchviewUserControl.EnumItems = ((System.Collections.ObjectModel.Collection<string>)(resources.GetObject("ipurSketchviewUserControl.EnumItems")));
            this.ipurSketchviewUserControl.Font = new System.Drawing.Font("Arial", 9F);
            this.ipurSketchviewUserControl.ForeColor = System.Drawing.Color.Black;
            this.ipurSketchviewUserControl.GroupName = null;
            this.ipurSketchviewUserControl.LabelText = "IPUR Current Phase U/T1";
            this.ipurSketchviewUserControl.LabelWidth = 170F;
            this.ipurSketchviewUserControl.LinkedParameterName = "IPUR";
            this.ipurSketchviewUserControl.Location = new System.Drawing.Point(1, 1);
            this.ipurSketchviewUserControl.Margin = new System.Windows.Forms.Padding(1);
            this.ipurSketchviewUserControl.Name = "ipurSketchviewUserControl";
            this.ipurSketchviewUserControl.Size = new System.Drawing.Size(275, 24);
            this.ipurSketchviewUserControl.TabIndex = 9;
            this.ipurSketchviewUserControl.Value = "";
            this.ipurSketchviewUserControl.ValueControlEnabled = true;
            this.ipurSketchviewUserControl.ValueControlType = ATV71SketchviewCommon.ValueControlType.TextBox;
            this.ipurSketchviewUserControl.ValueControlWidth = 80F;
            // 
            // ipwrSketchviewUserControl
            // 
            this.ipwrSketchviewUserControl.Enabled = false;
            this.ipwrSketchviewUserControl.EnumItems = ((System.Collections.ObjectModel.Collection<string>)(resources.GetObject("ipwrSketchviewUserControl.EnumItems")));
            this.ipwrSketchviewUserControl.Font = new System.Drawing.Font("Arial", 9F);
            this.ipwrSketchviewUserControl.ForeColor = System.Drawing.Color.Black;
            this.ipwrSketchviewUserControl.GroupName = null;
            this.ipwrSketchviewUserControl.LabelText = "IPWR Current Phase W/T3";
            this.ipwrSketchviewUserControl.LabelWidth = 170F;
            this.ipwrSketchviewUserControl.LinkedParameterName = "IPWR";
            this.ipwrSketchviewUserControl.Location = new System.Drawing.Point(1, 53);
            this.ipwrSketchviewUserControl.Margin = new System.Windows.Forms.Padding(1);
            this.ipwrSketchviewUserControl.Name = "ipwrSketchviewUserControl";
            this.ipwrSketchviewUserControl.Size = new System.Drawing.Size(275, 24);
            this.ipwrSketchviewUserControl.TabIndex = 11;
            this.ipwrSketchviewUserControl.Value = "";
            this.ipwrSketchviewUserControl.ValueControlEnabled = true;
            this.ipwrSketchviewUserControl.ValueControlType = ATV71SketchviewCommon.ValueControlType.TextBox;
            this.ipwrSketchviewUserControl.ValueControlWidth = 80F;
            // 
            // ipvrSketchviewUserControl
            // 
            this.ipvrSketchviewUserControl.Enabled = false;
            this.ipvrSketchviewUserControl.EnumItems = ((System.Collections.ObjectModel.Collection<string>)(resources.GetObject("ipvrSketchviewUserControl.EnumItems")));
            this.ipvrSketchviewUserControl.Font = new System.Drawing.Font("Arial", 9F);
            this.ipvrSketchviewUserControl.ForeColor = System.Drawing.Color.Black;
            this.ipvrSketchviewUserControl.GroupName = null;
            this.ipvrSketchviewUserControl.LabelText = "IPVR Current Phase V/T2";
            this.ipvrSketchviewUserControl.LabelWidth = 170F;
            this.ipvrSketchviewUserControl.LinkedParameterName = "IPVR";
            this.ipvrSketchviewUserControl.Location = new System.Drawing.Point(1, 27);
            this.ipvrSketchviewUserControl.Margin = new System.Windows.Forms.Padding(1);
            this.ipvrSketchviewUserControl.Name = "ipvrSketchviewUserControl";
            this.ipvrSketchviewUserControl.Size = new System.Drawing.Size(275, 24);
            this.ipvrSketchviewUserControl.TabIndex = 10;
            this.ipvrSketchviewUserControl.Value = "";
            this.ipvrSketchviewUserControl.ValueControlEnabled = true;
            this.ipvrSketchviewUserControl.ValueControlType = ATV71SketchviewCommon.ValueControlType.TextBox;
            this.ipvrSketchviewUserControl.ValueControlWidth = 80F;
            // 
            // lblTestStatus
            // 
            this.lblTestStatus.AutoSize = true;
            this.lblTestStatus.Font = new System.Drawing.Font("Arial", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblTestStatus.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(98)))), ((int)(((byte)(100)))), ((int)(((byte)(105)))));
            this.lblTestStatus.Location = new System.Drawing.Point(212, 149);
            this.lblTestStatus.Name = "lblTestStatus";
            this.lblTestStatus.Size = new System.Drawing.Size(102, 18);
            this.lblTestStatus.TabIndex = 4;
            this.lblTestStatus.Text = "Not launched";
            // 
            // lblResult
            // 
            this.lblResult.AutoSize = true;
            this.lblResult.Font = new System.Drawing.Font("Arial", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblResult.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(37)))), ((int)(((byte)(58)))));
            this.lblResult.Location = new System.Drawing.Point(10, 149);
            this.lblResult.Name = "lblResult";
            this.lblResult.Size = new System.Drawing.Size(189, 18);
            this.lblResult.TabIndex = 3;
            this.lblResult.Text = "Current Rating test result";
            // 
            // Diagnostic_CurrentRating
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.BackColor = System.Drawing.Color.Transparent;
            this.Controls.Add(this.lblTestStatus);
            this.Controls.Add(this.lblResult);
            this.Controls.Add(this.grpOutputs);
            this.Controls.Add(this.grpInputs);
            this.Name = "Diagnostic_CurrentRating";
            this.Size = new System.Drawing.Size(595, 167);
            this.grpInputs.ResumeLayout(false);
            this.grpInputs.PerformLayout();
            this.tblLayoutInputs.ResumeLayout(false);
            this.grpOutputs.ResumeLayout(false);
            this.grpOutputs.PerformLayout();
            this.tblLayoutOutputs.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion Component Designer generated code

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.GroupBox grpInputs;
        private System.Windows.Forms.GroupBox grpOutputs;
        private System.Windows.Forms.Label lblTestStatus;
        private System.Windows.Forms.Label lblResult;
        /// <summary>
        /// Write fields (names ending in w) sit in the inputs group and read fields (ending in r)
        /// in the outputs group; in both tables U is row 0, V row 1 and W row 2, whatever order
        /// they are added in.
        /// </summary>
        private ATV71SketchviewHMIControls.SketchviewUserControl ipwwSketchviewUserControl;
        private ATV71SketchviewHMIControls.SketchviewUserControl ipvwSketchviewUserControl;
        private ATV71SketchviewHMIControls.SketchviewUserControl ipuwSketchviewUserControl;
        private System.Windows.Forms.TableLayoutPanel tblLayoutInputs;
        private System.Windows.Forms.TableLayoutPanel tblLayoutOutputs;
        private ATV71SketchviewHMIControls.SketchviewUserControl ipurSketchviewUserControl;
        private ATV71SketchviewHMIControls.SketchviewUserControl ipwrSketchviewUserControl;
        private ATV71SketchviewHMIControls.SketchviewUserControl ipvrSketchviewUserControl;

        public Diagnostic_CurrentRating(HMIPresenter hmiPresenter) : base(hmiPresenter)
        {
            // Must come first: the three calls below walk this.Controls, which is empty until
            // InitializeComponent has filled it.
            this.InitializeComponent();

            this.BindLinkedParameterNames(this.Controls);
            this.BindEventHanders(this.Controls);
            this.PopulateSketchViewControlsList(this.Controls);
        }

        public override object GetExportData()
        {
            DiagnosticsCurrentRating ret = new DiagnosticsCurrentRating();
            // Each value is exported twice, once in a nested object and once as the flat
            // _longlabel/_value fields below, both read from the same control; Value.ToString()
            // throws if a control's Value is null.
            ret.IPUW = new DiagnosticsCurrentRatingIPUW() { longlabel = this.ipuwSketchviewUserControl.LabelText, value = this.ipuwSketchviewUserControl.Value.ToString() };
            ret.IPVW = new DiagnosticsCurrentRatingIPVW() { longlabel = this.ipvwSketchviewUserControl.LabelText, value = this.ipvwSketchviewUserControl.Value.ToString() };
            ret.IPWW = new DiagnosticsCurrentRatingIPWW() { longlabel = this.ipwwSketchviewUserControl.LabelText, value = this.ipwwSketchviewUserControl.Value.ToString() };
            ret.IPUR = new DiagnosticsCurrentRatingIPUR() { longlabel = this.ipurSketchviewUserControl.LabelText, value = this.ipurSketchviewUserControl.Value.ToString() };
            ret.IPVR = new DiagnosticsCurrentRatingIPVR() { longlabel = this.ipvrSketchviewUserControl.LabelText, value = this.ipvrSketchviewUserControl.Value.ToString() };
            ret.IPWR = new DiagnosticsCurrentRatingIPWR() { longlabel = this.ipwrSketchviewUserControl.LabelText, value = this.ipwrSketchviewUserControl.Value.ToString() };

            ret.IPUW_longlabel = this.ipuwSketchviewUserControl.LabelText;
            ret.IPUW_value = this.ipuwSketchviewUserControl.Value.ToString();
            ret.IPVW_longlabel = this.ipvwSketchviewUserControl.LabelText;
            ret.IPVW_value = this.ipvwSketchviewUserControl.Value.ToString();
            ret.IPWW_longlabel = this.ipwwSketchviewUserControl.LabelText;
            ret.IPWW_value = this.ipwwSketchviewUserControl.Value.ToString();
            ret.IPUR_longlabel = this.ipurSketchviewUserControl.LabelText;
            ret.IPUR_value = this.ipurSketchviewUserControl.Value.ToString();
            ret.IPVR_longlabel = this.ipvrSketchviewUserControl.LabelText;
            ret.IPVR_value = this.ipvrSketchviewUserControl.Value.ToString();
            ret.IPWR_longlabel = this.ipwrSketchviewUserControl.LabelText;
            ret.IPWR_value = this.ipwrSketchviewUserControl.Value.ToString();

            // result is the status label's current text, e.g. "Not launched" before any state has
            // been set, and result_label is the fixed caption.
            ret.result = this.lblTestStatus.Text;
            ret.result_label = this.lblResult.Text;
            return ret;
        }
        public override DiagnosticsTestType GetTestType()
        {
            return DiagnosticsTestType.CurrentRatingTest;
        }

        public override void SetState(DiagnosticsInfo diagnosticsInfo)
        {
            // A null info leaves both the label and testState unchanged, but base.SetState is
            // still called with it.
            if (diagnosticsInfo != null)
            {
                this.SetStateLabel(this.lblTestStatus, diagnosticsInfo.State);
                this.testState = diagnosticsInfo.State;
            }
            base.SetState(diagnosticsInfo);
        }

        public override void SetControlValue(SketchviewControlInfo controlInfo)
        {
            if (controlInfo != null)
            {
                string id = controlInfo.Id;
                // Ids are compared with the control Name, e.g. "ipvrSketchviewUserControl"; a
                // value for one of the three read fields that arrives while testState is
                // InProgress is dropped, not queued.
                if ((string.Equals(id, this.ipurSketchviewUserControl.Name))
                    || (string.Equals(id, this.ipvrSketchviewUserControl.Name))
                    || (string.Equals(id, this.ipwrSketchviewUserControl.Name)))
                {
                    if (this.testState != DiagnosticTestState.InProgress)
                    {
                        base.SetControlValue(controlInfo);
                    }
                }
                else
                {
                    // Write fields and any other id are always forwarded; a null controlInfo is
                    // ignored entirely.
                    base.SetControlValue(controlInfo);
                }
            }
        }
    }
    
}
