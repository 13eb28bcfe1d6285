using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using GUILibrary.Controls.WindowsForms;

namespace CommonSketchviewUserControl
{
    /// <summary>
    /// A parameter on a sketch view: its label, its value in the editor that ValueControlType names (a spin edit
    /// for numbers, a list of EnumItems for an enumeration, a read-only text otherwise) and a mark shown while the
    /// value is modified (ModifiedCv). LinkedParameterName names the parameter. Return and Escape in the editor
    /// validate the control at once, with the key in the event arguments; entering it can be cancelled.
    /// </summary>
    public class SketchviewUserControl : UserControl
    {
        private readonly Label label = new Label { Dock = DockStyle.Fill, TextAlign = ContentAlignment.MiddleLeft, AutoEllipsis = true };
        private readonly Label modifySymbol = new Label { Dock = DockStyle.Right, Width = 10, Text = "*", Visible = false };
        private readonly SpinEditControl spinEdit = new SpinEditControl { Dock = DockStyle.Right, Visible = false };
        private readonly ComboBox comboBox = new ComboBox { Dock = DockStyle.Right, DropDownStyle = ComboBoxStyle.DropDownList, Visible = false };
        private readonly TextBox textBox = new TextBox { Dock = DockStyle.Right, ReadOnly = true };
        private readonly ToolTip toolTip = new ToolTip();
        private ValueControlType valueControlType = ValueControlType.Unassigned;
        private Collection<string> enumItems;
        private bool modifiedCv;
        private bool hideModifySymbol;
        private bool controlNotValidated;
        private string wTooltipText;

        public event EventHandler<EventArgs<string>> NumericIncremented;
        public event EventHandler<EventArgs<string>> NumericDecremented;
        public event EventHandler ControlNotValidatedChanged;
        public new event CancelEventHandler Enter;

        public SketchviewUserControl()
        {
            Controls.AddRange(new Control[] { label, spinEdit, comboBox, textBox, modifySymbol });
            spinEdit.OnIncrement += (sender, e) => { if (NumericIncremented != null) NumericIncremented(this, new EventArgs<string>(e.Value)); };
            spinEdit.OnDecrement += (sender, e) => { if (NumericDecremented != null) NumericDecremented(this, new EventArgs<string>(e.Value)); };
            spinEdit.TextChanged += (sender, e) => ControlNotValidated = !spinEdit.ControlValidated;
            spinEdit.KeyDown += OnEditorKeyDown;
            comboBox.KeyDown += OnEditorKeyDown;
            comboBox.SelectionChangeCommitted += (sender, e) => OnValidated(EventArgs.Empty);
            foreach (Control control in spinEdit.Controls)
            {
                control.GotFocus += (sender, e) => OnGotFocus(e);
            }
            comboBox.GotFocus += (sender, e) => OnGotFocus(e);
            Size = new Size(120, 20);
        }

        public string LinkedParameterName { get; set; }

        public string GroupName { get; set; }

        public SketchviewUserControlType SketchviewUserControlType { get; set; }

        public bool IsDirectMode { get; set; }

        public bool IsAcceptDiscard { get; set; }

        public string MinValue { get; set; }

        public string MaxValue { get; set; }

        /// <summary>The value as typed in edit mode.</summary>
        public string EditValue { get; set; }

        /// <summary>The value without its unit.</summary>
        public string RawValue { get; set; }

        public string Unit { get; set; }

        public string LabelText
        {
            get { return label.Text; }
            set { label.Text = value; }
        }

        public float LabelWidth
        {
            get { return label.Width; }
            set { label.Width = (int)value; }
        }

        public bool HideLongLabel
        {
            get { return !label.Visible; }
            set { label.Visible = !value; }
        }

        public float ValueControlWidth
        {
            get { return textBox.Width; }
            set { spinEdit.Width = comboBox.Width = textBox.Width = (int)value; }
        }

        public bool ControlVisible
        {
            get { return Visible; }
            set { Visible = value; }
        }

        public string WTooltipText
        {
            get { return wTooltipText; }
            set
            {
                wTooltipText = value;
                foreach (Control control in new Control[] { label, spinEdit, comboBox, textBox })
                {
                    toolTip.SetToolTip(control, value);
                }
            }
        }

        public bool ModifiedCv
        {
            get { return modifiedCv; }
            set { modifiedCv = value; modifySymbol.Visible = modifiedCv && !hideModifySymbol; }
        }

        public bool HideModifySymbol
        {
            get { return hideModifySymbol; }
            set { hideModifySymbol = value; modifySymbol.Visible = modifiedCv && !hideModifySymbol; }
        }

        public Collection<string> EnumItems
        {
            get { return enumItems; }
            set
            {
                enumItems = value;
                comboBox.Items.Clear();
                if (value != null)
                {
                    foreach (string item in value)
                    {
                        comboBox.Items.Add(item);
                    }
                }
            }
        }

        public ValueControlType ValueControlType
        {
            get { return valueControlType; }
            set
            {
                valueControlType = value;
                bool numeric = value == ValueControlType.Numeric || value == ValueControlType.NumericWithConversion;
                spinEdit.Visible = numeric;
                comboBox.Visible = value == ValueControlType.Enumeration;
                textBox.Visible = !numeric && value != ValueControlType.Enumeration;
            }
        }

        public bool ValueControlEnabled
        {
            get { return spinEdit.Enabled && comboBox.Enabled; }
            set { spinEdit.Enabled = comboBox.Enabled = value; }
        }

        /// <summary>True while the spin edit shows a value that is not validated yet.</summary>
        public bool ControlNotValidated
        {
            get { return controlNotValidated; }
            private set
            {
                if (controlNotValidated != value)
                {
                    controlNotValidated = value;
                    if (ControlNotValidatedChanged != null)
                    {
                        ControlNotValidatedChanged(this, EventArgs.Empty);
                    }
                }
            }
        }

        /// <summary>The value the editor shows (for an enumeration, the item selected).</summary>
        public object Value
        {
            get
            {
                switch (valueControlType)
                {
                    case ValueControlType.Numeric:
                    case ValueControlType.NumericWithConversion:
                        return spinEdit.Value;
                    case ValueControlType.Enumeration:
                        return comboBox.Text;
                    default:
                        return textBox.Text;
                }
            }
            set
            {
                string text = value == null ? string.Empty : value.ToString();
                spinEdit.Value = text;
                textBox.Text = text;
                comboBox.SelectedItem = comboBox.Items.Contains(text) ? text : null;
                ControlNotValidated = false;
            }
        }

        private void OnEditorKeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return || e.KeyCode == Keys.Escape)
            {
                OnValidated(e);
                e.Handled = true;
            }
        }

        protected override void OnEnter(EventArgs e)
        {
            base.OnEnter(e);
            CancelEventArgs args = new CancelEventArgs();
            if (Enter != null)
            {
                Enter(this, args);
            }
            if (args.Cancel && Parent != null)
            {
                Parent.Focus();
            }
        }
    }
}
