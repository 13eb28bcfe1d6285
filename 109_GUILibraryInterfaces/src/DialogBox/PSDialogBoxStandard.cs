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
        private readonly CommandBar commandBar;

        public PSDialogBoxStandard()
        {
            commandBar = new CommandBar();
            commandBar.buttonOK.Click += OnOkButtonClick;
            commandBar.buttonCancel.Click += OnCancelButtonClick;
            Controls.Add(commandBar);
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
            commandBar.SendToBack();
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
