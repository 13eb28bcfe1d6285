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
        // Made before the base constructors run: a derived dialog whose scaling creates its handle
        // during them (CreateGraphics in ScaleControl) reaches OnHandleCreated before this constructor.
        private readonly CommandBar commandBar = new CommandBar();

        public PSDialogBoxStandard()
        {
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
        /// The bar is the first control: a derived dialog puts its filling content in front of it (SetChildIndex 0),
        /// so that the bar docks first and stays below that content, and the controls it adds come after the bar.
        /// </summary>
        protected override void OnHandleCreated(EventArgs e)
        {
            commandBar.ShowButtons(DialogBoxStyle);
            base.OnHandleCreated(e);
        }

        /// <summary>
        /// Shows them again once the dialog is hosted (by its screen, then by its window): a dialog whose scaling
        /// created its handle in the base constructors had the default style (Ok) then, not the one it sets after.
        /// </summary>
        protected override void OnParentChanged(EventArgs e)
        {
            commandBar.ShowButtons(DialogBoxStyle);
            base.OnParentChanged(e);
        }

        /// <summary>
        /// Numbers of the standard buttons, as OnButtonClicked takes them (those of DialogBoxResult).
        /// </summary>
        public enum ButtonResultNumber
        {
            Cancel = DialogBoxResult.CancelOrNo,
            OK = DialogBoxResult.YesOrOK,
            Help = DialogBoxResult.Help
        }

        /// <summary>
        /// Runs for each button of the bar with its number (Yes counts as OK, No as Cancel): OK puts YesOrOK in
        /// slot 0 of the result and closes the dialog when ValidateDialog (which may answer otherwise) accepts it,
        /// Cancel runs CancelOrCloseDialog and closes it, Help runs HelpDialog.
        /// </summary>
        protected virtual void OnButtonClicked(object sender, int buttonResultNumber)
        {
            if (buttonResultNumber == (int)ButtonResultNumber.OK)
            {
                Result[0] = DialogBoxResult.YesOrOK;
                if (ValidateDialog())
                {
                    CloseDialogBox();
                }
            }
            else if (buttonResultNumber == (int)ButtonResultNumber.Cancel)
            {
                CancelOrCloseDialog();
                CloseDialogBox();
            }
            else if (buttonResultNumber == (int)ButtonResultNumber.Help)
            {
                HelpDialog();
            }
        }

        private void OnOkButtonClick(object sender, EventArgs e)
        {
            OnButtonClicked(sender, (int)ButtonResultNumber.OK);
        }

        private void OnCancelButtonClick(object sender, EventArgs e)
        {
            OnButtonClicked(sender, (int)ButtonResultNumber.Cancel);
        }

        private void OnHelpButtonClick(object sender, EventArgs e)
        {
            OnButtonClicked(sender, (int)ButtonResultNumber.Help);
        }

        /// <summary>
        /// Runs when the Help button is clicked.
        /// </summary>
        protected virtual void HelpDialog()
        {
        }
    }
}
