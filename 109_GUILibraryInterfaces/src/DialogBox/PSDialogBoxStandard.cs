using System;
using System.Windows.Forms;

namespace GUILibraryInterfaces.DialogBox
{
    /// <summary>
    /// Dialog box with the buttons of its style under its content (OK, Cancel and Help by default). OK or
    /// Yes closes the dialog when ValidateDialog accepts it; Cancel (No) runs CancelOrCloseDialog and closes it.
    /// </summary>
    public class PSDialogBoxStandard : PSDialogBoxGeneric
    {
        private readonly CommandBar commandBar;

        public PSDialogBoxStandard()
        {
            commandBar = new CommandBar();
            commandBar.buttonOK.Click += OnOkButtonClick;
            commandBar.buttonYes.Click += OnOkButtonClick;
            commandBar.buttonCancel.Click += OnCancelButtonClick;
            commandBar.buttonHelp.Click += OnHelpButtonClick;
            Controls.Add(commandBar);
            DialogBoxStyle = DialogBoxStyle.OkCancelHelp;
        }

        /// <summary>
        /// The bar holding the dialog's buttons.
        /// </summary>
        public CommandBar CommandBar
        {
            get { return commandBar; }
        }

        /// <summary>
        /// The buttons are docked before the content the derived designer adds, so they stay below it.
        /// </summary>
        protected override void OnHandleCreated(EventArgs e)
        {
            commandBar.ShowButtons(DialogBoxStyle);
            commandBar.SendToBack();
            base.OnHandleCreated(e);
        }

        /// <summary>
        /// Numbers of the standard buttons, as OnButtonClicked takes them (the MsgBt values).
        /// </summary>
        public enum ButtonResultNumber
        {
            OK = 1,
            Cancel = 2
        }

        /// <summary>
        /// Acts as a click of the button of that number (a key that stands for OK or Cancel).
        /// </summary>
        protected void OnButtonClicked(object sender, int buttonResultNumber)
        {
            if (buttonResultNumber == (int)ButtonResultNumber.OK)
            {
                OnOkButtonClick(sender, EventArgs.Empty);
            }
            else if (buttonResultNumber == (int)ButtonResultNumber.Cancel)
            {
                OnCancelButtonClick(sender, EventArgs.Empty);
            }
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

        private void OnHelpButtonClick(object sender, EventArgs e)
        {
            HelpDialog();
        }

        /// <summary>
        /// Runs when the Help button is clicked.
        /// </summary>
        protected virtual void HelpDialog()
        {
        }
    }
}
