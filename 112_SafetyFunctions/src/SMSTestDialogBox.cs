/*
 * Keeps three SMS test checkboxes in step with three boolean fields in the application's Settings,
 * which are saved to storage on every change. SetUserData fills the boxes from the stored values.
 * From then on, CheckStateChanged on any box reaches TestCheckStateChanged, which picks the
 * matching setting by the box's Name and saves it. Controls, label texts and positions are built
 * in InitializeComponent from the class's resource entries.
 */
using System.Windows.Forms;
using GUILibraryInterfaces.DialogBox;
using SafetyUtils.Properties;

namespace SafetyFunctions
{
    public class SMSTestDialogBox : PSDialogBoxStandard
    {
        private System.ComponentModel.IContainer components;

        private System.Windows.Forms.Label lblTestDoneInSLS;
        private System.Windows.Forms.CheckBox checkBoxThirdTestInSMS;
        private System.Windows.Forms.CheckBox checkBoxSecondTestInSMS;
        private System.Windows.Forms.CheckBox checkBoxFirstTestInSMS;
        private System.Windows.Forms.Label lblThirdTestDescInSMS;
        private System.Windows.Forms.Label lblSecondTestDescInSMS;
        private System.Windows.Forms.Label lblFirstTestDescInSMS;

        public SMSTestDialogBox()
        {
            InitializeComponent();
            this.Dock = DockStyle.Fill;
            this.Title = Properties.ResourceFile.TITLE_SMSTEST;
        }

        #region User Data
        public override void SetUserData(params object[] userData)
        {
            base.SetUserData(userData);

            // This runs after the base call on every SetUserData, so each time the dialog is given
            // data it re-reads the stored SMS flags rather than keeping earlier box states.
            InitializaTestCheckStates();
        }

        /// <summary>
        /// Initializa the checked status of test checkboxes of SMS.
        /// </summary>
        private void InitializaTestCheckStates()
        {
          
            // If the stored value differs from the current box state, this assignment fires
            // CheckStateChanged, and the handler then saves the value it just read.
            checkBoxFirstTestInSMS.Checked = Settings.Default.SMSFirstTestCheck;

            checkBoxSecondTestInSMS.Checked = Settings.Default.SMSSecondTestCheck;

            checkBoxThirdTestInSMS.Checked = Settings.Default.SMSThirdTestCheck;
          
        }
        
        private void TestCheckStateChanged(object sender, System.EventArgs e)
        {
            CheckBox testCheckBox = (CheckBox)sender;

            // These literals must equal the Name values set in InitializeComponent; a mismatch
            // leaves the toggle unsaved without any error.
            if (testCheckBox.Name.Equals("checkBoxFirstTestInSMS"))
            {
                Settings.Default.SMSFirstTestCheck = testCheckBox.Checked;
                Settings.Default.Save();
            }
            else if (testCheckBox.Name.Equals("checkBoxSecondTestInSMS"))
            {
                Settings.Default.SMSSecondTestCheck = testCheckBox.Checked;
                Settings.Default.Save();
            }
            else if (testCheckBox.Name.Equals("checkBoxThirdTestInSMS"))
            {
                Settings.Default.SMSThirdTestCheck = testCheckBox.Checked;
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

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SMSTestDialogBox));
            this.lblTestDoneInSLS = new System.Windows.Forms.Label();
            this.checkBoxThirdTestInSMS = new System.Windows.Forms.CheckBox();
            this.checkBoxSecondTestInSMS = new System.Windows.Forms.CheckBox();
            this.checkBoxFirstTestInSMS = new System.Windows.Forms.CheckBox();
            this.lblThirdTestDescInSMS = new System.Windows.Forms.Label();
            this.lblSecondTestDescInSMS = new System.Windows.Forms.Label();
            this.lblFirstTestDescInSMS = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // lblTestDoneInSLS
            // 
            resources.ApplyResources(this.lblTestDoneInSLS, "lblTestDoneInSLS");
            this.lblTestDoneInSLS.Name = "lblTestDoneInSLS";
            // 
            // checkBoxThirdTestInSMS
            // 
            resources.ApplyResources(this.checkBoxThirdTestInSMS, "checkBoxThirdTestInSMS");
            this.checkBoxThirdTestInSMS.Name = "checkBoxThirdTestInSMS";
            this.checkBoxThirdTestInSMS.UseVisualStyleBackColor = true;
            this.checkBoxThirdTestInSMS.CheckStateChanged += new System.EventHandler(TestCheckStateChanged);
            // 
            // checkBoxSecondTestInSMS
            // 
            resources.ApplyResources(this.checkBoxSecondTestInSMS, "checkBoxSecondTestInSMS");
            this.checkBoxSecondTestInSMS.Name = "checkBoxSecondTestInSMS";
            this.checkBoxSecondTestInSMS.UseVisualStyleBackColor = true;
            this.checkBoxSecondTestInSMS.CheckStateChanged += new System.EventHandler(TestCheckStateChanged);
            // 
            // checkBoxFirstTestInSMS
            // 
            resources.ApplyResources(this.checkBoxFirstTestInSMS, "checkBoxFirstTestInSMS");
            this.checkBoxFirstTestInSMS.Name = "checkBoxFirstTestInSMS";
            this.checkBoxFirstTestInSMS.UseVisualStyleBackColor = true;
            this.checkBoxFirstTestInSMS.CheckStateChanged += new System.EventHandler(TestCheckStateChanged);
            // 
            // lblThirdTestDescInSMS
            // 
            resources.ApplyResources(this.lblThirdTestDescInSMS, "lblThirdTestDescInSMS");
            this.lblThirdTestDescInSMS.Name = "lblThirdTestDescInSMS";
            // 
            // lblSecondTestDescInSMS
            // 
            resources.ApplyResources(this.lblSecondTestDescInSMS, "lblSecondTestDescInSMS");
            this.lblSecondTestDescInSMS.Name = "lblSecondTestDescInSMS";
            // 
            // lblFirstTestDescInSMS
            // 
            resources.ApplyResources(this.lblFirstTestDescInSMS, "lblFirstTestDescInSMS");
            this.lblFirstTestDescInSMS.Name = "lblFirstTestDescInSMS";
            // 
            // SMSTestDialogBox
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.lblTestDoneInSLS);
            this.Controls.Add(this.checkBoxThirdTestInSMS);
            this.Controls.Add(this.checkBoxSecondTestInSMS);
            this.Controls.Add(this.checkBoxFirstTestInSMS);
            this.Controls.Add(this.lblThirdTestDescInSMS);
            this.Controls.Add(this.lblSecondTestDescInSMS);
            this.Controls.Add(this.lblFirstTestDescInSMS);
            this.DialogBoxStyle = GUILibraryInterfaces.DialogBox.DialogBoxStyle.TitlePaneControlButton;
            this.Name = "SLSTestDialogBox";
            this.PSBackColor.AttributeName = "";
            this.PSBackColor.AttributeType = "";
            this.PSBackColor.Operation = GUILibraryInterfaces.Common.PropertyModel.OperationValue.Default;
            this.PSVisible.AttributeName = "";
            this.PSVisible.AttributeType = "";
            this.PSVisible.Operation = GUILibraryInterfaces.Common.PropertyModel.OperationValue.Default;
            this.PSWidgetIdentifer.AttributeName = "";
            this.PSWidgetIdentifer.AttributeType = "";
            this.PSWidgetIdentifer.Operation = GUILibraryInterfaces.Common.PropertyModel.OperationValue.Default;
            this.Controls.SetChildIndex(this.lblFirstTestDescInSMS, 0);
            this.Controls.SetChildIndex(this.lblSecondTestDescInSMS, 0);
            this.Controls.SetChildIndex(this.lblThirdTestDescInSMS, 0);
            this.Controls.SetChildIndex(this.checkBoxFirstTestInSMS, 0);
            this.Controls.SetChildIndex(this.checkBoxSecondTestInSMS, 0);
            this.Controls.SetChildIndex(this.checkBoxThirdTestInSMS, 0);
            this.Controls.SetChildIndex(this.lblTestDoneInSLS, 0);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

    }
}
