/*
 * Shows an unstyled fixed-size box with an info icon and a hard-coded English label saying the
 * autotune request was sent and the motor must run. The constructor only builds the controls, and
 * no buttons are handled here.
 */
using GUILibraryInterfaces.DialogBox;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace ATH2xxAutotuneDialogBoxes
{
    public class RunMotorMessage : PSDialogBoxStandard
    {
        private System.ComponentModel.IContainer components;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        public RunMotorMessage()
        {
            InitializeComponent();
        }
        private PictureBox resultPictureBox;
        private Label lblMotorMessage;
        private void InitializeComponent()
        {
            this.resultPictureBox = new System.Windows.Forms.PictureBox();
            this.lblMotorMessage = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.resultPictureBox)).BeginInit();
            this.SuspendLayout();
            // resultPictureBox
            this.resultPictureBox.BackColor = System.Drawing.Color.Transparent;
            this.resultPictureBox.ErrorImage = null;
            this.resultPictureBox.Image = global::ATH2xxAutotuneDialogBoxes.Properties.Resources.info;
            this.resultPictureBox.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.resultPictureBox.InitialImage = null;
            this.resultPictureBox.Location = new System.Drawing.Point(45, 35);
            this.resultPictureBox.Name = "resultPictureBox";
            this.resultPictureBox.Size = new System.Drawing.Size(55, 50);
            this.resultPictureBox.TabIndex = 15;
            this.resultPictureBox.TabStop = false;
            // lblMotorMessage
            this.lblMotorMessage.AutoSize = true;
            this.lblMotorMessage.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblMotorMessage.Location = new System.Drawing.Point(106, 35);
            this.lblMotorMessage.Name = "lblMotorMessage";
            this.lblMotorMessage.Size = new System.Drawing.Size(381, 32);
            this.lblMotorMessage.TabIndex = 16;
            this.lblMotorMessage.Text = "       As AUT =ONE, autotune request has been sent to the drive. \r\n       Run the moto" +
    "r to complete autotuning.";
            // RunMotorMessage
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.lblMotorMessage);
            this.Controls.Add(this.resultPictureBox);
            this.DialogBoxStyle = GUILibraryInterfaces.DialogBox.DialogBoxStyle.UnStyled;
            this.Name = "RunMotorMessageBox";
            this.PSBackColor.AttributeName = "";
            this.PSBackColor.AttributeType = "";
            this.PSBackColor.Operation = GUILibraryInterfaces.Common.PropertyModel.OperationValue.DetectChange;
            this.PSVisible.AttributeName = "";
            this.PSVisible.AttributeType = "";
            this.PSVisible.Operation = GUILibraryInterfaces.Common.PropertyModel.OperationValue.DetectChange;
            this.PSWidgetIdentifer.AttributeName = "";
            this.PSWidgetIdentifer.AttributeType = "";
            this.PSWidgetIdentifer.Operation = GUILibraryInterfaces.Common.PropertyModel.OperationValue.DetectChange;
            this.Size = new System.Drawing.Size(507, 165);
            this.Controls.SetChildIndex(this.resultPictureBox, 0);
            this.Controls.SetChildIndex(this.lblMotorMessage, 0);
            ((System.ComponentModel.ISupportInitialize)(this.resultPictureBox)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
    }
}
