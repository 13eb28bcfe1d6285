/*
 * A two-option selector made of two radio buttons, each shown only while it has non-empty text
 * from NoText or YesText. Value reads as the checked button's text, or empty when neither is
 * checked; setting Value checks the button whose text matches. The CheckedChanged handler raises
 * Validated only for a button that becomes checked, not for the one being cleared.
 */
using System;
using System.Windows.Forms;
using System.ComponentModel;
using ParameterSetSwitchingCommon;

namespace ParameterSetSwitchingControls
{
    public partial class RadioControl : UserControl
    {
        public RadioControl()
        {
            InitializeComponent();
        }

        #region E V E N T S

        /// <exclude>
        /// Event when the value control is validated
        /// </exclude>
        public event EventHandler Validated;
        #endregion E V E N T S


        #region P U B L I C   P R O P E R T I E S

        /// <summary>
        /// Gets or sets the value indicating which radio button is checked
        /// </summary>
        [Description("Gets or sets the value indicating which radio button is checked"), Browsable(true)]

        public string Value
        {
            get
            {
                string value = string.Empty;
                // If No is checked it wins; otherwise Yes is tried.
                if (radioButtonNo.Checked)
                {
                    value = radioButtonNo.Text;
                }
                else if (radioButtonYes.Checked)
                {
                    value = radioButtonYes.Text;
                }
                return value;
            }
            set 
            {
                // A value that matches neither text leaves the buttons unchanged, so Value cannot
                // uncheck both. An already checked button is not set again, so repeating the
                // current value raises no CheckedChanged.
                if (string.Equals(value, radioButtonNo.Text) && !radioButtonNo.Checked)
                {
                    radioButtonNo.Checked = true;
                }
                else if (string.Equals(value, radioButtonYes.Text) && !radioButtonYes.Checked)
                {
                    radioButtonYes.Checked = true;
                }
            }
        }

        /// <summary>
        /// Gets or sets the text of the Yes radio button
        /// </summary>
        [Description("Gets or sets the text of the Yes radio button"), Browsable(true)]

        public string YesText
        {
            get
            {
                // A hidden button reports "", so callers such as EnumItems can tell an unused
                // option apart.
                if (!radioButtonYes.Visible)
                {
                    return string.Empty;
                }
                return radioButtonYes.Text;
            }
            set
            {
                radioButtonYes.Text = string.IsNullOrEmpty(value) ? string.Empty : value;
                // Visibility follows the text: an empty or null value hides the button and clears
                // its text.
                radioButtonYes.Visible = string.IsNullOrEmpty(value) ? false : true;
            }
        }

        /// <summary>
        /// Gets or sets the text of the No radio button
        /// </summary>
        [Description("Gets or sets the text of the No radio button"), Browsable(true)]

        public string NoText
        {
            get
            {
                if (!radioButtonNo.Visible)
                {
                    return string.Empty;
                }
                return radioButtonNo.Text;
            }
            set
            {
                radioButtonNo.Text = string.IsNullOrEmpty(value) ? string.Empty : value;
                radioButtonNo.Visible = string.IsNullOrEmpty(value) ? false : true;
            }
        }
        #endregion P U B L I C   P R O P E R T I E S


        #region P U B L I C   M E T H O D S

        public void Select()
        {
            // Focuses the checked button; when neither is checked, nothing is selected. NoText is
            // "" while hidden, so it matches only a real checked No.
            if (string.Equals(this.NoText, this.Value))
            {
                this.radioButtonNo.Select();
            }
            else if (string.Equals(this.YesText, this.Value))
            {
                this.radioButtonYes.Select();
            }
        }

        #endregion P U B L I C   M E T H O D S

        private void radioButton_CheckedChanged(object sender, EventArgs e)
        {
            RadioButton radioButton = sender as RadioButton;
            if (radioButton != null)
            {
                // Only the newly checked button raises Validated; the CheckedChanged of the button
                // being cleared is ignored.
                if (radioButton.Checked)
                {
                    if (this.Validated != null)
                    {
                        this.Validated(this, e);
                    }
                }
            }
        }
    }
}
