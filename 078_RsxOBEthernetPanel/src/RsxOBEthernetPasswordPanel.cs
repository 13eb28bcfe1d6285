/*
 * Lets a user change the Ethernet board's login and write password, which are stored in a
 * fixed-layout UMAS file read and written through ServiceTools. The panel is enabled only while
 * the linked synchronized parameter is true. Inside it, the current-user group must first validate
 * a login and write password against the uploaded file, and that unlocks the new-user group.
 * Submitting uploads the file again, replaces the login and write password, re-encodes four
 * 20-byte zero-padded fields and downloads the result. The synchronized and currentPasswordValid
 * flags together drive UpdateControlState, which BuildLayout, the notification handler and both
 * click handlers call.
 */
#region

using System;
using System.Text;
using System.Windows.Forms;
using RsxOBFunctionalPanel;

#endregion

namespace RsxOBEthernetPanel
{
    /// <summary>
    /// The validation result lives only in memory. BuildLayout clears it, so each layout rebuild
    /// asks for the current credentials again.
    /// </summary>
    public class RsxOBEthernetPasswordPanel : RsxOBFunctionalPanel.RsxOBFunctionalPanel
    {

        #region Constantes

        /// <summary>
        /// Option board name
        /// </summary>
        private const string OPTION_BOARD_NAME = "Ethernet";

        /// <summary>
        /// Synchronized variable path
        /// </summary>
        private const string SYNCHRONIZED_PATH = "MDL#Environment|CFG#States|CFG#ApplicativeStates|PRM#Synchronized|ATB#value";

        /// <summary>
        /// UMAS file name
        /// </summary>
        private const string UMAS_FILE_NAME = "65.3.0.0";

        /// <summary>
        /// Maximum string length
        /// </summary>
        private const int MAX_STRING_LENGTH = 20;

        #endregion


        #region Structures

        /// <summary>
        /// Structure to handle security informations
        /// </summary>
        public struct SecurityInfo
        {
            /// <summary>
            /// Field order matches the order of the four 20-byte fields in the file: login at bytes
            /// 0-19, access password at 20-39, write password at 40-59 and board name at 60-79.
            /// </summary>
            public string login;
            public string access_password;
            public string write_password;
            public string board_name;
        }

        #endregion


        #region Private Fields

        /// <summary>
        /// Option board name
        /// </summary>
        /// <value></value>
        protected override string OptionBoardName
        {
            get { return OPTION_BOARD_NAME; }
        }
        /// <summary>
        /// synchronization flag (false: desynchro)
        /// </summary>
        private bool synchronized;

        /// <summary>
        /// Flag for current user/passwd validation
        /// </summary>
        private bool currentPasswordValid;

        #endregion


        #region Shared Fields

        /// <summary>
        /// Key of the linked synchronized parameter.
        /// </summary>
        private object paramSynchronized = new object();

        #endregion


        #region Constructor

        /// <summary>
        /// Default constructor
        /// </summary>
        public RsxOBEthernetPasswordPanel()
        {
            // Required for Windows Form Designer support
            InitializeComponent();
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
            if (linkState)
            {
                // Runs only when subscribing; when unsubscribing, control goes straight to
                // removing the link below.
                base.SetSystemExtraPath();
            }

            // Called for both values of linkState, unlike the extra path call above.
            base.LinkControl(linkState, paramSynchronized, SYNCHRONIZED_PATH);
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
            base.ThreadSafeNotificationLinkedDataHasChanged(objectId, newValue);

            // Only the synchronized flag affects which controls are enabled; every other key is
            // left to the base handling.
            if (objectId == paramSynchronized)
            {
                // set synchronized
                synchronized = Convert.ToBoolean(newValue);
                // A false value disables the whole panel; a true value re-enables it with the
                // group matching the current validation state.
                UpdateControlState();
            }
        }

        /// <summary>
        /// Build widget layout
        /// </summary>
        protected override void BuildLayout()
        {
            // Rebuilding the layout forgets any earlier successful check, so the new-user group
            // stays locked until credentials are checked again.
            currentPasswordValid = false;
            UpdateControlState();
        }

        private string DecodeString(byte[] content, ref int currentIndex)
        {
            var sb = new StringBuilder(MAX_STRING_LENGTH);
            var i = 0;
            // Reads at most 20 bytes, stopping early at a zero byte, and widens each byte to a
            // char in the range 0-255.
            for (; i < MAX_STRING_LENGTH && content[currentIndex] != 0; i++)
                sb.Append((char)content[currentIndex++]);
            // Skips the rest of the field so that currentIndex lands on the start of the next
            // field. For "admin" followed by a zero byte, i is 5 and the index moves 15 more,
            // reaching 20 past the field start. A full 20-byte field with no terminator adds 0.
            currentIndex += MAX_STRING_LENGTH - i;
            return  sb.ToString();
        }

        private static bool IsEncodable(string data)
        {
            // Rejects null, more than 20 characters, a NUL character or any character above 255. A
            // NUL would end the field early when decoding, and a character above 255 would lose
            // its high bits in EncodeString's byte cast.
            if (data == null || data.Length > MAX_STRING_LENGTH)
                return false;
            foreach (var c in data)
                if (c == 0 || c > 255)
                    return false;
            return true;
        }

        private byte[] EncodeString(string data)
        {
            byte[] dataArray = null;
            if (data != null)
            {
                // The array is always 20 bytes. Unused trailing bytes stay zero and serve as the
                // terminator DecodeString stops at, and a longer string is cut to 20 characters.
                dataArray = new byte[MAX_STRING_LENGTH];
                for (var i = 0; i < MAX_STRING_LENGTH && i < data.Length; i++)
                    dataArray[i] = (byte)data[i];
            }
            return dataArray;
        }

        /// <summary>
        /// Decode security informations
        /// </summary>
        /// <param name="content">UMAS file content</param>
        /// <returns>The structure to handle security informations</returns>
        private SecurityInfo DecodeUmas(byte[] content)
        {
            var securityInfo = new SecurityInfo();
            // Null content gives a struct whose four strings are all null.
            if (content != null)
            {
                var j = 0;
                securityInfo.login = DecodeString(content, ref j);
                securityInfo.access_password = DecodeString(content, ref j);
                securityInfo.write_password = DecodeString(content, ref j);
                securityInfo.board_name = DecodeString(content, ref j);
            }
            return securityInfo;
        }

        /// <summary>
        /// Encode security informations
        /// </summary>
        /// <param name="securityInfo">The structure to handle security informations</param>
        /// <returns>The UMAS file content</returns>
        private byte[] EncodeUmas(SecurityInfo securityInfo)
        {
            var byteList = new System.Collections.Generic.List<byte>();
            // If the login, access password or write password is null, the result is an empty
            // array rather than null.
            if (securityInfo.login != null && securityInfo.write_password != null && securityInfo.access_password != null)
            {
                byteList.AddRange(EncodeString(securityInfo.login));
                byteList.AddRange(EncodeString(securityInfo.access_password));
                byteList.AddRange(EncodeString(securityInfo.write_password));
                byteList.AddRange(EncodeString(securityInfo.board_name));
            }
            // For a fully filled struct this is 80 bytes: four fields in struct order.
            return byteList.ToArray();
        }

        /// <summary>
        /// Get security informations
        /// </summary>
        /// <returns>The structure to handle security informations</returns>
        private SecurityInfo GetSecurityInfo()
        {
            // The file is fetched under the fixed UMAS_FILE_NAME on every call; nothing is cached
            // between calls.
            var content = ServiceTools.UploadUmasFile(UMAS_FILE_NAME);
            var securityInfo = DecodeUmas(content);
            return securityInfo;
        }

        /// <summary>
        /// Set security informations
        /// </summary>
        /// <param name="securityInfo">The structure to handle security informations</param>
        /// <returns>true if success</returns>
        private bool SetSecurityInfo(SecurityInfo securityInfo)
        {
            // Only the login and write password are checked, because those are the fields the
            // submit handler replaces. If either is refused, nothing is sent and the method
            // returns false.
            if (!IsEncodable(securityInfo.login) || !IsEncodable(securityInfo.write_password))
                return false;
            var content = EncodeUmas(securityInfo);
            // Success needs both a non-null buffer and a true result from the download.
            return content != null && ServiceTools.DownloadUmasFile(UMAS_FILE_NAME, content);
        }

        /// <summary>
        /// Update control state
        /// </summary>
        private void UpdateControlState()
        {
            if (synchronized)
            {
                Enabled = true;

                // While synchronized, exactly one of the two groups is enabled, and focus moves to
                // that group's user name box.
                if (currentPasswordValid)
                {
                    groupBoxCurrentUser.Enabled = false;
                    groupBoxNewUser.Enabled = true;
                    tbNewUser.Select();
                }
                else
                {
                    groupBoxCurrentUser.Enabled = true;
                    groupBoxNewUser.Enabled = false;
                    tbCurrentUser.Select();
                }
            }
            else
            {
                // When not synchronized, the whole panel is disabled and the group states are left
                // as they were.
                Enabled = false;
            }
        }
        #endregion


        #region Events

        /// <summary>
        /// Check password button click
        /// </summary>
        /// <param name="sender">event sender</param>
        /// <param name="e"><see cref="EventArgs"/></param>
        private void btnCheckPassword_Click(object sender, EventArgs e)
        {
            // If either box is empty, the click does nothing, and the fields are not cleared.
            if (tbCurrentUser.Text != string.Empty && tbCurrentPassword.Text != string.Empty)
            {
                var securityInfo = GetSecurityInfo();
                // Only the login and write password are compared; the access password and board
                // name from the file play no part. Null decoded strings, which come from missing
                // file content, never equal the non-empty inputs.
                currentPasswordValid = securityInfo.login == tbCurrentUser.Text && securityInfo.write_password == tbCurrentPassword.Text;
                // Both inputs are cleared on success and on failure.
                tbCurrentUser.Clear();
                tbCurrentPassword.Clear();
                if (currentPasswordValid)
                {
                    UpdateControlState();
                }
                else
                {
                    // On failure the group states stay unchanged, and focus returns to the user
                    // box for another try.
                    ShowInformation(Properties.Resources.ERROR_ACCESS, Properties.Resources.TITLE_ERROR_ACCESS);
                    tbCurrentUser.Select();
                }
            }
        }

        /// <summary>
        /// Submit password button click
        /// </summary>
        /// <param name="sender">event sender</param>
        /// <param name="e"><see cref="EventArgs"/></param>
        private void btnSubmitPassword_Click(object sender, EventArgs e)
        {
            if (tbNewUser.Text != string.Empty && tbNewPassword.Text != string.Empty && tbConfirmPassword.Text != string.Empty)
            {
                // On a mismatch only the two password boxes are cleared; the new user name is
                // kept.
                if (tbNewPassword.Text != tbConfirmPassword.Text)
                {
                    tbNewPassword.Clear();
                    tbConfirmPassword.Clear();
                    ShowInformation(Properties.Resources.VERIF_PASSWORD_FAILED, Properties.Resources.TITLE_ERROR_ACCESS);
                    tbNewPassword.Select();
                }
                else
                {
                    // The current file is read first so that the access password and board name
                    // are written back unchanged.
                    var securityInfo = GetSecurityInfo();
                    securityInfo.login = tbNewUser.Text;
                    securityInfo.write_password = tbNewPassword.Text;

                    // The boxes are cleared before the download, so the entered values are gone
                    // whether or not it succeeds.
                    tbNewUser.Clear();
                    tbNewPassword.Clear();
                    tbConfirmPassword.Clear();

                    if (SetSecurityInfo(securityInfo))
                    {
                        ShowInformation(Properties.Resources.NEW_ACCESS, Properties.Resources.TITLE_ERROR_ACCESS);
                    }
                    else
                    {
                        ShowInformation(Properties.Resources.SET_LOGIN_FAILED, Properties.Resources.TITLE_ERROR_ACCESS);
                    }
                    // currentPasswordValid is still true here, so the new-user group stays open
                    // for a further change.
                    UpdateControlState();
                }
            }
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
            var resources = new System.ComponentModel.ComponentResourceManager(typeof(RsxOBEthernetPasswordPanel));
            this.lblCurrentUser = new System.Windows.Forms.Label();
            this.tbCurrentUser = new System.Windows.Forms.TextBox();
            this.lblCurrentPassword = new System.Windows.Forms.Label();
            this.lblNewUser = new System.Windows.Forms.Label();
            this.lblNewPassword = new System.Windows.Forms.Label();
            this.lblConfirmPassword = new System.Windows.Forms.Label();
            this.tbCurrentPassword = new System.Windows.Forms.TextBox();
            this.tbNewUser = new System.Windows.Forms.TextBox();
            this.tbNewPassword = new System.Windows.Forms.TextBox();
            this.tbConfirmPassword = new System.Windows.Forms.TextBox();
            this.groupBoxCurrentUser = new System.Windows.Forms.GroupBox();
            this.btnCheckPassword = new System.Windows.Forms.Button();
            this.groupBoxNewUser = new System.Windows.Forms.GroupBox();
            this.btnSubmitPassword = new System.Windows.Forms.Button();
            this.groupBoxCurrentUser.SuspendLayout();
            this.groupBoxNewUser.SuspendLayout();
            this.SuspendLayout();

            // 
            // lblCurrentUser
            // 
            resources.ApplyResources(this.lblCurrentUser, "lblCurrentUser");
            this.lblCurrentUser.Name = "lblCurrentUser";

            // 
            // tbCurrentUser
            // 
            resources.ApplyResources(this.tbCurrentUser, "tbCurrentUser");
            this.tbCurrentUser.Name = "tbCurrentUser";

            // 
            // lblCurrentPassword
            // 
            resources.ApplyResources(this.lblCurrentPassword, "lblCurrentPassword");
            this.lblCurrentPassword.Name = "lblCurrentPassword";

            // 
            // lblNewUser
            // 
            resources.ApplyResources(this.lblNewUser, "lblNewUser");
            this.lblNewUser.Name = "lblNewUser";

            // 
            // lblNewPassword
            // 
            resources.ApplyResources(this.lblNewPassword, "lblNewPassword");
            this.lblNewPassword.Name = "lblNewPassword";

            // 
            // lblConfirmPassword
            // 
            resources.ApplyResources(this.lblConfirmPassword, "lblConfirmPassword");
            this.lblConfirmPassword.Name = "lblConfirmPassword";

            // 
            // tbCurrentPassword
            // 
            resources.ApplyResources(this.tbCurrentPassword, "tbCurrentPassword");
            this.tbCurrentPassword.Name = "tbCurrentPassword";
            this.tbCurrentPassword.UseSystemPasswordChar = true;

            // 
            // tbNewUser
            // 
            resources.ApplyResources(this.tbNewUser, "tbNewUser");
            this.tbNewUser.Name = "tbNewUser";

            // 
            // tbNewPassword
            // 
            resources.ApplyResources(this.tbNewPassword, "tbNewPassword");
            this.tbNewPassword.Name = "tbNewPassword";
            this.tbNewPassword.UseSystemPasswordChar = true;

            // 
            // tbConfirmPassword
            // 
            resources.ApplyResources(this.tbConfirmPassword, "tbConfirmPassword");
            this.tbConfirmPassword.Name = "tbConfirmPassword";
            this.tbConfirmPassword.UseSystemPasswordChar = true;

            // 
            // groupBoxCurrentUser
            // 
            this.groupBoxCurrentUser.Controls.Add(this.btnCheckPassword);
            this.groupBoxCurrentUser.Controls.Add(this.tbCurrentPassword);
            this.groupBoxCurrentUser.Controls.Add(this.lblCurrentPassword);
            this.groupBoxCurrentUser.Controls.Add(this.tbCurrentUser);
            this.groupBoxCurrentUser.Controls.Add(this.lblCurrentUser);
            resources.ApplyResources(this.groupBoxCurrentUser, "groupBoxCurrentUser");
            this.groupBoxCurrentUser.Name = "groupBoxCurrentUser";
            this.groupBoxCurrentUser.TabStop = false;

            // 
            // btnCheckPassword
            // 
            resources.ApplyResources(this.btnCheckPassword, "btnCheckPassword");
            this.btnCheckPassword.Name = "btnCheckPassword";
            this.btnCheckPassword.UseVisualStyleBackColor = true;
            this.btnCheckPassword.Click += new System.EventHandler(this.btnCheckPassword_Click);

            // 
            // groupBoxNewUser
            // 
            this.groupBoxNewUser.Controls.Add(this.btnSubmitPassword);
            this.groupBoxNewUser.Controls.Add(this.tbNewUser);
            this.groupBoxNewUser.Controls.Add(this.tbConfirmPassword);
            this.groupBoxNewUser.Controls.Add(this.tbNewPassword);
            this.groupBoxNewUser.Controls.Add(this.lblNewUser);
            this.groupBoxNewUser.Controls.Add(this.lblConfirmPassword);
            this.groupBoxNewUser.Controls.Add(this.lblNewPassword);
            resources.ApplyResources(this.groupBoxNewUser, "groupBoxNewUser");
            this.groupBoxNewUser.Name = "groupBoxNewUser";
            this.groupBoxNewUser.TabStop = false;

            // 
            // btnSubmitPassword
            // 
            resources.ApplyResources(this.btnSubmitPassword, "btnSubmitPassword");
            this.btnSubmitPassword.Name = "btnSubmitPassword";
            this.btnSubmitPassword.UseVisualStyleBackColor = true;
            this.btnSubmitPassword.Click += new System.EventHandler(this.btnSubmitPassword_Click);

            // 
            // RsxOBEthernetPasswordPanel
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.groupBoxNewUser);
            this.Controls.Add(this.groupBoxCurrentUser);
            this.Name = "RsxOBEthernetPasswordPanel";
            this.PSBackColor.AttributeName = "";
            this.PSBackColor.AttributeType = "";
            this.PSBackColor.Operation = GUILibraryInterfaces.Common.PropertyModel.OperationValue.Set;
            this.PSVisible.AttributeName = "";
            this.PSVisible.AttributeType = "";
            this.PSVisible.Operation = GUILibraryInterfaces.Common.PropertyModel.OperationValue.Set;
            this.PSWidgetIdentifer.AttributeName = "";
            this.PSWidgetIdentifer.AttributeType = "";
            this.PSWidgetIdentifer.Operation = GUILibraryInterfaces.Common.PropertyModel.OperationValue.Set;
            this.groupBoxCurrentUser.ResumeLayout(false);
            this.groupBoxCurrentUser.PerformLayout();
            this.groupBoxNewUser.ResumeLayout(false);
            this.groupBoxNewUser.PerformLayout();
            this.ResumeLayout(false);

        }

        /// private control declarations

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Label lblCurrentUser;
        private System.Windows.Forms.TextBox tbCurrentUser;
        private System.Windows.Forms.Label lblCurrentPassword;
        private System.Windows.Forms.Label lblNewUser;
        private System.Windows.Forms.Label lblNewPassword;
        private System.Windows.Forms.Label lblConfirmPassword;
        /// <summary>
        /// The current, new and confirmation password boxes mask their input with the system
        /// password character.
        /// </summary>
        private System.Windows.Forms.TextBox tbCurrentPassword;
        private System.Windows.Forms.TextBox tbNewUser;
        private System.Windows.Forms.TextBox tbNewPassword;
        private System.Windows.Forms.TextBox tbConfirmPassword;
        private System.Windows.Forms.GroupBox groupBoxCurrentUser;
        private System.Windows.Forms.Button btnCheckPassword;
        private System.Windows.Forms.GroupBox groupBoxNewUser;
        private System.Windows.Forms.Button btnSubmitPassword;

        #endregion Designer generated code

    }
}
