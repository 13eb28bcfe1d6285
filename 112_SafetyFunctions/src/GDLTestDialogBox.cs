/*
 * Shows three test descriptions with check boxes whose ticked states persist in the application
 * settings. SetUserData loads the saved states into the boxes, and one shared handler writes each
 * change back and saves the settings immediately, so the ticks survive between openings of the
 * dialog.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using GUILibraryInterfaces.DialogBox;
using SafetyFunctions.Properties;
using SafetyUtils.Properties;

namespace SafetyFunctions
{
    /// <summary>
    /// Safety Functions Test
    /// </summary>
    public class GDLTestDialogBox : PSDialogBoxStandard
    {
        Label lblTestDoneInGDL;
        CheckBox checkBoxThirdTestInGDL;
        CheckBox checkBoxSecondTestInGDL;
        CheckBox checkBoxFirstTestInGDL;
        Label lblThirdTestDescInGDL;
        Label lblSecondTestDescInGDL;
        Label lblFirstTestDescInGDL;

        IContainer components;

        /// <summary>
        /// Dialog Box constructor
        /// </summary>
        public GDLTestDialogBox()
        {
            this.InitializeComponent();
            this.Dock = DockStyle.Fill;
            this.Title = ResourceFile.TITLE_GDLTEST;
        }

        /// <summary>
        /// Set user Content.
        /// </summary>
        /// <param name="userData">Arguments Parsed</param>
        public override void SetUserData(params object[] userData)
        {
            base.SetUserData(userData);
            // Runs after the base setup so each opening reflects the latest saved states; a
            // changed Checked value here also fires TestCheckStateChanged, which writes the same
            // value back.
            InitializaTestCheckStates();
        }

        /// <summary>
        /// Restore the CheckBox states from the settings.
        /// </summary>
        private void InitializaTestCheckStates()
        {
            checkBoxFirstTestInGDL.Checked = Settings.Default.GDLFirstTestCheck;
            checkBoxSecondTestInGDL.Checked = Settings.Default.GDLSecondTestCheck;
            checkBoxThirdTestInGDL.Checked = Settings.Default.GDLThirdTestCheck;
        }

        /// <summary>
        /// Shared CheckStateChanged handler for all three boxes; it picks the setting by the
        /// control's Name string, so a box whose name matches none of the three is not saved.
        /// </summary>
        private void TestCheckStateChanged(object sender, EventArgs e)
        {
            CheckBox checkBox = (CheckBox)sender;

            if (checkBox.Name.Equals("checkBoxFirstTestInGDL"))
            {
                Settings.Default.GDLFirstTestCheck = checkBox.Checked;
                // Saves after each single change rather than when the dialog closes.
                Settings.Default.Save();
            }
            else if (checkBox.Name.Equals("checkBoxSecondTestInGDL"))
            {
                Settings.Default.GDLSecondTestCheck = checkBox.Checked;
                Settings.Default.Save();
            }
            else if (checkBox.Name.Equals("checkBoxThirdTestInGDL"))
            {
                Settings.Default.GDLThirdTestCheck = checkBox.Checked;
                Settings.Default.Save();
            }
        }

        /// <summary>
        /// Dispose Component.
        /// </summary>
        /// <param name="disposing">Object Component</param>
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
            ComponentResourceManager resources = new ComponentResourceManager(typeof(GDLTestDialogBox));
            this.lblTestDoneInGDL = new System.Windows.Forms.Label();
            this.checkBoxThirdTestInGDL = new System.Windows.Forms.CheckBox();
            this.checkBoxSecondTestInGDL = new System.Windows.Forms.CheckBox();
            this.checkBoxFirstTestInGDL = new System.Windows.Forms.CheckBox();
            this.lblThirdTestDescInGDL = new System.Windows.Forms.Label();
            this.lblSecondTestDescInGDL = new System.Windows.Forms.Label();
            this.lblFirstTestDescInGDL = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // lblTestDoneInGDL
            // 
            resources.ApplyResources(this.lblTestDoneInGDL, "lblTestDoneInGDL");
            this.lblTestDoneInGDL.Name = "lblTestDoneInGDL";
            // 
            // checkBoxThirdTestInGDL
            // 
            resources.ApplyResources(this.checkBoxThirdTestInGDL, "checkBoxThirdTestInGDL");
            this.checkBoxThirdTestInGDL.Name = "checkBoxThirdTestInGDL";
            this.checkBoxThirdTestInGDL.UseVisualStyleBackColor = true;
            this.checkBoxThirdTestInGDL.CheckStateChanged += new System.EventHandler(this.TestCheckStateChanged);
            // 
            // checkBoxSecondTestInGDL
            // 
            resources.ApplyResources(this.checkBoxSecondTestInGDL, "checkBoxSecondTestInGDL");
            this.checkBoxSecondTestInGDL.Name = "checkBoxSecondTestInGDL";
            this.checkBoxSecondTestInGDL.UseVisualStyleBackColor = true;
            this.checkBoxSecondTestInGDL.CheckStateChanged += new System.EventHandler(this.TestCheckStateChanged);
            // 
            // checkBoxFirstTestInGDL
            // 
            resources.ApplyResources(this.checkBoxFirstTestInGDL, "checkBoxFirstTestInGDL");
            this.checkBoxFirstTestInGDL.Name = "checkBoxFirstTestInGDL";
            this.checkBoxFirstTestInGDL.UseVisualStyleBackColor = true;
            this.checkBoxFirstTestInGDL.CheckStateChanged += new System.EventHandler(this.TestCheckStateChanged);
            // 
            // lblThirdTestDescInGDL
            // 
            resources.ApplyResources(this.lblThirdTestDescInGDL, "lblThirdTestDescInGDL");
            this.lblThirdTestDescInGDL.Name = "lblThirdTestDescInGDL";
            // 
            // lblSecondTestDescInGDL
            // 
            resources.ApplyResources(this.lblSecondTestDescInGDL, "lblSecondTestDescInGDL");
            this.lblSecondTestDescInGDL.Name = "lblSecondTestDescInGDL";
            // 
            // lblFirstTestDescInGDL
            // 
            resources.ApplyResources(this.lblFirstTestDescInGDL, "lblFirstTestDescInGDL");
            this.lblFirstTestDescInGDL.Name = "lblFirstTestDescInGDL";
            // 
            // $this
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.lblTestDoneInGDL);
            this.Controls.Add(this.checkBoxThirdTestInGDL);
            this.Controls.Add(this.checkBoxSecondTestInGDL);
            this.Controls.Add(this.checkBoxFirstTestInGDL);
            this.Controls.Add(this.lblThirdTestDescInGDL);
            this.Controls.Add(this.lblSecondTestDescInGDL);
            this.Controls.Add(this.lblFirstTestDescInGDL);
            this.DialogBoxStyle = GUILibraryInterfaces.DialogBox.DialogBoxStyle.ModelDialog;
            this.Name = "GDLTestDialogBox";
            this.PSBackColor.AttributeName = "";
            this.PSBackColor.AttributeType = "";
            this.PSBackColor.Operation = GUILibraryInterfaces.Common.PropertyModel.OperationValue.None;
            this.PSVisible.AttributeName = "";
            this.PSVisible.AttributeType = "";
            this.PSVisible.Operation = GUILibraryInterfaces.Common.PropertyModel.OperationValue.None;
            this.PSWidgetIdentifer.AttributeName = "";
            this.PSWidgetIdentifer.AttributeType = "";
            this.PSWidgetIdentifer.Operation = GUILibraryInterfaces.Common.PropertyModel.OperationValue.None;
            this.Controls.SetChildIndex(this.lblFirstTestDescInGDL, 0);
            this.Controls.SetChildIndex(this.lblSecondTestDescInGDL, 0);
            this.Controls.SetChildIndex(this.lblThirdTestDescInGDL, 0);
            this.Controls.SetChildIndex(this.checkBoxFirstTestInGDL, 0);
            this.Controls.SetChildIndex(this.checkBoxSecondTestInGDL, 0);
            this.Controls.SetChildIndex(this.checkBoxThirdTestInGDL, 0);
            this.Controls.SetChildIndex(this.lblTestDoneInGDL, 0);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
    } 



}
