using GUILibraryInterfaces.Common;
using GUILibraryInterfaces.DialogBox;
using System;
using System.Windows.Forms;
using UIMessagesLibrary.UISpecificMessages;
namespace SecureCommunicationPanel.Dialogs.SafetyPopup
{

    public partial class SecureAccessManagerWarningDialog : PSDialogBoxGeneric
    {
        public SecureAccessManagerWarningDialog()
        {
            InitializeComponent();
            InitializeSafetyControl();
        }

        /// <summary>
        /// Initialization of safety widget
        /// </summary>
        /// <returns></returns>
        private void InitializeSafetyControl()
        {
            // Both buttons share one handler, which tells them apart by their DialogResult.
            this.btnContinue.Click += new EventHandler(OnButtonClicked);
            this.btnCancel.Click += new EventHandler(OnButtonClicked);
        }

        /// <summary>
        /// Method called when a button of the dynamic popup is clicked
        /// Closes the pop up
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="eventArguments"></param>
        /// <returns></returns>
        protected virtual void OnButtonClicked(object sender, EventArgs eventArguments)
        {
            // Continue maps to Allow and everything else to Cancel. The choice is stored as an int
            // in the first slot of Result, which must already be an object array of at least one
            // element.
            DialogBoxResult dbRet = ((Button)sender).DialogResult == DialogResult.OK ? DialogBoxResult.Allow : DialogBoxResult.Cancel;
            Result[0] = (int)dbRet;

            CloseDialogBox();
        }

        /// <summary>
        /// The Escape key cancels and closes this dialog
        /// </summary>
        /// <param name="msg"></param>
        /// <param name="keyData"></param>
        /// <returns></returns>
        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            // Keys are handled on these two message kinds only; anything else goes straight to the
            // base handler.
            if ((msg.Msg == 0x0100) || (msg.Msg == 0x104))
            {

                if (keyData == System.Windows.Forms.Keys.Escape)
                {
                    Result[0] = DialogBoxResult.Cancel;
                    CloseDialogBox();
                }
            }

            // This is called in every case, also after an Escape close, so the base class still
            // sees the key.
            return base.ProcessCmdKey(ref msg, keyData);
        }
    }
}
