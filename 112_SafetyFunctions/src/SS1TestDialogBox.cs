/*
 * Presents three SS1 test checkboxes, with description labels, whose checked states are stored as
 * three boolean application settings. SetUserData copies those settings into the boxes. Any later
 * change raises CheckStateChanged on the box, and TestCheckStateChanged writes the new state into
 * the setting chosen by the sender's Name, then saves it at once. InitializeComponent creates the
 * controls and applies their text and layout from resources, and the constructor then docks the
 * dialog and sets its title.
 */
using System.Windows.Forms;
using GUILibraryInterfaces.DialogBox;
using SafetyUtils.Properties;

namespace SafetyFunctions
{
    /// <summary>
    /// SS1 Test dialog box
    /// </summary>
    public class SS1TestDialogBox : PSDialogBoxStandard
    {
        private System.ComponentModel.IContainer components;

        private System.Windows.Forms.Label lblTestDoneInSS1;
        private System.Windows.Forms.CheckBox checkBoxThirdTestInSS1;
        private System.Windows.Forms.CheckBox checkBoxSecondTestInSS1;
        private System.Windows.Forms.CheckBox checkBoxFirstTestInSS1;
        private System.Windows.Forms.Label lblThirdTestDescInSS1;
        private System.Windows.Forms.Label lblSecondTestDescInSS1;
        private System.Windows.Forms.Label lblFirstTestDescInSS1;

        public SS1TestDialogBox()
        {
            InitializeComponent();
            this.Dock = DockStyle.Fill;
            this.Title = Properties.ResourceFile.TITLE_SS1TEST;
        }

        #region User Data
        public override void SetUserData(params object[] userData)
        {
            base.SetUserData(userData);

            InitializaTestCheckStates();
        }

        /// <summary>
        /// Initializa the checked status of test checkboxes of SS1.
        /// </summary>
        private void InitializaTestCheckStates()
        {
          
            checkBoxFirstTestInSS1.Checked = Settings.Default.SS1FirstTestCheck;

            checkBoxSecondTestInSS1.Checked = Settings.Default.SS1SecondTestCheck;

            checkBoxThirdTestInSS1.Checked = Settings.Default.SS1ThirdTestCheck;
          
        }

        /// <summary>
        /// The sender is cast directly to CheckBox, so wiring this handler to another control type
        /// throws InvalidCastException.
        /// </summary>
        private void TestCheckStateChanged(object sender, System.EventArgs e)
        {
            CheckBox testCheckBox = (CheckBox)sender;

            // The Name comparison is exact and case-sensitive, and it relies on the names assigned
            // below in InitializeComponent.
            if (testCheckBox.Name.Equals("checkBoxFirstTestInSS1"))
            {
                Settings.Default.SS1FirstTestCheck = testCheckBox.Checked;
                Settings.Default.Save();
            }
            else if (testCheckBox.Name.Equals("checkBoxSecondTestInSS1"))
            {
                Settings.Default.SS1SecondTestCheck = testCheckBox.Checked;
                Settings.Default.Save();
            }
            else if (testCheckBox.Name.Equals("checkBoxThirdTestInSS1"))
            {
                Settings.Default.SS1ThirdTestCheck = testCheckBox.Checked;
                Settings.Default.Save();
            }
        }
        #endregion

        #region Component Designer generated code

        /// <summary>
        /// The components container is released only on an explicit dispose and not from a
        /// finalizer; the base dispose then runs in both cases.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Each SetChildIndex(control, 0) near the end moves that control to the front of the
        /// z-order, so the last one called, lblTestDoneInSS1, ends up topmost.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SS1TestDialogBox));
            this.lblTestDoneInSS1 = new System.Windows.Forms.Label();
            this.checkBoxThirdTestInSS1 = new System.Windows.Forms.CheckBox();
            this.checkBoxSecondTestInSS1 = new System.Windows.Forms.CheckBox();
            this.checkBoxFirstTestInSS1 = new System.Windows.Forms.CheckBox();
            this.lblThirdTestDescInSS1 = new System.Windows.Forms.Label();
            this.lblSecondTestDescInSS1 = new System.Windows.Forms.Label();
            this.lblFirstTestDescInSS1 = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // lblTestDoneInSS1
            // 
            resources.ApplyResources(this.lblTestDoneInSS1, "lblTestDoneInSS1");
            this.lblTestDoneInSS1.Name = "lblTestDoneInSS1";
            // 
            // checkBoxThirdTestInSS1
            // 
            resources.ApplyResources(this.checkBoxThirdTestInSS1, "checkBoxThirdTestInSS1");
            this.checkBoxThirdTestInSS1.Name = "checkBoxThirdTestInSS1";
            this.checkBoxThirdTestInSS1.UseVisualStyleBackColor = true;
            this.checkBoxThirdTestInSS1.CheckStateChanged += new System.EventHandler(TestCheckStateChanged);
            // 
            // checkBoxSecondTestInSS1
            // 
            resources.ApplyResources(this.checkBoxSecondTestInSS1, "checkBoxSecondTestInSS1");
            this.checkBoxSecondTestInSS1.Name = "checkBoxSecondTestInSS1";
            this.checkBoxSecondTestInSS1.UseVisualStyleBackColor = true;
            this.checkBoxSecondTestInSS1.CheckStateChanged += new System.EventHandler(TestCheckStateChanged);
            // 
            // checkBoxFirstTestInSS1
            // 
            resources.ApplyResources(this.checkBoxFirstTestInSS1, "checkBoxFirstTestInSS1");
            this.checkBoxFirstTestInSS1.Name = "checkBoxFirstTestInSS1";
            this.checkBoxFirstTestInSS1.UseVisualStyleBackColor = true;
            this.checkBoxFirstTestInSS1.CheckStateChanged += new System.EventHandler(TestCheckStateChanged);
            // 
            // lblThirdTestDescInSS1
            // 
            resources.ApplyResources(this.lblThirdTestDescInSS1, "lblThirdTestDescInSS1");
            this.lblThirdTestDescInSS1.Name = "lblThirdTestDescInSS1";
            // 
            // lblSecondTestDescInSS1
            // 
            resources.ApplyResources(this.lblSecondTestDescInSS1, "lblSecondTestDescInSS1");
            this.lblSecondTestDescInSS1.Name = "lblSecondTestDescInSS1";
            // 
            // lblFirstTestDescInSS1
            // 
            resources.ApplyResources(this.lblFirstTestDescInSS1, "lblFirstTestDescInSS1");
            this.lblFirstTestDescInSS1.Name = "lblFirstTestDescInSS1";
            // 
            // SS1TestDialogBox
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.lblTestDoneInSS1);
            this.Controls.Add(this.checkBoxThirdTestInSS1);
            this.Controls.Add(this.checkBoxSecondTestInSS1);
            this.Controls.Add(this.checkBoxFirstTestInSS1);
            this.Controls.Add(this.lblThirdTestDescInSS1);
            this.Controls.Add(this.lblSecondTestDescInSS1);
            this.Controls.Add(this.lblFirstTestDescInSS1);
            this.DialogBoxStyle = GUILibraryInterfaces.DialogBox.DialogBoxStyle.TitlePaneControlButton;
            this.Name = "SS1TestDialogBox";
            this.PSBackColor.AttributeName = "";
            this.PSBackColor.AttributeType = "";
            this.PSBackColor.Operation = GUILibraryInterfaces.Common.PropertyModel.OperationValue.Default;
            this.PSVisible.AttributeName = "";
            this.PSVisible.AttributeType = "";
            this.PSVisible.Operation = GUILibraryInterfaces.Common.PropertyModel.OperationValue.Default;
            this.PSWidgetIdentifer.AttributeName = "";
            this.PSWidgetIdentifer.AttributeType = "";
            this.PSWidgetIdentifer.Operation = GUILibraryInterfaces.Common.PropertyModel.OperationValue.Default;
            this.Controls.SetChildIndex(this.lblFirstTestDescInSS1, 0);
            this.Controls.SetChildIndex(this.lblSecondTestDescInSS1, 0);
            this.Controls.SetChildIndex(this.lblThirdTestDescInSS1, 0);
            this.Controls.SetChildIndex(this.checkBoxFirstTestInSS1, 0);
            this.Controls.SetChildIndex(this.checkBoxSecondTestInSS1, 0);
            this.Controls.SetChildIndex(this.checkBoxThirdTestInSS1, 0);
            this.Controls.SetChildIndex(this.lblTestDoneInSS1, 0);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

    }
}
