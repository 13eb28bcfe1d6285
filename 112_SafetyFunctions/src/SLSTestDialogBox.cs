/*
 * Shows a docked dialog whose three checkboxes mirror three persisted SLS boolean settings, next
 * to their description labels. Each time the host passes user data, the stored values are loaded
 * into the boxes. After that, every toggle raises CheckStateChanged, and one shared handler maps
 * the box back to its setting by control name and saves at once. InitializeComponent supplies the
 * text and layout from the class's resources, and the constructor runs it before setting the
 * title.
 */
using System.Windows.Forms;
using GUILibraryInterfaces.DialogBox;
using SafetyUtils.Properties;

namespace SafetyFunctions
{
    public class SLSTestDialogBox : PSDialogBoxStandard
    {
        private System.ComponentModel.IContainer components;

        private System.Windows.Forms.Label lblTestDoneInSLS;
        private System.Windows.Forms.CheckBox checkBoxThirdTestInSLS;
        private System.Windows.Forms.CheckBox checkBoxSecondTestInSLS;
        private System.Windows.Forms.CheckBox checkBoxFirstTestInSLS;
        private System.Windows.Forms.Label lblThirdTestDescInSLS;
        private System.Windows.Forms.Label lblSecondTestDescInSLS;
        private System.Windows.Forms.Label lblFirstTestDescInSLS;

        public SLSTestDialogBox()
        {
            InitializeComponent();
            this.Dock = DockStyle.Fill;
            this.Title = Properties.ResourceFile.TITLE_SLSTEST;
        }

        #region User Data
        public override void SetUserData(params object[] userData)
        {
            base.SetUserData(userData);

            InitializaTestCheckStates();
        }

        /// <summary>
        /// Initializa the checked status of test checkboxes of SLS.
        /// </summary>
        private void InitializaTestCheckStates()
        {
            
            // Setting Checked raises CheckStateChanged only when the value actually changes, so
            // loading a different stored value runs TestCheckStateChanged, which writes that same
            // value back and saves.
            checkBoxFirstTestInSLS.Checked = Settings.Default.SLSFirstTestCheck;

            checkBoxSecondTestInSLS.Checked = Settings.Default.SLSSecondTestCheck;

            checkBoxThirdTestInSLS.Checked = Settings.Default.SLSThirdTestCheck;
           
        }

        /// <summary>
        /// All three checkboxes share this handler, and the cast throws InvalidCastException if it
        /// is ever attached to a control that is not a CheckBox.
        /// </summary>
        private void TestCheckStateChanged(object sender, System.EventArgs e)
        {
            CheckBox testCheckBox = (CheckBox)sender;

            // Matching uses the Name strings assigned in InitializeComponent, so a renamed control
            // matches no branch and its state stops being saved.
            if (testCheckBox.Name.Equals("checkBoxFirstTestInSLS"))
            {
                Settings.Default.SLSFirstTestCheck = testCheckBox.Checked;
                Settings.Default.Save();
            }
            else if (testCheckBox.Name.Equals("checkBoxSecondTestInSLS"))
            {
                Settings.Default.SLSSecondTestCheck = testCheckBox.Checked;
                Settings.Default.Save();
            }
            else if (testCheckBox.Name.Equals("checkBoxThirdTestInSLS"))
            {
                Settings.Default.SLSThirdTestCheck = testCheckBox.Checked;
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SLSTestDialogBox));
            this.lblTestDoneInSLS = new System.Windows.Forms.Label();
            this.checkBoxThirdTestInSLS = new System.Windows.Forms.CheckBox();
            this.checkBoxSecondTestInSLS = new System.Windows.Forms.CheckBox();
            this.checkBoxFirstTestInSLS = new System.Windows.Forms.CheckBox();
            this.lblThirdTestDescInSLS = new System.Windows.Forms.Label();
            this.lblSecondTestDescInSLS = new System.Windows.Forms.Label();
            this.lblFirstTestDescInSLS = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // lblTestDoneInSLS
            // 
            resources.ApplyResources(this.lblTestDoneInSLS, "lblTestDoneInSLS");
            this.lblTestDoneInSLS.Name = "lblTestDoneInSLS";
            // 
            // checkBoxThirdTestInSLS
            // 
            resources.ApplyResources(this.checkBoxThirdTestInSLS, "checkBoxThirdTestInSLS");
            this.checkBoxThirdTestInSLS.Name = "checkBoxThirdTestInSLS";
            this.checkBoxThirdTestInSLS.UseVisualStyleBackColor = true;
            this.checkBoxThirdTestInSLS.CheckStateChanged += new System.EventHandler(TestCheckStateChanged);
            // 
            // checkBoxSecondTestInSLS
            // 
            resources.ApplyResources(this.checkBoxSecondTestInSLS, "checkBoxSecondTestInSLS");
            this.checkBoxSecondTestInSLS.Name = "checkBoxSecondTestInSLS";
            this.checkBoxSecondTestInSLS.UseVisualStyleBackColor = true;
            this.checkBoxSecondTestInSLS.CheckStateChanged += new System.EventHandler(TestCheckStateChanged);
            // 
            // checkBoxFirstTestInSLS
            // 
            resources.ApplyResources(this.checkBoxFirstTestInSLS, "checkBoxFirstTestInSLS");
            this.checkBoxFirstTestInSLS.Name = "checkBoxFirstTestInSLS";
            this.checkBoxFirstTestInSLS.UseVisualStyleBackColor = true;
            this.checkBoxFirstTestInSLS.CheckStateChanged += new System.EventHandler(TestCheckStateChanged);
            // 
            // lblThirdTestDescInSLS
            // 
            resources.ApplyResources(this.lblThirdTestDescInSLS, "lblThirdTestDescInSLS");
            this.lblThirdTestDescInSLS.Name = "lblThirdTestDescInSLS";
            // 
            // lblSecondTestDescInSLS
            // 
            resources.ApplyResources(this.lblSecondTestDescInSLS, "lblSecondTestDescInSLS");
            this.lblSecondTestDescInSLS.Name = "lblSecondTestDescInSLS";
            // 
            // lblFirstTestDescInSLS
            // 
            resources.ApplyResources(this.lblFirstTestDescInSLS, "lblFirstTestDescInSLS");
            this.lblFirstTestDescInSLS.Name = "lblFirstTestDescInSLS";
            // 
            // SLSTestDialogBox
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.lblTestDoneInSLS);
            this.Controls.Add(this.checkBoxThirdTestInSLS);
            this.Controls.Add(this.checkBoxSecondTestInSLS);
            this.Controls.Add(this.checkBoxFirstTestInSLS);
            this.Controls.Add(this.lblThirdTestDescInSLS);
            this.Controls.Add(this.lblSecondTestDescInSLS);
            this.Controls.Add(this.lblFirstTestDescInSLS);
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
            this.Controls.SetChildIndex(this.lblFirstTestDescInSLS, 0);
            this.Controls.SetChildIndex(this.lblSecondTestDescInSLS, 0);
            this.Controls.SetChildIndex(this.lblThirdTestDescInSLS, 0);
            this.Controls.SetChildIndex(this.checkBoxFirstTestInSLS, 0);
            this.Controls.SetChildIndex(this.checkBoxSecondTestInSLS, 0);
            this.Controls.SetChildIndex(this.checkBoxThirdTestInSLS, 0);
            this.Controls.SetChildIndex(this.lblTestDoneInSLS, 0);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

    }
}
