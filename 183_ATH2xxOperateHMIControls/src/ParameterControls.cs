using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using ATH2xxOperateCommon;
using GUILibrary.Controls.WindowsForms;

namespace ATH2xxOperateHMIControls
{
    /// <summary>
    /// Tile of a monitored parameter: the operate tab's own (the same for every drive).
    /// </summary>
    public class MonitoringParameterControl : Operate.HMIControls.MonitoringParameterControl
    {
    }

    /// <summary>
    /// Tile of a setting parameter: code, long label, the value editor its ValueControlType names (a combo box
    /// of EnumItems or a spin edit) and a remove button. Entering the tile can be cancelled by the Enter handlers.
    /// </summary>
    public class SettingParameterControl : UserControl
    {
        private readonly Label codeLabel = new Label { Location = new Point(3, 5), Size = new Size(55, 17) };
        private readonly Label longLabel = new Label { Location = new Point(58, 5), Size = new Size(160, 17) };
        private readonly Button removeButton = new Button { Location = new Point(315, 3), Size = new Size(20, 20), Text = "x" };
        private readonly ComboBox comboBox = new ComboBox { Location = new Point(220, 3), Size = new Size(90, 21), DropDownStyle = ComboBoxStyle.DropDownList, Visible = false };
        private readonly SpinEditControl spinEdit = new SpinEditControl { Location = new Point(220, 3), Size = new Size(90, 21), Visible = false };
        private ValueControlType valueControlType;
        private Collection<string> enumItems;
        private bool numericNotValidated;

        public new event EventHandler ControlRemoved;
        public new event CancelEventHandler Enter;
        public event EventHandler NumericNotValidatedChanged;
        public event EventHandler<ATH2xxOperateCommon.EventArgs<string>> NumericIncremented;
        public event EventHandler<ATH2xxOperateCommon.EventArgs<string>> NumericDecremented;

        public SettingParameterControl()
        {
            Size = new Size(340, 27);
            Controls.AddRange(new Control[] { codeLabel, longLabel, comboBox, spinEdit, removeButton });
            removeButton.Click += (sender, e) => { if (ControlRemoved != null) ControlRemoved(this, EventArgs.Empty); };
            spinEdit.OnIncrement += (sender, e) => { if (NumericIncremented != null) NumericIncremented(this, new ATH2xxOperateCommon.EventArgs<string>(e.Value)); };
            spinEdit.OnDecrement += (sender, e) => { if (NumericDecremented != null) NumericDecremented(this, new ATH2xxOperateCommon.EventArgs<string>(e.Value)); };
            spinEdit.TextChanged += (sender, e) => NumericNotValidated = !spinEdit.ControlValidated;
            spinEdit.Validated += (sender, e) => NumericNotValidated = false;
            // Enter and Escape in the editor validate the tile at once; the key tells the handlers which one.
            spinEdit.KeyDown += OnEditorKeyDown;
            comboBox.KeyDown += OnEditorKeyDown;
        }

        public string Code { get { return codeLabel.Text; } set { codeLabel.Text = value; } }
        public string LongLabel { get { return longLabel.Text; } set { longLabel.Text = value; } }
        public bool RemoveButtonEnabled { get { return removeButton.Enabled; } set { removeButton.Enabled = value; } }

        public ValueControlType ValueControlType
        {
            get { return valueControlType; }
            set
            {
                valueControlType = value;
                comboBox.Visible = value == ValueControlType.Combobox;
                spinEdit.Visible = value == ValueControlType.NumericUpDown;
            }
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

        public bool ValueControlEnabled
        {
            get { return comboBox.Enabled && spinEdit.Enabled; }
            set { comboBox.Enabled = spinEdit.Enabled = value; }
        }

        /// <summary>The value shown by the editor (the selected item of the combo box, or the spin edit's text).</summary>
        public object Value
        {
            get { return valueControlType == ValueControlType.Combobox ? comboBox.SelectedItem : spinEdit.Value; }
            set
            {
                if (valueControlType == ValueControlType.Combobox)
                {
                    comboBox.SelectedItem = value;
                }
                else
                {
                    spinEdit.Value = value == null ? string.Empty : value.ToString();
                }
            }
        }

        /// <summary>True while the spin edit shows a value that is not validated yet.</summary>
        public bool NumericNotValidated
        {
            get { return numericNotValidated; }
            private set
            {
                if (numericNotValidated != value)
                {
                    numericNotValidated = value;
                    if (NumericNotValidatedChanged != null)
                    {
                        NumericNotValidatedChanged(this, EventArgs.Empty);
                    }
                }
            }
        }

        private void OnEditorKeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter || e.KeyCode == Keys.Escape)
            {
                OnValidated(e);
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

    /// <summary>
    /// Tile of an I/O terminal: the operate tab's own (the same for every drive).
    /// </summary>
    public class IOParameterControl : Operate.HMIControls.IOParameterControl
    {
    }
}
