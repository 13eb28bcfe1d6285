/*
 * Shows the bus voltage test panel: an editable input bound to parameter ULND, a disabled output
 * bound to ULN, and status and result labels. The constructor builds the controls and then runs
 * the base binding helpers over them. SetState records each new test state, and SetControlValue
 * reads that record to drop ULN updates while the test is InProgress. GetExportData copies the
 * displayed labels and values into a DiagnosticsBusVoltageRating.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace ATV71Diagnostics.HMI.TestControls
{
    public class Diagnostic_BusVoltage : DiagnosticsTestControl
    {
        /// <summary>
        /// Holds the last state passed to SetState and is read only by SetControlValue. Before the
        /// first call it holds the enum's default value.
        /// </summary>
        private ATV71Diagnostics.Common.DiagnosticTestState testState;

        public Diagnostic_BusVoltage(HMIPresenter hmiPresenter)
            : base(hmiPresenter)
        {
            // This must run before the binding calls below, because they walk the Controls
            // collection that this method fills.
            InitializeComponent();

            // Binds all controls with linked parameter names
            BindLinkedParameterNames(Controls);

            // Binds all controls with event handlers
            BindEventHanders(Controls);

            PopulateSketchViewControlsList(Controls);
        }

        public override object GetExportData()
        {
            // Every field is read from the on-screen controls at call time. An export made before
            // any SetState therefore carries the designer text "Not Launched".
            var busVoltage = new DiagnosticsBusVoltageRating();

            busVoltage.ULND_longlabel = ulndSketchviewUserControl.LabelText;
            busVoltage.ULND_value = ulndSketchviewUserControl.Value.ToString();
            busVoltage.ULN_longlabel = ulnSketchviewUserControl.LabelText;
            busVoltage.ULN_value = ulnSketchviewUserControl.Value.ToString();

            busVoltage.result = lblTestStatus.Text;
            busVoltage.result_label = lblResult.Text;
            return busVoltage;
        }

        public override Common.DiagnosticsTestType GetTestType()
        {
            return Common.DiagnosticsTestType.BusVoltageRegulationTest;
        }

        public override void SetState(ATV71Diagnostics.Common.DiagnosticsInfo diagnosticsInfo)
        {
            if (diagnosticsInfo != null)
            {
                // The label is updated and the state stored before base.SetState runs. A null info
                // skips both steps but is still passed to the base.
                SetStateLabel(lblTestStatus, diagnosticsInfo.State);
                testState = diagnosticsInfo.State;
            }

            base.SetState(diagnosticsInfo);
        }


        /// <summary>
        /// This function needs to be overriden to avoid ULN change while test is running
        /// </summary>
        /// <param name="controlInfo"></param>
        public override void SetControlValue(ATV71SketchviewCommon.SketchviewControlInfo controlInfo)
        {
            if (controlInfo != null)
            {
                string controlName = controlInfo.Id;
                // Controls are matched by Name against the Id. If ulnSketchviewUserControl is
                // renamed, ULN updates fall to the else branch and are applied even during a test.
                if (string.Equals(controlName, ulnSketchviewUserControl.Name))
                {
                    if (testState != ATV71Diagnostics.Common.DiagnosticTestState.InProgress)
                    {
                        base.SetControlValue(controlInfo);
                    }
                }
                else
                {
                    // Every other Id, including ULND, is forwarded whatever the test state.
                    base.SetControlValue(controlInfo);
                }
            }
        }
        #region Dispose
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Diagnostic_BusVoltage));
            this.grpInputs = new System.Windows.Forms.GroupBox();
            this.ulndSketchviewUserControl = new ATV71SketchviewHMIControls.SketchviewUserControl();
            this.lblTestStatus = new System.Windows.Forms.Label();
            this.grpOutputs = new System.Windows.Forms.GroupBox();
            this.ulnSketchviewUserControl = new ATV71SketchviewHMIControls.SketchviewUserControl();
            this.lblResult = new System.Windows.Forms.Label();
            this.grpInputs.SuspendLayout();
            this.grpOutputs.SuspendLayout();
            this.SuspendLayout();
            // 
            // grpInputs
            // 
            this.grpInputs.Controls.Add(this.ulndSketchviewUserControl);
            this.grpInputs.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.grpInputs.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(98)))), ((int)(((byte)(100)))), ((int)(((byte)(105)))));
            this.grpInputs.Location = new System.Drawing.Point(10, 10);
            this.grpInputs.Name = "grpInputs";
            this.grpInputs.Size = new System.Drawing.Size(281, 120);
            this.grpInputs.TabIndex = 5;
            this.grpInputs.TabStop = false;
            this.grpInputs.Text = "Inputs";
            // 
            // ulndSketchviewUserControl
            // 
            this.ulndSketchviewUserControl.EnumItems = ((System.Collections.ObjectModel.Collection<string>)(resources.GetObject("ulndSketchviewUserControl.EnumItems")));
            this.ulndSketchviewUserControl.Font = new System.Drawing.Font("Arial", 9F);
            this.ulndSketchviewUserControl.ForeColor = System.Drawing.Color.Black;
            this.ulndSketchviewUserControl.GroupName = null;
            this.ulndSketchviewUserControl.LabelText = "ULND Mains mes. voltage";
            this.ulndSketchviewUserControl.LabelWidth = 170F;
            this.ulndSketchviewUserControl.LinkedParameterName = "ULND";
            this.ulndSketchviewUserControl.Location = new System.Drawing.Point(2, 52);
            this.ulndSketchviewUserControl.Margin = new System.Windows.Forms.Padding(1);
            this.ulndSketchviewUserControl.Name = "ulndSketchviewUserControl";
            this.ulndSketchviewUserControl.Size = new System.Drawing.Size(279, 24);
            this.ulndSketchviewUserControl.TabIndex = 8;
            this.ulndSketchviewUserControl.Value = "";
            this.ulndSketchviewUserControl.ValueControlEnabled = true;
            this.ulndSketchviewUserControl.ValueControlType = ATV71SketchviewCommon.ValueControlType.LinkTextBox;
            this.ulndSketchviewUserControl.ValueControlWidth = 80F;
            // 
            // lblTestStatus
            // 
            this.lblTestStatus.AutoSize = true;
            this.lblTestStatus.Font = new System.Drawing.Font("Arial", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblTestStatus.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(98)))), ((int)(((byte)(100)))), ((int)(((byte)(105)))));
            this.lblTestStatus.Location = new System.Drawing.Point(197, 140);
            this.lblTestStatus.Name = "lblTestStatus";
            this.lblTestStatus.Size = new System.Drawing.Size(107, 18);
            this.lblTestStatus.TabIndex = 8;
            this.lblTestStatus.Text = "Not Launched";
            // 
            // grpOutputs
            // 
            this.grpOutputs.Controls.Add(this.ulnSketchviewUserControl);
            this.grpOutputs.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.grpOutputs.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(98)))), ((int)(((byte)(100)))), ((int)(((byte)(105)))));
            this.grpOutputs.Location = new System.Drawing.Point(297, 10);
            this.grpOutputs.Name = "grpOutputs";
            this.grpOutputs.Size = new System.Drawing.Size(242, 120);
            this.grpOutputs.TabIndex = 6;
            this.grpOutputs.TabStop = false;
            this.grpOutputs.Text = "Ouputs";
            // 
            // ulnSketchviewUserControl
            // 
            this.ulnSketchviewUserControl.Enabled = false;
            this.ulnSketchviewUserControl.EnumItems = ((System.Collections.ObjectModel.Collection<string>)(resources.GetObject("ulnSketchviewUserControl.EnumItems")));
            this.ulnSketchviewUserControl.Font = new System.Drawing.Font("Arial", 9F);
            this.ulnSketchviewUserControl.ForeColor = System.Drawing.Color.Black;
            this.ulnSketchviewUserControl.GroupName = null;
            this.ulnSketchviewUserControl.LabelText = "ULN Mains Voltage";
            this.ulnSketchviewUserControl.LabelWidth = 130F;
            this.ulnSketchviewUserControl.LinkedParameterName = "ULN";
            this.ulnSketchviewUserControl.Location = new System.Drawing.Point(3, 52);
            this.ulnSketchviewUserControl.Margin = new System.Windows.Forms.Padding(1);
            this.ulnSketchviewUserControl.Name = "ulnSketchviewUserControl";
            this.ulnSketchviewUserControl.Size = new System.Drawing.Size(235, 24);
            this.ulnSketchviewUserControl.TabIndex = 12;
            this.ulnSketchviewUserControl.Value = "";
            this.ulnSketchviewUserControl.ValueControlEnabled = true;
            this.ulnSketchviewUserControl.ValueControlType = ATV71SketchviewCommon.ValueControlType.LinkTextBox;
            this.ulnSketchviewUserControl.ValueControlWidth = 80F;
            // 
            // lblResult
            // 
            this.lblResult.AutoSize = true;
            this.lblResult.Font = new System.Drawing.Font("Arial", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblResult.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(37)))), ((int)(((byte)(58)))));
            this.lblResult.Location = new System.Drawing.Point(10, 140);
            this.lblResult.Name = "lblResult";
            this.lblResult.Size = new System.Drawing.Size(169, 18);
            this.lblResult.TabIndex = 7;
            this.lblResult.Text = "Bus voltage test result";
            // 
            // Diagnostic_BusVoltage
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Transparent;
            this.Controls.Add(this.grpInputs);
            this.Controls.Add(this.lblTestStatus);
            this.Controls.Add(this.grpOutputs);
            this.Controls.Add(this.lblResult);
            this.Name = "Diagnostic_BusVoltage";
            this.Size = new System.Drawing.Size(542, 158);
            this.grpInputs.ResumeLayout(false);
            this.grpOutputs.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.GroupBox grpInputs;
        private System.Windows.Forms.Label lblTestStatus;
        private System.Windows.Forms.GroupBox grpOutputs;
        private System.Windows.Forms.Label lblResult;
        private ATV71SketchviewHMIControls.SketchviewUserControl ulndSketchviewUserControl;
        private ATV71SketchviewHMIControls.SketchviewUserControl ulnSketchviewUserControl;
    }
}
