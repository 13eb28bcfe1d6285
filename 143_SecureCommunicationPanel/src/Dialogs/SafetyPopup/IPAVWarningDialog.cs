using GUILibraryInterfaces.DialogBox;
using System;
using System.Windows.Forms;
namespace SecureCommunicationPanel.Dialogs.SafetyPopup
{

    public partial class IPAVWarningDialog : PSDialogBoxGeneric
    {
        public IPAVWarningDialog()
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
            // Any button whose DialogResult is not OK, Cancel included, is recorded as Cancel.
            // Result must already be an object array with at least one slot, or the cast or the
            // store throws.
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
            // Only these two message kinds are acted on; all others pass to the base handler
            // unchanged.
            if ((msg.Msg == 0x0100) || (msg.Msg == 0x104))
            {

                if (keyData == System.Windows.Forms.Keys.Escape)
                {
                    Result[0] = DialogBoxResult.Cancel;
                    CloseDialogBox();
                }
            }

            // This runs even after Escape has closed the dialog, so the key still reaches the base
            // handling.
            return base.ProcessCmdKey(ref msg, keyData);
        }
    }
}
