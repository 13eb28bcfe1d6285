using System;
using System.Windows.Forms;

namespace ATH2xxProtection.src 
{
    /// <summary>
    /// class for cutomized Text box
    /// </summary>
    public class ATH2xxProtectionTextBox : TextBox
    {
        /// <summary>
        /// Checks for the key press and if the key press is non-numeric , then makes the event 
        /// as handled so the user can not enter the character in the field
        /// </summary>
        /// <param name="e"></param>
        protected override void OnKeyPress(KeyPressEventArgs e)
        {
            base.OnKeyPress(e);
            // Code 8 is backspace, kept so digits can be deleted; any other non-digit is
            // swallowed. Text pasted in is not filtered here.
            if (!Char.IsDigit(e.KeyChar) && e.KeyChar != 8)
            {
                e.Handled = true;
            }
        }
    }
}
