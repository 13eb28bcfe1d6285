// Stand-in for Syncfusion.Windows.Forms.ButtonAdv (part of an outside control library that no package
// registry serves): a button with a look (Appearance), a border style and a state that the drive control
// zones switch to show a pressed or released command.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Syncfusion.Drawing;

namespace Syncfusion.Windows.Forms
{
    public enum ButtonAppearance
    {
        Standard,
        Office2003,
        Office2007,
        Metro,
    }

    public enum ButtonAdvBorderStyle
    {
        None,
        Adv3DThin,
        Adv3DThick,
        Inset,
        Upward,
        ThemedDotted,
    }

    [Flags]
    public enum ButtonAdvState
    {
        Default = 1,
        Pressed = 2,
        Sunken = 4,
        Focused = 8,
        Inactive = 16,
    }

    public enum VisualStyle
    {
        Default,
        Office2003,
        Office2007,
        Metro,
    }

    public class ButtonAdv : Button
    {
        private ButtonAdvState state = ButtonAdvState.Default;
        private ButtonAdvBorderStyle borderStyleAdv = ButtonAdvBorderStyle.Adv3DThin;
        private ButtonAppearance appearance = ButtonAppearance.Standard;

        public ButtonAdv()
        {
            UseVisualStyle = true;
        }

        public ButtonAppearance Appearance
        {
            get { return appearance; }
            set
            {
                appearance = value;
                FlatStyle = value == ButtonAppearance.Standard ? FlatStyle.Standard : FlatStyle.Flat;
                Invalidate();
            }
        }

        public ButtonAdvBorderStyle BorderStyleAdv
        {
            get { return borderStyleAdv; }
            set
            {
                borderStyleAdv = value;
                Invalidate();
            }
        }

        /// <summary>Pressed or Sunken draws the button pushed in; Inactive draws it greyed.</summary>
        public ButtonAdvState State
        {
            get { return state; }
            set
            {
                state = value;
                Invalidate();
            }
        }

        /// <summary>A toggle button keeps its pressed state between clicks.</summary>
        [DefaultValue(false)]
        public bool PushButton { get; set; }

        [DefaultValue(true)]
        public bool UseVisualStyle { get; set; }

        public Color ComboEditBackColor { get; set; }

        protected override void OnClick(EventArgs e)
        {
            if (PushButton)
            {
                State ^= ButtonAdvState.Pressed;
            }
            base.OnClick(e);
        }

        protected override void OnPaint(PaintEventArgs pevent)
        {
            base.OnPaint(pevent);
            Rectangle bounds = ClientRectangle;
            bounds.Width -= 1;
            bounds.Height -= 1;
            bool pushed = (state & (ButtonAdvState.Pressed | ButtonAdvState.Sunken)) != 0;
            if (pushed)
            {
                using (Brush shade = new SolidBrush(Color.FromArgb(60, SystemColors.ControlDarkDark)))
                {
                    pevent.Graphics.FillRectangle(shade, bounds);
                }
            }
            if ((state & ButtonAdvState.Inactive) != 0)
            {
                using (Brush veil = new SolidBrush(Color.FromArgb(90, SystemColors.Control)))
                {
                    pevent.Graphics.FillRectangle(veil, bounds);
                }
            }
            switch (borderStyleAdv)
            {
                case ButtonAdvBorderStyle.None:
                    break;
                case ButtonAdvBorderStyle.ThemedDotted:
                    ControlPaint.DrawBorder(pevent.Graphics, ClientRectangle, SystemColors.ControlDark, ButtonBorderStyle.Dotted);
                    break;
                default:
                    Border3DStyle style = pushed || borderStyleAdv == ButtonAdvBorderStyle.Inset ? Border3DStyle.Sunken
                        : borderStyleAdv == ButtonAdvBorderStyle.Adv3DThick ? Border3DStyle.Raised : Border3DStyle.RaisedInner;
                    ControlPaint.DrawBorder3D(pevent.Graphics, ClientRectangle, style);
                    break;
            }
        }
    }
}
