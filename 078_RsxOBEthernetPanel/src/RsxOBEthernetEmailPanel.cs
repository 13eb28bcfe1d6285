/*
 * Shows and edits the Ethernet option board's mail settings: server IP address, destination and
 * sender addresses, a four-bit activation mask and two mail counters. LinkInterface subscribes
 * each control or key object to a parameter path through the base panel. Changes then arrive in
 * ThreadSafeNotificationLinkedDataHasChanged, which maps the activation integer onto four check
 * boxes. It also enables or disables the whole panel from the version of the board in this panel's
 * slot. User clicks go the other way: the check box handler rebuilds the mask, and the reset
 * button zeroes both counters, each through ChangeModelData.
 */
#region

using System;
using System.Collections.Specialized;
using System.Windows.Forms;
using RsxOBFunctionalPanel;

#endregion

namespace RsxOBEthernetPanel
{
    /// <summary>
    /// Panel bound to the "Ethernet" board name. Its key fields are plain object instances that the
    /// notification handler compares by reference to tell parameters apart, so each one must stay a
    /// distinct instance.
    /// </summary>
    public class RsxOBEthernetEmailPanel : RsxOBFunctionalPanel.RsxOBFunctionalPanel
    {

        #region Constantes

        /// <summary>
        /// Option board name
        /// </summary>
        private const string OPTION_BOARD_NAME = "Ethernet";

        /// <summary>
        /// Email IP server path
        /// </summary>
        private const string EMAIL_IP_SERVER_PATH = "PRM#IPMAIL_ADL{0}|ATB#Value";

        /// <summary>
        /// Email destination path
        /// </summary>
        private const string EMAIL_DEST_PATH = "PRM#ADDMAILDEST_{0}|ATB#Value";

        /// <summary>
        /// Email from path
        /// </summary>
        private const string EMAIL_FROM_PATH = "PRM#ADDMAILEXP_{0}|ATB#Value";

        /// <summary>
        /// Number of mail sent path
        /// </summary>
        private const string NB_SENDED_MAIL_PATH = "PRM#SENDEDMAIL|ATB#Value";

        /// <summary>
        /// Number of error path
        /// </summary>
        private const string NB_ERROR_PATH = "PRM#NBERROR|ATB#Value";

        /// <summary>
        /// Mail activation path
        /// </summary>
        private const string ACTIVATION_MAIL_PATH = "PRM#ACTMAIL|ATB#Value";

        /// <summary>
        /// Drive fault mask
        /// </summary>
        private const int DRIVE_FAULT_MASK = 0x01;

        /// <summary>
        /// Drive warning mask
        /// </summary>
        private const int DRIVE_ALARM_MASK = 0x02;

        /// <summary>
        /// Ethernet board fault mask
        /// </summary>
        private const int ETH_BOARD_FAULT_MASK = 0x04;

        /// <summary>
        /// PLC board message mask
        /// </summary>
        private const int PLC_BOARD_MSG_MASK = 0x08;

        /// <summary>
        /// Option board 1 version
        /// </summary>
        private const string OB1_VERSION_PATH = "MDL#Topology|CFG#Drive_Current|PRM#Drive_Identification|ATB#Drive_Option Board 1 Info.Version";

        /// <summary>
        /// Option board 2 version
        /// </summary>
        private const string OB2_VERSION_PATH = "MDL#Topology|CFG#Drive_Current|PRM#Drive_Identification|ATB#Drive_Option Board 2 Info.Version";

        #endregion


        #region Private Fields

        /// <summary>
        /// Option board name
        /// </summary>
        /// <value></value>
        protected override string OptionBoardName
        {
            // Handed to the base panel as the board name; the password panel returns the same
            // value.
            get { return OPTION_BOARD_NAME; }
        }
        #endregion

        #region Shared Fields

        /// <summary>
        /// Activation mail parameter link key
        /// </summary>
        private object activationMail = new object();

        /// <summary>
        /// Number of sended mail parameter link key
        /// </summary>
        private object nbSendedMail = new object();

        /// <summary>
        /// Number of error parameter link key
        /// </summary>
        private object nbError = new object();

        /// <summary>
        /// Option board 1 version parameter link key
        /// </summary>
        private object ob1Version = new object();

        /// <summary>
        /// Option board 2 version parameter link key
        /// </summary>
        private object ob2Version = new object();

        #endregion


        #region Constructor

        /// <summary>
        /// Default constructor
        /// </summary>
        public RsxOBEthernetEmailPanel()
        {
            // Required for Windows Form Designer support
            InitializeComponent();
        }

        #endregion


        #region Private Methods


        /// <summary>
        /// Check version of Ethernet option board
        /// </summary>
        /// <param name="version">version to be checked</param>
        /// <returns>true if ethernet board is compatible false otherwise</returns>
        private bool IsEthernetBoardCompatible(object version)
        {
            var result = false;

            // Convert.ToString turns a null version into an empty string, so a missing version
            // also takes the compatible branch below.
            var stringVersion = Convert.ToString(version);
            if (stringVersion == string.Empty)
            {
                // No version known: the panel is treated as compatible and left enabled rather
                // than disabled.
                result = true;
            }
            else
            {
                // This is a culture-sensitive string comparison, not a numeric one. For example,
                // "V2.0IE99" first differs at the fourth character, where '0' sorts before '1', so
                // it is lower and the board counts as incompatible. "V2.1IE07" itself and
                // "V2.1IE08" pass.
                if (stringVersion.CompareTo("V2.1IE07") < 0)
                    result = false;
                else
                    result = true;
            }
            return result;
        }

        #endregion


        #region Protected Methods

        /// <summary>
        /// Method to subscribe/desupscribe
        /// </summary>
        /// <param name="linkState">true to subscribed false to desubscribe</param>
        public override void LinkInterface(bool linkState)
        {
            // Link OB_MGT
            base.LinkInterface(linkState);

            // Link variables

            base.LinkIPAddressControlLib(linkState, iacIpServerAddress, EMAIL_IP_SERVER_PATH);
            // The sender and destination paths carry a {0} placeholder and are passed to the base
            // linking method as written, like the server IP path above.
            base.LinkTextBox(linkState, tbEmailDest, EMAIL_DEST_PATH);
            base.LinkTextBox(linkState, tbEmailFrom, EMAIL_FROM_PATH);
            // These three key objects have no visible control behind them. Their values reach this
            // panel only through the notification override, which filters on these same instances.
            base.LinkControl(linkState, activationMail, ACTIVATION_MAIL_PATH);
            base.LinkControl(linkState, nbSendedMail, NB_SENDED_MAIL_PATH);
            base.LinkControl(linkState, nbError, NB_ERROR_PATH);

            // The email parameters are linked before this call and the topology version paths
            // after it; keep that order when adding links.
            base.SetSystemPath();

            // Both slot versions are subscribed; the notification handler keeps only the one that
            // matches SlotNumber.
            base.LinkControl(linkState, ob1Version, OB1_VERSION_PATH);
            base.LinkControl(linkState, ob2Version, OB2_VERSION_PATH);
        }

        /// <summary>
        /// Method that mobilizes notification when links data changed.
        /// </summary>
        /// <remarks>
        /// The call to this function is thread safe.
        /// </remarks>
        /// <param name="objectId">object id</param>
        /// <param name="newValue">new value</param>
        protected override void ThreadSafeNotificationLinkedDataHasChanged(object objectId, object newValue)
        {
            base.GetControl(objectId);
            base.ThreadSafeNotificationLinkedDataHasChanged(objectId, newValue);

            if (objectId == activationMail)
            {
                // Indexing a BitVector32 with a mask reports whether every bit of that mask is
                // set. For newValue 5 (0x01 | 0x04), drive fault and Ethernet board fault become
                // checked, while drive alarm and PLC message are cleared.
                var status = new BitVector32(Convert.ToInt32(newValue));
                chkDriveFault.Checked = status[DRIVE_FAULT_MASK];
                chkDriveAlarm.Checked = status[DRIVE_ALARM_MASK];
                chkEthBoardFault.Checked = status[ETH_BOARD_FAULT_MASK];
                chkPlcBoardMsg.Checked = status[PLC_BOARD_MSG_MASK];
            }
            else if (objectId == ob1Version && SlotNumber == 1)
            {
                // Only the version of the slot this panel serves can toggle the whole panel.
                // Version notifications for the other slot fall through with no effect.
                Enabled = IsEthernetBoardCompatible(newValue);
            }
            else if (objectId == ob2Version && SlotNumber == 2)
            {
                Enabled = IsEthernetBoardCompatible(newValue);
            }
        }

        #endregion


        #region Events of Control

        private void btResetMailCounter_Click(object sender, EventArgs e)
        {
            // Both counters are reset together; no path here resets just one of them.
            ChangeModelData<int>(nbSendedMail, 0);
            ChangeModelData<int>(nbError, 0);
        }

        private void activationMail_Click(object sender, EventArgs e)
        {
            // The vector starts from zero and only the four known bits are set, so any other bits
            // the parameter held are written back as zero. With drive fault and drive alarm
            // checked, the data is 0x01 | 0x02 = 3.
            var status = new BitVector32();
            status[DRIVE_FAULT_MASK] = chkDriveFault.Checked;
            status[DRIVE_ALARM_MASK] = chkDriveAlarm.Checked;
            status[ETH_BOARD_FAULT_MASK] = chkEthBoardFault.Checked;
            status[PLC_BOARD_MSG_MASK] = chkPlcBoardMsg.Checked;
            // All four check box Click events share this handler, so every click rewrites the
            // whole mask from the current state of every box.
            ChangeModelData<int>(activationMail, status.Data);
        }

        #endregion

        #region Designer generated code

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // The designer container is disposed only on an explicit Dispose; the base cleanup
            // runs in both cases.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(RsxOBEthernetEmailPanel));
            this.btResetMailCounter = new System.Windows.Forms.Button();
            this.chkPlcBoardMsg = new System.Windows.Forms.CheckBox();
            this.chkEthBoardFault = new System.Windows.Forms.CheckBox();
            this.chkDriveAlarm = new System.Windows.Forms.CheckBox();
            this.chkDriveFault = new System.Windows.Forms.CheckBox();
            this.gbActivation = new System.Windows.Forms.GroupBox();
            this.tbEmailFrom = new System.Windows.Forms.TextBox();
            this.tbEmailDest = new System.Windows.Forms.TextBox();
            this.lblFrom = new System.Windows.Forms.Label();
            this.lblDest = new System.Windows.Forms.Label();
            this.lblIPServer = new System.Windows.Forms.Label();
            this.iacIpServerAddress = new IPAddressControlLib.IPAddressControl();
            this.gbActivation.SuspendLayout();
            this.SuspendLayout();
            // 
            // btResetMailCounter
            // 
            resources.ApplyResources(this.btResetMailCounter, "btResetMailCounter");
            this.btResetMailCounter.Name = "btResetMailCounter";
            this.btResetMailCounter.UseVisualStyleBackColor = true;
            this.btResetMailCounter.Click += new System.EventHandler(this.btResetMailCounter_Click);
            // 
            // chkPlcBoardMsg
            // 
            resources.ApplyResources(this.chkPlcBoardMsg, "chkPlcBoardMsg");
            this.chkPlcBoardMsg.Name = "chkPlcBoardMsg";
            this.chkPlcBoardMsg.UseVisualStyleBackColor = true;
            this.chkPlcBoardMsg.Click += new System.EventHandler(this.activationMail_Click);
            // 
            // chkEthBoardFault
            // 
            resources.ApplyResources(this.chkEthBoardFault, "chkEthBoardFault");
            this.chkEthBoardFault.Name = "chkEthBoardFault";
            this.chkEthBoardFault.UseVisualStyleBackColor = true;
            this.chkEthBoardFault.Click += new System.EventHandler(this.activationMail_Click);
            // 
            // chkDriveAlarm
            // 
            resources.ApplyResources(this.chkDriveAlarm, "chkDriveAlarm");
            this.chkDriveAlarm.Name = "chkDriveAlarm";
            this.chkDriveAlarm.UseVisualStyleBackColor = true;
            this.chkDriveAlarm.Click += new System.EventHandler(this.activationMail_Click);
            // 
            // chkDriveFault
            // 
            resources.ApplyResources(this.chkDriveFault, "chkDriveFault");
            this.chkDriveFault.Name = "chkDriveFault";
            this.chkDriveFault.UseVisualStyleBackColor = true;
            this.chkDriveFault.Click += new System.EventHandler(this.activationMail_Click);
            // 
            // gbActivation
            // 
            this.gbActivation.Controls.Add(this.chkPlcBoardMsg);
            this.gbActivation.Controls.Add(this.chkEthBoardFault);
            this.gbActivation.Controls.Add(this.chkDriveAlarm);
            this.gbActivation.Controls.Add(this.chkDriveFault);
            resources.ApplyResources(this.gbActivation, "gbActivation");
            this.gbActivation.Name = "gbActivation";
            this.gbActivation.TabStop = false;
            // 
            // tbEmailFrom
            // 
            resources.ApplyResources(this.tbEmailFrom, "tbEmailFrom");
            this.tbEmailFrom.Name = "tbEmailFrom";
            // 
            // tbEmailDest
            // 
            resources.ApplyResources(this.tbEmailDest, "tbEmailDest");
            this.tbEmailDest.Name = "tbEmailDest";
            // 
            // lblFrom
            // 
            resources.ApplyResources(this.lblFrom, "lblFrom");
            this.lblFrom.Name = "lblFrom";
            // 
            // lblDest
            // 
            resources.ApplyResources(this.lblDest, "lblDest");
            this.lblDest.Name = "lblDest";
            // 
            // lblIPServer
            // 
            resources.ApplyResources(this.lblIPServer, "lblIPServer");
            this.lblIPServer.Name = "lblIPServer";
            // 
            // iacIpServerAddress
            // 
            this.iacIpServerAddress.AllowInternalTab = false;
            this.iacIpServerAddress.AutoHeight = true;
            this.iacIpServerAddress.BackColor = System.Drawing.SystemColors.Window;
            this.iacIpServerAddress.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.iacIpServerAddress.Cursor = System.Windows.Forms.Cursors.IBeam;
            resources.ApplyResources(this.iacIpServerAddress, "iacIpServerAddress");
            this.iacIpServerAddress.MinimumSize = new System.Drawing.Size(87, 20);
            this.iacIpServerAddress.Name = "iacIpServerAddress";
            this.iacIpServerAddress.ReadOnly = false;
            // 
            // RsxOBEthernetEmailPanel
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.iacIpServerAddress);
            this.Controls.Add(this.btResetMailCounter);
            this.Controls.Add(this.gbActivation);
            this.Controls.Add(this.tbEmailFrom);
            this.Controls.Add(this.tbEmailDest);
            this.Controls.Add(this.lblFrom);
            this.Controls.Add(this.lblDest);
            this.Controls.Add(this.lblIPServer);
            this.Name = "RsxOBEthernetEmailPanel";
            this.PSBackColor.AttributeName = "";
            this.PSBackColor.AttributeType = "";
            this.PSBackColor.Operation = GUILibraryInterfaces.Common.PropertyModel.OperationValue.Set;
            this.PSVisible.AttributeName = "";
            this.PSVisible.AttributeType = "";
            this.PSVisible.Operation = GUILibraryInterfaces.Common.PropertyModel.OperationValue.Set;
            this.PSWidgetIdentifer.AttributeName = "";
            this.PSWidgetIdentifer.AttributeType = "";
            this.PSWidgetIdentifer.Operation = GUILibraryInterfaces.Common.PropertyModel.OperationValue.Set;
            this.gbActivation.ResumeLayout(false);
            this.gbActivation.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        /// private control declarations

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Button btResetMailCounter;
        /// <summary>
        /// These four check boxes sit in gbActivation, and each one raises activationMail_Click.
        /// </summary>
        private System.Windows.Forms.CheckBox chkPlcBoardMsg;
        private System.Windows.Forms.CheckBox chkEthBoardFault;
        private System.Windows.Forms.CheckBox chkDriveAlarm;
        private System.Windows.Forms.CheckBox chkDriveFault;
        private System.Windows.Forms.GroupBox gbActivation;
        private System.Windows.Forms.TextBox tbEmailFrom;
        private System.Windows.Forms.TextBox tbEmailDest;
        private System.Windows.Forms.Label lblFrom;
        private System.Windows.Forms.Label lblDest;
        private System.Windows.Forms.Label lblIPServer;
        /// <summary>
        /// Bound to the mail server IP parameter by LinkIPAddressControlLib in LinkInterface.
        /// </summary>
        private IPAddressControlLib.IPAddressControl iacIpServerAddress;

        #endregion Designer generated code
    }
}
