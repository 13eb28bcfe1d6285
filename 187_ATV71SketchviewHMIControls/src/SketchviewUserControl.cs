using System;
using System.Collections.ObjectModel;
using System.Drawing;
using System.Windows.Forms;
using ATV71SketchviewCommon;

namespace ATV71SketchviewHMIControls
{
    /// <summary>
    /// A parameter shown on a sketchview: its label and its value, edited as the value control
    /// type says (a list of EnumItems for Combobox and Enumeration, a text with up and down steps
    /// for NumericUpDown, UserInputText, NumInt and NumDec, a read-only text otherwise). LinkedParameterName names the parameter.
    /// </summary>
    public class SketchviewUserControl : UserControl
    {
        private readonly Label label;
        private readonly TextBox textBox;
        private readonly ComboBox comboBox;
        private ValueControlType valueControlType = ValueControlType.Unassigned;
        private Collection<string> enumItems;
        private bool controlNotValidated;
        private bool settingValue;

        /// <summary>Raised when the user steps a numeric value up (Up key).</summary>
        public event EventHandler<EventArgs<string>> NumericIncremented;

        /// <summary>Raised when the user steps a numeric value down (Down key).</summary>
        public event EventHandler<EventArgs<string>> NumericDecremented;

        /// <summary>Raised when the value becomes edited-but-not-validated, or validated again.</summary>
        public event EventHandler ControlNotValidatedChanged;

        public SketchviewUserControl()
        {
            label = new Label { Dock = DockStyle.Left, TextAlign = ContentAlignment.MiddleLeft, AutoEllipsis = true };
            textBox = new TextBox { Dock = DockStyle.Right, ReadOnly = true };
            comboBox = new ComboBox { Dock = DockStyle.Right, DropDownStyle = ComboBoxStyle.DropDownList, Visible = false };
            textBox.KeyDown += OnValueKeyDown;
            textBox.TextChanged += OnValueTextChanged;
            textBox.GotFocus += (sender, e) => OnGotFocus(e);
            comboBox.SelectionChangeCommitted += (sender, e) => OnValidated(EventArgs.Empty);
            Controls.Add(label);
            Controls.Add(textBox);
            Controls.Add(comboBox);
            Height = textBox.PreferredHeight;
        }

        public string LinkedParameterName { get; set; }

        public string GroupName { get; set; }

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

        public float ValueControlWidth
        {
            get { return textBox.Width; }
            set { textBox.Width = (int)value; comboBox.Width = (int)value; }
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
                comboBox.Visible = IsList;
                textBox.Visible = !IsList;
                textBox.ReadOnly = !IsEditedAsText;
            }
        }

        public bool ValueControlEnabled
        {
            get { return textBox.Enabled; }
            set { textBox.Enabled = value; comboBox.Enabled = value; }
        }

        /// <summary>True while a numeric entry has been typed but not yet validated.</summary>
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

        public object Value
        {
            get { return IsList ? comboBox.Text : textBox.Text; }
            set
            {
                string text = value == null ? string.Empty : value.ToString();
                settingValue = true;
                textBox.Text = text;
                comboBox.SelectedItem = comboBox.Items.Contains(text) ? text : null;
                settingValue = false;
                ControlNotValidated = false;
            }
        }

        /// <summary>A list of values (Combobox, Enumeration).</summary>
        private bool IsList
        {
            get { return valueControlType == ValueControlType.Combobox || valueControlType == ValueControlType.Enumeration; }
        }

        /// <summary>A value typed and stepped (NumericUpDown, UserInputText, NumInt, NumDec).</summary>
        private bool IsEditedAsText
        {
            get
            {
                return valueControlType == ValueControlType.NumericUpDown || valueControlType == ValueControlType.UserInputText
                    || valueControlType == ValueControlType.NumInt || valueControlType == ValueControlType.NumDec;
            }
        }

        private void OnValueTextChanged(object sender, EventArgs e)
        {
            if (!settingValue && IsEditedAsText)
            {
                ControlNotValidated = true;
            }
        }

        private void OnValueKeyDown(object sender, KeyEventArgs e)
        {
            if (!IsEditedAsText)
            {
                return;
            }

            switch (e.KeyCode)
            {
                case Keys.Up:
                    if (NumericIncremented != null)
                    {
                        NumericIncremented(this, new EventArgs<string>(textBox.Text));
                    }
                    e.Handled = true;
                    break;
                case Keys.Down:
                    if (NumericDecremented != null)
                    {
                        NumericDecremented(this, new EventArgs<string>(textBox.Text));
                    }
                    e.Handled = true;
                    break;
                case Keys.Return:
                case Keys.Escape:
                    // The key goes with the validation: Return writes the entry, Escape restores
                    // the value validated before.
                    OnValidated(e);
                    e.Handled = true;
                    break;
            }
        }
    }
}
