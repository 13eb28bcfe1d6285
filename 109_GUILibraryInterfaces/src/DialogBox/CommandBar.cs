using System.Windows.Forms;

namespace GUILibraryInterfaces.DialogBox
{
    /// <summary>
    /// The bar of buttons under a standard dialog box. OK and Cancel show; Help, Save, Continue and Yes
    /// stay hidden until the dialog that uses them shows them.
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
