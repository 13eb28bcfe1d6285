/*
 * Lets the user choose the DLR byte of a TransferRights object with two radio buttons and writes
 * the choice back into that object. The host calls the constructor, then SetUserData with the
 * object, then ValidateDialog, which puts the edited object into Result[1]. SetUserData must come
 * first because it sets the shared transferRights field. The load group holds only a label and an
 * image, so ULR is never read or changed here.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using GUILibraryInterfaces.DialogBox;

namespace ATH2xxProtection.DialogBox
{
    public class TransferRightWhenPasswordNotDefinedDialogBox : PSDialogBoxStandard
    {
        private TransferRights transferRights;
        private System.ComponentModel.IContainer components;
        private RadioButton rbtnStoreToDeviceFirst;
        private RadioButton rbtnStoreToDeviceSecond;
        private PictureBox picNever;
        private PictureBox picAlways;
        private PictureBox picLoad;
        private GroupBox grpStore;
        private Label lblNever;
        private Label lblAlways;
        private GroupBox grpLoad;
        private Label lblNoPwd;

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
        public TransferRightWhenPasswordNotDefinedDialogBox()
        {
            this.InitializeComponent();

            this.Dock = DockStyle.Fill;

            this.Title = Properties.Resources.TITLE_TRANSFER_RIGHT;

            this.CommandBar.buttonHelp.Click += new EventHandler(buttonHelp_Click); // Manage help command

        }

        void buttonHelp_Click(object sender, EventArgs e)
        {
            // Tag is the help key; it must be non-null when Help is clicked or ToString throws.
            this.ShowHelp(this.Tag.ToString());
        }

        /// <summary>
        /// EXECUTION STEP 2 - Initialise dialog box to the value to browse.
        /// </summary>
        /// <param name="userData"></param>
        public override void SetUserData(params object[] userData)
        {
            base.SetUserData(userData);

            // userData[0] must be a TransferRights; otherwise the cast throws.
            this.transferRights = (TransferRights)userData[0];

            // 3 checks the first button and 2 the second; 0, 1 and any other value leave both
            // unchecked.
            if (this.transferRights.DLR == (byte)DLRValue.DLR3)
            {
                this.rbtnStoreToDeviceFirst.Checked = true;
            }
            else if (this.transferRights.DLR == (byte)DLRValue.DLR2)
            {
                this.rbtnStoreToDeviceSecond.Checked = true;
            }
            else
            {
                this.rbtnStoreToDeviceFirst.Checked = false;
                this.rbtnStoreToDeviceSecond.Checked = false;
            }  
        }

        #region IDialogBox Members

        /// <summary>
        /// EXECUTION STEP 3 - Dialog box validation (if any).
        /// </summary>
        /// <returns>True if PUT/POST order must be executed else False</returns>
        protected override bool ValidateDialog()
        {
            // If neither button is checked, for instance when DLR was 1 and the user picked
            // nothing, DLR keeps its old value.
            if (this.rbtnStoreToDeviceFirst.Checked)
            {
                this.transferRights.DLR = (byte)DLRValue.DLR3;
            }
            else if (this.rbtnStoreToDeviceSecond.Checked)
            {
                this.transferRights.DLR = (byte)DLRValue.DLR2;
            }

            // Slot 1 of Result carries the edited object back to the caller, and no input is
            // rejected, so the method always returns true.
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
        /// The two radio buttons share grpStore, so at most one DLR choice can be checked, while
        /// grpLoad only displays information.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TransferRightWhenPasswordNotDefinedDialogBox));
            this.rbtnStoreToDeviceFirst = new System.Windows.Forms.RadioButton();
            this.rbtnStoreToDeviceSecond = new System.Windows.Forms.RadioButton();
            this.picNever = new System.Windows.Forms.PictureBox();
            this.picAlways = new System.Windows.Forms.PictureBox();
            this.picLoad = new System.Windows.Forms.PictureBox();
            this.grpStore = new System.Windows.Forms.GroupBox();
            this.lblNever = new System.Windows.Forms.Label();
            this.lblAlways = new System.Windows.Forms.Label();
            this.grpLoad = new System.Windows.Forms.GroupBox();
            this.lblNoPwd = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.picNever)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picAlways)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picLoad)).BeginInit();
            this.grpStore.SuspendLayout();
            this.grpLoad.SuspendLayout();
            this.SuspendLayout();
            // 
            // rbtnStoreToDeviceFirst
            // 
            resources.ApplyResources(this.rbtnStoreToDeviceFirst, "rbtnStoreToDeviceFirst");
            this.rbtnStoreToDeviceFirst.Name = "rbtnStoreToDeviceFirst";
            this.rbtnStoreToDeviceFirst.TabStop = true;
            this.rbtnStoreToDeviceFirst.UseVisualStyleBackColor = true;
            // 
            // rbtnStoreToDeviceSecond
            // 
            resources.ApplyResources(this.rbtnStoreToDeviceSecond, "rbtnStoreToDeviceSecond");
            this.rbtnStoreToDeviceSecond.Name = "rbtnStoreToDeviceSecond";
            this.rbtnStoreToDeviceSecond.TabStop = true;
            this.rbtnStoreToDeviceSecond.UseVisualStyleBackColor = true;
            // 
            // picNever
            // 
            this.picNever.Image = global::ATH2xxProtection.Properties.Resources.Transfer_StoreToDevice_Blocked;
            resources.ApplyResources(this.picNever, "picNever");
            this.picNever.Name = "picNever";
            this.picNever.TabStop = false;
            // 
            // picAlways
            // 
            this.picAlways.Image = global::ATH2xxProtection.Properties.Resources.Transfer_StoreToDevice;
            resources.ApplyResources(this.picAlways, "picAlways");
            this.picAlways.Name = "picAlways";
            this.picAlways.TabStop = false;
            // 
            // picLoad
            // 
            this.picLoad.Image = global::ATH2xxProtection.Properties.Resources.Trans_LoadFromDevice1;
            resources.ApplyResources(this.picLoad, "picLoad");
            this.picLoad.Name = "picLoad";
            this.picLoad.TabStop = false;
            // 
            // grpStore
            // 
            this.grpStore.Controls.Add(this.lblNever);
            this.grpStore.Controls.Add(this.lblAlways);
            this.grpStore.Controls.Add(this.rbtnStoreToDeviceSecond);
            this.grpStore.Controls.Add(this.rbtnStoreToDeviceFirst);
            this.grpStore.Controls.Add(this.picAlways);
            this.grpStore.Controls.Add(this.picNever);
            resources.ApplyResources(this.grpStore, "grpStore");
            this.grpStore.Name = "grpStore";
            this.grpStore.TabStop = false;
            // 
            // lblNever
            // 
            resources.ApplyResources(this.lblNever, "lblNever");
            this.lblNever.Name = "lblNever";
            // 
            // lblAlways
            // 
            resources.ApplyResources(this.lblAlways, "lblAlways");
            this.lblAlways.Name = "lblAlways";
            // 
            // grpLoad
            // 
            this.grpLoad.Controls.Add(this.lblNoPwd);
            this.grpLoad.Controls.Add(this.picLoad);
            resources.ApplyResources(this.grpLoad, "grpLoad");
            this.grpLoad.Name = "grpLoad";
            this.grpLoad.TabStop = false;
            // 
            // lblNoPwd
            // 
            resources.ApplyResources(this.lblNoPwd, "lblNoPwd");
            this.lblNoPwd.Name = "lblNoPwd";
            // 
            // TransferRightWhenPasswordNotDefinedDialogBox
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.grpStore);
            this.Controls.Add(this.grpLoad);
            this.Name = "TransferRightWhenPasswordNotDefinedDialogBox";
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
            this.Controls.SetChildIndex(this.grpLoad, 0);
            this.Controls.SetChildIndex(this.grpStore, 0);
            ((System.ComponentModel.ISupportInitialize)(this.picNever)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picAlways)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picLoad)).EndInit();
            this.grpStore.ResumeLayout(false);
            this.grpStore.PerformLayout();
            this.grpLoad.ResumeLayout(false);
            this.ResumeLayout(false);

        }
    }
}
