/*
 * Shows the LIC test panel: one disabled output bound to parameter BLIC, plus status and result
 * labels. The constructor builds the controls and then runs the base binding helpers over them.
 * SetState shows and stores each new test state. SetControlValue forwards only BLIC values, and
 * only while the stored state is not InProgress, so the displayed value stays fixed during a run.
 * GetExportData packs the label texts and current value into a DiagnosticsLICTest.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace ATV71Diagnostics.HMI.TestControls
{
    public class Diagnostic_LICTest : DiagnosticsTestControl
    {
        /// <summary>
        /// To Dispose the components
        /// </summary>
        /// <param name="disposing"></param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Diagnostic_LICTest));
            this.grpOutputs = new System.Windows.Forms.GroupBox();
            this.blicSketchviewUserControl = new ATV71SketchviewHMIControls.SketchviewUserControl();
            this.lblTestStatus = new System.Windows.Forms.Label();
            this.lblResult = new System.Windows.Forms.Label();
            this.grpOutputs.SuspendLayout();
            this.SuspendLayout();
            // 
            // grpOutputs
            // 
            this.grpOutputs.Controls.Add(this.blicSketchviewUserControl);
            this.grpOutputs.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.grpOutputs.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(98)))), ((int)(((byte)(100)))), ((int)(((byte)(105)))));
            this.grpOutputs.Location = new System.Drawing.Point(10, 10);
            this.grpOutputs.Name = "grpOutputs";
            this.grpOutputs.Size = new System.Drawing.Size(258, 184);
            this.grpOutputs.TabIndex = 2;
            this.grpOutputs.TabStop = false;
            this.grpOutputs.Text = "Ouputs";
            // 
            // blicSketchviewUserControl
            // 
            this.blicSketchviewUserControl.Enabled = false;
            this.blicSketchviewUserControl.EnumItems = ((System.Collections.ObjectModel.Collection<string>)(resources.GetObject("blicSketchviewUserControl.EnumItems")));
            this.blicSketchviewUserControl.Font = new System.Drawing.Font("Arial", 9F);
            this.blicSketchviewUserControl.ForeColor = System.Drawing.Color.Black;
            this.blicSketchviewUserControl.GroupName = null;
            this.blicSketchviewUserControl.LabelText = "BLIC LIC Current";
            this.blicSketchviewUserControl.LabelWidth = 120F;
            this.blicSketchviewUserControl.LinkedParameterName = "BLIC";
            this.blicSketchviewUserControl.Location = new System.Drawing.Point(15, 80);
            this.blicSketchviewUserControl.Margin = new System.Windows.Forms.Padding(1);
            this.blicSketchviewUserControl.Name = "blicSketchviewUserControl";
            this.blicSketchviewUserControl.Size = new System.Drawing.Size(231, 24);
            this.blicSketchviewUserControl.TabIndex = 11;
            this.blicSketchviewUserControl.Value = "";
            this.blicSketchviewUserControl.ValueControlEnabled = true;
            this.blicSketchviewUserControl.ValueControlType = ATV71SketchviewCommon.ValueControlType.LinkTextBox;
            this.blicSketchviewUserControl.ValueControlWidth = 80F;
            // 
            // lblTestStatus
            // 
            this.lblTestStatus.AutoSize = true;
            this.lblTestStatus.Font = new System.Drawing.Font("Arial", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblTestStatus.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(98)))), ((int)(((byte)(100)))), ((int)(((byte)(105)))));
            this.lblTestStatus.Location = new System.Drawing.Point(129, 205);
            this.lblTestStatus.Name = "lblTestStatus";
            this.lblTestStatus.Size = new System.Drawing.Size(102, 18);
            this.lblTestStatus.TabIndex = 6;
            this.lblTestStatus.Text = "Not launched";
            // 
            // lblResult
            // 
            this.lblResult.AutoSize = true;
            this.lblResult.Font = new System.Drawing.Font("Arial", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblResult.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(37)))), ((int)(((byte)(58)))));
            this.lblResult.Location = new System.Drawing.Point(15, 205);
            this.lblResult.Name = "lblResult";
            this.lblResult.Size = new System.Drawing.Size(108, 18);
            this.lblResult.TabIndex = 5;
            this.lblResult.Text = "LIC test result";
            // 
            // Diagnostic_LICTest
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Transparent;
            this.Controls.Add(this.lblTestStatus);
            this.Controls.Add(this.lblResult);
            this.Controls.Add(this.grpOutputs);
            this.Name = "Diagnostic_LICTest";
            this.Size = new System.Drawing.Size(271, 223);
            this.grpOutputs.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.GroupBox grpOutputs;
        private System.Windows.Forms.Label lblTestStatus;
        private System.Windows.Forms.Label lblResult;
        private ATV71SketchviewHMIControls.SketchviewUserControl blicSketchviewUserControl;
        /// <summary>
        /// Holds the last state seen by SetState and is read only by SetControlValue. Before the
        /// first call it holds the enum's default value.
        /// </summary>
        private ATV71Diagnostics.Common.DiagnosticTestState testState;

        /// <summary>
        /// Constructor to create instance of Diagnostic_LICTest
        /// Initializes Connection Controls
        /// </summary>
        /// <param name="hmiPresenter">Object of type HMIPresenter</param>
        public Diagnostic_LICTest(HMIPresenter hmiPresenter)
            : base(hmiPresenter)
        {
            // This has to come before the binding calls, which iterate the Controls it creates.
            InitializeComponent();

            // Binds all controls with linked parameter names
            BindLinkedParameterNames(Controls);

            // Binds all controls with event handlers
            BindEventHanders(Controls);

            PopulateSketchViewControlsList(Controls);
        }

        /// <summary>
        /// Returns the type of this test
        /// </summary>
        /// <returns>Returns the test type</returns>
        public override ATV71Diagnostics.Common.DiagnosticsTestType GetTestType()
        {
            return ATV71Diagnostics.Common.DiagnosticsTestType.LicTest;
        }

        public override object GetExportData()
        {
            // Each field is read from the screen at call time, so the result reflects whatever the
            // labels currently show.
            var blic = new DiagnosticsLICTest();

            blic.BLIC_longlabel = blicSketchviewUserControl.LabelText;
            blic.BLIC_value = blicSketchviewUserControl.Value.ToString();
            blic.result = lblTestStatus.Text;
            blic.result_label = lblResult.Text;
            return blic;
        }
        public override void SetState(ATV71Diagnostics.Common.DiagnosticsInfo diagnosticsInfo)
        {
            if (diagnosticsInfo != null)
            {
                // The label is set and the state stored before the base call. A null info skips
                // both steps but still reaches base.SetState.
                SetStateLabel(lblTestStatus, diagnosticsInfo.State);
                testState = diagnosticsInfo.State;
            }

            base.SetState(diagnosticsInfo);
        }

        public override void SetControlValue(ATV71SketchviewCommon.SketchviewControlInfo controlInfo)
        {
            if (controlInfo != null)
            {
                string controlName = controlInfo.Id;
                // This method has no else branch, so an update whose Id differs from this
                // control's Name is dropped and never reaches the base.
                if (string.Equals(controlName, blicSketchviewUserControl.Name))
                {
                    // A BLIC update that arrives while the state is InProgress is ignored. The
                    // first update after the state changes is applied.
                    if (testState != ATV71Diagnostics.Common.DiagnosticTestState.InProgress)
                    {
                        base.SetControlValue(controlInfo);
                    }
                }
            }
        }


    }
}
