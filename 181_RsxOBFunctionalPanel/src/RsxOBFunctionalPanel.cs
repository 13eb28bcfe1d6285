namespace RsxOBFunctionalPanel
{
    using System.Windows.Forms;

    /// <summary>
    /// Base of the option-board setting panels of the Rsx boards (Ethernet, pump card): the
    /// option-board functional panel, whose links a panel addresses by its parameter path alone.
    /// </summary>
    public class RsxOBFunctionalPanel : ATH2xxOBFunctionalPanel.ATH2xxOBFunctionalPanel
    {
        /// <summary>
        /// Links a numeric up-down to "PRM#id|ATB#..."; its bounds are those of parameter id.
        /// </summary>
        protected void LinkNumericUpDown(bool linkState, NumericUpDown numericUpDown, string itemToLink)
        {
            LinkNumericUpDown(linkState, numericUpDown, itemToLink, GetParameterId(itemToLink));
        }

        /// <summary>
        /// Asks the user to confirm an information; true when OK is pressed.
        /// </summary>
        protected bool ShowOkCancelInformation(string text, string caption)
        {
            return MessageBox.Show(this, text, caption, MessageBoxButtons.OKCancel, MessageBoxIcon.Information) == DialogResult.OK;
        }

        /// <summary>
        /// The parameter id in a path "...PRM#id|ATB#attribute".
        /// </summary>
        private static string GetParameterId(string itemToLink)
        {
            string parameterId = itemToLink;
            int start = parameterId.LastIndexOf("PRM#");
            if (start != -1)
            {
                parameterId = parameterId.Substring(start + 4);
            }
            int end = parameterId.IndexOf('|');
            return end == -1 ? parameterId : parameterId.Substring(0, end);
        }
    }
}
