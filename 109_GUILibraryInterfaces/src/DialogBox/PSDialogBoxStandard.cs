using System;
using System.Windows.Forms;

namespace GUILibraryInterfaces.DialogBox
{
    /// <summary>
    /// Dialog box with the standard OK and Cancel buttons under its content. OK closes the dialog
    /// when ValidateDialog accepts it; Cancel runs CancelOrCloseDialog and closes it.
    /// </summary>
    public class PSDialogBoxStandard : PSDialogBoxGeneric
    {
        private readonly FlowLayoutPanel buttonsPanel;
        private readonly Button okButton;
        private readonly Button cancelButton;

        public PSDialogBoxStandard()
        {
            okButton = new Button();
            okButton.Name = "okButton";
            okButton.Text = "OK";
            okButton.Click += OnOkButtonClick;
            cancelButton = new Button();
            cancelButton.Name = "cancelButton";
            cancelButton.Text = "Cancel";
            cancelButton.Click += OnCancelButtonClick;
            buttonsPanel = new FlowLayoutPanel();
            buttonsPanel.Name = "buttonsPanel";
            buttonsPanel.Dock = DockStyle.Bottom;
            buttonsPanel.FlowDirection = FlowDirection.RightToLeft;
            buttonsPanel.AutoSize = true;
            buttonsPanel.Controls.Add(cancelButton);
            buttonsPanel.Controls.Add(okButton);
            Controls.Add(buttonsPanel);
        }

        /// <summary>
        /// The buttons are docked before the content the derived designer adds, so they stay below it.
        /// </summary>
        protected override void OnHandleCreated(EventArgs e)
        {
            buttonsPanel.SendToBack();
            base.OnHandleCreated(e);
        }

        private void OnOkButtonClick(object sender, EventArgs e)
        {
            if (ValidateDialog())
            {
                CloseDialogBox();
            }
        }

        private void OnCancelButtonClick(object sender, EventArgs e)
        {
            CancelOrCloseDialog();
            CloseDialogBox();
        }
    }
}
