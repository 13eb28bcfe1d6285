// Stand-in for IPAddressControlLib.IPAddressControl (an outside control library that no package registry
// serves): an IPv4 address entry of four byte fields, with the members the option-board panels call.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace IPAddressControlLib
{
    /// <summary>Arguments of FieldOnLeaveEvent: the field (0 to 3) that lost the focus and its text.</summary>
    public class FieldOnLeaveEventArgs : EventArgs
    {
        public FieldOnLeaveEventArgs(int fieldIndex, string text)
        {
            FieldIndex = fieldIndex;
            Text = text;
        }

        public int FieldIndex { get; private set; }
        public string Text { get; private set; }
    }

    /// <summary>Four numeric fields separated by dots; the text reads "a.b.c.d".</summary>
    public class IPAddressControl : UserControl
    {
        private const int FieldCount = 4;
        private readonly TextBox[] fields = new TextBox[FieldCount];
        private bool readOnly;

        public event EventHandler<FieldOnLeaveEventArgs> FieldOnLeaveEvent;

        public IPAddressControl()
        {
            BorderStyle = BorderStyle.Fixed3D;
            BackColor = SystemColors.Window;
            AutoHeight = true;
            // Tab is not handled here, so with AllowInternalTab set it still leaves the control;
            // in the library's control it then moves to the next field.
            for (int i = FieldCount - 1; i >= 0; i--)
            {
                TextBox field = new TextBox();
                field.BorderStyle = BorderStyle.None;
                field.MaxLength = 3;
                field.Width = 24;
                field.TextAlign = HorizontalAlignment.Center;
                field.Dock = DockStyle.Left;
                field.Text = "0";
                int index = i;
                field.KeyPress += delegate(object sender, KeyPressEventArgs e) { OnFieldKeyPress(index, e); };
                field.Leave += delegate { OnFieldLeave(index); };
                field.TextChanged += delegate { OnTextChanged(EventArgs.Empty); };
                fields[i] = field;
                Controls.Add(field);
                if (i > 0)
                {
                    Panel dot = new Panel();
                    dot.Width = 8;
                    dot.Dock = DockStyle.Left;
                    dot.BackColor = SystemColors.Window;
                    dot.Paint += delegate(object sender, PaintEventArgs e)
                    {
                        TextRenderer.DrawText(e.Graphics, ".", Font, ((Control)sender).ClientRectangle, ForeColor, TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter);
                    };
                    Controls.Add(dot);
                }
            }
        }

        /// <summary>When set, the period key and Tab move on to the next field.</summary>
        [DefaultValue(false)]
        public bool AllowInternalTab { get; set; }

        /// <summary>When set, the control keeps the height of one text line.</summary>
        public bool AutoHeight { get; set; }

        [DefaultValue(false)]
        public bool ReadOnly
        {
            get { return readOnly; }
            set
            {
                readOnly = value;
                foreach (TextBox box in fields)
                {
                    box.ReadOnly = value;
                }
            }
        }

        [Browsable(true)]
        public override string Text
        {
            get
            {
                string[] parts = new string[FieldCount];
                for (int i = 0; i < FieldCount; i++)
                {
                    parts[i] = fields[i] == null ? "0" : (fields[i].Text.Length == 0 ? "0" : fields[i].Text);
                }
                return string.Join(".", parts);
            }
            set
            {
                string[] parts = (value ?? string.Empty).Split('.');
                for (int i = 0; i < FieldCount && fields[i] != null; i++)
                {
                    fields[i].Text = i < parts.Length ? parts[i].Trim() : "0";
                }
            }
        }

        public byte[] GetAddressBytes()
        {
            byte[] bytes = new byte[FieldCount];
            for (int i = 0; i < FieldCount; i++)
            {
                int value;
                int.TryParse(fields[i].Text, out value);
                bytes[i] = (byte)Math.Max(0, Math.Min(255, value));
            }
            return bytes;
        }

        public void SetAddressBytes(byte[] bytes)
        {
            for (int i = 0; i < FieldCount && bytes != null && i < bytes.Length; i++)
            {
                fields[i].Text = bytes[i].ToString();
            }
        }

        protected override void SetBoundsCore(int x, int y, int width, int height, BoundsSpecified specified)
        {
            if (AutoHeight)
            {
                height = fields[0] == null ? height : fields[0].PreferredHeight + 4;
            }
            base.SetBoundsCore(x, y, width, height, specified);
        }

        private void OnFieldKeyPress(int index, KeyPressEventArgs e)
        {
            if (e.KeyChar == '.' && AllowInternalTab)
            {
                if (index < FieldCount - 1)
                {
                    fields[index + 1].Focus();
                }
                e.Handled = true;
            }
            else if (!char.IsControl(e.KeyChar) && !char.IsDigit(e.KeyChar))
            {
                e.Handled = true;
            }
        }

        /// <summary>The field's text is handed on as typed (even empty or past 255): its user decides what it takes.</summary>
        private void OnFieldLeave(int index)
        {
            EventHandler<FieldOnLeaveEventArgs> handler = FieldOnLeaveEvent;
            if (handler != null)
            {
                handler(this, new FieldOnLeaveEventArgs(index, fields[index].Text));
            }
        }
    }
}
