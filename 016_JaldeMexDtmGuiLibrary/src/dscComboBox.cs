using System;
using System.ComponentModel;

namespace JaldeMex.DtmGuiLibrary
{
    /// <summary>
    /// Standard Enum Dropdown Menu MyDtmSubComboBox which is used by the dcComboBox user control.
    /// </summary>
    public class dscComboBox : System.Windows.Forms.ComboBox, IDtmSubControl
    {

        /// <summary>
        /// Parameter data
        /// </summary>
        private IParameterData _iParameterData;
        private IParameterData iParameterData
        {
            get
            {
                return _iParameterData;
            }
            set
            {
                _iParameterData = value;
            }
        }

        /// <summary>
        /// ID for DtmSubComboBox
        /// </summary>
        private string dscId;

        /// <summary>
        /// Icon State
        /// </summary>
        private IDtmControlIconStatus iDtmIconStatus;

        /// <summary>
        /// Enum datatype of the connected parameter.
        /// </summary>
        private DatatypeDescriptorEnum enumDatatype;

        /// <summary>
        /// Gets or sets the param id.
        /// </summary>
        /// <value>The param id.</value>
        [Category("DtmSubControl"), Description("DtmSubControl ID"), Browsable(true)]
        public virtual string DscId
        {
            get
            {
                return this.dscId;
            }
            set
            {
                this.dscId = value;
            }
        }

        /// <summary>
        /// DtmControlEvents.
        /// </summary>
        private event DtmControlEventHandler OnControlEvent;

        #region Konstruktoren

        /// <summary>
        /// Initializes a new instance of the <see cref="dscComboBox"/> class.
        /// MyDtmSubComboBox selected, shows value, is read only, index has changed
        /// </summary>
        public dscComboBox()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="dscComboBox"/> class.
        /// MyDtmSubComboBox selected, shows value, is read only, index has changed
        /// </summary>
        /// <param name="container">The container.</param>
        public dscComboBox(IContainer container)
        {
            // Registering with the container ties this box's disposal to the owner's components.
            container.Add(this);
            InitializeComponent();
        }

        #endregion

        #region IDtmSubControls Member

        /// <summary>
        /// Classes which infer iDtmSubControl must be able to update themselves with a valid value.
        /// </summary>
        /// <param name="iParameterData">The i parameter data.</param>
        /// <param name="iDtmIconStatus">The i DTM icon status.</param>
        /// <param name="eventList">The event list.</param>
        /// <returns>null</returns>
        public ErrorItem ConnectParameterData(IParameterData iParameterData, IDtmControlIconStatus iDtmIconStatus, DtmControlEventHandler eventList)
        {
            this.iParameterData = iParameterData;
            this.iDtmIconStatus = iDtmIconStatus;
            // Only one handler is kept; each connection replaces the previous one.
            this.OnControlEvent = eventList;

            // UpdateLanguage must run first. It fills the items and sets enumDatatype, and
            // UpdateValue reads both.
            this.UpdateLanguage();

            this.UpdateValue();

            return null;
        }

        /// <summary>
        /// Disables if necessary.
        /// </summary>
        /// <returns>
        /// Success message.
        /// </returns>
        public bool DisableIfNecessary()
        {
            this.Enabled = dc.CalculateEnableForAccess(this.iParameterData);
            return !this.Enabled;
        }

        /// <summary>
        /// Update all ui strings.
        /// </summary>
        public void UpdateLanguage()
        {
            // The enabled state is worked out again from the parameter's access on every language
            // update.
            this.Enabled = dc.CalculateEnableForAccess(this.iParameterData);

            if (this.iParameterData != null)
            {
                DatatypeDescriptor iComplexDatatype = this.iParameterData.GetComplexDatatype();
                this.enumDatatype = iComplexDatatype as DatatypeDescriptorEnum;

                if (this.enumDatatype != null)
                {
                    // The items are rebuilt on every language update, so the list order always
                    // follows enumValueLabels.
                    this.Items.Clear();
                    this.Items.AddRange(this.enumDatatype.enumValueLabels);
                }
                else // Blockieren
                {
                    // Detaching the data makes UpdateValue and the selection handler do nothing
                    // for a non-enum datatype.
                    this.iParameterData = null;
                    if (this.iDtmIconStatus != null)
                    {
                        this.iDtmIconStatus.SetControlState(
                            this,
                            ControlState.Error,
                            new ErrorItem(
                                JaldeMex.DtmGuiLibrary.Localized.Datatype_is_not_enum + " (" + iComplexDatatype.SimpleTypeName + ")"));
                    }
                }
            }
        }

        #region Member WouldBlockIfNecessary
        /// <summary>
        /// Updates the control with correct value.
        /// </summary>
        /// <returns>
        /// Success message
        /// </returns>
        public bool UpdateValue()
        {
            // Wenn das Datenobjekt null ist, sind wir im falschen Kontext und muessen
            // sofort terminieren.
            if (this.iParameterData != null)
            {
                string controlString = this.iParameterData.GetControlString();                

                string label = null;

                // Matching is by string. For example, if enumValues[2].ToString() equals the
                // control string, the label at index 2 is selected. No match leaves label null.
                for (int i = 0; i < this.enumDatatype.enumValues.Length; i++)
                {
                    if (controlString.Equals(this.enumDatatype.enumValues[i].ToString()))
                    {
                        label = this.enumDatatype.enumValueLabels[i];
                        break;
                    }
                }

                if(label != null)
                {
                    // FindStringExact ignores case and returns -1 when the label is not in the
                    // list.
                    int ind = this.FindStringExact(label);
                    
                    // Setting SelectedIndex raises SelectedIndexChanged when the index actually
                    // changes, so any attached handler runs here too.
                    this.SelectedIndex = ind;
                    
                    this.Select();

                    // show no green/checked datatype properties

                    if (this.resetLockForInvalidValues)
                    {
                        this.iDtmIconStatus.SetControlState(
                            this, 
                            ControlState.Blocked, 
                            new ErrorItem(
                                JaldeMex.DtmGuiLibrary.Localized.The_parameter_value_does_not_fit_into_the_listbox));
                    }
                    else
                    {
                        // Only the exact access string "read" keeps the box as it is; any other
                        // value enables it.
                        if (this.iParameterData.GetAccess() != "read")
                        {
                            this.Enabled = true;
                        }

                        this.iDtmIconStatus.SetControlState(this, ControlState.Ok, null);
                    }
                }
                else
                {
                    // A value that is not among the enum values marks the control as Blocked.
                    this.iDtmIconStatus.SetControlState(
                        this, 
                        ControlState.Blocked, 
                        new ErrorItem(
                            JaldeMex.DtmGuiLibrary.Localized.The_parameter_value_does_not_fit_into_the_listbox));

                    // text isn't in list and does contain something

                    if (this.Text != string.Empty)
                    {
                        try
                        {
                            this.resetLockForInvalidValues = true;

                            int tempInd = this.Items.Add(string.Empty);

                            this.SelectedIndex = tempInd;

                            this.Items.RemoveAt(tempInd);
                        }
                        finally
                        {
                            // The flag is cleared even if one of the item operations throws.
                            this.resetLockForInvalidValues = false;
                        }
                    }
                }					
            }
            // Always reports true, whatever branch was taken.
            return true;
        }
        #endregion
        #region Member Reset
        /// <summary>
        /// Sets the control back to its initial state.
        /// </summary>
        public void Reset()
        {
            // After a reset, UpdateValue and the selection handler do nothing until data is
            // connected again.
            this.Items.Clear();
            this.iParameterData = null;
        }
        #endregion
        private bool resetLockForInvalidValues;
        #endregion

        private IContainer components;

        /// <summary>
        /// Combos the index changed.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        public void comboSelection_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            if (this.iParameterData != null)
            {
                ErrorItem error = null;

                string checkString = null;

                // This is the reverse mapping: the selected label is turned back into the enum
                // value at the same index.
                for (int i = 0; i < this.enumDatatype.enumValues.Length; i++)
                {
                    if (this.Text.Equals(this.enumDatatype.enumValueLabels[i].ToString()))
                    {
                        checkString = this.enumDatatype.enumValues[i].ToString();
                        break;
                    }
                }

                if (checkString != null)
                {
                    bool hasWarning;
                    ValueState valueState;

                    // The input is validated before anything is sent or stored. The warning flag
                    // and value state are not used here.
                    error = this.iParameterData.CheckUserInput(checkString, out hasWarning, out valueState);

                    if (error == null)
                    {
                        // Post update event to main control
                        DtmEventArg dtmArgs = new DtmEventArg(DtmEventArg.UPDATEVALUE);
                        dtmArgs.Value = checkString;
                        this.OnControlEvent(this, dtmArgs);

                        error = this.iParameterData.SetControlString(checkString);
                        if (error == null)
                        {
                            this.iDtmIconStatus.SetControlState(this, ControlState.Ok, null);
                        }
                        else
                        {
                            this.iDtmIconStatus.SetControlState(this, ControlState.InputError, error);
                        }
                    }
                }
                else// Block - never should happen in this case
                {
                    error = new ErrorItem(JaldeMex.DtmGuiLibrary.Localized.MyDtmSubComboSelection_selection_failed);
                    this.iDtmIconStatus.SetControlState(this, ControlState.InputError, error);
                }

                // Any error from this handler disables the box unless the parameter is writable.
                if (error != null)
                {
                    this.DisableIfNecessary();
                }
            }
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for Designer support.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            this.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.ResumeLayout(false);
        }
    }
}
