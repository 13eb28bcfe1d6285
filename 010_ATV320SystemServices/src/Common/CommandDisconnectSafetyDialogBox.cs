using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;
using static DD.FM.Architecture.SafetyParams;
using DD.FM;
using GUIDeviceLibrary.SafetyPopup;
using ATV320SystemServices.Properties;

namespace ATV320SystemServices.Common
{
    /// <summary>
    /// Class of the online command disconnect confirmation popup,
    /// handling custom messages presented to the user.
    /// </summary>
    public class CommandDisconnectSafetyDialogBox : GenericSafetyDialogBox
    {
        #region Members
        private System.ComponentModel.IContainer components;
        #endregion

        #region Constructor
        /// <summary>
        /// Create the instance and initialize its components.
        /// </summary>
        public CommandDisconnectSafetyDialogBox()
            : base(eSafetyType.CANCELONLY, Resources.COMMAND_DISCONNECT_SAFETY_DIALOGBOX_TITLE, ePopupButtonType.None)
        {
            // Empties the default caption of the popup (since title is already set)
            Title = " ";

            StatementOfHazard = Resources.COMMAND_DISCONNECT_SAFETY_DIALOGBOX_HEADER;
            StatementOfAvoidance = Resources.COMMAND_DISCONNECT_SAFETY_DIALOGBOX_BODY;
            StatementOfConsequence = Resources.COMMAND_DISCONNECT_SAFETY_DIALOGBOX_FAILURE;
            InitializeComponent();
        }
        #endregion



        #region Methods implementation of GUILibraryInterfaces.GUIManager.GenericDialogBox
        /// <summary>
        /// This method sets the user data to handle 
        /// the online command disconnect confirmation popup.
        /// </summary>
        /// <param name="userData">The user data table which contains:
        /// [0] The data type as a string (the type of safety popup)
        /// [1] The connection cancel message type ({@see DD.FM.MsgStyle})</param>
        public override void SetUserData(params object[] userData)
        {
            // The base call runs first and handles userData[0]. userData needs at least two
            // entries and userData[1] must be a MsgStyle, or the cast below throws. Styles other
            // than OkOnly and OkCancel leave the popup as the constructor set it.
            base.SetUserData(userData);
            // [0] The data type as a string (the type of safety popup)

            // [1] The connection cancel message type ({@see DD.FM.MsgStyle})
            MsgStyle cancelConnectMsgType = (MsgStyle)userData[1];

            // Setting the dialog parameters depending on the message type
            if (cancelConnectMsgType == MsgStyle.OkOnly)
            {
                this.safetyPopupControl.InitializeSafetyPopup(eSafetyType.CANCELONLY, Resources.COMMAND_DISCONNECT_SAFETY_DIALOGBOX_TITLE, ePopupButtonType.eOk);
            }
            else if (cancelConnectMsgType == MsgStyle.OkCancel)
            {
                // Instantiation safety popup with the window title and titleImageType
                this.safetyPopupControl.InitializeSafetyPopup(eSafetyType.CANCELONLY, Resources.COMMAND_DISCONNECT_SAFETY_DIALOGBOX_TITLE, ePopupButtonType.None);

                // Searches for the buttonCancel control
                Control[] cancelButton = this.safetyPopupControl.Controls.Find("buttonCancel", true);
                // Find searches nested controls too and returns an empty array when nothing
                // matches, so the length check keeps the lookup from throwing.
                if (cancelButton.Length > 0)
                {
                    // Only the first match is shown. The popup was just set up with no buttons, so
                    // this leaves Cancel as its only button.
                    cancelButton[0].Enabled = true;
                    cancelButton[0].Visible = true;
                }
            }
        }
        #endregion
        /// <summary>
        /// Font scaling sizes the layout to the system font.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        }
    }
}
