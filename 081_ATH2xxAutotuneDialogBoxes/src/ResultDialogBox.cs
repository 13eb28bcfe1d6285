/*
 * Shows an autotune outcome as a fixed-size box with an icon, a message and one acknowledge
 * button. SetUserData picks the text and icon from the first user-data item. Clicking the button
 * raises ButtonClickedEvent with 1. The handler subscribed in the constructor stores that value in
 * Result[0] and closes the dialog.
 */
using GUILibraryInterfaces.DialogBox;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Resources;

namespace ATH2xxAutotuneDialogBoxes
{
    public class ResultDialogBox : PSDialogBoxGeneric
    {
        public ComponentResourceManager resources;
        private System.ComponentModel.IContainer
            components;

        public delegate void CommandBarActionHandler(object sender, int result);

        public event CommandBarActionHandler ButtonClickedEvent;

        public delegate void CloseClickedHandler();

        public event CloseClickedHandler OnCloseEvent;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
         
        public ResultDialogBox()            
        {            
            InitializeComponent();
            Title = Properties.Resources.ACTION_DIALOG_BOX_TITLE;
            // This subscription makes the event non-null, which OnClick relies on when it invokes
            // ButtonClickedEvent directly.
            ButtonClickedEvent += OnButtonClicked;            
        }
        public override void SetUserData(params object[] userData)
        {
            base.SetUserData(userData);
            // Unboxing needs a boxed byte: a boxed int throws InvalidCastException, and an empty
            // array throws IndexOutOfRangeException. For example, (byte)4 selects success with the
            // info icon, 7 selects timeout, and any other byte, such as 0, selects failure. Both
            // of those use the error icon.
            switch ((byte)userData[0])
            {
                case 4:
                    // All three branches set the same size, label size and button position. Only
                    // the text and the icon differ.
                    Size = new Size(350, 175);
                    resultLabel.Size = new Size(250, 50);
                    acquitementButton.Location = new Point(150, 128);
                    resultLabel.Text = Properties.Resources.AutotuneSuccess + "\n" + Properties.Resources.AUTOTUNE_SUCCESS_ACTION;                    
                    resultPictureBox.Image = Properties.Resources.info;
                    break;
                case 7:
                    Size = new Size(350, 175);
                    resultLabel.Size = new Size(250, 50);
                    acquitementButton.Location = new Point(150, 128);
                    resultLabel.Text = Properties.Resources.AutotuneTimeOut;
                    resultPictureBox.Image = Properties.Resources.error;
                    break;
                default:
                    Size = new Size(350, 175);
                    resultLabel.Size = new Size(250, 50);
                    acquitementButton.Location = new Point(150, 128);
                    resultLabel.Text = Properties.Resources.AutotuneFailed;
                    resultPictureBox.Image = Properties.Resources.error;
                    break;
            }


        }
         
        /// <summary>
        /// Sets Result[0] before CloseDialogBox so the value is in place when the dialog closes.
        /// </summary>
        protected void
        OnButtonClicked(object sender, int result)
        {
            Result[0] = result;
            CloseDialogBox();

        }
        public Button
            acquitementButton;
        private PictureBox resultPictureBox;
        private Label resultLabel;
        /// <summary>
        /// Positions, sizes and texts come from the form's resources through ApplyResources, not
        /// from literals.
        /// </summary>
        private void
            InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ResultDialogBox));
            this.acquitementButton = new System.Windows.Forms.Button();
            this.resultPictureBox = new System.Windows.Forms.PictureBox();
            this.resultLabel = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.resultPictureBox)).BeginInit();
            this.SuspendLayout();
            // acquitementButton
            this.acquitementButton.Cursor = System.Windows.Forms.Cursors.Default;
            resources.ApplyResources(this.acquitementButton, "acquitementButton");
            this.acquitementButton.Name = "acquitementButton";
            this.acquitementButton.UseVisualStyleBackColor = true;
            this.acquitementButton.Click += new System.EventHandler(this.OnClick);
            // resultPictureBox
            this.resultPictureBox.BackColor = System.Drawing.Color.Transparent;
            this.resultPictureBox.ErrorImage = null;
            this.resultPictureBox.Image = global::ATH2xxAutotuneDialogBoxes.Properties.Resources.info;
            this.resultPictureBox.InitialImage = null;
            resources.ApplyResources(this.resultPictureBox, "resultPictureBox");
            this.resultPictureBox.Name = "resultPictureBox";
            this.resultPictureBox.TabStop = false;
            // resultLabel
            resources.ApplyResources(this.resultLabel, "resultLabel");
            this.resultLabel.Name = "resultLabel";
            // ResultDialogBox
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.resultLabel);
            this.Controls.Add(this.resultPictureBox);
            this.Controls.Add(this.acquitementButton);
            this.Name = "ResultDialogBox";
            this.PSBackColor.AttributeName = "";
            this.PSBackColor.AttributeType = "";
            this.PSBackColor.Operation = GUILibraryInterfaces.Common.PropertyModel.OperationValue.DetectChange;
            this.PSVisible.AttributeName = "";
            this.PSVisible.AttributeType = "";
            this.PSVisible.Operation = GUILibraryInterfaces.Common.PropertyModel.OperationValue.DetectChange;
            this.PSWidgetIdentifer.AttributeName = "";
            this.PSWidgetIdentifer.AttributeType = "";
            this.PSWidgetIdentifer.Operation = GUILibraryInterfaces.Common.PropertyModel.OperationValue.DetectChange;
            ((System.ComponentModel.ISupportInitialize)(this.resultPictureBox)).EndInit();
            this.ResumeLayout(false);

        }
        private void OnClick(object sender, EventArgs e)
        {
            // The single acknowledge button always reports 1.
            int result = 1;
            ButtonClickedEvent(sender, result);
        }
    }

}
