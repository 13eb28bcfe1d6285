using System.Windows.Forms;

namespace GUILibraryInterfaces.DialogBox
{
    /// <summary>
    /// The bar of buttons under a standard dialog box. OK and Cancel show until ShowButtons shows the
    /// buttons the dialog box style names.
    /// </summary>
    public class CommandBar : FlowLayoutPanel
    {
        public readonly Button buttonOK;
        public readonly Button buttonCancel;
        public readonly Button buttonHelp;
        public readonly Button buttonSave;
        public readonly Button buttonContinue;
        public readonly Button buttonYes;

        public CommandBar()
        {
            Name = "buttonsPanel";
            Dock = DockStyle.Bottom;
            FlowDirection = FlowDirection.RightToLeft;
            AutoSize = true;
            buttonHelp = AddButton("buttonHelp", "Help", false);
            buttonCancel = AddButton("cancelButton", "Cancel", true);
            buttonContinue = AddButton("buttonContinue", "Continue", false);
            buttonSave = AddButton("buttonSave", "Save", false);
            buttonYes = AddButton("buttonYes", "Yes", false);
            buttonOK = AddButton("okButton", "OK", true);
        }

        /// <summary>
        /// Shows the buttons the style names (OkCancelHelp: OK, Cancel and Help; YesNo: Yes, and Cancel as No).
        /// A window style (Standard, Resizable, ...) names none: OK, Cancel and Help show (NoCancel takes away the
        /// window's close box, not the bar's Cancel, which its dialogs order and handle).
        /// </summary>
        public void ShowButtons(DialogBoxStyle style)
        {
            bool windowStyle = style > DialogBoxStyle.SaveContinueCancelHelp && style != DialogBoxStyle.Yes;
            bool yesNo = style == DialogBoxStyle.YesNo || style == DialogBoxStyle.YesNoHelp;
            buttonOK.Visible = style <= DialogBoxStyle.OkCancel || windowStyle;
            buttonYes.Visible = yesNo || style == DialogBoxStyle.Yes;
            buttonCancel.Visible = style == DialogBoxStyle.OkCancelHelp || style == DialogBoxStyle.OkCancel || yesNo
                || style == DialogBoxStyle.SaveContinueCancelHelp || windowStyle;
            buttonHelp.Visible = style == DialogBoxStyle.OkHelp || style == DialogBoxStyle.OkCancelHelp || style == DialogBoxStyle.YesNoHelp
                || style == DialogBoxStyle.SaveContinueCancelHelp || windowStyle;
            buttonSave.Visible = buttonContinue.Visible = style == DialogBoxStyle.SaveContinueCancelHelp;
            if (yesNo)
            {
                buttonCancel.Text = "No";
            }
        }

        private Button AddButton(string name, string text, bool visible)
        {
            Button button = new Button();
            button.Name = name;
            button.Text = text;
            button.Visible = visible;
            Controls.Add(button);
            return button;
        }
    }
}
