/*
 * Wizard page that records test-summary flags in the shared SafetyMachineSignature instance. Each
 * BuildLayout call fetches that instance, attaches a new TestInfo and ticks both checkboxes. It
 * also sets AddToSignature and IsTestDone to true. After that, the two CheckStateChanged handlers,
 * wired in InitializeComponent, copy each checkbox's state into TestInfo as the user changes it.
 * The wizard service later serializes this same instance into the report.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using SafetyUtils;
using HMIDeviceLibrary.Wizard;

namespace SafetySignature.Wizard
{
    /// <summary>
    /// These are widgets used for safety signature
    /// </summary>
    public class TestSummary : WizardPage
    {
        #region members
        /// <summary>
        /// Set in BuildLayout; the checkbox handlers dereference it, so it must be assigned before
        /// any checkbox state changes.
        /// </summary>
        private SafetyMachineSignature signature;
        private StatesManager statesManager;
        private IContainer components;
        private Label lblTestSummaryDescription;
        private Label lblValidationDone;
        private CheckBox checkBox1;
        private CheckBox ckechBoxAddToMachineSignatureInTestSummary;
        #endregion

        #region constructor
        /// <summary>
        /// Widgets used for Safety Signature
        /// </summary>
        public TestSummary()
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
            statesManager = new StatesManager(kernel);
            SafetyParametersManager safetyParameterManager = new SafetyParametersManager(statesManager);
            // The signature and its new TestInfo are assigned before any checkbox is ticked,
            // because ticking a box fires a handler that writes to signature.TestInfo.
            signature = SafetyMachineSignature.GetSafetyMachineSignatureInstance();
            SafetyMachineSignatureTestInfo testInfo = new SafetyMachineSignatureTestInfo();
            // Replacing TestInfo on every BuildLayout discards flags set by an earlier pass
            // through this page.
            signature.TestInfo = testInfo;
            ckechBoxAddToMachineSignatureInTestSummary.Checked = true;
            LoadTestSummary(safetyParameterManager, testInfo);
        }

        /// <summary>
        /// Method to load test summary information
        /// </summary>
        /// <param name="safetyParameterManager"></param>
        /// <param name="testInfo"></param>
        /// <returns></returns>
        private void LoadTestSummary(SafetyParametersManager safetyParameterManager, SafetyMachineSignatureTestInfo testInfo)
        {
            checkBox1.Checked = true;
            // Both flags are also set directly, because a checkbox that is already ticked raises
            // no change event and would leave the new TestInfo at its defaults.
            signature.TestInfo.AddToSignature = true;
            signature.TestInfo.IsTestDone = true;
        }

        void ckechBoxAddToMachineSignatureInTestSummary_CheckStateChanged(object sender, EventArgs e)
        {
            CheckBox checkBox = (CheckBox)sender;
            // Unticking this box excludes the test info from the signature by setting
            // AddToSignature to false.
            signature.TestInfo.AddToSignature = checkBox.Checked;
        }

        void checkBox1_CheckStateChanged(object sender, EventArgs e)
        {
            CheckBox checkBox = (CheckBox)sender;
            // This checkbox controls IsTestDone, so unticking it marks the test as not done in the
            // signature.
            signature.TestInfo.IsTestDone = checkBox.Checked;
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TestSummary));
            this.lblTestSummaryDescription = new System.Windows.Forms.Label();
            this.lblValidationDone = new System.Windows.Forms.Label();
            this.checkBox1 = new System.Windows.Forms.CheckBox();
            this.ckechBoxAddToMachineSignatureInTestSummary = new System.Windows.Forms.CheckBox();
            this.SuspendLayout();
            // 
            // lblTestSummaryDescription
            // 
            resources.ApplyResources(this.lblTestSummaryDescription, "lblTestSummaryDescription");
            this.lblTestSummaryDescription.Name = "lblTestSummaryDescription";
            // 
            // lblValidationDone
            // 
            resources.ApplyResources(this.lblValidationDone, "lblValidationDone");
            this.lblValidationDone.Name = "lblValidationDone";
            // 
            // checkBox1
            // 
            resources.ApplyResources(this.checkBox1, "checkBox1");
            this.checkBox1.Name = "checkBox1";
            this.checkBox1.UseVisualStyleBackColor = true;
            this.checkBox1.CheckStateChanged += new System.EventHandler(this.checkBox1_CheckStateChanged);
            // 
            // ckechBoxAddToMachineSignatureInTestSummary
            // 
            resources.ApplyResources(this.ckechBoxAddToMachineSignatureInTestSummary, "ckechBoxAddToMachineSignatureInTestSummary");
            this.ckechBoxAddToMachineSignatureInTestSummary.Name = "ckechBoxAddToMachineSignatureInTestSummary";
            this.ckechBoxAddToMachineSignatureInTestSummary.UseVisualStyleBackColor = true;
            this.ckechBoxAddToMachineSignatureInTestSummary.CheckStateChanged += new System.EventHandler(this.ckechBoxAddToMachineSignatureInTestSummary_CheckStateChanged);
            // 
            // TestSummary
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.ckechBoxAddToMachineSignatureInTestSummary);
            this.Controls.Add(this.checkBox1);
            this.Controls.Add(this.lblValidationDone);
            this.Controls.Add(this.lblTestSummaryDescription);
            this.MaximumSize = new System.Drawing.Size(496, 208);
            this.MinimumSize = new System.Drawing.Size(496, 208);
            this.Name = "TestSummary";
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
