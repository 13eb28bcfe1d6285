using System;
using System.Drawing;
using System.Windows.Forms;
using GUILibraryInterfaces.Controls.WindowsForms;

namespace GUILibrary.Controls.WindowsForms
{
    /// <summary>
    /// Value editor with spin buttons: Controls[0] is the spin buttons (SpinEditExt), Controls[1] the
    /// value text box. A spin button raises OnIncrement or OnDecrement with the current value; the
    /// handler computes and sets the new value. The value set while the control has not the focus, or
    /// held when it is validated, is the validated value.
    /// </summary>
    public class SpinEditControl : UserControl
    {
        private const int _SPIN_WIDTH = 16;

        private readonly SpinEditExt spinEditExt;
        private readonly PSTextBox textBox;

        /// <summary>
        /// The last validated value, restored on escape by the callers.
        /// </summary>
        public string previouslyValidatedValue = string.Empty;

        public event EventHandler<EventArgs<string>> OnIncrement;
        public event EventHandler<EventArgs<string>> OnDecrement;

        public SpinEditControl()
        {
            spinEditExt = new SpinEditExt();
            textBox = new PSTextBox();
            textBox.TextChanged += (sender, e) => OnTextChanged(e);
            textBox.KeyDown += (sender, e) => OnKeyDown(e);
            Controls.Add(spinEditExt);
            Controls.Add(textBox);
            Size = new Size(100, textBox.PreferredHeight);
        }

        public string Value
        {
            get { return textBox.Text; }
            set
            {
                textBox.Text = value;
                if (!ContainsFocus)
                {
                    previouslyValidatedValue = value;
                }
            }
        }

        /// <summary>True while the shown value is the validated one.</summary>
        public bool ControlValidated
        {
            get { return Value == previouslyValidatedValue; }
        }

        internal void Spin(bool up)
        {
            EventHandler<EventArgs<string>> handler = up ? OnIncrement : OnDecrement;
            if (handler != null)
            {
                handler(this, new EventArgs<string>(Value));
            }
        }

        protected override void OnValidated(EventArgs e)
        {
            base.OnValidated(e);
            previouslyValidatedValue = Value;
        }

        protected override void OnLayout(LayoutEventArgs e)
        {
            base.OnLayout(e);
            int spinWidth = spinEditExt.Visible ? _SPIN_WIDTH : 0;
            textBox.Bounds = new Rectangle(0, 0, Math.Max(0, ClientSize.Width - spinWidth), ClientSize.Height);
            spinEditExt.Bounds = new Rectangle(ClientSize.Width - _SPIN_WIDTH, 0, _SPIN_WIDTH, ClientSize.Height);
        }
    }

    /// <summary>
    /// The up and down buttons of a SpinEditControl: a click on the upper half, or the Up key,
    /// increments; the lower half, or the Down key, decrements.
    /// </summary>
    public class SpinEditExt : Control
    {
        public SpinEditExt()
        {
            SetStyle(ControlStyles.Selectable | ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint | ControlStyles.ResizeRedraw, true);
        }

        protected override void OnVisibleChanged(EventArgs e)
        {
            base.OnVisibleChanged(e);
            if (Parent != null)
            {
                Parent.PerformLayout();
            }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            int half = Height / 2;
            ControlPaint.DrawScrollButton(e.Graphics, 0, 0, Width, half, ScrollButton.Up, Enabled ? ButtonState.Normal : ButtonState.Inactive);
            ControlPaint.DrawScrollButton(e.Graphics, 0, half, Width, Height - half, ScrollButton.Down, Enabled ? ButtonState.Normal : ButtonState.Inactive);
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            Focus();
            Spin(e.Y < Height / 2);
        }

        protected override bool IsInputKey(Keys keyData)
        {
            return keyData == Keys.Up || keyData == Keys.Down || base.IsInputKey(keyData);
        }

        protected override void OnKeyDown(KeyEventArgs e)
        {
            base.OnKeyDown(e);
            if (e.KeyCode == Keys.Up || e.KeyCode == Keys.Down)
            {
                Spin(e.KeyCode == Keys.Up);
            }
        }

        private void Spin(bool up)
        {
            SpinEditControl spinEditControl = Parent as SpinEditControl;
            if (spinEditControl != null)
            {
                spinEditControl.Spin(up);
            }
        }
    }
}
