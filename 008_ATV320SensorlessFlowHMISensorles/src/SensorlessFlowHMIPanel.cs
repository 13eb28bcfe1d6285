/*
 * Edits and shows a pump power–flow curve for sensorless flow estimation. The curve has five flow
 * points (PCQ1–PCQ5), five power points (PCP1–PCP5), a speed (PCSP) and a mode (FEM) that
 * ToggleButton mirrors. Values arrive from the presenter through SetControlValue, which fills the
 * matching sketch-view control, syncs the toggle from FEM and redraws both charts. User edits go
 * through the focus, increment, decrement and validation handlers, which ask the presenter for
 * formatted values and then plot the point. BuildLayout runs once and must collect the controls,
 * bind names and handlers, and fill controlsInfo in that order. controlsInfo is keyed by control
 * name and is the shared state that charting, validation and the OK write all read; Reset reloads
 * defaults from the presenter.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Data;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using System.Globalization;
using System.Linq;
using ATV320SensorlessFlowHMI.Properties;
using ATV320SensorlessFlowHMIControls;
using CommonSketchviewUserControl;
using GUILibraryInterfaces.UIPresenter;
using HMIDeviceLibrary.Wizard;
using KernelInterfaces;


namespace ATV320SensorlessFlowHMI.SensorlessFlowEst
{
using Syncfusion.Windows.Forms.Chart;
    
    /// <summary>
    /// Panel configuring the pump PQ curve used for sensorless flow estimation.
    /// </summary>
    public partial class SensorlessFlowHMIPanel : WizardPage
    {       
        #region Fields

        /// <summary>
        /// Set only at the end of the first BuildLayout, so the control walk, handler binding and
        /// presenter initialization happen once per panel instance.
        /// </summary>
        protected bool layoutBuilt;
	protected bool isTooltipNeeded = false;
        /// <summary>
        /// Assigned to the base panelId in the constructor; it matches the Name the designer gives
        /// this panel.
        /// </summary>
        private const string ATV320SOLAR_SENSORLESSFLOW_PANEL_ID = "SensorlessFlowHMIPanel";               

        /// <summary>
        /// Dictionary of controls
        /// </summary>
        private Dictionary<string, SketchviewUserControl> userControls;

        /// <summary>
        /// Created lazily by CreateHMIPresenter. BuildLayout and every handler call it without a
        /// null check, so CreateHMIPresenter must run before the layout is built.
        /// </summary>
        private SensorlessFlowHmiPresenter hmiPresenter;

        /// <summary>
        /// SketchView User Control
        /// </summary>
        private SketchviewUserControl sketchviewUserControl;
        
        /// <summary>
        /// SketchView User Control Info
        /// </summary>
        private SketchViewSetControlInfo controlInfo;

        /// <summary>
        /// Dictionary of Controls Info contains control name as key.
        /// </summary>
        private Dictionary<string, SketchViewSetControlInfo> controlsInfo;

        /// <summary>
        /// Charts object
        /// </summary>
        private readonly SortedDictionary<string, PointData> chartPoints = new SortedDictionary<string, PointData>();

        /// <summary>
        /// DataModel object
        /// </summary>
        private ChartModel dataModel = new ChartModel();

        /// <summary>
        /// Keyed by parameter code such as "PCQ2", holding the control last plotted on the
        /// configuration chart. PopulateMonitoringChart walks it, so only codes already plotted
        /// there appear on the monitoring chart.
        /// </summary>
        private Dictionary<string, SketchviewUserControl> m_CurrentValues = new Dictionary<string, SketchviewUserControl>();

        /// <summary>
        /// DataModel object
        /// </summary>
        private ChartModel m_MonitoringDataModel = new ChartModel();

        /// <summary>
        /// Charts object
        /// </summary>
       private SortedDictionary<string, PointData> m_MonitoringchartPoints = new SortedDictionary<string, PointData>();
        
        /// <summary>
        /// Filled by ResetControlsToDefaultValue from the presenter's "GetValues" reply, keyed by
        /// parameter code. Each later call replaces it, and it can become null.
        /// </summary>
        private Dictionary<string, string> ControlDefaultValues = new Dictionary<string, string>();

        /// <summary>
        /// Suffix of the sketch view user control names.
        /// </summary>
        private const string SKETCHVIEWUSERCONTROL = "SketchviewUserControl";

        #endregion Fields
       
        /// <summary>
        /// ConfigurationMyChart Curve type based on linear or non linear. 
        /// </summary>
        internal CurveType CurveType { get; set; }

        /// <summary>
        /// Gets Sketch view user control
        /// </summary>
        public Collection<SketchviewUserControl> SketchViewSetControls { get; private set; }        

        /// <summary>
        /// Defaults to false and is set only in BuildLayout. It decides whether toggling on,
        /// pressing OK or redrawing the PQ graph also rebuilds the monitoring chart.
        /// </summary>
        internal bool IsOnline { get; set; }

        #region Constructor

        /// <summary>
        /// Default Constructor
        /// </summary>
        public SensorlessFlowHMIPanel()
        {
            // Creates every designer control. It must come first, because the rest of the class
            // dereferences those fields directly.
            this.InitializeComponent();
           
            this.panelId = ATV320SOLAR_SENSORLESSFLOW_PANEL_ID;
        }

        #endregion Constructor

        /// <summary>
        /// Create HMI Presenter
        /// </summary>
        /// <param name="Id_m">HMI Presenter ID</param>
        /// <returns></returns>
        public override HMIPresenter CreateHMIPresenter(string Id_m)
        {
            // Only the first call creates the presenter. Later calls return the same instance
            // whatever id they pass.
            if (this.hmiPresenter == null)
            {
                this.hmiPresenter = new SensorlessFlowHmiPresenter(Id_m, this);
            }

            return this.hmiPresenter;
        }

        /// <summary>
        /// Get HMI Presenter.
        /// </summary>
        /// <param name="id">id</param>
        /// <returns></returns>
        public override HMIPresenter GetHMIPresenter(string id)
        {
            // The id is ignored. The result is null until CreateHMIPresenter has run.
            return this.hmiPresenter;
        }

        #region Internal Methods

        /// <summary>
        /// Build Layout
        /// </summary>
        /// <param name="context">context</param>
        public override void BuildLayout(string context)
        {
            if (!this.layoutBuilt)
            {
                // A fresh collection each time the guarded block runs, because
                // PopulateParamSetControlsList only appends to it.
                this.SketchViewSetControls = new Collection<SketchviewUserControl>();
                base.BuildLayout(context);
                // Order matters: names must be bound before InitializePanel copies
                // LinkedParameterName into ParameterCode, and controlsInfo must exist before the
                // presenter can call back into SetControlValue.
                this.PopulateParamSetControlsList(this.Controls);
                this.BindLinkedParameterNames(this.SketchViewSetControls);
                this.BindEventHanders(this.Controls);
                this.InitializePanel();                
               

                this.layoutBuilt = true;
                // Enabled here unconditionally; UpdateGatingOffStatus and the radio handler can
                // disable it later.
                InsertedPointsComboBox.Enabled = true;
                this.MonitoringChart.Title = Resources.Title_Pump_Power_Flow; ;

                // The reply is an object; only a boxed bool changes IsOnline, and any other reply
                // leaves it false.
                object booleanStatus = hmiPresenter.SendGetInfoRequest("IsOnline");
                if (booleanStatus is bool)
                {
                    this.IsOnline = (bool)booleanStatus;
                }                
                // The combo holds the strings "1" to "5", so the reply matches an item only if it
                // equals one of those strings. A change of selection runs
                // InsertedPointsComboBox_SelectedIndexChanged, which reads controlsInfo, so this
                // line must stay after InitializePanel.
                InsertedPointsComboBox.SelectedItem = hmiPresenter.SendPerformActionRequest("GetComboBoxValue",
                                                                                                new object[] { this.controlInfo, InsertedPointsComboBox.Name});
                // Convert.ToDecimal turns a null reply into 0, so the label reads "0 m³/ h" when
                // the presenter has no value. The number is formatted in the current culture.
                lblSLFV.Text = Convert.ToDecimal(hmiPresenter.SendPerformActionRequest("GetMonitoringChartParameters", "SLFV")).ToString() + " m³/ h";

                // SetControlValue for FEM may already have set the toggle during initialization.
                // These lines copy its final state onto the editable area and the speed control,
                // because a state set before handlers fire may not have reached them.
                bool changeToggleState = ToggleButton.Checked;
                ChildPanel.Enabled = changeToggleState;
                PCSPSketchviewUserControl.Enabled = changeToggleState;               
            }
        }

        /// <summary>
        /// Null or empty text is treated as "0". Parsing uses the invariant culture with
        /// NumberStyles.Number, so "1,234.5" gives 1234.5 and "12,5" gives 125 because the comma is
        /// read as a thousands separator. Unparseable text such as "abc" makes TryParse fail and
        /// yields 0.
        /// </summary>
        private double GetDouble(string value)
        {
            double num;
            double.TryParse(string.IsNullOrEmpty(value) ? "0" : value, NumberStyles.Number,
                            CultureInfo.InvariantCulture.NumberFormat, out num);
            return num;
        }

        /// <summary>
        /// Populate List of parameter set controls.
        /// </summary>
        /// <param name="controls">User Interface control</param>
        protected void PopulateParamSetControlsList(Control.ControlCollection controls)
        {
            // Recurses only into controls whose exact type is GroupBox or Panel. Subclasses and
            // the FlowLayoutPanel holding the description are skipped, so sketch-view controls
            // placed inside those would not be collected.
            foreach (Control control in controls)
            {
                SketchviewUserControl sketchviewCtrl = control as SketchviewUserControl;
                if (sketchviewCtrl != null)
                {
                    try
                    {
                        this.SketchViewSetControls.Add(sketchviewCtrl);
                    }
                    catch (Exception)//wrong user type control
                    {
                    }
                }
                else
                {
                    // GetType equality rather than "is" is what excludes derived container types
                    // from the walk.
                    var type = control.GetType();
                    if (type == typeof(GroupBox) || type == typeof(Panel))
                    {
                        this.PopulateParamSetControlsList(control.Controls);
                    }
                }
            }
        }

        /// <summary>
        /// Initializes Panel
        /// </summary>
        private void InitializePanel()
        {
            // One entry per collected control, keyed by control name such as
            // "PCQ1SketchviewUserControl". A duplicate name would make Dictionary.Add throw.
            this.controlsInfo = new Dictionary<string, SketchViewSetControlInfo>(this.SketchViewSetControls.Count);
            this.userControls = new Dictionary<string, SketchviewUserControl>(this.SketchViewSetControls.Count);
            foreach (SketchviewUserControl control in this.SketchViewSetControls)
            {
                // A snapshot of the control's designer-time properties. ParameterCode comes from
                // LinkedParameterName, which BindLinkedParameterNames has already filled for any
                // control that lacked it.
                SketchViewSetControlInfo info = new SketchViewSetControlInfo
                {
                    Id = control.Name,
                    ValueControlType = control.ValueControlType,
                    EnumItems = control.EnumItems,
                    LongLabel = control.LabelText,
                    RawValue = control.RawValue,
                    Unit = control.Unit,
                    ParameterCode = control.LinkedParameterName,
                    ValueControlEnabled = control.ValueControlEnabled,
                    Value = control.Value,
                };
                this.controlsInfo.Add(info.Id, info);
                this.userControls.Add(info.Id, control);
            }

            // Hands the whole name-keyed dictionary to the presenter. Later presenter requests
            // refer to these same SketchViewSetControlInfo objects by Id.
            this.hmiPresenter.SendSetInfoRequest("Initialize", this.controlsInfo);
        }

        protected delegate void SetControlValueDelegate(SketchViewSetControlInfo controlInfo);

        /// <summary>
        /// Set control info value.
        /// </summary>
        /// <param name="controlInfo">Control information</param>
        public void SetControlValue(SketchViewSetControlInfo controlInfo)
        {
            // A null info is ignored. Off the UI thread the call is re-queued with BeginInvoke and
            // returns at once, so the update happens asynchronously.
            if (ReferenceEquals(null, controlInfo)) return;
            if (this.InvokeRequired)
            {
                this.BeginInvoke(new MethodInvoker(() => { this.SetControlValue(controlInfo); }));
                return;
            }

            // RawValue is always re-derived from the display text, so a caller's own RawValue is
            // overwritten.
            controlInfo.RawValue = Utilities.GetValueWithoutUnit(controlInfo.Value.ToString());
           
            // FEM is an enumeration with no unit. Every other code asks the presenter for the unit
            // of its displayed value and stores its text on the info.
            if (controlInfo.ParameterCode != "FEM")
            {
                var returned = hmiPresenter.SendPerformActionRequest("GetUnitOfDisplayedValue", controlInfo);
                controlInfo.Unit = returned.ToString();
            }

            // TryGetValue writes into the shared sketchviewUserControl field that the event
            // handlers also use. After this call that field points at the control just updated, or
            // stays null if the Id is unknown.
            if (this.userControls.TryGetValue(controlInfo.Id, out sketchviewUserControl))
            {
                sketchviewUserControl.LinkedParameterName = controlInfo.ParameterCode;
                sketchviewUserControl.ValueControlType = controlInfo.ValueControlType;
                sketchviewUserControl.ValueControlEnabled = controlInfo.ValueControlEnabled;
                sketchviewUserControl.EnumItems = controlInfo.EnumItems;
                sketchviewUserControl.Value = controlInfo.Value;
                sketchviewUserControl.Unit = controlInfo.Unit;
                sketchviewUserControl.RawValue = controlInfo.RawValue;
                // Builds the label from the code and the long label: code "PCQ1" with long label
                // "Flow 1" gives "PCQ1 : Flow 1". An empty long label gives just "PCQ1".
                sketchviewUserControl.LabelText = string.IsNullOrEmpty(controlInfo.LongLabel)
                                                      ? controlInfo.ParameterCode
                                                      : string.Format("{0} : {1}", controlInfo.ParameterCode, controlInfo.LongLabel);

                // When the presenter sent no value, the device's current value is fetched and
                // shown instead. An unknown parameter ends up as an empty string.
                if (string.IsNullOrEmpty(controlInfo.Value.ToString()))
                {
                    controlInfo.Value = this.GetCurrentValue(controlInfo.ParameterCode);
                    sketchviewUserControl.Value = controlInfo.Value;
                }
            }

            // FEM alone drives the toggle. Setting Checked can raise CheckedChanged, whose handler
            // writes the mode back through the presenter and enables or disables the editable
            // area.
            if (string.Equals(controlInfo.Id, FEMSketchviewUserControl.Name))
            {
                // The displayed enumeration text is mapped back to its code by the presenter. Only
                // the exact code "PQ" turns the toggle on; null or any other code turns it off.
                var mode = GetCodeOfEnumeration(controlInfo.ParameterCode, controlInfo.Value.ToString());

                if (mode != null && mode.Equals(PumpMode.PQ.ToString()))
                {
                    ToggleButton.Checked = true;
                }
                else
                {
                    ToggleButton.Checked = false;
                }
            }

            // Every value update redraws. UpdatePQPointsGraph does nothing while the toggle is
            // off, so points reach the charts only in PQ mode.
            UpdatePQPointsGraph();
        }

        /// <summary>
        /// Get Current Value.
        /// </summary>
        /// <param name="parameterId">Parameter Id</param>
        /// <returns></returns>
        private string GetCurrentValue(string parameterId)
        {
            // Builds a throwaway info carrying only the code. A null presenter reply becomes
            // string.Empty, which GetDouble later reads as 0.
            var controlInfo = new SketchViewSetControlInfo { ParameterCode = parameterId };
            var currentValue = this.hmiPresenter.SendPerformActionRequest("GetCurrentValue", controlInfo);
            if (currentValue == null)
            {
                return string.Empty;
            }
            else
            {
                return currentValue.ToString();
            }
        }

        #endregion

        #region Private Methods

        /// <summary>
        /// Bind event handlers for the controls.
        /// </summary>
        /// <param name="controls">Control info</param>
        private void BindEventHanders(Control.ControlCollection controls)
        {
            foreach (Control control in controls)
            {
                // Reuses the shared sketchviewUserControl field as the loop variable, so after
                // binding it holds the last control visited or null.
                this.sketchviewUserControl = control as SketchviewUserControl;
                if (this.sketchviewUserControl != null)
                {
                    this.sketchviewUserControl.GotFocus += this.OnSketchviewControl_GotFocus;
                    this.sketchviewUserControl.Validated += this.OnSketchviewControl_Validated;

                    // Only NumericWithConversion controls get spin handlers. FEM, an Enumeration,
                    // gets focus and validation handlers only.
                    if (this.sketchviewUserControl.ValueControlType == ValueControlType.NumericWithConversion)
                    {
                        sketchviewUserControl.NumericIncremented += this.OnSketchviewControl_NumericIncremented;
                        sketchviewUserControl.NumericDecremented += this.OnSketchviewControl_NumericDecremented;
                    }
                }
                else
                {
                    Type type = control.GetType();
                    // Same exact-type rule as PopulateParamSetControlsList, so both walks reach
                    // the same set of controls.
                    if (type == typeof(GroupBox) || type == typeof(Panel))
                    {
                        this.BindEventHanders(control.Controls);
                    }
                }
            }
        }

        /// <summary>
        /// Binds LinkedParameterName and control
        /// </summary>
        /// <param name="controls">Sketch User Controls</param>
        private void BindLinkedParameterNames(Collection<SketchviewUserControl> controls)
        {
            // Only controls without a LinkedParameterName reach the body. The text before the
            // identifier, upper-cased, becomes the code: "pcq1SketchviewUserControl" gives "PCQ1".
            // The search is ordinal, so the identifier's case must match.
            string parameterIdentifier = "SketchviewUserControl";
            foreach (SketchviewUserControl control in controls)
            {
                SketchviewUserControl linkedParameterControl = control;
                if (linkedParameterControl != null && string.IsNullOrEmpty(linkedParameterControl.LinkedParameterName))
                {
                    string controlName = control.Name;
                    // IndexOf returns -1 when the name lacks the suffix, and Substring then throws
                    // ArgumentOutOfRangeException. A control with an empty LinkedParameterName
                    // must therefore follow the naming rule.
                    string linkedParameterName = controlName.Substring(0, controlName.IndexOf(parameterIdentifier, StringComparison.Ordinal));
                    control.LinkedParameterName = linkedParameterName.ToUpper(CultureInfo.InvariantCulture);
                }
            }
        }

        /// <summary>
        /// Handles Sketched User Control Got focus
        /// </summary>
        /// <param name="sender">Object that raises events</param>
        /// <param name="e">Event Argument</param>
        private void OnSketchviewControl_GotFocus(object sender, EventArgs e)
        {
            // Sets the shared sketchviewUserControl and controlInfo fields. UpdateControlValue
            // later reads controlInfo, so focus, then validation, then update is the sequence it
            // relies on.
            this.sketchviewUserControl = sender as SketchviewUserControl;
            if (this.sketchviewUserControl != null && this.controlsInfo != null)
            {
                if (this.controlsInfo.TryGetValue(this.sketchviewUserControl.Name, out this.controlInfo))
                {
                    // On focus, a numeric control's display text is saved into the info and
                    // replaced by the presenter's edit-mode form of that value, which the user
                    // then edits.
                    if (this.controlInfo.ValueControlType == ValueControlType.NumericWithConversion)
                    {
                        this.controlInfo.Value = this.sketchviewUserControl.Value;
                        this.sketchviewUserControl.Value = this.hmiPresenter.SendPerformActionRequest("GetEditModeValue", this.controlInfo);
                    }
                }
            }
        }

        /// <summary>
        /// Handles Sketched User Control Numeric Incremented
        /// </summary>
        /// <param name="sender">Object that raises events</param>
        /// <param name="e">Event Argument</param>
        private void OnSketchviewControl_NumericIncremented(object sender, EventArgs<string> e)
        {
            // Works on locals only, so unlike the decrement handler it leaves the shared
            // controlInfo and sketchviewUserControl fields untouched. The current text is sent and
            // the presenter's incremented value is shown.
            SketchviewUserControl control = sender as SketchviewUserControl;
            SketchviewUserControl sketchUserControl = control;
            SketchViewSetControlInfo setControlInfo;
            if (sketchUserControl != null && this.controlsInfo != null
                && this.controlsInfo.TryGetValue(sketchUserControl.Name, out setControlInfo))
            {
                setControlInfo.Value = sketchUserControl.Value;
                sketchUserControl.Value = this.hmiPresenter.SendPerformActionRequest("GetIncrementedEditModeValue", setControlInfo);
            }
        }

        /// <summary>
        /// Handles Sketched User Control Numeric Decremented
        /// </summary>
        /// <param name="sender">Object that raises events</param>
        /// <param name="e">Event Argument</param>
        private void OnSketchviewControl_NumericDecremented(object sender, EventArgs<string> e)
        {
            // Unlike the increment handler, this overwrites the shared fields. The next
            // UpdateControlValue would therefore use this control's info until a later focus or
            // validation replaces it.
            this.sketchviewUserControl = sender as SketchviewUserControl;
            if (this.sketchviewUserControl != null && this.controlsInfo != null
                && this.controlsInfo.TryGetValue(this.sketchviewUserControl.Name, out this.controlInfo))
            {
                this.controlInfo.Value = this.sketchviewUserControl.Value;
                this.sketchviewUserControl.Value = this.hmiPresenter.SendPerformActionRequest("GetDecrementedEditModeValue", this.controlInfo);
            }
        }

        /// <summary>
        /// Handles Sketched User Control Validated
        /// </summary>
        /// <param name="sender">Object that raises events</param>
        /// <param name="e">Event Argument</param>
        private void OnSketchviewControl_Validated(object sender, EventArgs e)
        {
            this.sketchviewUserControl = sender as SketchviewUserControl;
            if (this.sketchviewUserControl != null && this.controlsInfo != null)
            {
                if (this.controlsInfo.TryGetValue(this.sketchviewUserControl.Name, out this.controlInfo))
                {
                    // The edited text is copied into the shared info before any presenter call, so
                    // both branches send the user's latest text.
                    this.controlInfo.Value = this.sketchviewUserControl.Value;
                    bool isReturnKey = false, isEscapeKey = false;
                    // Standard Validated events carry plain EventArgs. Return and Escape are
                    // detected only when the control raises Validated with a KeyEventArgs;
                    // otherwise both flags stay false and the value is treated as a normal commit.
                    KeyEventArgs keyEventArgs = e as KeyEventArgs;
                    if (keyEventArgs != null)
                    {
                        switch (keyEventArgs.KeyCode)
                        {
                            case Keys.Return:
                                isReturnKey = true;
                                break;
                            case Keys.Escape:
                                isEscapeKey = true;
                                break;
                        }
                    }

                    if (isEscapeKey)
                    {
                        // Escape asks the presenter to restore the last validated value. No new
                        // display text is set here, and the point is still re-plotted from
                        // controlsInfo below.
                        this.hmiPresenter.SendSetInfoRequest("RestorePreviouslyValidatedNumericValue", this.controlInfo);
                    }
                    else
                    {
                        // PCSP goes through WriteEditModeValue. The PQ codes get their display
                        // text from GetModifiedValueWithUnit and are sent in bulk later by
                        // Ok_Button_Click.
                        if (this.controlInfo.ParameterCode == "PCSP")
                        {
                            this.sketchviewUserControl.Value = this.hmiPresenter.SendPerformActionRequest("WriteEditModeValue", new object[] { this.controlInfo, isReturnKey });
                            this.controlInfo.Value = this.sketchviewUserControl.Value.ToString();                            
                        }
                        else
                        {
                            this.sketchviewUserControl.Value = this.hmiPresenter.SendPerformActionRequest("GetModifiedValueWithUnit", new object[] { this.controlInfo, isReturnKey });
                            this.controlInfo.Value = this.sketchviewUserControl.Value.ToString();
                        }
                    }

                    // Passes the control, while UpdateControlValue takes its parameter code from
                    // the controlInfo field set just above. The two must refer to the same
                    // control.
                    this.UpdateControlValue(this.sketchviewUserControl);
                }
            }
        }

        /// <summary>
        /// Set Gating off status.
        /// </summary>
        /// <param name="controlInfo">Control Info</param>
        public void UpdateGatingOffStatus(SketchViewSetControlInfo controlInfo)
        {
            if (ReferenceEquals(null, controlInfo))
            {
                return;
            }

            if (this.InvokeRequired)
            {
                this.BeginInvoke(new MethodInvoker(() => { this.UpdateGatingOffStatus(controlInfo); }));
                return;
            }

            // Only the value control's enabled state changes. For FEM the same state also gates
            // the toggle, combo, OK and Reset, so when the mode cannot be edited none of the curve
            // actions are available.
            if (this.userControls != null && this.userControls.TryGetValue(controlInfo.Id, out sketchviewUserControl))
            {
                sketchviewUserControl.ValueControlEnabled = controlInfo.ValueControlEnabled;
                if (string.Equals(controlInfo.Id, FEMSketchviewUserControl.Name))
                {
                    ToggleButton.Enabled = FEMSketchviewUserControl.ValueControlEnabled;
                    InsertedPointsComboBox.Enabled = FEMSketchviewUserControl.ValueControlEnabled;
                    Ok_Button.Enabled = FEMSketchviewUserControl.ValueControlEnabled;                    
                    Reset_Button.Enabled = FEMSketchviewUserControl.ValueControlEnabled;
                }
            }
        }

        #endregion
        #region Set Control

        
        /// <summary>
        /// Lists the delegate of control pointer for Boolean arguments
        /// </summary>
        /// <param name="control">Control</param>
        /// <param name="checkedState">check</param>
        private delegate void UpdateControlBooleanArgDelegate(Control control, bool checkedState);

        /// <summary>
        /// Lists the delegate of control pointer for string arguments
        /// </summary>
        /// <param name="panel">Panel holding the control</param>
        /// <param name="control">Panel creating the control</param>
        private delegate void UpdateControlInPanelDelegate(Panel panel, SketchviewUserControl control);

        /// <summary>
        /// Updtate Control Value
        /// </summary>
        /// <param name="ControlInfo">Control</param>
        private void UpdateControlValue(SketchviewUserControl ControlInfo)
        {
            // The null check and parameter code come from the shared controlInfo field, not from
            // the argument. The argument is the control whose raw value is set and plotted.
            if (ReferenceEquals(null, controlInfo))
            {
                return;
            }
            bool isInValidParameterCode = false;
            string parameterCode = controlInfo.ParameterCode;
            // Indexing throws KeyNotFoundException if the Id is not a control name from
            // InitializePanel. The raw value is taken from controlsInfo's text, which the
            // validation handler has just refreshed.
            ControlInfo.RawValue = Utilities.GetValueWithoutUnit(this.controlsInfo[controlInfo.Id].Value.ToString());
           
            switch (parameterCode)
            {
                // Flow codes always update the X of their point: PCQ3 sets chartPoints["P3"].X,
                // even while the toggle is off.
                case "PCQ1":
                    this.AddChartPointX("P1", ControlInfo);
                    break;
                case "PCQ2":
                    this.AddChartPointX("P2", ControlInfo);
                    break;
                case "PCQ3":
                    this.AddChartPointX("P3", ControlInfo);
                    break;
                case "PCQ4":
                    this.AddChartPointX("P4", ControlInfo);
                    break;
                case "PCQ5":
                    this.AddChartPointX("P5", ControlInfo);
                    break;

                default:
                    isInValidParameterCode = true;
                    break;
            }
            if (isInValidParameterCode)
            {
                // Power codes update the Y of their point only while the toggle is on. Other codes
                // such as PCSP or FEM fall through both switches and are not plotted.
                if (ToggleButton.Checked)
                {
                    switch (parameterCode)
                    {
                        case "PCP1":
                            this.AddChartPointY("P1", ControlInfo);
                            break;
                        case "PCP2":
                            this.AddChartPointY("P2", ControlInfo);
                            break;
                        case "PCP3":
                            this.AddChartPointY("P3", ControlInfo);
                            break;
                        case "PCP4":
                            this.AddChartPointY("P4", ControlInfo);
                            break;
                        case "PCP5":
                            this.AddChartPointY("P5", ControlInfo);
                            break;

                        default:
                            break;
                    }
                }
            }
        }
        #endregion Set Control

        #region Update controls

        /// <summary>
        /// update graphical representation.
        /// </summary>
        protected string GetCodeOfEnumeration(string parameterId, string displayedValue)
        {
            // Packs the code and displayed text into a temporary info. Any non-string reply,
            // including null, is returned as null.
            var controlInfo = new SketchViewSetControlInfo { ParameterCode = parameterId, Value = displayedValue };
            return this.hmiPresenter.SendPerformActionRequest("GetCodeOfEnumeration", controlInfo) as string;
        }

        /// <summary>
        /// We can have multiple sets of points inputted, this is the combobox that selects which of those points is represented as the BEP point
        /// </summary>
        /// <param name="sender">Object</param>
        /// <param name="e">Event Argument</param>
        private void rdSelectPointsForBEP_CheckedChanged(object sender, EventArgs e)
        {
            if (this.InvokeRequired)
            {
                this.BeginInvoke(new MethodInvoker(() => { this.rdSelectPointsForBEP_CheckedChanged(sender, e); }));
                return;
            }

            RadioButton rdSender = sender as RadioButton;

            // Designer hides both radio buttons, so this handler runs only if they are shown
            // elsewhere. The combo is enabled only while this radio is the checked sender; every
            // other call disables it.
            if (rdSender != null && rdSender.Name == "rdSelectPointsForBEP" && rdSender.Checked)
                {
                    InsertedPointsComboBox.Enabled = true;
                }
                else
                {
                    InsertedPointsComboBox.Enabled = false;
                }
        }
        
        /// <summary>
        /// Handles the CheckChanged/On_off state change event of the ToggleButton
        /// </summary>
        /// <param name="sender">Object</param>
        /// <param name="e">Event Argument</param>
        private void ToggleButton_CheckedChanged(object sender, EventArgs e)
        {
            if (this.InvokeRequired)
            {
                this.BeginInvoke(new MethodInvoker(() => { this.ToggleButton_CheckedChanged(sender, e); }));
                return;
            }

            CheckBox checkBox = sender as CheckBox;
            // Checked writes code "PQ" to the FEM parameter and unlocks the point editor and
            // speed. The monitoring chart refreshes only when the drive is online.
            if (checkBox != null && checkBox.Checked)
            {
                hmiPresenter.SendSetInfoRequest("UpdateControlValue",
                                                new object[]
                                                {   FEMSketchviewUserControl.LinkedParameterName,
                                                    PumpMode.PQ.ToString()
                                                });
                ChildPanel.Enabled = true;
                PCSPSketchviewUserControl.Enabled = true;
                if (IsOnline)
                {
                    PopulateMonitoringChart();
                }
            }
            else if (checkBox != null && checkBox?.Checked == false)
            {
                // Unchecked writes "NO" and locks the editor and speed. The monitoring chart keeps
                // whatever it last showed.
                hmiPresenter.SendSetInfoRequest("UpdateControlValue",
                                                new object[]
                                                {   FEMSketchviewUserControl.LinkedParameterName,
                                                    PumpMode.NO.ToString()
                                                });
                ChildPanel.Enabled = false;
                PCSPSketchviewUserControl.Enabled = false;
                
            }
        }

        internal void ResetGraph()
        {
            if (this.InvokeRequired)
            {
                // Uses blocking Invoke rather than BeginInvoke, so a caller on another thread
                // waits until the reset has finished.
                this.Invoke(new MethodInvoker(ResetGraph));
                return;
            }

            // Defaults go into the controls first, so the redraw at the end plots them.
            // chartPoints is not cleared, so existing P1–P5 entries are overwritten rather than
            // removed.
            ResetControlsToDefaultValue();
            this.SetStatus(string.Empty, Color.Green); 
            ConfigurationMyChart.Clear();
            MonitoringChart.Clear();
            // Selecting "1" can raise SelectedIndexChanged, which notifies the presenter and moves
            // the BEP marker before the chart is rebuilt.
            this.InsertedPointsComboBox.SelectedItem = "1";
            dataModel = new ChartModel();
            
            UpdatePQPointsGraph();
        }
        #endregion

        #region PQ Data Points

        /// <summary>
        /// Updates the PQ points data and the chart from the given controls
        /// </summary>
        /// <param name="controlsInfo">Sketch view user controls</param>
        private void UpdatePQPointsData(Collection<SketchviewUserControl> controlsInfo)
        {
            // Strips the unit from each control's text into RawValue, then routes by code: PCSP is
            // copied onto the speed control, flow and power codes are plotted, and FEM matches no
            // case. Charting runs once after all controls.
            foreach (var controlInfo in controlsInfo)
            {
                controlInfo.RawValue = Utilities.GetValueWithoutUnit(controlInfo.Value.ToString());
              
                switch (controlInfo.LinkedParameterName)
                {
                    case "PCSP":
                        {
                            this.SetValue(PCSPSketchviewUserControl, controlInfo);
                            break;
                        }
                    case "PCQ1":
                    case "PCQ2":
                    case "PCQ3":
                    case "PCQ4":
                    case "PCQ5":
                        {
                            this.SetControlXInitValue(controlInfo);
                            break;
                        }
                    case "PCP1":
                    case "PCP2":
                    case "PCP3":
                    case "PCP4":
                    case "PCP5":
                        {
                            this.SetControlYInitValue(controlInfo);
                            break;
                        }
                }
            }
            PopulateChart();
        }

        /// <summary>
        /// Does nothing while the toggle is off. Otherwise the named field and the collection item
        /// are the same control, so SetValue reassigns its own values before the X is plotted.
        /// </summary>
        private void SetControlXInitValue(SketchviewUserControl controlInfo)
        {
            if (ReferenceEquals(null, controlInfo))
            {
                return;
            }

           
            string parameterCode = controlInfo.LinkedParameterName;
            if (ToggleButton.Checked)
            {
                switch (parameterCode)
                {
                    case "PCQ1":
                        {
                            this.SetValue(PCQ1SketchviewUserControl, controlInfo);
                            this.AddChartPointX("P1", controlInfo);
                            break;
                        }

                    case "PCQ2":
                        {
                            this.SetValue(PCQ2SketchviewUserControl, controlInfo);
                            this.AddChartPointX("P2", controlInfo);
                            break;
                        }

                    case "PCQ3":
                        {
                            this.SetValue(PCQ3SketchviewUserControl, controlInfo);
                            this.AddChartPointX("P3", controlInfo);
                            break;
                        }

                    case "PCQ4":
                        {
                            this.SetValue(PCQ4SketchviewUserControl, controlInfo);
                            this.AddChartPointX("P4", controlInfo);
                            break;
                        }

                    case "PCQ5":
                        {
                            this.SetValue(PCQ5SketchviewUserControl, controlInfo);
                            this.AddChartPointX("P5", controlInfo);
                            break;
                        }

                    default:
                        break;
                }
            }
        }

        /// <summary>
        /// Parameter is the m_CurrentValues key, such as "PCP2". The raw value is read from
        /// controlsInfo by the control's Name, which throws KeyNotFoundException if the control is
        /// not in that dictionary.
        /// </summary>
        private void UpdateMonitoringValue(string Parameter, SketchviewUserControl ControlInfo)
        {
            if (ReferenceEquals(null, ControlInfo))
            {
                return;
            }
            bool isInValidParameterCode = false;
            string parameterCode = Parameter;
            ControlInfo.RawValue = Utilities.GetValueWithoutUnit(this.controlsInfo[ControlInfo.Name].Value.ToString());

            switch (parameterCode)
            {
                case "PCQ1":
                    this.AddMonitoringChartPointX("P1", ControlInfo);
                    break;
                case "PCQ2":
                    this.AddMonitoringChartPointX("P2", ControlInfo);
                    break;
                case "PCQ3":
                    this.AddMonitoringChartPointX("P3", ControlInfo);
                    break;
                case "PCQ4":
                    this.AddMonitoringChartPointX("P4", ControlInfo);
                    break;
                case "PCQ5":
                    this.AddMonitoringChartPointX("P5", ControlInfo);
                    break;

                default:
                    isInValidParameterCode = true;
                    break;
            }
            if (isInValidParameterCode)
            {
                // As on the configuration chart, power points are added only while the toggle is
                // on.
                if (ToggleButton.Checked)
                {
                    switch (parameterCode)
                    {
                        case "PCP1":
                            this.AddMonitoringChartPointY("P1", ControlInfo);
                            break;
                        case "PCP2":
                            this.AddMonitoringChartPointY("P2", ControlInfo);
                            break;
                        case "PCP3":
                            this.AddMonitoringChartPointY("P3", ControlInfo);
                            break;
                        case "PCP4":
                            this.AddMonitoringChartPointY("P4", ControlInfo);
                            break;
                        case "PCP5":
                            this.AddMonitoringChartPointY("P5", ControlInfo);
                            break;

                        default:
                            break;
                    }
                }
            }
        }

        /// <summary>
        /// Mirror of SetControlXInitValue for the power codes; it likewise does nothing while the
        /// toggle is off.
        /// </summary>
        private void SetControlYInitValue(SketchviewUserControl controlInfo)
        {
            if (ReferenceEquals(null, controlInfo))
            {
                return;
            }

            string parameterCode = controlInfo.LinkedParameterName;

            
            if (ToggleButton.Checked)
            {
                switch (parameterCode)
                {
                    case "PCP1":
                        {
                            this.SetValue(PCP1SketchviewUserControl, controlInfo);
                            this.AddChartPointY("P1", controlInfo);
                            break;
                        }

                    case "PCP2":
                        {
                            this.SetValue(PCP2SketchviewUserControl, controlInfo);
                            this.AddChartPointY("P2", controlInfo);
                            break;
                        }

                    case "PCP3":
                        {
                            this.SetValue(PCP3SketchviewUserControl, controlInfo);
                            this.AddChartPointY("P3", controlInfo);
                            break;
                        }

                    case "PCP4":
                        {
                            this.SetValue(PCP4SketchviewUserControl, controlInfo);
                            this.AddChartPointY("P4", controlInfo);
                            break;
                        }

                    case "PCP5":
                        {
                            this.SetValue(PCP5SketchviewUserControl, controlInfo);
                            this.AddChartPointY("P5", controlInfo);
                            break;
                        }

                    default:
                        break;
                }
            }
        }

        private void AddChartPointX(string pointName, SketchviewUserControl ControlInfo)
        {

            // P1–P5 entries are created on first use. X and Y are filled by separate calls, so an
            // entry can hold a flow with no power yet, or the reverse.
            if (!this.chartPoints.ContainsKey(pointName))
            {
                this.chartPoints[pointName] = new PointData();
            }

            // Example: PCQ2 with raw "12.5" sets chartPoints["P2"].X to 12.5. Empty or unparseable
            // raw text sets it to 0.
            this.chartPoints[pointName].X = this.GetDouble(ControlInfo.RawValue.ToString());

            // PCQ1–PCQ5 map to indexes 0–4; any other code leaves the index at 0. The point is
            // inserted with the entry's current Y.
            int pointIndex = 0;
            switch(ControlInfo.LinkedParameterName)
            {
                case "PCQ1":
                pointIndex = 0;
                    break;
                case "PCQ2":
                    pointIndex = 1;
                    break;
                case "PCQ3":
                    pointIndex = 2;
                    break;
                case "PCQ4":
                    pointIndex = 3;
                    break;
                case "PCQ5":
                    pointIndex = 4;
                    break;
            }
            dataModel.InsertPoint(pointIndex, this.chartPoints[pointName].X, this.chartPoints[pointName].Y);
            // Copies the plotted text back into controlsInfo. Validation and the OK write read
            // that dictionary, not the controls.
            this.controlsInfo[ControlInfo.Name].Value = ControlInfo.Value;
            this.controlsInfo[ControlInfo.Name].RawValue = ControlInfo.RawValue;

            // Removing then re-adding keeps one entry per code, pointing at the latest control.
            if (m_CurrentValues.ContainsKey(ControlInfo.LinkedParameterName))
            {
                m_CurrentValues.Remove(ControlInfo.LinkedParameterName);
                m_CurrentValues.Add(ControlInfo.LinkedParameterName, ControlInfo);
            }
            else
            {
                m_CurrentValues.Add(ControlInfo.LinkedParameterName, ControlInfo);
            }

        }

        private void AddChartPointY(string pointName, SketchviewUserControl ControlInfo)
        {

            if (!this.chartPoints.ContainsKey(pointName))
            {
                this.chartPoints[pointName] = new PointData();
            }

            // Example: PCP2 with raw "3.5" sets chartPoints["P2"].Y to 3.5. The point is then
            // appended at the X already stored for P2.
            this.chartPoints[pointName].Y = this.GetDouble(ControlInfo.RawValue.ToString());
            dataModel.AddPointAt(this.chartPoints[pointName].X, this.chartPoints[pointName].Y);
            this.controlsInfo[ControlInfo.Name].Value = ControlInfo.Value;
            this.controlsInfo[ControlInfo.Name].RawValue = ControlInfo.RawValue;

            if (m_CurrentValues.ContainsKey(ControlInfo.LinkedParameterName))
            {
                m_CurrentValues.Remove(ControlInfo.LinkedParameterName);
                m_CurrentValues.Add(ControlInfo.LinkedParameterName, ControlInfo);
            }
            else
            {
                m_CurrentValues.Add(ControlInfo.LinkedParameterName, ControlInfo);
            }

        }

        private void AddMonitoringChartPointX(string pointName, SketchviewUserControl ControlInfo)
        {

            if (!this.m_MonitoringchartPoints.ContainsKey(pointName))
            {
                this.m_MonitoringchartPoints[pointName] = new PointData();
            }

            // The monitoring X comes from the device's current value via the presenter, not the
            // edited text, so unsaved edits do not move this chart. A missing value reads as 0.
            this.m_MonitoringchartPoints[pointName].X = this.GetDouble(Utilities.GetValueWithoutUnit(GetCurrentValue(ControlInfo.LinkedParameterName)));
            int pointIndex = 0;
            switch (ControlInfo.LinkedParameterName)
            {
                case "PCQ1":
                    pointIndex = 0;
                    break;
                case "PCQ2":
                    pointIndex = 1;
                    break;
                case "PCQ3":
                    pointIndex = 2;
                    break;
                case "PCQ4":
                    pointIndex = 3;
                    break;
                case "PCQ5":
                    pointIndex = 4;
                    break;
            }
            m_MonitoringDataModel.InsertPoint(pointIndex, this.m_MonitoringchartPoints[pointName].X, this.m_MonitoringchartPoints[pointName].Y);
        }

        private void AddMonitoringChartPointY(string pointName, SketchviewUserControl ControlInfo)
        {

            if (!this.m_MonitoringchartPoints.ContainsKey(pointName))
            {
                this.m_MonitoringchartPoints[pointName] = new PointData();
            }

            // The Y is also read from the current device value. The control's own text is then
            // written into controlsInfo.
            this.m_MonitoringchartPoints[pointName].Y = this.GetDouble(Utilities.GetValueWithoutUnit(GetCurrentValue(ControlInfo.LinkedParameterName)));
            m_MonitoringDataModel.AddPointAt(this.m_MonitoringchartPoints[pointName].X, this.m_MonitoringchartPoints[pointName].Y);
            this.controlsInfo[ControlInfo.Name].Value = ControlInfo.Value;
            // RawValue is normalised to an invariant number string: if stripping the unit leaves
            // "3.50", RawValue becomes "3.5".
            this.controlsInfo[ControlInfo.Name].RawValue = this.GetDouble(Utilities.GetValueWithoutUnit(ControlInfo.Value.ToString())).ToString(CultureInfo.InvariantCulture);
        }

        private void SetControlSpeed(SketchViewSetControlInfo controlInfo)
        {
             // Applies a speed value to the PCSP control, marshalled to the UI thread with
             // BeginInvoke. Infos with any other code are ignored.
             if (this.InvokeRequired)
            {
                this.BeginInvoke(new MethodInvoker(() => { this.SetControlSpeed(controlInfo); }));
                return;
            }   
            
            if (!ReferenceEquals(null, controlInfo))
            {
                if ("PCSP".Equals(controlInfo.ParameterCode))
                {
                    this.controlsInfo[controlInfo.ParameterCode].Value = controlInfo.Value;
                    this.PCSPSketchviewUserControl.Value = controlInfo.Value;
                    this.PCSPSketchviewUserControl.RawValue = controlInfo.RawValue;
                }
           }
        }

        /// <summary>
        /// Copies value, code, modified flag, raw value and unit from the second control onto the
        /// first. Both arguments may be the same instance.
        /// </summary>
        private void SetValue(SketchviewUserControl ControlEx, SketchviewUserControl ControlInfo)
        {
            ControlEx.Value = ControlInfo.Value;
            ControlEx.LinkedParameterName = ControlInfo.LinkedParameterName;
            ControlEx.ModifiedCv = ControlInfo.ModifiedCv;
            ControlEx.RawValue = ControlInfo.RawValue;
            ControlEx.Unit = ControlInfo.Unit;
        }
        
        private void UpdatePQPointsGraph()
        {
            // The PQ data is refreshed only in PQ mode. The monitoring chart is then rebuilt only
            // when online.
            if (FEMSketchviewUserControl !=null && ToggleButton.Checked)
            {
                UpdatePQPointsData(SketchViewSetControls);
                if (IsOnline)
                {
                    PopulateMonitoringChart();
                }
            }
        }
        #region Charting

        private void PopulateChart()
        {
            // The chart and model are rebuilt from scratch each time, so points no longer in
            // chartPoints disappear.
            ConfigurationMyChart.Clear();
            dataModel = new ChartModel();
            string pcqName = "PCQ";
            string pcpName = "PCP";
            // With no selection the BEP uses point 1. Selecting "3" targets the keys
            // "PCQ3SketchviewUserControl" and "PCP3SketchviewUserControl".
            string point = "1";
            if (InsertedPointsComboBox?.SelectedItem != null)
            {
                point = InsertedPointsComboBox?.SelectedItem?.ToString();
            }
            pcqName = pcqName + point;
            pcpName = pcpName + point;
            foreach (var control in SketchViewSetControls)
            {                
                // Both selected entries have their raw values refreshed from their text on every
                // loop pass, before the BEP coordinates are read.
                controlsInfo[pcqName + SKETCHVIEWUSERCONTROL].RawValue = Utilities.GetValueWithoutUnit(controlsInfo[pcqName + SKETCHVIEWUSERCONTROL]?.Value?.ToString());
                controlsInfo[pcpName + SKETCHVIEWUSERCONTROL].RawValue = Utilities.GetValueWithoutUnit(controlsInfo[pcpName + SKETCHVIEWUSERCONTROL]?.Value?.ToString());
                // A "BEP" point is added once for each control whose code contains the selected
                // names. With PCQ3 and PCP3 present that is two additions at the same (Q3, P3)
                // coordinates.
                if (control.LinkedParameterName.Contains(pcpName) || control.LinkedParameterName.Contains(pcqName))
                {
                    ConfigurationMyChart.AddCustomPoint("BEP", GetDouble(controlsInfo[pcqName + SKETCHVIEWUSERCONTROL]?.RawValue?.ToString()), GetDouble(controlsInfo[pcpName + SKETCHVIEWUSERCONTROL]?.RawValue?.ToString()));
                }
            }

            if (chartPoints != null)
            {
                // All P1–P5 entries in chartPoints are added to the fresh model, then drawn as the
                // "Data" series.
                dataModel.AddPoints(chartPoints);            
                ConfigurationMyChart.AddSeries("Data", this.dataModel);
            }
            ConfigurationMyChart.XAxisTitle = GetXUnit();
            ConfigurationMyChart.YAxisTitle = GetYUnit();
            
        }

        internal void PopulateMonitoringChart()
        {
            if (this.InvokeRequired)
            {
                this.BeginInvoke(new MethodInvoker(PopulateMonitoringChart));
                return;
            }
            // A fresh model and a cleared chart, so repeated refreshes do not stack series.
            m_MonitoringDataModel = new ChartModel();
            MonitoringChart.Clear();
            
            // Each previously plotted code is re-read from the device, which updates
            // m_MonitoringchartPoints before the series is drawn.
            foreach (var item in m_CurrentValues)
            {
                this.UpdateMonitoringValue(item.Key, item.Value);
            }
            if (m_MonitoringchartPoints != null)
            {
                MonitoringChart.AddMonitoringSeries("Data", this.m_MonitoringDataModel);
                m_MonitoringDataModel.AddPoints(m_MonitoringchartPoints);
                
            }
            MonitoringChart.XAxisTitle = GetXUnit();
            MonitoringChart.YAxisTitle = GetYUnit();
           
            // Expects a list of at least two decimals: the first is shown as the estimated flow
            // and used as X of the "MON" marker, the second is its Y. A null or shorter reply
            // throws here.
            var monitoringValues = hmiPresenter.SendGetInfoRequest("MonitoringGraphValues") as IList<decimal>;
                lblSLFV.Text = monitoringValues[0].ToString() + " m³/h";
                MonitoringChart.AddMonitoringCustomPoint("MON", GetDouble(monitoringValues[0].ToString()), GetDouble(monitoringValues[1].ToString()));
           
        }

        internal void ClearMonitoringGraph()
        {
            // Drops the monitoring series and model but keeps m_MonitoringchartPoints and
            // m_CurrentValues, so the next PopulateMonitoringChart redraws the same codes.
            m_MonitoringDataModel = new ChartModel();
            MonitoringChart.Clear();

        }

        #endregion Charting

        private string GetXUnit()
        {
            // Returns the default "m³/h" unless controlsInfo has an entry keyed exactly "PCQ1";
            // its entries are otherwise keyed by control name.
            string unit = "m³/h";
          
            if (controlsInfo.ContainsKey("PCQ1"))
            {
               
                unit = controlsInfo["PCQ1"].Unit.ToString();
            }
            return unit;
        }

        private string GetYUnit()
        {
            // Same rule for power: "kW" unless there is an entry keyed exactly "PCP1".
            string unit = "kW";

            if (controlsInfo.ContainsKey("PCP1"))
            {

                unit = controlsInfo["PCP1"].Unit.ToString();
            }

            return unit;

        }


        private void InsertedPointsComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
           // Reports the combo's name and selected text to the presenter, which BuildLayout later
           // reads back through "GetComboBoxValue".
           hmiPresenter.SendSetInfoRequest("UpdateInsertedPointsComboBox", new object[] { InsertedPointsComboBox.Name, InsertedPointsComboBox?.SelectedItem?.ToString() });

           // Selecting "4" builds the keys "PCQ4SketchviewUserControl" and
           // "PCP4SketchviewUserControl". The marker moves to that pair's raw values, with empty
           // text plotted as 0.
           string pcq = "PCQ" + InsertedPointsComboBox?.SelectedItem?.ToString() + SKETCHVIEWUSERCONTROL;
           string pcp = "PCP" + InsertedPointsComboBox?.SelectedItem?.ToString() + SKETCHVIEWUSERCONTROL;           
           if (controlsInfo.ContainsKey(pcq) || controlsInfo.ContainsKey(pcp))
           {
               controlsInfo[pcq].RawValue = controlsInfo[pcq].RawValue;
               ConfigurationMyChart.UpdateCustomPoint("BEP", GetDouble(controlsInfo[pcq].RawValue.ToString()), GetDouble(controlsInfo[pcp].RawValue.ToString()));
           }

        }

        /// <summary>
        /// Ok button click event handler
        /// </summary>
        /// <param name="sender">OK button</param>
        /// <param name="e">Event Args</param>
        private void Ok_Button_Click(object sender, EventArgs e)
        {

            // Nothing is written unless validation and ApplyChanges both succeed. The panel is
            // disabled for the duration of the write.
            Dictionary<string, SketchViewSetControlInfo> ToDrive = new Dictionary<string, SketchViewSetControlInfo>();
            if (this.ValidateDialog())
            {
                this.ConfigurationPanel.Enabled = false;
                // Only the ten PQ point infos are sent; PCSP and FEM are written through their own
                // paths.
                ToDrive = ValuetobeUpdatedToDrive();
                hmiPresenter.SendPerformActionRequest("WriteParametersToDrive", new object[] { ToDrive });
                if (IsOnline)
                {
                    PopulateMonitoringChart();
                }                
                // Clears the wait message that ValidateUserData set.
                this.SetStatus(string.Empty, Color.Green);
                this.ConfigurationPanel.Enabled = true;                
            }
        }

        /// <summary>
        /// Validates the Dialog
        /// </summary>
        protected bool ValidateDialog()
        {
            // Data checks run first. ApplyChanges is requested only if they pass, and any
            // exception from it is swallowed as a false result, so Ok_Button_Click then writes
            // nothing.
            bool status = false;
            if (this.ValidateUserData())
            {
                try
                {
                    this.hmiPresenter.SendPerformActionRequest("ApplyChanges", null);
                    status = true;
                }
                catch (Exception)
                {

                    status = false;
                }
            }
            return status;
        }

        /// <summary>
        /// Validate the User Data
        /// </summary>
        private bool ValidateUserData()
        {
            bool result = this.ValidateData();
            if (result)
            {
                // The wait message is shown before ApplyChanges runs, and stays if ApplyChanges
                // fails.
                this.SetStatus(Resources.PumpCurvePoints_Message_Please_wait, Color.Green);
            }

            return result;
        }
        /// <summary>
        /// Validate that all the power values are non-zero.
        /// </summary>
        /// <returns></returns>
        private bool ValidatePowerValues()
        {
            // Reads raw values from controlsInfo. Empty or unparseable text counts as 0 and fails
            // the check, but the power points are not checked for order.
            double fP1 = GetDouble(controlsInfo[PCP1SketchviewUserControl.Name].RawValue);
            double fP2 = GetDouble(controlsInfo[PCP2SketchviewUserControl.Name].RawValue);
            double fP3 = GetDouble(controlsInfo[PCP3SketchviewUserControl.Name].RawValue);
            double fP4 = GetDouble(controlsInfo[PCP4SketchviewUserControl.Name].RawValue);
            double fP5 = GetDouble(controlsInfo[PCP5SketchviewUserControl.Name].RawValue);
       
            return (fP1 != 0 && fP2 != 0 && fP3 != 0 && fP4 != 0 && fP5 != 0);
        }
        /// <summary>
        /// Validate the chart with data
        /// </summary>
        /// <returns></returns>
        private bool ValidateData()
        {
            StringBuilder messages = new StringBuilder();
            // Flow values must be strictly increasing: 10, 20, 20, 30, 40 fails at Q2 < Q3. No
            // value is checked for zero or sign here, so Q1 may be 0.
            double fQ1 = GetDouble(controlsInfo[PCQ1SketchviewUserControl.Name].RawValue);
            double fQ2 = GetDouble(controlsInfo[PCQ2SketchviewUserControl.Name].RawValue);
            double fQ3 = GetDouble(controlsInfo[PCQ3SketchviewUserControl.Name].RawValue);
            double fQ4 = GetDouble(controlsInfo[PCQ4SketchviewUserControl.Name].RawValue);
            double fQ5 = GetDouble(controlsInfo[PCQ5SketchviewUserControl.Name].RawValue);
            bool isValid = (fQ1 < fQ2) && (fQ2 < fQ3) && (fQ3 < fQ4) && (fQ4 < fQ5);
            if (!isValid)
            {
                messages.AppendLine(Resources.PumpCurvePoints_Message_PCQx_data);
            }
            // Power is checked only when FEM's enumeration code is exactly "PQ".
            if (GetCodeOfEnumeration(FEMSketchviewUserControl.LinkedParameterName, (FEMSketchviewUserControl.Value).ToString()) == PumpMode.PQ.ToString())
			{	
				if (!ValidatePowerValues()) 
				{
					messages.AppendLine(Resources.PumpCurvePoints_Message_PCPx_data);
					isValid = false;
				}
			}
			// The speed is read from the control's RawValue, not from controlsInfo. A zero, empty
			// or unparseable speed fails in every mode.
			if (GetDouble(PCSPSketchviewUserControl.RawValue) == 0) 
			{ 			  
					messages.AppendLine(Resources.PumpCurvePoints_Message_Reference_speed);				
					isValid = false;	

			}
            // All failed checks are reported together, one line each, in red.
            if (!isValid)
            {
                this.SetStatus(messages.ToString(), Color.Red);
            }

            return isValid;
        }

       
        /// <summary>
        /// set warning status.
        /// </summary>
        /// <param name="message">Error message</param>
        /// <param name="color">Warning color</param>
        private void SetStatus(string message, Color color)
        {
            lblStatus.Text = message;
            lblStatus.ForeColor = color;
        }
        #endregion PQ Data Points

        #region Reset Functionality

        /// <summary>
        /// Reset Button Click.
        /// </summary>
        /// <param name="sender">Sender Object</param>
        /// <param name="e">Event Arguments</param>
        private void Reset_Button_Click(object sender, EventArgs e)
        {
            // The panel stays disabled while the presenter resets the parameters. Its reply maps
            // codes to display values, and only PQ point codes are applied to the controls.
            this.ConfigurationPanel.Enabled = false;
            Dictionary<string, string> result = hmiPresenter.SendPerformActionRequest("UpdateParameterToDefaultValue", null) as Dictionary<string, string>;

            if (result != null)
            {
                foreach (var dictionary in result)
                {
                    switch (dictionary.Key)
                    {
                        case "PCQ1":
                            PCQ1SketchviewUserControl.Value = dictionary.Value;
                            break;
                        case "PCQ2":
                            PCQ2SketchviewUserControl.Value = dictionary.Value;
                            break;
                        case "PCQ3":
                            PCQ3SketchviewUserControl.Value = dictionary.Value;
                            break;
                        case "PCQ4":
                            PCQ4SketchviewUserControl.Value = dictionary.Value;
                            break;
                        case "PCQ5":
                            PCQ5SketchviewUserControl.Value = dictionary.Value;
                            break;
                        case "PCP1":
                            PCP1SketchviewUserControl.Value = dictionary.Value;
                            break;
                        case "PCP2":
                            PCP2SketchviewUserControl.Value = dictionary.Value;
                            break;
                        case "PCP3":
                            PCP3SketchviewUserControl.Value = dictionary.Value;
                            break;
                        case "PCP4":
                            PCP4SketchviewUserControl.Value = dictionary.Value;
                            break;
                        case "PCP5":
                            PCP5SketchviewUserControl.Value = dictionary.Value;
                            break;
                    }
                }
            }
            // The defaults reach controlsInfo and the charts only through UpdatePQPointsGraph
            // below, which runs only while the toggle is on.
            ConfigurationMyChart.Clear();
            MonitoringChart.Clear();
            // Index 0 selects "1". A change of selection runs the combo handler, which notifies
            // the presenter and moves the BEP marker.
            InsertedPointsComboBox.SelectedIndex = 0;
            this.SetStatus(string.Empty, Color.Green);
            this.ConfigurationPanel.Enabled = true;
            UpdatePQPointsGraph();
            
        }

        /// <summary>
        /// Reset Control Individual Default value
        /// </summary>
        private void ResetControlsToDefaultValue()
        {
            // The direct cast lets a null reply through and skips the loop. A non-null reply of
            // any other type throws InvalidCastException.
            this.ControlDefaultValues = (Dictionary<string, string>)hmiPresenter.SendGetInfoRequest("GetValues");
            if (this.ControlDefaultValues != null)
            {
                foreach (var dictionary in this.ControlDefaultValues)
                {
                    switch (dictionary.Key)
                    {
                        // Unlike the point codes, PCSP also gets its raw value set, because
                        // ValidateData reads the speed from the control's RawValue.
                        case "PCSP":
                            PCSPSketchviewUserControl.Value = dictionary.Value;
                            this.PCSPSketchviewUserControl.RawValue = dictionary.Value;
                            break;
                        case "PCQ1":
                            PCQ1SketchviewUserControl.Value = dictionary.Value;
                            break;
                        case "PCQ2":
                            PCQ2SketchviewUserControl.Value = dictionary.Value;
                            break;
                        case "PCQ3":
                            PCQ3SketchviewUserControl.Value = dictionary.Value;
                            break;
                        case "PCQ4":
                            PCQ4SketchviewUserControl.Value = dictionary.Value;
                            break;
                        case "PCQ5":
                            PCQ5SketchviewUserControl.Value = dictionary.Value;
                            break;
                        case "PCP1":
                            PCP1SketchviewUserControl.Value = dictionary.Value;
                            break;
                        case "PCP2":
                            PCP2SketchviewUserControl.Value = dictionary.Value;
                            break;
                        case "PCP3":
                            PCP3SketchviewUserControl.Value = dictionary.Value;
                            break;
                        case "PCP4":
                            PCP4SketchviewUserControl.Value = dictionary.Value;
                            break;
                        case "PCP5":
                            PCP5SketchviewUserControl.Value = dictionary.Value;
                            break;
                    }
                }
            }
        }

        /// <summary>
        /// Help button event handler.
        /// </summary>
        /// <param name="sender">Help button object.</param>
        /// <param name="e">Event arguments</param>
        private void Help_Button_Click(object sender, EventArgs e)
        {
            // Tag must be set on the panel; a null Tag throws NullReferenceException here.
            this.hmiPresenter.ShowHelp(this.Tag.ToString());
        }

        private Dictionary<string, SketchViewSetControlInfo> ValuetobeUpdatedToDrive()
        {
            // Keyed by parameter code rather than control name. Only the five flow and five power
            // codes are included.
            Dictionary<string, SketchViewSetControlInfo> ToBeUpdated = new Dictionary<string, SketchViewSetControlInfo>();
            foreach (var item in controlsInfo)
            {
                string name = item.Value.ParameterCode;
                switch (name)
                {
                    case "PCP1":
                    case "PCP2":
                    case "PCP3":
                    case "PCP4":
                    case "PCP5":
                    case "PCQ1":
                    case "PCQ2":
                    case "PCQ3":
                    case "PCQ4":
                    case "PCQ5":

                        ToBeUpdated.Add(item.Value.ParameterCode, item.Value);
                        break;
                    default:
                        break;
                }
            }
            return ToBeUpdated;
        }

        /// <summary>
        /// Lists the possible values for mode
        /// </summary>
        private enum PumpMode
        {
            /// <summary>
            /// Pump curve not used
            /// </summary>
            NO,

            /// <summary>
            /// Power-flow (PQ) pump curve
            /// </summary>
            PQ,
        }

        #endregion Reset Functionality


    }
}
