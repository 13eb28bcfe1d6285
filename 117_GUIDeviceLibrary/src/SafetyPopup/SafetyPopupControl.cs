/*
 * Renders one safety message as a panel. A coloured title band holds an optional exclamation icon,
 * with hazard, avoidance, consequence, user-action and bottom-avoidance labels below it, plus OK
 * and Cancel buttons. InitializeSafetyPopup stores the level, title and button choice, then sets
 * colours and button visibility. Every statement setter, and every text change on the two
 * avoidance labels, calls UpdateLayout. UpdateLayout stacks the lower labels, resizes the panel to
 * fit its content and re-centres the title and buttons. UpdateLayout uses whatever SafetyType and
 * ButtonType hold at that moment, so a layout before initialization centres with their default
 * values.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using static DD.FM.Architecture.SafetyParams;
using GUILibraryInterfaces.BaseClassContainer;
using GUIDeviceLibrary.Properties;

namespace GUIDeviceLibrary.SafetyPopup
{
    public class SafetyPopupControl : PanelContainer
    {
        private System.ComponentModel.IContainer components;
        private Label labelUserAction;
        private Panel panel1;
        private PictureBox pictureBoxExclam;
        private Label labelTitle;
        private Label labelHazard;
        /// <summary>
        /// Despite the richTextBox names, these three fields are Labels.
        /// </summary>
        private Label richTextBoxConsequence;
        private Label richTextBoxAvoidance;
        /// <summary>
        /// Their DialogResult values, set in InitializeComponent (Cancel and OK), are handed to the
        /// hosting form when clicked.
        /// </summary>
        public Button buttonCancel;
        public Button buttonOk;
        private Label richTextBoxAvoidanceBottom;

        public SafetyPopupControl()
        {
            InitializeComponent();
            // Both avoidance labels share one handler, so any text change reflows the stack. A
            // change made through the property setters therefore lays out twice.
            richTextBoxAvoidance.TextChanged += new System.EventHandler(this.richTextBoxAvoidance_TextChanged);
            richTextBoxAvoidanceBottom.TextChanged += new System.EventHandler(this.richTextBoxAvoidance_TextChanged);

            //Need to update the layout as soon as the window becomes visible
            UpdateLayout();
        }

        #region Event Handlers
        private void richTextBoxAvoidance_TextChanged(object sender, System.EventArgs e)
        {
            UpdateLayout();
        }
        #endregion

        #region Public method
        /// <summary>
        /// A null category is ignored and the previous type, title and colours remain.
        /// </summary>
        public void InitializeSafetyPopup(SafetyMessages.SafetyCategory safetyCategory, ePopupButtonType buttonType)
        {
            if (safetyCategory != null)
                InitializeSafetyPopup(safetyCategory.Type, safetyCategory.Title, buttonType);
        }

        /// <summary>
        /// Only the labels below the avoidance label are moved; the hazard and avoidance positions
        /// come from the designer. Example: avoidance bottom 100 gives consequence top 120; a
        /// consequence 40 high gives user action top 180, and so on. Height uses the Cancel
        /// button's bottom even when it is hidden, which is why both buttons get the same top.
        /// </summary>
        public void UpdateLayout()
        {
            SuspendLayout();
            //Changing this value changes the other controls into the system.
            richTextBoxConsequence.Top = richTextBoxAvoidance.Bottom + 20;
            labelUserAction.Top = richTextBoxConsequence.Bottom + 20;
            richTextBoxAvoidanceBottom.Top = labelUserAction.Bottom + 10;
            buttonOk.Top = richTextBoxAvoidanceBottom.Bottom + 30;
            buttonCancel.Top = richTextBoxAvoidanceBottom.Bottom + 30;

            //Now we need to ajust the height of the window to the biggest control.
            Height = buttonCancel.Bottom + 50;

            // Adjust width
            int maxWidth = 0;
            // Hidden controls also count here. panel1 is excluded, so the title band does not
            // drive the width. Example: widest right edge 300 gives Width 320.
            foreach (Control ctrl in Controls)
            {
                if (ctrl != panel1)
                    maxWidth = Math.Max(maxWidth, ctrl.Right);
             }
            Width = maxWidth + 20;

            if (SafetyType == eSafetyType.eCautionWithoutExclam)
            {
                // Example: Width 320 and title width 120 give left 100.
                int titleLeft = (Width - labelTitle.Width) / 2;
                labelTitle.Left = titleLeft;
            }
            else
            {
                // Icon and title are children of panel1, and the current gap between them (delta)
                // is kept. Example: icon right 40 and title left 50 give delta 10. With icon width
                // 32, title width 120 and Width 320, the icon goes to (320-32-10-120)/2 = 79 and
                // the title to 121.
                int delta = labelTitle.Left - pictureBoxExclam.Right;
                int imageLeft = (Width - pictureBoxExclam.Width - delta - labelTitle.Width) / 2;
                pictureBoxExclam.Left = imageLeft;
                labelTitle.Left = pictureBoxExclam.Right + delta;
            }
            //Now we need to ajust the width to the right buttons
            if (ButtonType == ePopupButtonType.eCancelAltF)
            {
                int pos = (Width - buttonCancel.Width) / 2;
                buttonCancel.Left = pos;
            }
            else if (ButtonType == ePopupButtonType.eOkCancel)
            {
                // Splits the free width into three equal gaps. Example: Width 320 with two 75-wide
                // buttons gives delta 56, OK at 56 and Cancel at 187.
                int delta = (Width - buttonOk.Width - buttonCancel.Width) / 3;
                buttonOk.Left = delta;
                buttonCancel.Left = buttonOk.Right + delta;
            }
            else
            {
                // Covers eOk and any other button type.
                int pos = (Width - buttonOk.Width) / 2; //Position of the middle of buttonOk
                buttonOk.Left = pos;
            }
            ResumeLayout();
        }
        #endregion

        #region private
        /// <summary>
        /// Positions here use the current Width, and this method does not call UpdateLayout. They
        /// stay until the next statement is set or avoidance text changes.
        /// </summary>
        public void InitializeSafetyPopup(eSafetyType type, string title, ePopupButtonType buttonType)
        {
            SafetyType = type;
            SafetyTitle = title;
            ButtonType = buttonType;
            labelTitle.Text = title;

            // The icon is hidden only for this type and shown again otherwise, so reusing the
            // control with another type restores it.
            if (type == eSafetyType.eCautionWithoutExclam)
            {
                // Loose the exclam mark (just for caution without ! sign)
                int titleLeft = (Width - labelTitle.Width) / 2;
                pictureBoxExclam.Visible = false;
                labelTitle.Left = titleLeft;
            }
            else
            {
                int delta = labelTitle.Left - pictureBoxExclam.Right;
                int imageLeft = (Width - pictureBoxExclam.Width - delta - labelTitle.Width) / 2;
                pictureBoxExclam.Visible = true;
                pictureBoxExclam.Left = imageLeft;
                labelTitle.Left = pictureBoxExclam.Right + delta;
            }

            // Types not listed keep the previous band colour, icon and title colour.
            switch (type)
            {
                case eSafetyType.eDanger:
                    panel1.BackColor = Color.Red;
                    pictureBoxExclam.Image = Resources.ExclamWhite;
                    labelTitle.ForeColor = Color.White;
                    break;
                case eSafetyType.eWarning:
                    panel1.BackColor = Color.Orange;
                    pictureBoxExclam.Image = Resources.ExclamBlack;
                    labelTitle.ForeColor = Color.Black;
                    break;
                case eSafetyType.eCaution:
                case eSafetyType.eCautionWithoutExclam:
                    panel1.BackColor = Color.FromArgb(0xfe, 0xf2, 0x00);
                    pictureBoxExclam.Image = Resources.ExclamBlack;
                    labelTitle.ForeColor = Color.Black;
                    break;
                default:
                    break;
            }

            //Now we need to ajust the width to the right buttons
            if (ButtonType == ePopupButtonType.eCancelAltF)
            {
                int pos = (Width - buttonCancel.Width) / 2;
                buttonCancel.Left = pos;
                buttonOk.Enabled = false;
                buttonOk.Visible = false;
                buttonCancel.Enabled = true;
                buttonCancel.Visible = true;
                labelUserAction.Visible = true;
            }
            else if (ButtonType == ePopupButtonType.eOkCancel)
            {
                int delta = (Width - buttonOk.Width - buttonCancel.Width) / 3;
                buttonOk.Left = delta;
                buttonCancel.Left = buttonOk.Right + delta;
                buttonOk.Enabled = true;
                buttonCancel.Enabled = true;
                buttonCancel.Visible = true;
                buttonOk.Visible = true;
                labelUserAction.Visible = false;
            }
            else
            {
                int pos = (Width - buttonOk.Width) / 2; //Position of the middle of buttonOk
                buttonOk.Left = pos;
                buttonOk.Enabled = true;
                buttonOk.Visible = true;
                buttonCancel.Enabled = false;
                buttonCancel.Visible = false;
                labelUserAction.Visible = false;
            }
        }

        #region Properties
        public eSafetyType SafetyType { get; private set; }

        public string SafetyTitle { get; private set; }

        public ePopupButtonType ButtonType { get; private set; }

        /// <summary>
        /// Each statement setter reflows and resizes the panel right away.
        /// </summary>
        public string StatementOfHazard
        {
            get { return labelHazard.Text; }
            set
            {
                labelHazard.Text = value;
                UpdateLayout();
            }
        }

        public string StatementOfAvoidance
        {
            get { return richTextBoxAvoidance.Text; }
            set
            {
                richTextBoxAvoidance.Text = value;
                UpdateLayout();
            }
        }

        public string StatementOfAvoidanceBottom
        {
            get { return richTextBoxAvoidanceBottom.Text; }
            set
            {
                richTextBoxAvoidanceBottom.Text = value;
                UpdateLayout();
            }
        }

        public string StatementOfConsequence
        {
            get { return richTextBoxConsequence.Text; }
            set
            {
                richTextBoxConsequence.Text = value;
                UpdateLayout();
            }
        }

        public string StatementOfUserAction
        {
            get { return labelUserAction.Text; }
            set
            {
                labelUserAction.Text = value;
                // Shows the label whatever the button type. Setting this after
                // InitializeSafetyPopup therefore undoes the hiding done there.
                labelUserAction.Visible = true;
                UpdateLayout();
            }
        }
        #endregion
        #endregion

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer setup: each control takes its resources by key. labelUserAction uses the key
        /// and Name "labelAltF". The order of Controls.Add sets the z-order.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SafetyPopupControl));
            this.buttonCancel = new System.Windows.Forms.Button();
            this.labelUserAction = new System.Windows.Forms.Label();
            this.panel1 = new System.Windows.Forms.Panel();
            this.pictureBoxExclam = new System.Windows.Forms.PictureBox();
            this.labelTitle = new System.Windows.Forms.Label();
            this.labelHazard = new System.Windows.Forms.Label();
            this.richTextBoxConsequence = new System.Windows.Forms.Label();
            this.richTextBoxAvoidance = new System.Windows.Forms.Label();
            this.buttonOk = new System.Windows.Forms.Button();
            this.richTextBoxAvoidanceBottom = new System.Windows.Forms.Label();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxExclam)).BeginInit();
            this.SuspendLayout();
            // 
            // buttonCancel
            // 
            resources.ApplyResources(this.buttonCancel, "buttonCancel");
            this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.UseVisualStyleBackColor = true;
            // 
            // labelUserAction
            // 
            resources.ApplyResources(this.labelUserAction, "labelAltF");
            this.labelUserAction.Name = "labelAltF";
            // 
            // panel1
            // 
            resources.ApplyResources(this.panel1, "panel1");
            this.panel1.BackColor = System.Drawing.Color.Red;
            this.panel1.Controls.Add(this.pictureBoxExclam);
            this.panel1.Controls.Add(this.labelTitle);
            this.panel1.Name = "panel1";
            // 
            // pictureBoxExclam
            // 
            this.pictureBoxExclam.Image = global::GUIDeviceLibrary.Properties.Resources.ExclamWhite;
            this.pictureBoxExclam.InitialImage = null;
            resources.ApplyResources(this.pictureBoxExclam, "pictureBoxExclam");
            this.pictureBoxExclam.Name = "pictureBoxExclam";
            this.pictureBoxExclam.TabStop = false;
            // 
            // labelTitle
            // 
            resources.ApplyResources(this.labelTitle, "labelTitle");
            this.labelTitle.ForeColor = System.Drawing.Color.White;
            this.labelTitle.Name = "labelTitle";
            // 
            // labelHazard
            // 
            resources.ApplyResources(this.labelHazard, "labelHazard");
            this.labelHazard.Name = "labelHazard";
            // 
            // richTextBoxConsequence
            // 
            resources.ApplyResources(this.richTextBoxConsequence, "richTextBoxConsequence");
            this.richTextBoxConsequence.BackColor = System.Drawing.Color.White;
            this.richTextBoxConsequence.Name = "richTextBoxConsequence";
            // 
            // richTextBoxAvoidance
            // 
            resources.ApplyResources(this.richTextBoxAvoidance, "richTextBoxAvoidance");
            this.richTextBoxAvoidance.BackColor = System.Drawing.Color.White;
            this.richTextBoxAvoidance.Name = "richTextBoxAvoidance";
            // 
            // buttonOk
            // 
            resources.ApplyResources(this.buttonOk, "buttonOk");
            this.buttonOk.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.buttonOk.Name = "buttonOk";
            this.buttonOk.UseVisualStyleBackColor = true;
            // 
            // richTextBoxAvoidanceBottom
            // 
            resources.ApplyResources(this.richTextBoxAvoidanceBottom, "richTextBoxAvoidanceBottom");
            this.richTextBoxAvoidanceBottom.BackColor = System.Drawing.Color.White;
            this.richTextBoxAvoidanceBottom.Name = "richTextBoxAvoidanceBottom";
            // 
            // SafetyPopupControl
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.Controls.Add(this.richTextBoxAvoidanceBottom);
            this.Controls.Add(this.buttonOk);
            this.Controls.Add(this.richTextBoxAvoidance);
            this.Controls.Add(this.richTextBoxConsequence);
            this.Controls.Add(this.labelHazard);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.labelUserAction);
            this.Controls.Add(this.buttonCancel);
            this.Name = "SafetyPopupControl";
            this.PSBackColor.AttributeName = "";
            this.PSBackColor.AttributeType = "";
            this.PSBackColor.Operation = GUILibraryInterfaces.Common.PropertyModel.OperationValue.None;
            this.PSVisible.AttributeName = "";
            this.PSVisible.AttributeType = "";
            this.PSVisible.Operation = GUILibraryInterfaces.Common.PropertyModel.OperationValue.None;
            this.PSWidgetIdentifer.AttributeName = "";
            this.PSWidgetIdentifer.AttributeType = "";
            this.PSWidgetIdentifer.Operation = GUILibraryInterfaces.Common.PropertyModel.OperationValue.None;
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxExclam)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
