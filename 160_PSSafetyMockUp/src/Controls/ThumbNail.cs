using System.Drawing;
using System.Windows.Forms;

namespace PSSafetyMockUp.Controls
{
    /// <summary>
    /// A button of the safety screen: a plain button with an inner border, drawn thicker while the
    /// button is the selected one, and a second tag.
    /// </summary>
    public class ThumbNail : Button
    {
        private Color innerBorderColor = Color.DarkGray;
        private bool selected;

        public object ExtendedTag { get; set; }

        public Color InnerBorderColor
        {
            get { return innerBorderColor; }
            set
            {
                innerBorderColor = value;
                Invalidate();
            }
        }

        public bool Selected
        {
            get { return selected; }
            set
            {
                selected = value;
                Invalidate();
            }
        }

        protected override void OnPaint(PaintEventArgs pevent)
        {
            base.OnPaint(pevent);
            using (Pen pen = new Pen(innerBorderColor, selected ? 2 : 1))
            {
                pevent.Graphics.DrawRectangle(pen, 3, 3, Width - 7, Height - 7);
            }
        }
    }
}
