/*
 * Adds SMS and GDL settings to the base safety configuration dialog: three enum choices (SMSA,
 * SMLS, GDLA) shown in drop-down lists and four numeric limits (SMLL, SMLH, GLLD, GLSD).
 * SetUserData receives the managers and records the enum values as text, so they can be restored
 * later. LoadSafetyFunctionComboBoxesWithPossibleValues binds the RAM_TMP attributes and fills the
 * lists from the interpreter, and LoadSafetyFunctionComboBoxes then shows the current values and
 * numeric ranges. Each combo box edit is written straight into its RAM_TMP attribute and sets
 * IsModifySMS_GDL. ValidateDialog copies everything back into safetyParametersManager and the
 * interpreter, while CloseDialogBox and Unload call ResetValues to put the recorded enum values
 * back.
 */
using System;
using System.Collections.Generic;

using System.Windows.Forms;
using System.Drawing;
using ParametersManager.Valorizations.Attributes;
using ParametersManager.Valorizations.Attributes.Enum;
using static GUILibraryInterfaces.Common.PropertyModel;
using System.Globalization;
using ParametersManager.Valorizations.Parameters;
using SafetyUtils;

namespace SafetyFunctions.src
{
    public partial class ConfigureSafetyDialogue_SMS_GDL : ConfigureSafetyDialogue
    {
        /// <summary>
        /// Each list is rebuilt from the interpreter's possible values. ResetValues also searches
        /// it to turn a recorded display text back into the Id it writes.
        /// </summary>
        protected List<PossibleValues> SMSAPossibleValuesList;
        protected List<PossibleValues> GDLAPossibleValuesList;
        protected List<PossibleValues> SMLSPossibleValuesList;
        /// <summary>
        /// Set by an SMSA, SMLS or GDLA handler whenever it parses a selected Id, even if the
        /// attribute ends up unchanged. It tells CloseDialogBox and Unload whether ResetValues must
        /// run.
        /// </summary>
        protected bool IsModifySMS_GDL = false;
        /// <summary>
        /// These hold the AsString text captured in SetUserData, before any edit in this dialog, so
        /// ResetValues can compare against it and restore it.
        /// </summary>
        protected string SMSAOldValue;
        protected string GDLAOldValue;
        protected string SMLSOldValue;



        public ConfigureSafetyDialogue_SMS_GDL()
        {
            InitializeComponent();
            Dock = DockStyle.Fill;
            this.Title = SafetyFunctions.Properties.ResourceFile.TITLE_CONFIGURE_SAFETY;
            // Scale factor relative to 96 DPI on each axis, e.g. 144 DPI horizontally gives 144 /
            // 96 = 1.5.
            this.gScaleFactor = new SizeF((float)this.CreateGraphics().DpiX / 96, (float)this.CreateGraphics().DpiY / 96);
        }

        protected override void ScaleControl(SizeF factor, System.Windows.Forms.BoundsSpecified specified)
        {
            // Scaling is skipped only when both axes are exactly 96 DPI, so at standard DPI the
            // designer sizes are kept unchanged.
            if (this.CreateGraphics().DpiX != 96f || this.CreateGraphics().DpiY != 96f)
                base.ScaleControl(factor, specified);
        }

        public override void BuildLayout(string context)
        {
            base.BuildLayout(context);

            // Removing the three pages and adding them again puts them at the end of the tab strip
            // in the order SMS, GDL, IO, after whatever pages the base layout left in place.
            tabConfigureSafety.Controls.Remove(IOTabPage);
            tabConfigureSafety.Controls.Remove(SMSTabPage);
            tabConfigureSafety.Controls.Remove(GDLTabPage);

            tabConfigureSafety.Controls.Add(SMSTabPage);
            tabConfigureSafety.Controls.Add(GDLTabPage);
            tabConfigureSafety.Controls.Add(IOTabPage);

            // Lets the base class ask this class to rebuild the SMLS list at the points where it
            // refreshes its own combo boxes.
            ItemToBeUpdatedInDerivedClassComboBoxEvent += new ItemToBeUpdatedDelegate(ConfigureSafetyDialogue_SMS_GDL_ItemToBeUpdatedInDerivedClassComboBoxEvent);
        }

        void ConfigureSafetyDialogue_SMS_GDL_ItemToBeUpdatedInDerivedClassComboBoxEvent()
        {
            // Rebuilds the SMLS list. When SMSA currently shows "NO", this also forces SMLS to
            // "NO".
            UpdateSMLSComboBoxControl();
        }

        protected void ConfigureSafetyDialogue_SMS_GDL_Load(System.Object sender, System.EventArgs e)
        {
            lblConfigureInformation.Visible = false;
        }

        /// <summary>
        /// Combobox needs to be refreshed after the data source assignment
        /// when we use 2 comboboxes which is under the same data source
        /// For Eg: we have same safety settings for SS1 and STO funcions. 
        /// In this case, one needs to un register the event 
        /// for the affected combobox's and finally register it. 
        /// </summary>
        protected override void RegisterComboBoxEvents()
        {
            // The base events are registered first, then the handlers for the SMS and GDL
            // controls.
            base.RegisterComboBoxEvents();
            this.SMSAComboBox.TextChanged += new System.EventHandler(this.SMSAComboBox_TextChanged);
            this.SMLSComboBox.TextChanged += new System.EventHandler(this.SMLSComboBox_TextChanged);
            this.GDLAComboBox.TextChanged += new System.EventHandler(this.GDLAComboBox_TextChanged);

            SMLLnumericUpDown.ValueChanged += new EventHandler(SMLLnumericUpDown_ValueChanged);
            this.SMLHnumericUpDown.ValueChanged += new EventHandler(this.SMLHnumericUpDown_ValueChanged);
            this.GDLDnumericUpDown.ValueChanged += new EventHandler(GDLDnumericUpDown_ValueChanged);
            this.GDSDnumericUpDown.ValueChanged += new EventHandler(GDSDnumericUpDown_ValueChanged);
        }

        /// <summary>
        /// Keeps GDSD at or below GDLD by raising GDLD. For example, with GDLD at 5 and GDSD set to
        /// 8, GDLD becomes 8. Setting GDLD raises its own ValueChanged, but the check is then
        /// false, so the handlers stop there.
        /// </summary>
        void GDSDnumericUpDown_ValueChanged(object sender, EventArgs e)
        {
            if (GDSDnumericUpDown.Value > GDLDnumericUpDown.Value)
            {
                GDLDnumericUpDown.Value = GDSDnumericUpDown.Value;
            }
        }

        /// <summary>
        /// If GDLD is lowered below GDSD, it snaps back up to GDSD, so the user cannot push it
        /// under the short value.
        /// </summary>
        void GDLDnumericUpDown_ValueChanged(object sender, EventArgs e)
        {
            if (GDSDnumericUpDown.Value > GDLDnumericUpDown.Value)
            {
                GDLDnumericUpDown.Value = GDSDnumericUpDown.Value;
            }
        }

        private void SMSAComboBox_TextChanged(object sender, System.EventArgs e)
        {
            // SelectedValue is the item's Id, because ValueMember is "Id". A null selection or
            // text that will not parse leaves result false, and nothing is written.
            int value = 0;
            bool attributeValueChanged = false;
            bool result = false;
            if (SMSAComboBox.SelectedValue != null)
                result = int.TryParse(SMSAComboBox.SelectedValue.ToString(), out value);
            if (result)
            {
                // ChangeFrom reports whether the attribute really changed. The dependent combo
                // boxes are refreshed only in that case, which avoids rebuilds when the same value
                // is selected again.
                attributeValueChanged = SMSA_RAMTMP_ValAttr.ChangeFrom(this, value);
                IsModifySMS_GDL = true;
            }
            if (attributeValueChanged)
            {
                // SMLS is rebuilt first because its content depends on SMSA: a "NO" here forces
                // SMLS to 0 and "NO" before the SLS, SS1 and STO lists are refreshed.
                UpdateSMLSComboBoxControl();

                UpdateSLSAComboBoxControl();
                UpdateSS1AComboBoxControl();
                UpdateSTOAComboBoxControl();

                UpdateControlsStatus();
            }
        }

        protected void SMLSComboBox_TextChanged(object sender, System.EventArgs e)
        {
            // Same pattern as the SMSA handler, but writes to SMLS. UpdateSMLSComboBoxControl
            // detaches this handler while it rebinds, so the rebuild does not call this method
            // again.
            int value = 0;
            bool attributeValueChanged = false;
            bool result = false;
            if (SMLSComboBox.SelectedValue != null)
                result = int.TryParse(SMLSComboBox.SelectedValue.ToString(), out value);
            if (result)
            {
                attributeValueChanged = SMLS_RAMTMP_ValAttr.ChangeFrom(this, value);
                IsModifySMS_GDL = true;
            }
            if (attributeValueChanged)
            {
                UpdateSLSAComboBoxControl();
                UpdateSS1AComboBoxControl();
                UpdateSTOAComboBoxControl();
                UpdateSMLSComboBoxControl();

                UpdateControlsStatus();
            }
        }

        /// <summary>
        /// Controls are matched by Name. The SMSA pass runs first, and the SMLS pass can then
        /// disable more, but it only re-enables everything when SMSA is not "NO". The base runs
        /// last so it can apply its own rules afterwards.
        /// </summary>
        protected override void UpdateControlsStatus()
        {
            // SMSA
            PossibleValues value = (PossibleValues)SMSAComboBox.SelectedItem;
            if (value != null)
            {
                if (value.Value.Equals("NO"))
                {
                    // SMSA set to "NO" disables every control in the group except those named
                    // "lblSMSA" and "SMSAComboBox".
                    foreach (Control ctrl in SMSGroupBox.Controls)
                    {
                        if (!ctrl.Name.Equals("lblSMSA") && !ctrl.Name.Equals("SMSAComboBox"))
                            ctrl.Enabled = false;
                    }
                }
                else if (!string.IsNullOrEmpty(value.Value))
                {
                    // Any other non-empty SMSA value enables the whole group again. An empty value
                    // leaves the enabled states as they were.
                    foreach (Control ctrl in SMSGroupBox.Controls)
                        ctrl.Enabled = true;
                }
            }

            // SMLS
            value = (PossibleValues)SMLSComboBox.SelectedItem;
            if (value != null)
            {
                // SMLS set to "NO" disables only the controls named "lblSMLH" and
                // "SMLHnumericUpDown".
                if (value.Value.Equals("NO"))
                {
                    foreach (Control ctrl in SMSGroupBox.Controls)
                    {
                        if (ctrl.Name.Equals("lblSMLH") || ctrl.Name.Equals("SMLHnumericUpDown"))
                            ctrl.Enabled = false;
                    }
                }
                else if (!string.IsNullOrEmpty(value.Value) && !SMSAComboBox.Text.Equals("NO"))
                {
                    foreach (Control ctrl in SMSGroupBox.Controls)
                        ctrl.Enabled = true;
                }
            }

            base.UpdateControlsStatus();
        }

        /// <summary>
        /// GDLA affects no other list, so it only writes the parsed Id and marks the dialog as
        /// modified.
        /// </summary>
        protected void GDLAComboBox_TextChanged(object sender, System.EventArgs e)
        {
            int value = 0;
            bool result = false;

            if (GDLAComboBox.SelectedValue != null)
                result = Int32.TryParse(GDLAComboBox.SelectedValue.ToString(), out value);
            if (result)
            {
                GDLA_RAMTMP_ValAttr.ChangeFrom(this, value);
                IsModifySMS_GDL = true;
            }
        }


        /// <summary>
        /// GP is fetched lazily. If it is still null afterwards, the combo box is left untouched.
        /// </summary>
        public void UpdateSMLSComboBoxControl()
        {
            if (GP == null)
                GETGPInstance(safetyParametersManager);

            if (GP != null)
            {
                // The shown text is kept so the same entry can be selected again after the data
                // source is replaced.
                var OldSelectedLocalState = SMLSComboBox.Text;
                if (SMSAComboBox.Text == "NO")
                {
                    OldSelectedLocalState = "NO";
                    SMLS_RAMTMP_ValAttr.ChangeFrom(this, 0);
                }
                // A new delegate instance removes the existing subscription, because delegates
                // with the same target and method compare equal.
                SMLSComboBox.TextChanged -= new EventHandler(SMLSComboBox_TextChanged);
                // New possible value
                Dictionary<Int32, string> SMLSPV = GP.ps3Interpreter.GetParameterPossibleValues("SMLS");
                if (SMLSPV != null)
                {
                    SMLSPossibleValuesList = new List<PossibleValues>();
                    foreach (KeyValuePair<Int32, string> pair in SMLSPV)
                    {
                        PossibleValues aPossibleValue = new PossibleValues(pair.Key, pair.Value);
                        SMLSPossibleValuesList.Add(aPossibleValue);
                    }
                    // Setting the data source to null first forces the control to rebind, even if
                    // nothing else changed.
                    SMLSComboBox.DataSource = null;
                    SMLSComboBox.DataSource = SMLSPossibleValuesList;
                    // Combobox value
                    SMLSComboBox.DisplayMember = VALUE_ATTRIBUTE;
                    SMLSComboBox.ValueMember = "Id";
                    // Setting Text selects the item whose display text matches. A text that is not
                    // in the new list selects nothing.
                    SMLSComboBox.Text = OldSelectedLocalState;
                    SMLSComboBox.TextChanged += new EventHandler(SMLSComboBox_TextChanged);
                }
            }
        }

        protected override void UnRegisterComboBoxEvents()
        {
            // Mirrors RegisterComboBoxEvents. Clearing the data sources afterwards stops them from
            // changing the selection while the handlers are detached.
            this.SMSAComboBox.TextChanged -= new System.EventHandler(this.SMSAComboBox_TextChanged);
            this.SMLSComboBox.TextChanged -= new System.EventHandler(this.SMLSComboBox_TextChanged);
            this.GDLAComboBox.TextChanged -= new System.EventHandler(this.GDLAComboBox_TextChanged);

            this.SMLLnumericUpDown.ValueChanged -= new EventHandler(SMLLnumericUpDown_ValueChanged);
            this.SMLHnumericUpDown.ValueChanged -= new EventHandler(this.SMLHnumericUpDown_ValueChanged);
            this.GDLDnumericUpDown.ValueChanged -= new EventHandler(this.GDLDnumericUpDown_ValueChanged);
            this.GDSDnumericUpDown.ValueChanged -= new EventHandler(GDSDnumericUpDown_ValueChanged);

            SMSAComboBox.DataSource = null;
            GDLAComboBox.DataSource = null;
            base.UnRegisterComboBoxEvents();
        }

        // To fix preview issue after pressing cancel button
        protected override void CloseDialogBox()
        {
            // result belongs to the base class. When it is false, this method does nothing,
            // neither reset nor base close.
            if (result)
            {
                if (IsModifySMS_GDL)
                {
                    // Restores the recorded enum values before the base close, then clears the
                    // flag so a later Unload does not reset a second time.
                    ResetValues();
                    IsModifySMS_GDL = false;
                }

                base.CloseDialogBox();
            }
        }

        public override void Unload()
        {
            // Runs the same restore as CloseDialogBox if the flag is still set, and then releases
            // the bindings and events.
            if (IsModifySMS_GDL)
            {
                ResetValues();
            }

            SMSAComboBox.DataSource = null;
            SMLSComboBox.DataSource = null;
            GDLAComboBox.DataSource = null;

            UnRegisterComboBoxEvents();
            base.Unload();
        }

        private void ResetValues()
        {
            // Set the old values
            if (safetyParametersManager != null)
            {
                // A value is restored only when the manager's current text differs from the
                // recorded one and the matching list has items. For example, if the recorded value
                // is "YES" and the current one is "NO", the "YES" item is found and its Id is
                // written to the RAM_TMP attribute.
                if (safetyParametersManager.SMSAValAttr != null && safetyParametersManager.SMSAValAttr.AsString() != SMSAOldValue)
                {
                    if (SMSAPossibleValuesList?.Count > 0)
                        SMSA_RAMTMP_ValAttr.ChangeFrom(this, SMSAPossibleValuesList.Find(x => x.Value.Equals(SMSAOldValue)).Id);
                }
                if (safetyParametersManager.GDLAValAttr != null && safetyParametersManager.GDLAValAttr.AsString() != GDLAOldValue)
                {
                    if (GDLAPossibleValuesList?.Count > 0)
                        GDLA_RAMTMP_ValAttr.ChangeFrom(this,GDLAPossibleValuesList.Find(x => x.Value.Equals(GDLAOldValue)).Id);
                }
                if (safetyParametersManager.SMLSValAttr != null && safetyParametersManager.SMLSValAttr.AsString() != SMLSOldValue)
                {
                    if (SMLSPossibleValuesList?.Count > 0)
                        SMLS_RAMTMP_ValAttr.ChangeFrom(this,SMLSPossibleValuesList.Find(x => x.Value.Equals(SMLSOldValue)).Id);
                }
            }
        }
        #region Safety Parameter configuration - Enum values

        /// <summary>
        /// These are the VALUE_ATTRIBUTE attributes of the SMSA, GDLA and SMLS parameters in
        /// RAM_TMP_Configuration. LoadSafetyFunctionComboBoxesWithPossibleValues assigns them, and
        /// the handlers and ResetValues use them.
        /// </summary>
        public Int16EnumAttribute SMSA_RAMTMP_ValAttr { get; set; }

        public Int16EnumAttribute GDLA_RAMTMP_ValAttr { get; set; }

        public Int16EnumAttribute SMLS_RAMTMP_ValAttr { get; set; }
        #endregion

        protected override void LoadSafetyFunctionComboBoxesWithPossibleValues()
        {

            // The attributes must be bound before the handlers can run, because every handler
            // calls ChangeFrom on them.
            SMSA_RAMTMP_ValAttr = (Int16EnumAttribute)RAM_TMP_Configuration.GetParameter("SMSA").GetAttribute(VALUE_ATTRIBUTE);
            GDLA_RAMTMP_ValAttr = (Int16EnumAttribute)RAM_TMP_Configuration.GetParameter("GDLA").GetAttribute(VALUE_ATTRIBUTE);
            SMLS_RAMTMP_ValAttr = (Int16EnumAttribute)RAM_TMP_Configuration.GetParameter("SMLS").GetAttribute(VALUE_ATTRIBUTE);
            // Handlers are detached before the base load and the copy of values, so filling the
            // lists does not trigger writes or set IsModifySMS_GDL.
            UnRegisterComboBoxEvents();
            base.LoadSafetyFunctionComboBoxesWithPossibleValues();
            // Copies the manager's current values into the RAM_TMP attributes, so both start out
            // the same before any edit.
            SMSA_RAMTMP_ValAttr.ChangeFrom(this, safetyParametersManager.SMSAValAttr.AsObject());
            GDLA_RAMTMP_ValAttr.ChangeFrom(this, safetyParametersManager.GDLAValAttr.AsObject());
            SMLS_RAMTMP_ValAttr.ChangeFrom(this, safetyParametersManager.SMLSValAttr.AsObject());
            UpdateSMSAPossibleValues();
            UpdateGDLAPossibleValues();
            UpdateSMLSPossibleValues();
        }

        private void UpdateSMLSPossibleValues()
        {
            // Unlike the SMSA and GDLA versions, this one checks GP and the returned dictionary
            // for null and skips the binding if either is missing.
            if (GP != null)
            {
                // New possible value
                Dictionary<Int32, string> SMLSPV = GP.ps3Interpreter.GetParameterPossibleValues("SMLS");
                if (SMLSPV != null)
                {
                    SMLSPossibleValuesList = new List<PossibleValues>();
                    foreach (KeyValuePair<Int32, string> pair in SMLSPV)
                    {
                        PossibleValues aPossibleValue = new PossibleValues(pair.Key, pair.Value);
                        SMLSPossibleValuesList.Add(aPossibleValue);
                    }
                    SMLSComboBox.DataSource = SMLSPossibleValuesList;

                    // Combobox value
                    SMLSComboBox.DisplayMember = VALUE_ATTRIBUTE;
                    SMLSComboBox.ValueMember = "Id";
                }
            }
        }

        private void UpdateGDLAPossibleValues()
        {
            // New possible value
            Dictionary<Int32, string> GDLAPV = GP.ps3Interpreter.GetParameterPossibleValues("GDLA");
            // Each dictionary key becomes an item's Id (the combo value) and each string becomes
            // its display text.
            GDLAPossibleValuesList = new List<PossibleValues>();
            foreach (KeyValuePair<Int32, string> pair in GDLAPV)
            {
                PossibleValues aPossibleValue = new PossibleValues(pair.Key, pair.Value);
                GDLAPossibleValuesList.Add(aPossibleValue);
            }
            GDLAComboBox.DataSource = GDLAPossibleValuesList;
            // Combobox value
            GDLAComboBox.DisplayMember = VALUE_ATTRIBUTE;
            GDLAComboBox.ValueMember = "Id";
        }

        private void UpdateSMSAPossibleValues()
        {
            // New possible value
            Dictionary<Int32, string> SMSAPV = GP.ps3Interpreter.GetParameterPossibleValues("SMSA");
            SMSAPossibleValuesList = new List<PossibleValues>();
            foreach (KeyValuePair<Int32, string> pair in SMSAPV)
            {
                PossibleValues aPossibleValue = new PossibleValues(pair.Key, pair.Value);
                SMSAPossibleValuesList.Add(aPossibleValue);
            }
            SMSAComboBox.DataSource = SMSAPossibleValuesList;
            // Combobox value
            SMSAComboBox.DisplayMember = VALUE_ATTRIBUTE;
            SMSAComboBox.ValueMember = "Id";
        }

        protected override void LoadSafetyFunctionComboBoxes()
        {
            base.LoadSafetyFunctionComboBoxes();
            // Setting Text selects the list item whose display text equals the stored value, so
            // the lists must already be filled.
            SMSAComboBox.Text = safetyParametersManager.SMSAValAttr.AsString();
            SMLSComboBox.Text = safetyParametersManager.SMLSValAttr.AsString();
            GDLAComboBox.Text = safetyParametersManager.GDLAValAttr.AsString();
            UpdateNumericUPDownCounterValues("SMLL", SMLLnumericUpDown);
            UpdateNumericUPDownCounterValues("SMLH", SMLHnumericUpDown);
            // GLLD is shown in GDLDnumericUpDown and GLSD in GDSDnumericUpDown.
            // UpdateCurrentInformation reads them back in the same pairing.
            UpdateNumericUPDownCounterValues("GLLD", GDLDnumericUpDown);
            UpdateNumericUPDownCounterValues("GLSD", GDSDnumericUpDown);
            lblConfigureInformation.Visible = false;
        }

        private void UpdateNumericUPDownCounterValues(string parameterName, NumericUpDown numericUpDownControl)
        {
            //Get min, max and current value 
            if (GP == null)
                GETGPInstance(safetyParametersManager);

            if (GP != null)
            {
                string minVal = GP.ps3Interpreter.GetParameterDisplayedMinValue(parameterName);
                decimal minValue = 0;
                decimal maxValue = 65536;
                // SMLL and SMLH both take their maximum from SMLLMaxValAttr, converted from the
                // raw value using SMLLPrm's number of decimals. All other parameters use the
                // interpreter's displayed maximum.
                if (parameterName == "SMLL" || parameterName == "SMLH")
                {
                    int maxslo;
                    // TryParse always assigns its out argument, so text that will not parse gives
                    // 0 rather than keeping the starting value. This also holds for the max and
                    // current values below.
                    int.TryParse(safetyParametersManager.SMLLMaxValAttr.AsString(), NumberStyles.Any, CultureInfo.InvariantCulture, out maxslo);

                    uint numberOfDecimal = GetParameterNumberOfDecimal(safetyParametersManager.SMLLPrm);
                    maxValue = TransformRawValueToDisplayedValue(safetyParametersManager.SMLLPrm, numberOfDecimal, maxslo);
                }
                else
                    decimal.TryParse(GP.ps3Interpreter.GetParameterDisplayedMaxValue(parameterName), NumberStyles.Any, CultureInfo.InvariantCulture, out maxValue);

                string curVal = GP.ps3Interpreter.GetParameterDisplayedCurrentValue(parameterName);
                decimal decCurVal = 0;
                decimal.TryParse(minVal, NumberStyles.Any, CultureInfo.InvariantCulture, out minValue);
                decimal.TryParse(curVal, NumberStyles.Any, CultureInfo.InvariantCulture, out decCurVal);

                // Set Min, Max and current value in numeric updown control
                numericUpDownControl.Minimum = minValue;
                // Minimum and Maximum are set before Value. A current value outside that range
                // makes the Value assignment throw ArgumentOutOfRangeException.
                numericUpDownControl.Maximum = maxValue;
                numericUpDownControl.Value = decCurVal;
            }

        }

        public override void SetUserData(params object[] userData)
        {
            base.SetUserData(userData);
            // userData must be ordered StatesManager, SafetyParametersManager, bool. A wrong type
            // or a missing item makes these casts or the indexing throw.
            statesManager = (StatesManager)userData[0];
            safetyParametersManager = (SafetyParametersManager)userData[1];
            bool isImporting = (bool)userData[2];

            if (safetyParametersManager != null)
            {
                if (safetyParametersManager.SMSAValAttr != null)
                    SMSAOldValue = safetyParametersManager.SMSAValAttr.AsString();
                if (safetyParametersManager.GDLAValAttr != null)
                    GDLAOldValue = safetyParametersManager.GDLAValAttr.AsString();
                if (safetyParametersManager.SMLSValAttr != null)
                    SMLSOldValue = safetyParametersManager.SMLSValAttr.AsString();

            }
        }

        protected override void UpdateCurrentInformation()
        {
            base.UpdateCurrentInformation();

            // This is the same manager instance, not a copy, so every assignment below changes the
            // shared manager directly.
            SafetyParametersManager sPM_RamTmp = safetyParametersManager;

            // SelectedValue holds each item's Id, which is stored as a byte. A null selection
            // converts to 0.
            sPM_RamTmp.SMSAValue = Convert.ToByte(SMSAComboBox.SelectedValue);
            sPM_RamTmp.SMLSValue = Convert.ToByte(SMLSComboBox.SelectedValue);
            sPM_RamTmp.GDLAValue = Convert.ToByte(GDLAComboBox.SelectedValue);

            decimal value = SMLLnumericUpDown.Value;
            // decimal.ToString follows the current culture, so a comma separator is replaced
            // first. For example, 12,5 becomes "12.5" before the conversion to the real value.
            string newValue = value.ToString().Replace(",", ".");
            var displayedValue_smll = sPM_RamTmp.ATV320ParameterManagerBrick.TransformDisplayedValueToRealValue(sPM_RamTmp.SMLLValAttr, newValue);
            // The converted real value must fit in a ushort (0 to 65535), otherwise
            // Convert.ToUInt16 throws.
            ushort valLimit = Convert.ToUInt16(displayedValue_smll, CultureInfo.InvariantCulture);
            sPM_RamTmp.SMLLValue = valLimit;

            // Refresh data interpreter
            GP.ps3Interpreter.SetParameterCurrentValue("SMLL", valLimit);

            value = SMLHnumericUpDown.Value;
            newValue = value.ToString().Replace(",", ".");
            var displayedValue_smlh = sPM_RamTmp.ATV320ParameterManagerBrick.TransformDisplayedValueToRealValue(sPM_RamTmp.SMLHValAttr, newValue);
            ushort val = Convert.ToUInt16(displayedValue_smlh, CultureInfo.InvariantCulture);
            sPM_RamTmp.SMLHValue = val;

            // Refresh data interpreter
            GP.ps3Interpreter.SetParameterCurrentValue("SMLH", val);

            value = GDLDnumericUpDown.Value;
            newValue = value.ToString().Replace(",", ".");
            var displayedValue_gddl = sPM_RamTmp.ATV320ParameterManagerBrick.TransformDisplayedValueToRealValue(sPM_RamTmp.GLLDValAttr, newValue);
            ushort GLLD = Convert.ToUInt16(displayedValue_gddl, CultureInfo.InvariantCulture);
            sPM_RamTmp.GLLDValue = GLLD;

            // Refresh data interpreter
            GP.ps3Interpreter.SetParameterCurrentValue("GLLD", GLLD);

            value = GDSDnumericUpDown.Value;
            newValue = value.ToString().Replace(",", ".");
            var displayedValue_gdsd = sPM_RamTmp.ATV320ParameterManagerBrick.TransformDisplayedValueToRealValue(sPM_RamTmp.GLSDValAttr, newValue);
            ushort GLSD = Convert.ToUInt16(displayedValue_gdsd, CultureInfo.InvariantCulture);
            sPM_RamTmp.GLSDValue = GLSD;
            // Refresh data interpreter
            GP.ps3Interpreter.SetParameterCurrentValue("GLSD", GLSD);
        }

        protected override bool ValidateDialog()
        {
            // Values are written to the manager before the base validation, so the base checks the
            // values the user just entered.
            UpdateCurrentInformation();
            return base.ValidateDialog();
        }

        private void splitContainer4_Panel1_Paint(object sender, PaintEventArgs e)
        {

        }

        private void SMLLnumericUpDown_ValueChanged(object sender, EventArgs e)
        {
            // Keeps SMLL at or below SMLH by raising SMLH. For example, with SMLH at 10.0 and SMLL
            // set to 12.5, SMLH becomes 12.5.
            if (SMLLnumericUpDown.Value > SMLHnumericUpDown.Value)
            {
                SMLHnumericUpDown.Value = SMLLnumericUpDown.Value;
            }
        }

        private void SMLHnumericUpDown_ValueChanged(object sender, EventArgs e)
        {
            // If SMLH is lowered below SMLL, it snaps back up to SMLL, so the low limit never
            // exceeds the high one.
            if (SMLLnumericUpDown.Value > SMLHnumericUpDown.Value)
            {
                SMLHnumericUpDown.Value = SMLLnumericUpDown.Value;
            }
        }
    }
}
