using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace ParameterSetSwitchingControls.CustomControls
{
    /// <summary>
    /// Panel framed by a square border of the given color and size.
    /// </summary>
    public class PPanel : Panel
    {
        private Color borderColor = Color.Black;

        private int borderSize = 1;

        public PPanel()
        {
            SetStyle(ControlStyles.ResizeRedraw, true);
        }

        #region P U B L I C   P R O P E R T I E S

        [Description("Gets or sets the color of the border"), Browsable(true)]
        public Color BorderColor
        {
            get { return borderColor; }
            set { borderColor = value; Invalidate(); }
        }

        [Description("Gets or sets the size of the border"), Browsable(true)]
        public int BorderSize
        {
            get { return borderSize; }
            set { borderSize = value; Invalidate(); }
        }

        #endregion P U B L I C   P R O P E R T I E S

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            ControlPaint.DrawBorder(e.Graphics, ClientRectangle,
                borderColor, borderSize, ButtonBorderStyle.Solid, borderColor, borderSize, ButtonBorderStyle.Solid,
                borderColor, borderSize, ButtonBorderStyle.Solid, borderColor, borderSize, ButtonBorderStyle.Solid);
        }
    }
}
