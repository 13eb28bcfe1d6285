/*
 * ComControl adds nothing to a Windows Forms Control: each constructor hands its arguments
 * unchanged to the matching Control constructor.
 */
using System.Windows.Forms;

namespace KernelInterfaces.Techno
{
    /// <summary>
    /// Control that the host shows in its own window.
    /// </summary>
    public class ComControl : Control
    {
        public ComControl()
        {
        }

        public ComControl(string text) : base(text)
        {
        }

        public ComControl(string text, int left, int top, int width, int height) : base(text, left, top, width, height)
        {
        }

        /// <summary>
        /// With a parent given, the base constructor makes this control a child of that parent.
        /// </summary>
        public ComControl(Control parent, string text) : base(parent, text)
        {
        }

        public ComControl(Control parent, string text, int left, int top, int width, int height) : base(parent, text, left, top, width, height)
        {
        }
    }
}
