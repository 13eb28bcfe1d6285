/*
 * Binds three STO test checkboxes to three boolean user settings that are saved to storage. The
 * constructor builds the controls from resources and sets the title. SetUserData then loads the
 * stored states into the boxes. Each later check-state change goes through TestCheckStateChanged,
 * which uses the sender's Name to choose the setting to update and saves it immediately.
 */
using System.Windows.Forms;
using GUILibraryInterfaces.DialogBox;
using SafetyUtils.Properties;

namespace SafetyFunctions
{
    public class STOTestDialogBox : PSDialogBoxStandard
    {
        private System.ComponentModel.IContainer components;

        private System.Windows.Forms.Label lblTestDoneInSTO;
        private System.Windows.Forms.CheckBox checkBoxThirdTestInSTO;
        private System.Windows.Forms.CheckBox checkBoxSecondTestInSTO;
        private System.Windows.Forms.CheckBox checkBoxFirstTestInSTO;
        private System.Windows.Forms.Label lblThirdTestDescInSTO;
        private System.Windows.Forms.Label lblSecondTestDescInSTO;
        private System.Windows.Forms.Label lblFirstTestDescInSTO;

        /// <summary>
        /// InitializeComponent must run first so the controls exist; DockStyle.Fill then makes the
        /// dialog fill its parent container.
        /// </summary>
        public STOTestDialogBox()
        {
            InitializeComponent();
            this.Dock = DockStyle.Fill;
            this.Title = Properties.ResourceFile.TITLE_STOTEST;
        }

        #region User Data
        public override void SetUserData(params object[] userData)
        {
            base.SetUserData(userData);

            InitializaTestCheckStates();
        }

        /// <summary>
        /// Initializa the checked status of test checkboxes of STO.
        /// </summary>
        private void InitializaTestCheckStates()
        {
            checkBoxFirstTestInSTO.Checked = Settings.Default.STOFirstTestCheck;

            checkBoxSecondTestInSTO.Checked = Settings.Default.STOSecondTestCheck;

            checkBoxThirdTestInSTO.Checked = Settings.Default.STOThirdTestCheck;
          
        }

        /// <summary>
        /// One handler serves all three boxes. A change whose sender Name matches no literal is
        /// ignored, and each match calls Save separately.
        /// </summary>
        private void TestCheckStateChanged(object sender, System.EventArgs e)
        {
            CheckBox testCheckBox = (CheckBox)sender;

            if (testCheckBox.Name.Equals("checkBoxFirstTestInSTO")) 
            {
                Settings.Default.STOFirstTestCheck = testCheckBox.Checked;
                Settings.Default.Save();
            }
            else if (testCheckBox.Name.Equals("checkBoxSecondTestInSTO"))
            {
                Settings.Default.STOSecondTestCheck = testCheckBox.Checked;
                Settings.Default.Save();
            }
            else if (testCheckBox.Name.Equals("checkBoxThirdTestInSTO"))
            {
                Settings.Default.STOThirdTestCheck = testCheckBox.Checked;
                Settings.Default.Save();
            }
        }
        #endregion

        #region Component Designer generated code

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Layout is suspended while resources are applied and controls added, and
        /// ResumeLayout(false) followed by PerformLayout then does one layout pass at the end.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(STOTestDialogBox));
            this.lblTestDoneInSTO = new System.Windows.Forms.Label();
            this.checkBoxThirdTestInSTO = new System.Windows.Forms.CheckBox();
            this.checkBoxSecondTestInSTO = new System.Windows.Forms.CheckBox();
            this.checkBoxFirstTestInSTO = new System.Windows.Forms.CheckBox();
            this.lblThirdTestDescInSTO = new System.Windows.Forms.Label();
            this.lblSecondTestDescInSTO = new System.Windows.Forms.Label();
            this.lblFirstTestDescInSTO = new System.Windows.Forms.Label();
            this.SuspendLayout();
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
            this.checkBoxThirdTestInSTO.CheckStateChanged += new System.EventHandler(TestCheckStateChanged);
            // 
            // checkBoxSecondTestInSTO
            // 
            resources.ApplyResources(this.checkBoxSecondTestInSTO, "checkBoxSecondTestInSTO");
            this.checkBoxSecondTestInSTO.Name = "checkBoxSecondTestInSTO";
            this.checkBoxSecondTestInSTO.UseVisualStyleBackColor = true;
            this.checkBoxSecondTestInSTO.CheckStateChanged += new System.EventHandler(TestCheckStateChanged);
            // 
            // checkBoxFirstTestInSTO
            // 
            resources.ApplyResources(this.checkBoxFirstTestInSTO, "checkBoxFirstTestInSTO");
            this.checkBoxFirstTestInSTO.Name = "checkBoxFirstTestInSTO";
            this.checkBoxFirstTestInSTO.UseVisualStyleBackColor = true;
            this.checkBoxFirstTestInSTO.CheckStateChanged += new System.EventHandler(TestCheckStateChanged);
            // 
            // lblThirdTestDescInSTO
            // 
            resources.ApplyResources(this.lblThirdTestDescInSTO, "lblThirdTestDescInSTO");
            this.lblThirdTestDescInSTO.Name = "lblThirdTestDescInSTO";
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
            // STOTestDialogBox
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.lblTestDoneInSTO);
            this.Controls.Add(this.checkBoxThirdTestInSTO);
            this.Controls.Add(this.checkBoxSecondTestInSTO);
            this.Controls.Add(this.checkBoxFirstTestInSTO);
            this.Controls.Add(this.lblThirdTestDescInSTO);
            this.Controls.Add(this.lblSecondTestDescInSTO);
            this.Controls.Add(this.lblFirstTestDescInSTO);
            this.DialogBoxStyle = GUILibraryInterfaces.DialogBox.DialogBoxStyle.TitlePaneControlButton;
            this.Name = "STOTestDialogBox";
            this.PSBackColor.AttributeName = "";
            this.PSBackColor.AttributeType = "";
            this.PSBackColor.Operation = GUILibraryInterfaces.Common.PropertyModel.OperationValue.Default;
            this.PSVisible.AttributeName = "";
            this.PSVisible.AttributeType = "";
            this.PSVisible.Operation = GUILibraryInterfaces.Common.PropertyModel.OperationValue.Default;
            this.PSWidgetIdentifer.AttributeName = "";
            this.PSWidgetIdentifer.AttributeType = "";
            this.PSWidgetIdentifer.Operation = GUILibraryInterfaces.Common.PropertyModel.OperationValue.Default;
            this.Controls.SetChildIndex(this.lblFirstTestDescInSTO, 0);
            this.Controls.SetChildIndex(this.lblSecondTestDescInSTO, 0);
            this.Controls.SetChildIndex(this.lblThirdTestDescInSTO, 0);
            this.Controls.SetChildIndex(this.checkBoxFirstTestInSTO, 0);
            this.Controls.SetChildIndex(this.checkBoxSecondTestInSTO, 0);
            this.Controls.SetChildIndex(this.checkBoxThirdTestInSTO, 0);
            this.Controls.SetChildIndex(this.lblTestDoneInSTO, 0);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

    }
}
