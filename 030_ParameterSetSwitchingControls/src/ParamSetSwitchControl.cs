/*
 * A labelled input row whose value editor is chosen at run time. Setting ValueControlType empties
 * the panel and builds a ComboBox, a SpinEditControl or a RadioControl, wiring its events to this
 * control's handlers. Value, EnumItems and ValueControlEnabled read and write whichever editor is
 * current. Their setters move to the UI thread with BeginInvoke through delegates cached in the
 * constructor, and the value and item setters then take a shared lock. Editor events are raised
 * again from this control, with this control as sender. A pencil image shows while the numeric
 * editor holds an edit that has not been validated. ValueControlType must be set to an editor type
 * before the editor-specific members are used.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using ParameterSetSwitchingCommon;
using System.Collections.ObjectModel;
using System.Collections.Generic;
using System.Globalization;
using System.ComponentModel;
using GUILibrary.Controls.WindowsForms;

namespace ParameterSetSwitchingControls
{
    public partial class ParamSetSwitchControl : UserControl
    {
        public ParamSetSwitchControl()
        {
            InitializeComponent();
            // This lock object is shared by SetControlValue and SetControlEnumItems, so a value
            // write and an item rebuild never interleave.
            mutex = new object();
            setControlEnabledDelegate = SetControlEnabled;
            setControlValueDelegate = SetControlValue;
            setControlEnumItemsDelegate = SetControlEnumItems;
            // The pencil stays hidden until OnNumericTextChanged sees the numeric editor report an
            // unvalidated edit.
            picPencil.Visible = false;
        }

        #region E V E N T S
        /// <exclude>
        /// Event when the value control is validated
        /// </exclude>
        public event EventHandler<EventArgs> Validated;

        /// <exclude>
        /// Event when the value control gets focus
        /// </exclude>
        public event EventHandler<EventArgs> GotFocus;

        /// <exclude>
        /// Event when the value control is incremented
        /// </exclude>
        public event EventHandler<EventArgs<string>> NumericIncremented;

        /// <exclude>
        /// Event when the value control is decremented
        /// </exclude>
        public event EventHandler<EventArgs<string>> NumericDecremented;

        /// <exclude>
        /// Event when the value control enters
        /// </exclude>
        public event EventHandler<CancelEventArgs> Enter;

        /// <summary>
        /// Raised from OnNumericTextChanged only when the numeric editor's unvalidated state flips
        /// while that editor is the active control.
        /// </summary>
        public event EventHandler<EventArgs> ControlNotValidatedChanged;

        #endregion E V E N T S

        #region P U B L I C   P R O P E R T I E S

        /// <summary>
        /// Plain storage; nothing in this control reads it.
        /// </summary>
        public string GroupName { get; set; }
        /// <exclude>
        /// The text of the label
        /// </exclude>
        [Description("The text of the label"), Browsable(true)]
        
        public string LabelText
        {
            get { return lblName.Text; }
            // A null label is stored as an empty string.
            set { lblName.Text = value ?? string.Empty; }
        }

        /// <exclude>
        /// The type of the value control
        /// </exclude>
        [Description("The type of the value control"), Browsable(true)]
        public ValueControlType ValueControlType
        {
            get { return valueControlType; }
            set
            {
                // Assigning the current type again does nothing, so the existing editor and its
                // selection, items and enabled state survive.
                if (valueControlType != value)
                {
                    valueControlType = value;

                    // The old editor is removed from the panel, and only the new type's field is
                    // filled in below. For NoValueControl, or any type without a case, all three
                    // fields stay null and the panel stays empty.
                    panel.Controls.Clear();
                    combobox = null;
                    numericUpDown = null;
                    radioControl = null;

                    switch (valueControlType)
                    {
                        case ValueControlType.ComboBox:
                            // DropDownList lets the user pick only listed items, so a user choice
                            // always comes from EnumItems.
                            combobox = new ComboBox
                                {
                                    Margin = margin,
                                    Dock = DockStyle.Fill,
                                    DropDownStyle = ComboBoxStyle.DropDownList
                                };
                            
                            this.combobox.GotFocus += this.OnControlGotFocus;
                            this.combobox.KeyDown += this.OnControlKeyDown;
                            this.combobox.Enter += this.OnControlEnter;
                            // SelectionChangeCommitted fires on user selection but not when
                            // SelectedItem is set in code, so SetControlValue does not raise
                            // Validated for the combo.
                            this.combobox.SelectionChangeCommitted += this.OnComboBoxSelectionChangeCommitted;

                            // The combo panel sits at top 0 with height 25, while the numeric and
                            // radio editors use top 3 with height 22.
                            panel.Location = new System.Drawing.Point(panel.Location.X, 0);
                            panel.Size = new Size(panel.Size.Width, 25);
                            panel.Controls.Add(this.combobox);
                            break;

                        case ValueControlType.NumericUpDown:
                            numericUpDown = new SpinEditControl
                                {
                                    Margin = margin,
                                    Dock = DockStyle.Fill
                                };

                            numericUpDown.Enter += OnControlEnter;
                            numericUpDown.Validated += OnControlValidated;                            
                            numericUpDown.GotFocus += new EventHandler<EventArgs>(OnControlGotFocus);
                            numericUpDown.Decremented += new EventHandler<EventArgs<string>>(OnNumericDecremented);
                            numericUpDown.Incremented += new EventHandler<EventArgs<string>>(OnNumericIncremented);
                            numericUpDown.KeyDown += OnControlKeyDown;
                            // Typing drives the pencil and ControlNotValidatedChanged through
                            // OnNumericTextChanged.
                            numericUpDown.TextChanged += OnNumericTextChanged;
                            numericUpDown.Anchor = System.Windows.Forms.AnchorStyles.Left;
                            numericUpDown.Dock = System.Windows.Forms.DockStyle.Fill;

                            panel.Location = new System.Drawing.Point(panel.Location.X, 3);
                            panel.Size = new Size(panel.Size.Width, 22);
                            panel.Controls.Add(numericUpDown);
                            break;

                        case ValueControlType.RadioControl:

                            radioControl = new RadioControl
                            {
                                Margin = margin,
                                Dock = DockStyle.Fill
                            };
                            // The radio editor forwards only Enter and Validated. It has no key,
                            // focus or text handlers, so Return, Tab and Escape get no special
                            // handling for it.
                            radioControl.Enter += OnControlEnter;
                            radioControl.Validated += OnControlValidated;
                            radioControl.Dock = DockStyle.Fill;

                            panel.Location = new System.Drawing.Point(panel.Location.X, 3);
                            panel.Size = new Size(panel.Size.Width, 22);
                            panel.Controls.Add(radioControl);
                            break;
                    }

                }
            }
        }

 
        /// <exclude>
        /// The value of the control
        /// </exclude>
        [Description("The value of the control"), Browsable(false)]
        public object Value
        {
            // Reads the current editor and stores the result in the value field. For a type with
            // no case, the field keeps whatever was last read.
            get
            {
                switch (valueControlType)
                {
                    case ValueControlType.ComboBox:
                        value = combobox.SelectedItem;
                        break;

                    case ValueControlType.NumericUpDown:
                        value = numericUpDown.Value;
                        break;

                    case ValueControlType.RadioControl:
                        value = radioControl.Value;
                        break;
                }

                // Null becomes an empty string, so a combo with nothing selected reads as "" and
                // callers never receive null.
                return value == null ? string.Empty : value;
            }
            // Setting the value goes through SetControlValue, which may apply it later on the UI
            // thread.
            set { SetControlValue(value); }
        }

        /// <exclude>
        /// Gets or sets the width of the label column
        /// </exclude>
        [Description("Gets or sets the width of the label column"), Browsable(true)]
        
        public float LabelWidth
        {
            get { return tableLayoutPanel.ColumnStyles[0].Width; }
            set
            {
                // Column 0 of the table; its unit comes from the column's SizeType in resources.
                tableLayoutPanel.ColumnStyles[0].Width = value;
            }
        }

        /// <exclude>
        /// Gets or sets the width of the value control column
        /// </exclude>
        [Description("Gets or sets the width of the value control column"), Browsable(true)]
        public float ValueControlWidth
        {
            get { return tableLayoutPanel.ColumnStyles[2].Width; }
            set 
            { 
                // The column is always resized. The panel is resized only when the width exceeds
                // twice the 2-pixel margin: for example, 3 leaves the panel alone, and 120 with
                // zero padding makes it 120 wide.
                tableLayoutPanel.ColumnStyles[2].Width = value;
                if (value - (margin.All * 2) > 0)
                {
                    panel.Width = Convert.ToInt32(value - panel.Padding.Left + panel.Padding.Right);
                }
            }
        }

        /// <exclude>
        /// Gets or sets the items in the combo box / radio control
        /// </exclude>
        [Description("Gets or sets the items in the combo box / radio control"), Browsable(false)]
        public Collection<string> EnumItems
        {
            get
            {
                // Only string items are copied; other items are skipped. The result is a new
                // collection, so editing it does not change the combo.
                if (ValueControlType == ValueControlType.ComboBox)
                {
                    var items = new List<String>(combobox.Items.Count);
                    foreach (var item in combobox.Items)
                    {
                        if (item is string)
                        {
                            items.Add(Convert.ToString(item, CultureInfo.InvariantCulture));
                        }
                    }
                    return new Collection<string>(items);
                }
                else if (ValueControlType == ValueControlType.RadioControl)
                {
                    // Returns the No text, then the Yes text. A hidden button reports "", and
                    // Remove drops only the first empty entry. For example, with only No set to
                    // "Off", {"Off", ""} becomes {"Off"}, while two hidden buttons give {""}.
                    var items = new Collection<string> { radioControl.NoText, radioControl.YesText };
                    items.Remove(String.Empty);
                    return items;
                }

                // The numeric editor and NoValueControl have no items, so an empty collection is
                // returned.
                return new Collection<string>();                
            }
            set
            {
                // Goes through SetControlEnumItems, which may run later on the UI thread.
                SetControlEnumItems(value);                
            }
        }
        [Description("Linked Parameter Name"), Browsable(true)]
        public string LinkedParameterName
        {
            get
            {
                return linkedParameterName;
            }
            set
            {
                // Null is normalized to an empty string, so the getter never returns null.
                linkedParameterName = value ?? String.Empty;
            }
        }
        /// <exclude>
        /// Gets or sets a value indicating whether the value control can respond to user interaction
        /// </exclude>
        [Description("Gets or sets a value indicating whether the value control can respond to user interaction"), Browsable(true)]
        public bool ValueControlEnabled
        {
            get 
            {
                // Any type not listed below reports false.
                var enabled = false;
                switch (valueControlType)
                {
                    case ValueControlType.ComboBox:
                        enabled = combobox.Enabled;
                        break;

                    case ValueControlType.NumericUpDown:
                        enabled = numericUpDown.Enabled;
                        break;

                    case ValueControlType.RadioControl:
                        enabled = radioControl.Enabled;
                        break;

                    // With no editor there is nothing to disable, so this reports true.
                    case ValueControlType.NoValueControl:
                        enabled = true;
                        break;
                }
                return enabled;
            }
            set { SetControlEnabled(value); }
        }

        public bool ControlNotValidated
        {
            get
            {
                // Only the numeric editor can be unvalidated; a combo or radio editor always
                // reports false.
                if (valueControlType == ValueControlType.NumericUpDown && numericUpDown.ControlNotValidated)
                {
                    return true;
                }
                return false;
            }
        }

        #endregion P U B L I C   P R O P E R T I E S

        #region P R I V A T E   M E T H O D S

        private void OnNumericTextChanged(object sender, EventArgs eventArgs)
        {
            var spinEditControl = sender as SpinEditControl;
            // Acts only while the spin editor is the active control, that is, while the user is
            // typing in it. Text changes made in code while focus is elsewhere do not touch the
            // pencil.
            if (spinEditControl != null && ActiveControl == spinEditControl)
            {
                // The pencil's visibility still holds the previous state, so comparing it with the
                // current flag finds a flip. The event is raised before the pencil is updated.
                if (picPencil.Visible != spinEditControl.ControlNotValidated)
                {
                    var handler = this.ControlNotValidatedChanged;
                    if (handler != null)
                    {
                        handler(this, eventArgs);
                    }
                }
                picPencil.Visible = spinEditControl.ControlNotValidated;
            }
        }

        void OnNumericIncremented(object sender, EventArgs<string> e)
        {
            // Re-raised with this control as sender and the same argument payload.
            if (sender is SpinEditControl)
            {
                if (this.NumericIncremented != null)
                {
                    this.NumericIncremented(this, e);
                }
            }
        }

        void OnNumericDecremented(object sender, EventArgs<string> e)
        {
            if (sender is SpinEditControl)
            {
                if (this.NumericDecremented != null)
                {
                    this.NumericDecremented(this, e);
                }
            }
        }

        void OnControlGotFocus(object sender, EventArgs e)
        {
            // Forwarded for the combo and numeric editors, the only ones wired to this handler.
            if (this.GotFocus != null)
            {
                this.GotFocus(this, e);
            }
        }

        void OnControlValidated(object sender, EventArgs e)
        {
            // Nothing happens without subscribers, and that includes hiding the pencil.
            if (this.Validated != null)
            {
                if (numericUpDown != null && numericUpDown.ActiveControl != null)
                {
                    // When the sender, or the spin editor's active child, is a SpinEditExt, the
                    // event is dropped and the pencil is left as it is.
                    if ((sender is SpinEditExt) || (numericUpDown.ActiveControl is SpinEditExt))
                    {
                        return;
                    }
                }
                this.Validated(this, e);
                // The pencil is cleared only after the subscribers have run.
                picPencil.Visible = false;
            }
        }

        void OnControlKeyDown(object sender, KeyEventArgs e)
        {
            if (e != null)
            {
                // Return, Tab and Escape all validate first. On Escape the numeric editor then
                // restores its previously validated value, so subscribers see the edited value
                // before the restore.
                if (e.KeyCode == Keys.Return || e.KeyCode == Keys.Tab || e.KeyCode == Keys.Escape)
                {
                    this.OnControlValidated(sender, e);
                    if (e.KeyCode == Keys.Escape)
                    {
                        if (ValueControlType == ValueControlType.NumericUpDown)
                        {
                            numericUpDown.RestorePreviouslyValidatedValue();
                        }
                    }
                    // Selecting the label moves focus out of the editor.
                    this.lblName.Select();
                }
            }
        }

        void OnControlEnter(object sender, EventArgs e)
        {
            if (this.Enter != null)
            {
                // Subscribers set Cancel to refuse entry. Focus is then moved to the label so the
                // editor cannot be edited.
                var cancel = new CancelEventArgs { Cancel = false };
                this.Enter(this, cancel);

                if (cancel.Cancel)
                {
                    this.lblName.Select();
                }
            }
        }

        void OnComboBoxSelectionChangeCommitted(object sender, EventArgs e)
        {
            // A combo commit raises Validated directly, without the spin-editor filter and without
            // clearing the pencil.
            if (this.Validated != null)
            {
                this.Validated(this, e);
            }
        }

        private void SetControlEnabled(bool enabled)
        {
            // This action can be caused by a background thread, so need to marshall it back to the control's thread
            if (this.InvokeRequired)
            {
                // Queued, so the call returns before the editor's Enabled changes.
                this.BeginInvoke(setControlEnabledDelegate, new object[] { enabled });
                return;
            }
            // With NoValueControl there is no editor, so the request is ignored.
            switch (valueControlType)
            {
                case ValueControlType.ComboBox:
                    combobox.Enabled = enabled;
                    break;

                case ValueControlType.NumericUpDown:
                    numericUpDown.Enabled = enabled;
                    break;

                case ValueControlType.RadioControl:
                    radioControl.Enabled = enabled;
                    break;
            }
        }

        private void SetControlValue(object newValue)
        {
            // This action can be caused by a background thread, so need to marshall it back to the control's thread
            if (this.InvokeRequired)
            {
                // Queued, so the call returns before the value is applied.
                this.BeginInvoke(setControlValueDelegate, new object[] { newValue });
                return;
            }            

            lock (this.mutex)
            {
                switch (valueControlType)
                {
                    case ValueControlType.ComboBox:
                        combobox.SelectedItem = newValue;
                        break;

                    case ValueControlType.NumericUpDown:
                        // Null becomes "0". Other values are converted with the invariant culture,
                        // so 1.5 becomes "1.5" whatever the user's locale.
                        numericUpDown.Value = (newValue == null) ? Convert.ToString(0, CultureInfo.InvariantCulture) : Convert.ToString(newValue, CultureInfo.InvariantCulture);
                        break;

                    case ValueControlType.RadioControl:
                        if (newValue != null)
                        {
                            string str = Convert.ToString(newValue, CultureInfo.InvariantCulture);
                            // Writes only when the text differs, so setting the current choice
                            // again does nothing.
                            if (!string.Equals(radioControl.Value, str))
                            {
                                radioControl.Value = str;
                            }
                        }
                        else
                        {
                            // Null is passed to the radio editor as an empty string.
                            radioControl.Value = string.Empty;
                        }
                        break;
                }
            }
        }

        private void SetControlEnumItems(Collection<string> enumItems)
        {
            // This action can be caused by a background thread, so need to marshall it back to the control's thread
            if (this.InvokeRequired)
            {
                this.BeginInvoke(setControlEnumItemsDelegate, new object[] { enumItems });
                return;
            }

            lock (this.mutex)
            {
                // A null collection is ignored entirely, and the existing items stay.
                if (enumItems != null)
                {
                    if (ValueControlType == ValueControlType.ComboBox)
                    {
                        // The combo items are replaced and null entries are skipped. Clearing the
                        // items also clears the current selection.
                        combobox.Items.Clear();
                        foreach (string item in enumItems)
                        {
                            if (item != null)
                            {
                                combobox.Items.Add(Convert.ToString(item, CultureInfo.InvariantCulture));
                            }
                        }
                    }
                    else if (ValueControlType == ValueControlType.RadioControl)
                    {
                        // Exactly two items set No, then Yes, as in {"Off", "On"}. One item sets
                        // only No and leaves Yes as it was. Three or more items are ignored, and
                        // so are items for the numeric editor.
                        if (enumItems.Count > 0)
                        {
                            if (enumItems.Count == 2)
                            {
                                radioControl.NoText = enumItems[0];
                                radioControl.YesText = enumItems[1];
                            }
                            else if (enumItems.Count == 1)
                            {
                                radioControl.NoText = enumItems[0];
                            }
                        }
                    }
                }
            }
        }

        #endregion P R I V A T E   M E T H O D S

        #region P R I V A T E   D a t a

        private delegate void SetControlValueDelegate(object value_m);
        private delegate void SetControlEnumItemsDelegate(Collection<string> enumItems);
        private delegate void SetControlEnabledDelegate(bool enabled);

        private SetControlEnabledDelegate setControlEnabledDelegate;
        private SetControlValueDelegate setControlValueDelegate;
        private SetControlEnumItemsDelegate setControlEnumItemsDelegate;

        /// <summary>
        /// The default is the enum's zero value, and the setter builds an editor only when the type
        /// changes.
        /// </summary>
        private ValueControlType valueControlType;
        /// <summary>
        /// The last value read by the Value getter.
        /// </summary>
        private object value;
        private ComboBox combobox;
        private SpinEditControl numericUpDown;
        private RadioControl radioControl;
        /// <summary>
        /// A 2-pixel margin on every side of each editor; ValueControlWidth also uses it as its
        /// threshold.
        /// </summary>
        private System.Windows.Forms.Padding margin = new Padding(2);
        private readonly object mutex;
        private string linkedParameterName = string.Empty;
        
        #endregion P R I V A T E   D a t a
        
    }
}
