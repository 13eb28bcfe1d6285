/*
 * Shows the DLR and ULR bytes of a TransferRights object as two groups of radio buttons and writes
 * the user's choice back into that same object. The host calls the constructor, then SetUserData
 * with the object to edit, then ValidateDialog on acceptance, which puts the edited object into
 * Result[1]. The transferRights field is shared by those two calls, so SetUserData must run before
 * ValidateDialog.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using GUILibraryInterfaces.DialogBox;

namespace ATH2xxProtection.DialogBox
{
    public class TransferRightWhenPasswordDefinedDialogBox : PSDialogBoxStandard
    {
        /// <summary>
        /// Object being edited; it is received in SetUserData and modified in place by
        /// ValidateDialog.
        /// </summary>
        private TransferRights transferRights;
        private System.ComponentModel.IContainer components;
        private Panel panelLoadFromDevice;
        private PictureBox picStore;
        private PictureBox picAlways1;
        private PictureBox picLoad;
        private PictureBox picAlways2;
        private Label lblAlways2;
        private RadioButton rbtnStoreToDeviceSecond;
        private RadioButton rbtnStoreToDeviceFirst;
        private RadioButton rbtnLoadFromDeviceFirst;
        private RadioButton rbtnLoadFromDeviceSecond;
        private GroupBox grpStoreDevice;
        private Label lblPwdLoad;
        private Label lblAlways1;
        private GroupBox grpStoreDevice2;
        private Label lblPwdStore;
        private PictureBox picNever;
        private Label lblNever;
        private RadioButton rbtnStoreToDeviceThird;

        /// <summary>
        /// Only the numeric value of each member matters, since each one is cast to byte for
        /// comparing and assigning.
        /// </summary>
        private enum DLRValue
        {
            DLR0,
            DLR1,
            DLR2,
            DLR3
        }

        private enum ULRValue
        {
            ULR0,
            ULR1
        }

        /// <summary>
        /// EXECUTION STEP 1- Constructor.
        /// </summary>
        public TransferRightWhenPasswordDefinedDialogBox()
        {
            this.InitializeComponent();

            this.Dock = DockStyle.Fill;

            this.Title = Properties.Resources.TITLE_TRANSFER_RIGHT;

            this.CommandBar.buttonHelp.Click += new EventHandler(buttonHelp_Click); // Manage help command

        }

        void buttonHelp_Click(object sender, EventArgs e)
        {
            // Tag is used as the help key, so it must be set before Help is clicked or ToString
            // throws on null.
            this.ShowHelp(this.Tag.ToString());
        }

        /// <summary>
        /// EXECUTION STEP 2 - Initialise dialog box to the value to browse.
        /// </summary>
        /// <param name="userData"></param>
        public override void SetUserData(params object[] userData)
        {
            base.SetUserData(userData);

            // userData[0] must be a TransferRights; any other type makes the cast throw.
            this.transferRights = (TransferRights)userData[0];

            // Store mapping: 3 checks the first button, 0 or 1 the second, and 2 the third. For
            // example, DLR 0 checks the second button, and if the user leaves it, ValidateDialog
            // writes back 1, not 0.
            if (this.transferRights.DLR == (byte)DLRValue.DLR3)
            {
                this.rbtnStoreToDeviceFirst.Checked = true;
            }
            else if (this.transferRights.DLR == (byte)DLRValue.DLR1 || this.transferRights.DLR == (byte)DLRValue.DLR0)
            {
                this.rbtnStoreToDeviceSecond.Checked = true;
            }
            else if (this.transferRights.DLR == (byte)DLRValue.DLR2)
            {
                this.rbtnStoreToDeviceThird.Checked = true;
            }
            else
            {
                // Any other byte leaves no store button checked, and ValidateDialog then keeps the
                // original DLR.
                this.rbtnStoreToDeviceFirst.Checked = false;
                this.rbtnStoreToDeviceSecond.Checked = false;
                this.rbtnStoreToDeviceThird.Checked = false;
            }  

            // Load mapping: 1 checks the second button and 0 the first; other values leave both
            // unchecked.
            if (this.transferRights.ULR == (byte)ULRValue.ULR1)
            {

                this.rbtnLoadFromDeviceSecond.Checked = true;
            }
            else if (this.transferRights.ULR == (byte)ULRValue.ULR0)
            {
                this.rbtnLoadFromDeviceFirst.Checked = true;
            }
            else
            {
                this.rbtnLoadFromDeviceSecond.Checked = false;
                this.rbtnLoadFromDeviceFirst.Checked = false;
            }
        }

        #region IDialogBox Members

        /// <summary>
        /// EXECUTION STEP 3 - Dialog box validation (if any).
        /// </summary>
        /// <returns>True if PUT/POST order must be executed else False</returns>
        protected override bool ValidateDialog()
        {
            // This reverses the SetUserData mapping, except that the second button always writes
            // 1. When no button is checked, the byte stays as it was.
            if (this.rbtnStoreToDeviceFirst.Checked)
            {
                this.transferRights.DLR = (byte)DLRValue.DLR3;
            }
            else if (this.rbtnStoreToDeviceSecond.Checked)
            {
                this.transferRights.DLR = (byte)DLRValue.DLR1;
            }
            else if (this.rbtnStoreToDeviceThird.Checked)
            {
                this.transferRights.DLR = (byte)DLRValue.DLR2;
            }

            if (this.rbtnLoadFromDeviceSecond.Checked)
            {
                this.transferRights.ULR = (byte)ULRValue.ULR1;
            }
            else if (this.rbtnLoadFromDeviceFirst.Checked)
            {
                this.transferRights.ULR = (byte)ULRValue.ULR0;
            }

            // The edited object goes into slot 1 of the base Result, and no input is rejected, so
            // the method always returns true.
            Result[1] = transferRights;

            return true;
        }

        #endregion


        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Radio buttons in one container are mutually exclusive, so grpStoreDevice allows one of
        /// its three choices and grpStoreDevice2 one of its two.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TransferRightWhenPasswordDefinedDialogBox));
            this.rbtnStoreToDeviceSecond = new System.Windows.Forms.RadioButton();
            this.rbtnStoreToDeviceFirst = new System.Windows.Forms.RadioButton();
            this.panelLoadFromDevice = new System.Windows.Forms.Panel();
            this.rbtnLoadFromDeviceFirst = new System.Windows.Forms.RadioButton();
            this.rbtnLoadFromDeviceSecond = new System.Windows.Forms.RadioButton();
            this.picStore = new System.Windows.Forms.PictureBox();
            this.picAlways1 = new System.Windows.Forms.PictureBox();
            this.lblAlways2 = new System.Windows.Forms.Label();
            this.picLoad = new System.Windows.Forms.PictureBox();
            this.picAlways2 = new System.Windows.Forms.PictureBox();
            this.grpStoreDevice = new System.Windows.Forms.GroupBox();
            this.lblNever = new System.Windows.Forms.Label();
            this.rbtnStoreToDeviceThird = new System.Windows.Forms.RadioButton();
            this.picNever = new System.Windows.Forms.PictureBox();
            this.lblPwdStore = new System.Windows.Forms.Label();
            this.lblAlways1 = new System.Windows.Forms.Label();
            this.lblPwdLoad = new System.Windows.Forms.Label();
            this.grpStoreDevice2 = new System.Windows.Forms.GroupBox();
            ((System.ComponentModel.ISupportInitialize)(this.picStore)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picAlways1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picLoad)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picAlways2)).BeginInit();
            this.grpStoreDevice.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picNever)).BeginInit();
            this.grpStoreDevice2.SuspendLayout();
            this.SuspendLayout();
            // 
            // rbtnStoreToDeviceSecond
            // 
            resources.ApplyResources(this.rbtnStoreToDeviceSecond, "rbtnStoreToDeviceSecond");
            this.rbtnStoreToDeviceSecond.Name = "rbtnStoreToDeviceSecond";
            this.rbtnStoreToDeviceSecond.TabStop = true;
            this.rbtnStoreToDeviceSecond.UseVisualStyleBackColor = true;
            // 
            // rbtnStoreToDeviceFirst
            // 
            resources.ApplyResources(this.rbtnStoreToDeviceFirst, "rbtnStoreToDeviceFirst");
            this.rbtnStoreToDeviceFirst.Name = "rbtnStoreToDeviceFirst";
            this.rbtnStoreToDeviceFirst.TabStop = true;
            this.rbtnStoreToDeviceFirst.UseVisualStyleBackColor = true;
            // 
            // panelLoadFromDevice
            // 
            resources.ApplyResources(this.panelLoadFromDevice, "panelLoadFromDevice");
            this.panelLoadFromDevice.Name = "panelLoadFromDevice";
            // 
            // rbtnLoadFromDeviceFirst
            // 
            resources.ApplyResources(this.rbtnLoadFromDeviceFirst, "rbtnLoadFromDeviceFirst");
            this.rbtnLoadFromDeviceFirst.Name = "rbtnLoadFromDeviceFirst";
            this.rbtnLoadFromDeviceFirst.TabStop = true;
            this.rbtnLoadFromDeviceFirst.UseVisualStyleBackColor = true;
            // 
            // rbtnLoadFromDeviceSecond
            // 
            resources.ApplyResources(this.rbtnLoadFromDeviceSecond, "rbtnLoadFromDeviceSecond");
            this.rbtnLoadFromDeviceSecond.Name = "rbtnLoadFromDeviceSecond";
            this.rbtnLoadFromDeviceSecond.TabStop = true;
            this.rbtnLoadFromDeviceSecond.UseVisualStyleBackColor = true;
            // 
            // picStore
            // 
            this.picStore.Image = global::ATH2xxProtection.Properties.Resources.Transfer_StoreToDevice2;
            resources.ApplyResources(this.picStore, "picStore");
            this.picStore.Name = "picStore";
            this.picStore.TabStop = false;
            // 
            // picAlways1
            // 
            this.picAlways1.Image = global::ATH2xxProtection.Properties.Resources.Transfer_StoreToDevice;
            resources.ApplyResources(this.picAlways1, "picAlways1");
            this.picAlways1.Name = "picAlways1";
            this.picAlways1.TabStop = false;
            // 
            // lblAlways2
            // 
            resources.ApplyResources(this.lblAlways2, "lblAlways2");
            this.lblAlways2.Name = "lblAlways2";
            // 
            // picLoad
            // 
            this.picLoad.Image = global::ATH2xxProtection.Properties.Resources.Trans_LoadFromDevice2;
            resources.ApplyResources(this.picLoad, "picLoad");
            this.picLoad.Name = "picLoad";
            this.picLoad.TabStop = false;
            // 
            // picAlways2
            // 
            this.picAlways2.Image = global::ATH2xxProtection.Properties.Resources.Trans_LoadFromDevice1;
            resources.ApplyResources(this.picAlways2, "picAlways2");
            this.picAlways2.Name = "picAlways2";
            this.picAlways2.TabStop = false;
            // 
            // grpStoreDevice
            // 
            this.grpStoreDevice.Controls.Add(this.lblNever);
            this.grpStoreDevice.Controls.Add(this.rbtnStoreToDeviceThird);
            this.grpStoreDevice.Controls.Add(this.picNever);
            this.grpStoreDevice.Controls.Add(this.rbtnStoreToDeviceSecond);
            this.grpStoreDevice.Controls.Add(this.lblPwdStore);
            this.grpStoreDevice.Controls.Add(this.rbtnStoreToDeviceFirst);
            this.grpStoreDevice.Controls.Add(this.lblAlways1);
            this.grpStoreDevice.Controls.Add(this.picAlways1);
            this.grpStoreDevice.Controls.Add(this.picStore);
            resources.ApplyResources(this.grpStoreDevice, "grpStoreDevice");
            this.grpStoreDevice.Name = "grpStoreDevice";
            this.grpStoreDevice.TabStop = false;
            // 
            // lblNever
            // 
            resources.ApplyResources(this.lblNever, "lblNever");
            this.lblNever.Name = "lblNever";
            // 
            // rbtnStoreToDeviceThird
            // 
            resources.ApplyResources(this.rbtnStoreToDeviceThird, "rbtnStoreToDeviceThird");
            this.rbtnStoreToDeviceThird.Name = "rbtnStoreToDeviceThird";
            this.rbtnStoreToDeviceThird.TabStop = true;
            this.rbtnStoreToDeviceThird.UseVisualStyleBackColor = true;
            // 
            // picNever
            // 
            this.picNever.Image = global::ATH2xxProtection.Properties.Resources.Transfer_StoreToDevice_Blocked;
            resources.ApplyResources(this.picNever, "picNever");
            this.picNever.Name = "picNever";
            this.picNever.TabStop = false;
            // 
            // lblPwdStore
            // 
            resources.ApplyResources(this.lblPwdStore, "lblPwdStore");
            this.lblPwdStore.Name = "lblPwdStore";
            // 
            // lblAlways1
            // 
            resources.ApplyResources(this.lblAlways1, "lblAlways1");
            this.lblAlways1.Name = "lblAlways1";
            // 
            // lblPwdLoad
            // 
            resources.ApplyResources(this.lblPwdLoad, "lblPwdLoad");
            this.lblPwdLoad.Name = "lblPwdLoad";
            // 
            // grpStoreDevice2
            // 
            this.grpStoreDevice2.Controls.Add(this.rbtnLoadFromDeviceSecond);
            this.grpStoreDevice2.Controls.Add(this.rbtnLoadFromDeviceFirst);
            this.grpStoreDevice2.Controls.Add(this.lblPwdLoad);
            this.grpStoreDevice2.Controls.Add(this.lblAlways2);
            this.grpStoreDevice2.Controls.Add(this.picAlways2);
            this.grpStoreDevice2.Controls.Add(this.picLoad);
            resources.ApplyResources(this.grpStoreDevice2, "grpStoreDevice2");
            this.grpStoreDevice2.Name = "grpStoreDevice2";
            this.grpStoreDevice2.TabStop = false;
            // 
            // TransferRightWhenPasswordDefinedDialogBox
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.grpStoreDevice2);
            this.Controls.Add(this.grpStoreDevice);
            this.Controls.Add(this.panelLoadFromDevice);
            this.Name = "TransferRightWhenPasswordDefinedDialogBox";
            // 
            // 
            // 
            this.PSBackColor.AttributeName = "";
            this.PSBackColor.AttributeType = "";
            this.PSBackColor.Operation = GUILibraryInterfaces.Common.PropertyModel.OperationValue.None;
            // 
            // 
            // 
            this.PSVisible.AttributeName = "";
            this.PSVisible.AttributeType = "";
            this.PSVisible.Operation = GUILibraryInterfaces.Common.PropertyModel.OperationValue.None;
            // 
            // 
            // 
            this.PSWidgetIdentifer.AttributeName = "";
            this.PSWidgetIdentifer.AttributeType = "";
            this.PSWidgetIdentifer.Operation = GUILibraryInterfaces.Common.PropertyModel.OperationValue.None;
            this.Controls.SetChildIndex(this.panelLoadFromDevice, 0);
            this.Controls.SetChildIndex(this.grpStoreDevice, 0);
            this.Controls.SetChildIndex(this.grpStoreDevice2, 0);
            ((System.ComponentModel.ISupportInitialize)(this.picStore)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picAlways1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picLoad)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picAlways2)).EndInit();
            this.grpStoreDevice.ResumeLayout(false);
            this.grpStoreDevice.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picNever)).EndInit();
            this.grpStoreDevice2.ResumeLayout(false);
            this.grpStoreDevice2.PerformLayout();
            this.ResumeLayout(false);

        }
    }
}
