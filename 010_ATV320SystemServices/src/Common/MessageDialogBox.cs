/*
 * Shows a text message in a label that fills the dialog. SetUserData fills the text, the buttons
 * and the title from user data slots 0, 1 and 2, and validating marks the result as YesOrOK.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using GUILibraryInterfaces.DialogBox;

namespace ATV320SystemServices.Common
{
    /// <summary>
    /// Message box opened by id through the functions manager (ServiceAuthorizationAttentionMessageBox,
    /// CommandActiveUnauthorizedMessageBox). User data: [0] the lines of the message (IList of string),
    /// [1] its buttons (DialogBoxStyle), [2] its title.
    /// </summary>
    public class MessageDialogBox : PSDialogBoxStandard
    {
        private readonly Label lblMessage;

        public MessageDialogBox()
        {
            lblMessage = new Label();
            lblMessage.Name = "lblMessage";
            lblMessage.Dock = DockStyle.Fill;
            lblMessage.Padding = new Padding(8);
            Controls.Add(lblMessage);
            // Index 0 puts the label first in z-order, so WinForms docks it last and Fill takes
            // only the space the base dialog's other docked controls leave.
            Controls.SetChildIndex(lblMessage, 0);
        }

        public override void SetUserData(params object[] userData)
        {
            base.SetUserData(userData);
            // A missing slot 0, or one that is not a string list, gives an empty label. For
            // example, {"A","B"} shows A and B on two lines.
            IList<string> lines = userData != null && userData.Length > 0 ? userData[0] as IList<string> : null;
            lblMessage.Text = lines == null ? string.Empty : string.Join(Environment.NewLine, new List<string>(lines).ToArray());
            if (userData != null && userData.Length > 1 && userData[1] is DialogBoxStyle)
            {
                DialogBoxStyle = (DialogBoxStyle)userData[1];
            }
            if (userData != null && userData.Length > 2)
            {
                // A slot 2 that is not a string sets the title to null.
                Title = userData[2] as string;
            }
        }

        protected override bool ValidateDialog()
        {
            Result[0] = DialogBoxResult.YesOrOK;
            return base.ValidateDialog();
        }
    }
}
