/*
 * Shows a confirmation dialog with two text lines and a command bar whose set of buttons is chosen
 * by a style value. The caller supplies the texts and the style through SetUserData. BuildLayout
 * presets Result[0] to Cancel. Every button click from the command bar lands in OnButtonClicked,
 * which records the chosen code in Result[0] and closes the dialog. The command bar has to exist
 * before the constructor subscribes to it, so InitializeComponent must run first.
 */
using System;
using System.ComponentModel;
using System.Collections.Generic;
using System.Windows.Forms;

using GUILibraryInterfaces.DialogBox;
using ATH2xxDriveV1DeviceServices.Common.CompatibilityDialogBoxes;
using DialogBoxStyle = ATH2xxDriveV1DeviceServices.Common.CompatibilityDialogBoxes.DialogBoxUtility.DialogBoxStyle;
using DialogBoxResult = ATH2xxDriveV1DeviceServices.Common.CompatibilityDialogBoxes.DialogBoxUtility.DialogBoxResult;

namespace ATH2xxDriveV1DeviceServices.Common.CompatibilityDialogBoxes
{
    public class CompatConfirmDialogBox : PSDialogBoxGeneric
    {
        private IContainer components;
        protected CompatibilityCommandBar commandBar;
        private Label question;
        private Label confirmationLabel;
        private PictureBox resultPictureBox;


        /// <summary>
        /// Subscribes after InitializeComponent because commandBar is only created there; reversing
        /// the two lines would dereference null.
        /// </summary>
        public CompatConfirmDialogBox()
        {
            this.InitializeComponent();
            this.commandBar.ButtonClickedEvent += OnButtonClicked;
        }

        public override void BuildLayout(string context)
        {
            base.BuildLayout(context);
            // Cancel is the answer if the dialog closes without OnButtonClicked running.
            Result[0] = DialogBoxResult.Cancel;
        }
        /// <summary>
        /// Expects userData[0] to be a list of at least two strings (confirmation text, then
        /// question) and userData[1] to be a DialogBoxStyle. A shorter array or list throws. A null
        /// or non-list first item blanks both labels.
        /// </summary>
        public override void SetUserData(params object[] userData)
        {
            base.SetUserData(userData);
            IList<String> messages = userData[0] as IList<String>;
            this.DialogBoxStyle = (DialogBoxStyle)userData[1];
            this.confirmationLabel.Text = messages != null?messages[0]:null;
            this.question.Text = messages != null?messages[1]:null;
        }
        /// <summary>
        /// Has no storage of its own; it reads and writes the command bar's style, whose setter
        /// repaints the bar.
        /// </summary>
        [Description("Predefined DialogResult Box")]
        public DialogBoxStyle DialogBoxStyle
        {
            get { return this.commandBar.DialogBoxStyle;}
            set {this.commandBar.DialogBoxStyle = value;}

        }

        /// <summary>
        /// Result[0] is set to the raw code first, so a code not listed in the switch is kept as
        /// is. Known codes are rewritten as enum values, and the dialog closes in every case.
        /// </summary>
        protected void OnButtonClicked(object sender, int result)
        {
            Result[0] = result;
            switch (result)
            {
                case (int)DialogBoxResult.OK:
                    this.ValidateDialog(DialogBoxResult.OK);
                    break;
                case (int)DialogBoxResult.Ignore:
                    this.ValidateDialog(DialogBoxResult.Ignore);
                    break;
                case (int)DialogBoxResult.Continue:
                    this.ValidateDialog(DialogBoxResult.Continue);
                    break;
                case (int)DialogBoxResult.Cancel:
                    this.CancelDialog();
                    break;
                case (int)DialogBoxResult.Help:
                    this.HelpDialog();
                    break;
            }

            this.CloseDialogBox();
        }
        protected void ValidateDialog(DialogBoxResult result)
        {
            Result[0] = result;
        }
        protected void CancelDialog()
        {
            Result[0] = DialogBoxResult.Cancel;
        }
        protected void HelpDialog()
        {
            Result[0] = DialogBoxResult.Help;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        #region Composants Windows

        /// <summary>
        /// The command bar starts in the OK-only style, and the title is fixed here; SetUserData
        /// later replaces the style.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CompatConfirmDialogBox));
            this.question = new System.Windows.Forms.Label();
            this.confirmationLabel = new System.Windows.Forms.Label();
            this.resultPictureBox = new System.Windows.Forms.PictureBox();
            this.commandBar = new ATH2xxDriveV1DeviceServices.Common.CompatibilityDialogBoxes.CompatibilityCommandBar();
            ((System.ComponentModel.ISupportInitialize)(this.resultPictureBox)).BeginInit();
            this.SuspendLayout();
            // 
            // question
            // 
            resources.ApplyResources(this.question, "question");
            this.question.Name = "question";
            // 
            // confirmationLabel
            // 
            resources.ApplyResources(this.confirmationLabel, "confirmationLabel");
            this.confirmationLabel.Name = "confirmationLabel";
            // 
            // resultPictureBox
            // 
            this.resultPictureBox.BackColor = System.Drawing.Color.Transparent;
            this.resultPictureBox.ErrorImage = null;
            this.resultPictureBox.Image = global::ATH2xxDriveV1DeviceServices.Properties.Resources.info;
            resources.ApplyResources(this.resultPictureBox, "resultPictureBox");
            this.resultPictureBox.InitialImage = null;
            this.resultPictureBox.Name = "resultPictureBox";
            this.resultPictureBox.TabStop = false;
            // 
            // commandBar
            // 
            this.commandBar.BackColor = System.Drawing.SystemColors.Control;
            this.commandBar.DialogBoxStyle = DialogBoxUtility.DialogBoxStyle.OK;
            resources.ApplyResources(this.commandBar, "commandBar");
            this.commandBar.Name = "commandBar";
            // 
            // $this
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.Control;
            this.Controls.Add(this.resultPictureBox);
            this.Controls.Add(this.confirmationLabel);
            this.Controls.Add(this.question);
            this.Controls.Add(this.commandBar);
            this.Name = "CompatConfirmDialogBox";
            this.PSBackColor.AttributeName = "";
            this.PSBackColor.AttributeType = "";
            this.PSBackColor.Operation = GUILibraryInterfaces.Common.PropertyModel.OperationValue.ovNone;
            this.PSVisible.AttributeName = "";
            this.PSVisible.AttributeType = "";
            this.PSVisible.Operation = GUILibraryInterfaces.Common.PropertyModel.OperationValue.ovNone;
            this.PSWidgetIdentifer.AttributeName = "";
            this.PSWidgetIdentifer.AttributeType = "";
            this.PSWidgetIdentifer.Operation = GUILibraryInterfaces.Common.PropertyModel.OperationValue.ovNone;
            this.Title = "Incompatible Firmware";
            ((System.ComponentModel.ISupportInitialize)(this.resultPictureBox)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion
    }
}
