/*
 * Wizard page that shows a fixed 535 by 302 set of labels and three test checkboxes plus an
 * add-to-signature checkbox, with text and layout taken from the class's resources. BuildLayout
 * disables the page after the base layout runs, so every child control is shown but cannot be
 * changed. No event handlers are attached, so the checkbox states are not written to any shared
 * object.
 */
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using SafetyUtils;
using HMIDeviceLibrary.Wizard;

namespace SafetySignature.Wizard
{
    /// <summary>
    /// These are widgets used for safe stop test
    /// </summary>
    public class STOTestSummary : WizardPage
    {
        #region members
        private IContainer components;
        private CheckBox ckechBoxAddToMachineSignatureInSTOTest;
        private Label lblTestDoneInSTO;
        private CheckBox checkBoxThirdTestInSTO;
        private CheckBox checkBoxSecondTestInSTO;
        private CheckBox checkBoxFirstTestInSTO;
        private Label lblFunctionSTOTestHeader;
        private Label label3;
        private Label lblSecondTestDescInSTO;
        private Label lblFirstTestDescInSTO;
        #endregion

        #region constructor
        /// <summary>
        /// Widgets used for Safety Signature
        /// </summary>
        public STOTestSummary()
        {
            InitializeComponent();
        }
        #endregion

        #region methods              
        /// <summary>
        /// Build layout 
        /// </summary>
        /// <param name="context"></param>
        /// <returns>void</returns>
        public override void BuildLayout(string context)
        {
            base.BuildLayout(context);

            // Disabling the page also disables all its child controls, so the user cannot change
            // any checkbox.
            Enabled = false;
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Only the components container is disposed here; the child controls are released by
            // the base class's disposal.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Creates and lays out the child controls.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(STOTestSummary));
            this.ckechBoxAddToMachineSignatureInSTOTest = new System.Windows.Forms.CheckBox();
            this.lblTestDoneInSTO = new System.Windows.Forms.Label();
            this.checkBoxThirdTestInSTO = new System.Windows.Forms.CheckBox();
            this.checkBoxSecondTestInSTO = new System.Windows.Forms.CheckBox();
            this.checkBoxFirstTestInSTO = new System.Windows.Forms.CheckBox();
            this.lblFunctionSTOTestHeader = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.lblSecondTestDescInSTO = new System.Windows.Forms.Label();
            this.lblFirstTestDescInSTO = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // ckechBoxAddToMachineSignatureInSTOTest
            // 
            resources.ApplyResources(this.ckechBoxAddToMachineSignatureInSTOTest, "ckechBoxAddToMachineSignatureInSTOTest");
            this.ckechBoxAddToMachineSignatureInSTOTest.Name = "ckechBoxAddToMachineSignatureInSTOTest";
            this.ckechBoxAddToMachineSignatureInSTOTest.UseVisualStyleBackColor = true;
            // 
            // lblTestDoneInSTO
            // 
            resources.ApplyResources(this.lblTestDoneInSTO, "lblTestDoneInSTO");
            this.lblTestDoneInSTO.Name = "lblTestDoneInSTO";
            // 
            // checkBoxThirdTestInSTO
            // 
            resources.ApplyResources(this.checkBoxThirdTestInSTO, "checkBoxThirdTestInSTO");
            this.checkBoxThirdTestInSTO.Name = "checkBoxThirdTestInSTO";
            this.checkBoxThirdTestInSTO.UseVisualStyleBackColor = true;
            // 
            // checkBoxSecondTestInSTO
            // 
            resources.ApplyResources(this.checkBoxSecondTestInSTO, "checkBoxSecondTestInSTO");
            this.checkBoxSecondTestInSTO.Name = "checkBoxSecondTestInSTO";
            this.checkBoxSecondTestInSTO.UseVisualStyleBackColor = true;
            // 
            // checkBoxFirstTestInSTO
            // 
            resources.ApplyResources(this.checkBoxFirstTestInSTO, "checkBoxFirstTestInSTO");
            this.checkBoxFirstTestInSTO.Name = "checkBoxFirstTestInSTO";
            this.checkBoxFirstTestInSTO.UseVisualStyleBackColor = true;
            // 
            // lblFunctionSTOTestHeader
            // 
            resources.ApplyResources(this.lblFunctionSTOTestHeader, "lblFunctionSTOTestHeader");
            this.lblFunctionSTOTestHeader.Name = "lblFunctionSTOTestHeader";
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";
            // 
            // lblSecondTestDescInSTO
            // 
            resources.ApplyResources(this.lblSecondTestDescInSTO, "lblSecondTestDescInSTO");
            this.lblSecondTestDescInSTO.Name = "lblSecondTestDescInSTO";
            // 
            // lblFirstTestDescInSTO
            // 
            resources.ApplyResources(this.lblFirstTestDescInSTO, "lblFirstTestDescInSTO");
            this.lblFirstTestDescInSTO.Name = "lblFirstTestDescInSTO";
            // 
            // STOTestSummary
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.ckechBoxAddToMachineSignatureInSTOTest);
            this.Controls.Add(this.lblTestDoneInSTO);
            this.Controls.Add(this.checkBoxThirdTestInSTO);
            this.Controls.Add(this.checkBoxSecondTestInSTO);
            this.Controls.Add(this.checkBoxFirstTestInSTO);
            this.Controls.Add(this.lblFunctionSTOTestHeader);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.lblSecondTestDescInSTO);
            this.Controls.Add(this.lblFirstTestDescInSTO);
            this.MaximumSize = new System.Drawing.Size(535, 302);
            this.MinimumSize = new System.Drawing.Size(535, 302);
            this.Name = "STOTestSummary";
            this.PSBackColor.AttributeName = "";
            this.PSBackColor.AttributeType = "";
            this.PSBackColor.Operation = GUILibraryInterfaces.Common.PropertyModel.OperationValue.NOTUSED;
            this.PSVisible.AttributeName = "";
            this.PSVisible.AttributeType = "";
            this.PSVisible.Operation = GUILibraryInterfaces.Common.PropertyModel.OperationValue.NOTUSED;
            this.PSWidgetIdentifer.AttributeName = "";
            this.PSWidgetIdentifer.AttributeType = "";
            this.PSWidgetIdentifer.Operation = GUILibraryInterfaces.Common.PropertyModel.OperationValue.NOTUSED;
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion
    }
}
