/*
 * Builds a stand-alone danger popup directly on the platform dialog base rather than through the
 * shared safety control. It shows a warning panel with an orange banner, three text labels, a
 * confirmation check box and OK and Cancel buttons, all laid out from resources. The OK button
 * starts disabled and is enabled only while the check box is ticked, so the user must acknowledge
 * before accepting. Either button writes its result into the first slot of the Result array and
 * closes the dialog. Alt+F handling is wired to every child control and to ProcessCmdKey, but it
 * acts only when use_ALT_F_AS_OK is set.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using GUILibraryInterfaces.DialogBox;
using System.Security.Permissions;

namespace GUIDeviceLibrary.SafetyPopup
{
    public class FirstActivationDangerScreenEx : PSDialogBoxGeneric
    {
        /// <summary>
        /// Nothing in this class sets this to true, so both Alt+F paths stay inactive unless a
        /// subclass changes it.
        /// </summary>
        protected bool use_ALT_F_AS_OK = false;                

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        
        public FirstActivationDangerScreenEx()
        {
            this.InitializeComponent();
            // Runs after InitializeComponent because it reads the widths of the designer-created
            // controls and attaches handlers to them.
            this.InitializeSafetyControl();
        }

        private void InitializeSafetyControl()
        {
            this.buttonOk.Click += new System.EventHandler(OnButtonClicked);
            this.buttonCancel.Click += new System.EventHandler(OnButtonClicked);

            // Centres the icon and title pair inside the warning panel. For example, a 500-pixel
            // panel, a 40-pixel icon and a 200-pixel title give (500-40-200)/2 = 130, so the icon
            // starts at 130 and the title at 170. Integer division drops any odd pixel.
            int toCenter = (this.pnlWarning.Width - this.pictureBoxExclam.Width - this.labelTitle.Width) / 2;
            this.pictureBoxExclam.Visible = true;
            this.pictureBoxExclam.Left = toCenter;
            this.labelTitle.Left = this.pictureBoxExclam.Right;
            
            this.cbUserchoice.Visible = true;
            // Stays disabled until cbUserchoice_CheckedChanged enables it when the box is ticked;
            // unticking disables it again.
            this.buttonOk.Enabled = false;
            this.buttonOk.Visible = true;

            this.SubscribeToKeyDownEvents(this);

            this.ShowTitleBar = false;
        }
        
        /// <summary>
        /// Walks the control tree depth first and hooks every descendant. Controls added after
        /// construction get no handler.
        /// </summary>
        private void SubscribeToKeyDownEvents(Control ctrl)
        {
            foreach (Control c in ctrl.Controls)
            {
                c.KeyDown += new System.Windows.Forms.KeyEventHandler(this.safetyPopupControl_Button_KeyDown);
                if (c.Controls.Count > 0)
                {
                    SubscribeToKeyDownEvents(c);
                }
            }
        }

        [SecurityPermissionAttribute(SecurityAction.LinkDemand, Flags = SecurityPermissionFlag.UnmanagedCode)]
        protected override bool ProcessCmdKey(ref Message message, Keys keyData)
        {
            bool consumeAltKey = false;
            if (this.use_ALT_F_AS_OK)
            {
                if (message.Msg == 0x100 || message.Msg == 0x104)
                {
                    if ((keyData == (Keys.F | Keys.Alt)))
                    {
                        consumeAltKey = true;
                    }
                }
            }

            bool result = base.ProcessCmdKey(ref message, keyData);

            // The base processing runs before the dialog closes, and its return value, not a
            // forced true, is passed back.
            if (consumeAltKey)
            {
                (this.Result as object[])[0] = 1;
                this.CloseDialogBox();
            }
            return result;
        }

        private void safetyPopupControl_Button_KeyDown(object sender, KeyEventArgs e)
        {
            if (this.use_ALT_F_AS_OK)
            {
                if (e.KeyData == (Keys.F | Keys.Alt))
                {
                    (this.Result as object[])[0] = 1;
                    this.CloseDialogBox();
                }
            }
        }

        protected virtual void OnButtonClicked(object sender, EventArgs eventArguments)
        {
            // Any button whose DialogResult is not OK, Cancel included, is recorded as CANCEL.
            DialogBoxResult result = ((((Button)sender).DialogResult == DialogResult.OK) ? DialogBoxResult.OK : DialogBoxResult.CANCEL);
            (this.Result as object[])[0] = (int)result;
            this.CloseDialogBox();
        }

        public override void SetUserData(params object[] userData)
        {
            base.SetUserData(userData);
        }

        private void cbUserchoice_CheckedChanged(object sender, EventArgs e)
        {
            this.buttonOk.Enabled = this.cbUserchoice.Checked;
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose( bool disposing )
        {
            if( disposing && (components != null) ) {
                components.Dispose();
            }
            base.Dispose( disposing );
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FirstActivationDangerScreenEx));
            this.pnlWarning = new System.Windows.Forms.Panel();
            this.richTextBoxAvoidance = new System.Windows.Forms.Label();
            this.richTextBoxConsequence = new System.Windows.Forms.Label();
            this.labelHazard = new System.Windows.Forms.Label();
            this.panel1 = new System.Windows.Forms.Panel();
            this.pictureBoxExclam = new System.Windows.Forms.PictureBox();
            this.labelTitle = new System.Windows.Forms.Label();
            this.cbUserchoice = new System.Windows.Forms.CheckBox();
            this.buttonCancel = new System.Windows.Forms.Button();
            this.buttonOk = new System.Windows.Forms.Button();
            this.pnlWarning.SuspendLayout();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxExclam)).BeginInit();
            this.SuspendLayout();
            // 
            // pnlWarning
            //
            this.pnlWarning.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pnlWarning.Controls.Add(this.richTextBoxAvoidance);
            this.pnlWarning.Controls.Add(this.richTextBoxConsequence);
            this.pnlWarning.Controls.Add(this.labelHazard);
            this.pnlWarning.Controls.Add(this.panel1);
            resources.ApplyResources(this.pnlWarning, "pnlWarning");
            this.pnlWarning.Name = "pnlWarning";
            // 
            // richTextBoxAvoidance
            // 
            resources.ApplyResources(this.richTextBoxAvoidance, "richTextBoxAvoidance");
            this.richTextBoxAvoidance.BackColor = System.Drawing.Color.White;
            this.richTextBoxAvoidance.Name = "richTextBoxAvoidance";
            // 
            // richTextBoxConsequence
            // 
            resources.ApplyResources(this.richTextBoxConsequence, "richTextBoxConsequence");
            this.richTextBoxConsequence.BackColor = System.Drawing.Color.White;
            this.richTextBoxConsequence.Name = "richTextBoxConsequence";
            // 
            // labelHazard
            //  
            resources.ApplyResources(this.labelHazard, "labelHazard");
            this.labelHazard.Name = "labelHazard";
            // 
            // panel1
            // 
            this.panel1.BackColor = System.Drawing.Color.Orange;
            this.panel1.Controls.Add(this.pictureBoxExclam);
            this.panel1.Controls.Add(this.labelTitle);
            resources.ApplyResources(this.panel1, "panel1");
            this.panel1.Name = "panel1";
            // 
            // pictureBoxExclam
            // 
            this.pictureBoxExclam.Image = global::GUIDeviceLibrary.Properties.Resources.ExclamBlack;
            resources.ApplyResources(this.pictureBoxExclam, "pictureBoxExclam");
            this.pictureBoxExclam.InitialImage = null;
            this.pictureBoxExclam.Name = "pictureBoxExclam";
            this.pictureBoxExclam.TabStop = false;
            // 
            // labelTitle
            // 
            resources.ApplyResources(this.labelTitle, "labelTitle");
            this.labelTitle.ForeColor = System.Drawing.Color.Black;
            this.labelTitle.Name = "labelTitle";
            // 
            // cbUserchoice
            // 
            resources.ApplyResources(this.cbUserchoice, "cbUserchoice");
            this.cbUserchoice.Name = "cbUserchoice";
            this.cbUserchoice.UseVisualStyleBackColor = true;
            this.cbUserchoice.CheckedChanged += new System.EventHandler(this.cbUserchoice_CheckedChanged);
            // 
            // buttonCancel
            // 
            resources.ApplyResources(this.buttonCancel, "buttonCancel");
            this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.UseVisualStyleBackColor = true;
            // 
            // buttonOk
            // 
            resources.ApplyResources(this.buttonOk, "buttonOk");
            this.buttonOk.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.buttonOk.Name = "buttonOk";
            this.buttonOk.UseVisualStyleBackColor = true;
            // 
            // FirstActivationDangerScreenEx
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.BackColor = System.Drawing.Color.White;
            this.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.Controls.Add(this.buttonOk);
            this.Controls.Add(this.cbUserchoice);
            this.Controls.Add(this.buttonCancel);
            this.Controls.Add(this.pnlWarning);
            resources.ApplyResources(this, "$this");
            this.Name = "FirstActivationDangerScreenEx";
            this.PSBackColor.AttributeName = "";
            this.PSBackColor.AttributeType = "";
            this.PSBackColor.Operation = GUILibraryInterfaces.Common.PropertyModel.OperationValue.AttrToWidget;
            this.PSVisible.AttributeName = "";
            this.PSVisible.AttributeType = "";
            this.PSVisible.Operation = GUILibraryInterfaces.Common.PropertyModel.OperationValue.AttrToWidget;
            this.PSWidgetIdentifer.AttributeName = "";
            this.PSWidgetIdentifer.AttributeType = "";
            this.PSWidgetIdentifer.Operation = GUILibraryInterfaces.Common.PropertyModel.OperationValue.AttrToWidget;
            this.pnlWarning.ResumeLayout(false);
            this.pnlWarning.PerformLayout();
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxExclam)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
        private Panel pnlWarning;
        private Panel panel1;
        private PictureBox pictureBoxExclam;
        private Label labelTitle;
        private Label richTextBoxAvoidance;
        private Label richTextBoxConsequence;
        private Label labelHazard;
        private CheckBox cbUserchoice;
        public Button buttonCancel;
        public Button buttonOk;
    }
}
