/*
 * A TableLayoutPanel subclass that adds no behaviour of its own.
 */
using System.Windows.Forms;

namespace GUILibrary.Controls.WindowsForms
{
    public class PSTableLayout : TableLayoutPanel
    {
        public PSTableLayout()
        {
        }
    }
}
