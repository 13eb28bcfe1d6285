/*
 * Builds an anti-jam settings page in which parameter controls sit on a diagram, and connects each
 * control to a presenter that serves and stores its values. BuildLayout runs once: it walks the
 * control tree for sketchview controls, fills in missing parameter names from control names,
 * subscribes to their edit events and sends every control's description to the presenter. User
 * edits then go to the presenter as named requests, and each reply is written back into the
 * control. The presenter pushes updates through SetControlValue and UpdateGatingOffStatus, which
 * re-post themselves to the UI thread when needed. CreateHMIPresenter must run before BuildLayout,
 * because initialization already sends requests. The enumeration code of the JETC control decides
 * whether the group of sequence controls is enabled.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;
using CommonSketchviewUserControl;
using GUILibraryInterfaces.UIPresenter;
using HMIDeviceLibrary.Wizard;
using KernelInterfaces;
using UIMessagesLibrary;

namespace ATV320SolarAntiJamHMI.AntiJam
{
    public class AntiJamHMIPanel : WizardPage
    {
        #region Fields

        /// <summary>
        /// Set only after every BuildLayout step has completed, so later calls do nothing.
        /// </summary>
        protected bool layoutBuilt;
        protected bool isTooltipNeeded;

        protected const string ParameterManagerBrickPath =
            "ATV320#DEV#Drive#DeviceModule.CD.ParameterModel";

        private const string ATV320SOLAR_ANTIJAM_PANEL_ID = @"AntiJamHMIPanel";

        /// <summary>
        /// Shared scratch references that most event handlers and SetControlValue overwrite on each
        /// call; they hold nothing meaningful between calls.
        /// </summary>
        private SketchviewUserControl sketchviewUserControl;
        private SketchViewSetControlInfo controlInfo;
        private AntiJamHmiPresenter hmiPresenter;

        /// <summary>
        /// Both maps are keyed by control Name, not by parameter code, so two controls bound to the
        /// same parameter keep separate entries.
        /// </summary>
        private Dictionary<string, SketchViewSetControlInfo> controlsInfo;
        private Dictionary<string, SketchviewUserControl> userControls;
        #endregion

        #region DesignerFields
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Label lblAntijamDef;
        private System.Windows.Forms.Label lblAntiJam;
        private Label lblTitle;
        private Panel panel1;
        private Panel customAntijamflowpanel;
        private PictureBox AntiJampictureBox;
        private Label lblnoOfcycles;
        private Label lblfwdtime;
        private Label label1;
        private Label lblrevtime;
        private Label lblfwdacc;
        private Label lblfwdDec;
        private Label lblrevacc;
        private Label lblrevdec;
        private Label label6;
        private Label lblfwdspd;
        private Label JFDSLabel;
        private Label label3;
        private Label lblrevspd;
        private Label LabelJRVS;
        private Label JRVSLabel;
        private Label label5;
        private Label label7;
        private Label JDERLabel;
        private Label JZSTLabel;
        private Label JRVTLabel;
        private Label JACCLabel;
        private Label JDECLabel;
        private Label JACRLabel;
        private Label JFDTLabel;
        private Label LabelJFDS;
        private SketchviewUserControl JDECSketchViewUserControl;
        private SketchviewUserControl JDERSketchViewUserControl;
        /// <summary>
        /// Holds the diagram and the sequence parameter controls; its Enabled flag follows the JETC
        /// enumeration code, which enables or disables all of them together.
        /// </summary>
        private Panel panel2;
        private Label JNBCLabel;
        private SketchviewUserControl JNBCSketchViewUserControl;
        private SketchviewUserControl JZSTSketchViewUserControl;
        private SketchviewUserControl JFDTSketchViewUserControl;
        private SketchviewUserControl JRVTSketchViewUserControl;
        private SketchviewUserControl JACCSketchViewUserControl;
        private SketchviewUserControl JACRSketchViewUserControl;
        /// <summary>
        /// The JRVS2 and JRVS1 controls both link to JRVS, and the JFDS2 and JFDS1 controls both
        /// link to JFDS, so each of those parameters appears twice on the diagram.
        /// </summary>
        private SketchviewUserControl JRVS2SketchViewUserControl;
        private SketchviewUserControl JFDS2SketchViewUserControl;
        private SketchviewUserControl JRVS1SketchViewUserControl;
        private SketchviewUserControl JFDS1SketchViewUserControl;
        private Label label2;
        private SketchviewUserControl JAMSSketchViewUserControl;
        private Label JAMSLabel;
        private SketchviewUserControl JETCSketchViewUserControl;
        
        private Label label8;
        private Panel panel3;
        #endregion DesignerFields


        #region Property and Methods

        /// <summary>
        /// Get the code of an enumeration from its displayed value
        /// </summary>
        /// <param name="parameterId"></param>
        /// <param name="displayedValue"></param>
        /// <returns></returns>
        protected string GetCodeOfEnumeration(string parameterId, string displayedValue)
        {
            // Only the parameter code and the displayed text are filled in; the presenter maps
            // that text to the enumeration code.
            SketchViewSetControlInfo Code = new SketchViewSetControlInfo()
            {
                ParameterCode = parameterId,
                Value = displayedValue
            };

            // The "as" cast gives null when the reply is not a string, and callers then compare
            // null against "NO".
            return hmiPresenter.SendPerformActionRequest("GetCodeOfEnumeration", Code) as string;
        }

        public AntiJamHMIPanel()
        {
            InitializeComponent();
            // The panel id is assigned after the designer controls exist.
            panelId = ATV320SOLAR_ANTIJAM_PANEL_ID;
        }

        public override HMIPresenter CreateHMIPresenter(string Id_m)
        {
            // Created lazily and only once; a later call with a different id still returns the
            // first presenter.
            if (hmiPresenter == null)
            {
                hmiPresenter = new AntiJamHmiPresenter(Id_m, this);
            }

            return hmiPresenter;
        }

        public override HMIPresenter GetHMIPresenter(string id)
        {
            // The id is ignored; before CreateHMIPresenter has run this returns null.
            return hmiPresenter;
        }

        /// <summary>
        /// Get Sketchview control present in panel.
        /// </summary>
        public Collection<SketchviewUserControl> SketchViewSetControls { get; private set; }

        #region Methods

        public override void BuildLayout(string context)
        {
            // The order of these steps matters: names must be bound before InitializePanel copies
            // LinkedParameterName into ParameterCode, and events are bound once only, because the
            // guard stops a second subscription. If any step throws, the flag stays false and the
            // next call starts again with a new collection.
            if (!layoutBuilt)
            {
                SketchViewSetControls = new Collection<SketchviewUserControl>();

                base.BuildLayout(context);

                PopulateParamSetControlsList(Controls);

                BindLinkedParameterNames(SketchViewSetControls);

                BindEventHanders(Controls);

                InitializePanel();

                layoutBuilt = true;
            }
        }

        /// <summary>
        /// Populate the Sketchview control present in the panel.
        /// </summary>
        /// <param name="controls"></param>
        protected void PopulateParamSetControlsList(ControlCollection controls)
        {
            // Depth-first walk in Controls order; the controls of a sketchview control are not
            // visited.
            foreach (Control control in controls)
            {
                var sketchViewSetControl = control as SketchviewUserControl;
                if (sketchViewSetControl != null)
                {
                    SketchViewSetControls.Add(sketchViewSetControl);
                    continue;
                }

                var controlType = control.GetType();
                // Exact type comparison, so subclasses of these containers are not searched. In
                // this layout the path is panel1, then customAntijamflowpanel, then panel3 and
                // panel2, all plain Panels.
                if (controlType == typeof(GroupBox) || controlType == typeof(TableLayoutPanel) ||
                    controlType == typeof(FlowLayoutPanel) || controlType == typeof(Panel))
                {
                    PopulateParamSetControlsList(control.Controls);
                }
            }
        }

        /// <summary>
        /// Initialize the Sketchview control panel.
        /// </summary>
        private void InitializePanel()
        {
            // Capacity is sized to the discovered controls; Add throws if two controls share a
            // Name.
            controlsInfo = new Dictionary<string, SketchViewSetControlInfo>(SketchViewSetControls.Count);
            userControls = new Dictionary<string, SketchviewUserControl>(SketchViewSetControls.Count);
            
            foreach (SketchviewUserControl tempControl in SketchViewSetControls)
            {
                var controlInfo = new SketchViewSetControlInfo
                {
                    Id = tempControl.Name,
                    ValueControlType = tempControl.ValueControlType,
                    EnumItems = tempControl.EnumItems,
                    LongLabel = tempControl.LabelText,
                    ParameterCode = tempControl.LinkedParameterName,
                    ValueControlEnabled = tempControl.ValueControlEnabled,
                    Value = tempControl.Value
                };
                controlsInfo.Add(controlInfo.Id, controlInfo);
                userControls.Add(controlInfo.Id, tempControl);
            }

            // Sends every control description in one batch; hmiPresenter must already exist here.
            hmiPresenter.SendSetInfoRequest("Initialize", controlsInfo);
        }

        /// <summary>
        /// Bind the event handlers with the panel control events.
        /// </summary>
        /// <param name="controls"></param>
        private void BindEventHanders(ControlCollection controls)
        {
            // Same traversal rule as PopulateParamSetControlsList, so the same set of controls is
            // reached.
            foreach (Control control in controls)
            {
                if ((sketchviewUserControl = control as SketchviewUserControl) != null)
                {
                    sketchviewUserControl.GotFocus += OnSketchviewControl_GotFocus;
                    sketchviewUserControl.Enter += OnSketchviewControl_Enter;
                    sketchviewUserControl.Validated += OnSketchviewControl_Validated;

                    // Only numeric controls get step and validation-state events; enumeration and
                    // read-only controls receive just the focus and Validated events.
                    if (sketchviewUserControl.ValueControlType == ValueControlType.Numeric)
                    {
                        sketchviewUserControl.NumericIncremented += OnSketchviewControl_NumericIncremented;
                        sketchviewUserControl.NumericDecremented += OnSketchviewControl_NumericDecremented;
                        sketchviewUserControl.ControlNotValidatedChanged += OnSketchviewControl_ControlNotValidatedChanged;
                    }
                    continue;
                }

                var controlType = control.GetType();
                if (controlType == typeof(GroupBox) || controlType == typeof(TableLayoutPanel) ||
                    controlType == typeof(FlowLayoutPanel) || controlType == typeof(Panel))
                {
                    BindEventHanders(control.Controls);
                }
            }
        }

        #region SketchView Event Handlers

        private void OnSketchviewControl_GotFocus(object sender, EventArgs e)
        {
            // Only numeric controls are handled: the displayed text is copied into the entry, and
            // the display is replaced with the presenter's edit-mode form of the value.
            if ((sketchviewUserControl = sender as SketchviewUserControl) != null &&
                controlsInfo != null &&
                controlsInfo.TryGetValue(sketchviewUserControl.Name, out controlInfo) &&
                controlInfo.ValueControlType == ValueControlType.Numeric)
            {
                controlInfo.Value = sketchviewUserControl.Value;
                sketchviewUserControl.Value = hmiPresenter.SendPerformActionRequest("GetEditModeValue", controlInfo);
            }
        }

        private void OnSketchviewControl_Enter(object sender, CancelEventArgs e)
        {
            // Only refreshes the shared controlInfo field with this control's entry.
            if ((sketchviewUserControl = sender as SketchviewUserControl) != null &&
                !string.IsNullOrEmpty(sketchviewUserControl.LinkedParameterName) &&
                controlsInfo != null)
            {
                controlsInfo.TryGetValue(sketchviewUserControl.Name, out controlInfo);
            }
        }

        private void OnSketchviewControl_Validated(object sender, EventArgs e)
        {
            if ((sketchviewUserControl = sender as SketchviewUserControl) != null &&
                controlsInfo != null &&
                controlsInfo.TryGetValue(sketchviewUserControl.Name, out controlInfo))
            {
                controlInfo.Value = sketchviewUserControl.Value;
                // Validated can carry KeyEventArgs: Return marks the edit as dropping focus, and
                // Escape cancels the write. Any other key, or plain EventArgs, writes with
                // droppedFocus false.
                var keyEvent = e as KeyEventArgs;
                bool droppedFocus = false;
                bool escKeyPressed = false;

                if (keyEvent != null)
                {
                    switch (keyEvent.KeyCode)
                    {
                        case Keys.Return:
                            droppedFocus = true;
                            break;
                        case Keys.Escape:
                            escKeyPressed = true;
                            break;
                    }
                }

                // Runs before the write, so panel2 follows the text the user just chose; for
                // example, a selection that maps to the code "NO" disables the sequence group.
                if (string.Equals(controlInfo.Id, JETCSketchViewUserControl.Name))
                {

                    string jetc = GetCodeOfEnumeration(controlInfo.ParameterCode, controlInfo.Value.ToString());
                    this.panel2.Enabled = jetc != "NO";
                }

                if (!(escKeyPressed))
                {
                    // The presenter receives the entry and the focus flag as an object array, and
                    // its reply becomes the displayed value.
                    sketchviewUserControl.Value = hmiPresenter.SendPerformActionRequest("WriteEditModeValue", new object[] { controlInfo, droppedFocus });
                }
                else
                {
                    // Escape leaves the display to the presenter's restore request instead of
                    // writing.
                    hmiPresenter.SendSetInfoRequest("RestorePreviouslyValidatedNumericValue", controlInfo);
                }
            }
        }

        private void OnSketchviewControl_NumericIncremented(object sender, EventArgs<string> e)
        {
            // Uses local variables instead of the shared fields, but follows the same steps as the
            // decrement handler: store the current text, then show the stepped value the presenter
            // returns.
            var control = sender as SketchviewUserControl;
            SketchViewSetControlInfo info;

            if (control != null &&
                controlsInfo != null &&
                controlsInfo.TryGetValue(control.Name, out info))
            {
                info.Value = control.Value;
                control.Value = hmiPresenter.SendPerformActionRequest("GetIncrementedEditModeValue", info);
            }
        }

        private void OnSketchviewControl_NumericDecremented(object sender, EventArgs<string> e)
        {
            if ((sketchviewUserControl = sender as SketchviewUserControl) != null &&
                controlsInfo != null &&
                controlsInfo.TryGetValue(sketchviewUserControl.Name, out controlInfo))
            {
                controlInfo.Value = sketchviewUserControl.Value;
                sketchviewUserControl.Value = hmiPresenter.SendPerformActionRequest("GetDecrementedEditModeValue", controlInfo);
            }
        }

        private void OnSketchviewControl_ControlNotValidatedChanged(object sender, EventArgs e)
        {
            if ((sketchviewUserControl = sender as SketchviewUserControl) != null &&
                sketchviewUserControl.ValueControlType == ValueControlType.Numeric &&
                controlsInfo != null)
            {
                // Like the Enter handler, this only refreshes the shared controlInfo entry for
                // numeric controls.
                controlsInfo.TryGetValue(sketchviewUserControl.Name, out controlInfo);
            }
        }

        #endregion SketchView Event Handlers

        /// <summary>
        /// Update the user interface of Sketchview control.
        /// </summary>
        /// <param name="controlInfo"></param>
        public void SetControlValue(SketchViewSetControlInfo controlInfo)
        {
            if (controlInfo == null)
            {
                return;
            }

            // Presenter updates may arrive on another thread; BeginInvoke re-posts the call to the
            // UI thread and returns at once, without waiting.
            if (InvokeRequired)
            {
                BeginInvoke(new MethodInvoker(() => this.SetControlValue(controlInfo)));

                return;
            }

            // Needs userControls, so BuildLayout must have run; ids that are not in the map are
            // ignored.
            if (userControls.TryGetValue(controlInfo.Id, out sketchviewUserControl))
            {
                sketchviewUserControl.LinkedParameterName = controlInfo.ParameterCode;
                sketchviewUserControl.ValueControlType = controlInfo.ValueControlType;
                sketchviewUserControl.ValueControlEnabled = controlInfo.ValueControlEnabled;
                sketchviewUserControl.EnumItems = controlInfo.EnumItems;
                sketchviewUserControl.Value = controlInfo.Value;
                // With ParameterCode "JACC" and LongLabel "Text" the label reads "JACC : Text";
                // with an empty long label it reads "JACC".
                sketchviewUserControl.LabelText = string.IsNullOrEmpty(controlInfo.LongLabel)
                    ? controlInfo.ParameterCode
                    : string.Format("{0} : {1}", controlInfo.ParameterCode, controlInfo.LongLabel);

                // An empty value is filled from the device's current value; GetCurrentValue
                // returns "" instead of null, so the check below still passes.
                if (controlInfo.Value == null || string.IsNullOrEmpty(controlInfo.Value.ToString()))
                {
                    controlInfo.Value = GetCurrentValue(controlInfo.ParameterCode);
                    sketchviewUserControl.Value = controlInfo.Value;
                }

                // Enumeration codes are looked up only once the window handle exists; before that,
                // the raw value stays on screen.
                if (IsHandleCreated && controlInfo.Value != null)
                {
                    // For JETC and JAMS, the display shows the enumeration code rather than the
                    // presenter's text, and a JETC code other than "NO" enables panel2.
                    if (string.Equals(controlInfo.Id, JETCSketchViewUserControl.Name))
                    {
                        string codeOfEnumeration = GetCodeOfEnumeration(controlInfo.ParameterCode, controlInfo.Value.ToString());

                        sketchviewUserControl.Value = codeOfEnumeration;
                        this.panel2.Enabled = !string.Equals(codeOfEnumeration, "NO");
                        return;
                    }
                    else if (string.Equals(controlInfo.Id, JAMSSketchViewUserControl.Name))
                    {
                        string codeOfEnumeration = GetCodeOfEnumeration(controlInfo.ParameterCode, controlInfo.Value.ToString());

                        sketchviewUserControl.Value = codeOfEnumeration;
                    }
                }
            }
        }

        /// <summary>
        /// Get the current value of parameter.
        /// </summary>
        /// <param name="parameterId"></param>
        /// <returns></returns>
        private string GetCurrentValue(string parameterId)
        {
            // Only the parameter code is set, because the request identifies the value by
            // parameter.
            var controlInfo = new SketchViewSetControlInfo()
            {
                ParameterCode = parameterId
            };

            object currentValue = hmiPresenter.SendPerformActionRequest("GetCurrentValue", controlInfo);

            return currentValue == null ? string.Empty : currentValue.ToString();
        }

        /// <summary>
        /// Update the gating off status of the sketch view control.
        /// </summary>
        /// <param name="controlInfo"></param>
        public void UpdateGatingOffStatus(SketchViewSetControlInfo controlInfo)
        {
            if (controlInfo == null)
            {
                return;
            }

            if (InvokeRequired)
            {
                BeginInvoke(new MethodInvoker(() => this.UpdateGatingOffStatus(controlInfo)));

                return;
            }

            // Unlike SetControlValue, this tolerates being called before the maps exist; it
            // changes only whether the value control is enabled.
            if (userControls != null &&
                userControls.TryGetValue(controlInfo.Id, out sketchviewUserControl))
            {
                sketchviewUserControl.ValueControlEnabled = controlInfo.ValueControlEnabled;
            }
        }

        /// <summary>
        /// Set the LinkedParameterName attribute of each control without one
        /// from the part of its name before "SketchViewUserControl"
        /// </summary>
        /// <param name="controls"></param>
        private void BindLinkedParameterNames(Collection<SketchviewUserControl> controls)
        {
            // Used both to locate and to strip the name suffix, with an ordinal, case-sensitive
            // search.
            string SketchViewControlName = @"SketchViewUserControl";

            foreach (SketchviewUserControl control in controls)
            {
                SketchviewUserControl userControl = control as SketchviewUserControl;
                // Controls whose parameter name the designer already set are left alone, so JRVS2
                // keeps "JRVS" instead of "JRVS2".
                if (userControl != null && string.IsNullOrEmpty(userControl.LinkedParameterName))
                {
                    string controlName = control.Name;
                    // The prefix before the suffix becomes the parameter name, for example
                    // "JFDTSketchViewUserControl" gives "JFDT". A name without the suffix makes
                    // IndexOf return -1, and Substring then throws ArgumentOutOfRangeException.
                    string tempParamName = controlName.Substring(
                        0,
                        controlName.IndexOf(SketchViewControlName, StringComparison.Ordinal));

                    control.LinkedParameterName = tempParamName.ToUpper(CultureInfo.InvariantCulture);
                }
            }
        }

        #endregion Methods

        #endregion Property and Methods

        #region Win Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            var resources = new System.ComponentModel.ComponentResourceManager(typeof(AntiJamHMIPanel));
            this.lblAntijamDef = new System.Windows.Forms.Label();
            this.lblAntiJam = new System.Windows.Forms.Label();
            this.lblTitle = new System.Windows.Forms.Label();
            this.panel1 = new System.Windows.Forms.Panel();
            this.customAntijamflowpanel = new System.Windows.Forms.Panel();
            this.panel3 = new System.Windows.Forms.Panel();
            this.label8 = new System.Windows.Forms.Label();
            this.JAMSSketchViewUserControl = new CommonSketchviewUserControl.SketchviewUserControl();
            this.JAMSLabel = new System.Windows.Forms.Label();
            this.JETCSketchViewUserControl = new CommonSketchviewUserControl.SketchviewUserControl();
            this.panel2 = new System.Windows.Forms.Panel();
            this.label2 = new System.Windows.Forms.Label();
            this.JRVS2SketchViewUserControl = new CommonSketchviewUserControl.SketchviewUserControl();
            this.JFDS2SketchViewUserControl = new CommonSketchviewUserControl.SketchviewUserControl();
            this.JRVS1SketchViewUserControl = new CommonSketchviewUserControl.SketchviewUserControl();
            this.JFDS1SketchViewUserControl = new CommonSketchviewUserControl.SketchviewUserControl();
            this.JACRSketchViewUserControl = new CommonSketchviewUserControl.SketchviewUserControl();
            this.JACCSketchViewUserControl = new CommonSketchviewUserControl.SketchviewUserControl();
            this.JNBCSketchViewUserControl = new CommonSketchviewUserControl.SketchviewUserControl();
            this.JZSTSketchViewUserControl = new CommonSketchviewUserControl.SketchviewUserControl();
            this.JFDTSketchViewUserControl = new CommonSketchviewUserControl.SketchviewUserControl();
            this.JRVTSketchViewUserControl = new CommonSketchviewUserControl.SketchviewUserControl();
            this.JNBCLabel = new System.Windows.Forms.Label();
            this.JDECSketchViewUserControl = new CommonSketchviewUserControl.SketchviewUserControl();
            this.lblnoOfcycles = new System.Windows.Forms.Label();
            this.lblfwdtime = new System.Windows.Forms.Label();
            this.JDERSketchViewUserControl = new CommonSketchviewUserControl.SketchviewUserControl();
            this.label1 = new System.Windows.Forms.Label();
            this.lblrevtime = new System.Windows.Forms.Label();
            this.lblfwdacc = new System.Windows.Forms.Label();
            this.lblfwdDec = new System.Windows.Forms.Label();
            this.lblrevacc = new System.Windows.Forms.Label();
            this.lblrevdec = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.lblfwdspd = new System.Windows.Forms.Label();
            this.JFDSLabel = new System.Windows.Forms.Label();
            this.LabelJFDS = new System.Windows.Forms.Label();
            this.lblrevspd = new System.Windows.Forms.Label();
            this.JDERLabel = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.JRVSLabel = new System.Windows.Forms.Label();
            this.JZSTLabel = new System.Windows.Forms.Label();
            this.LabelJRVS = new System.Windows.Forms.Label();
            this.JRVTLabel = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.JACCLabel = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.JDECLabel = new System.Windows.Forms.Label();
            this.JFDTLabel = new System.Windows.Forms.Label();
            this.JACRLabel = new System.Windows.Forms.Label();
            this.AntiJampictureBox = new System.Windows.Forms.PictureBox();
            this.panel1.SuspendLayout();
            this.customAntijamflowpanel.SuspendLayout();
            this.panel3.SuspendLayout();
            this.panel2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.AntiJampictureBox)).BeginInit();
            this.SuspendLayout();
            // 
            // lblAntijamDef
            // 
            this.lblAntijamDef.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold);
            this.lblAntijamDef.ForeColor = System.Drawing.Color.Black;
            this.lblAntijamDef.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.lblAntijamDef.Location = new System.Drawing.Point(101, 40);
            this.lblAntijamDef.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.lblAntijamDef.Name = "lblAntijamDef";
            this.lblAntijamDef.Size = new System.Drawing.Size(682, 38);
            this.lblAntijamDef.TabIndex = 59;
            this.lblAntijamDef.Text = "Detects and removes the clogged or detritus substances from the pump impeller It" +
    " may also be used to clear as blocked pipe or valve at downstream location";
            // 
            // lblAntiJam
            // 
            this.lblAntiJam.AutoSize = true;
            this.lblAntiJam.Font = new System.Drawing.Font("Arial", 7.8F, System.Drawing.FontStyle.Bold);
            this.lblAntiJam.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(98)))), ((int)(((byte)(100)))), ((int)(((byte)(105)))));
            this.lblAntiJam.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.lblAntiJam.Location = new System.Drawing.Point(32, 41);
            this.lblAntiJam.Name = "lblAntiJam";
            this.lblAntiJam.Size = new System.Drawing.Size(62, 14);
            this.lblAntiJam.TabIndex = 58;
            this.lblAntiJam.Text = "Anti-Jam :";
            this.lblAntiJam.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblTitle
            // 
            this.lblTitle.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold);
            this.lblTitle.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(39)))), ((int)(((byte)(181)))), ((int)(((byte)(229)))));
            this.lblTitle.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.lblTitle.Location = new System.Drawing.Point(31, 7);
            this.lblTitle.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.lblTitle.Name = "lblTitle";
            this.lblTitle.Size = new System.Drawing.Size(230, 19);
            this.lblTitle.TabIndex = 57;
            this.lblTitle.Text = "Anti-Jam Sequence";
            // 
            // panel1
            // 
            this.panel1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(39)))), ((int)(((byte)(181)))), ((int)(((byte)(229)))));
            this.panel1.Controls.Add(this.customAntijamflowpanel);
            this.panel1.Location = new System.Drawing.Point(104, 83);
            this.panel1.Margin = new System.Windows.Forms.Padding(2);
            this.panel1.Name = "panel1";
            this.panel1.Padding = new System.Windows.Forms.Padding(2);
            this.panel1.Size = new System.Drawing.Size(850, 480);
            this.panel1.TabIndex = 60;
            // 
            // customAntijamflowpanel
            // 
            this.customAntijamflowpanel.BackColor = System.Drawing.Color.White;
            this.customAntijamflowpanel.Controls.Add(this.panel3);
            this.customAntijamflowpanel.Controls.Add(this.panel2);
            this.customAntijamflowpanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.customAntijamflowpanel.Location = new System.Drawing.Point(2, 2);
            this.customAntijamflowpanel.Margin = new System.Windows.Forms.Padding(2);
            this.customAntijamflowpanel.Name = "customAntijamflowpanel";
            this.customAntijamflowpanel.Padding = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.customAntijamflowpanel.Size = new System.Drawing.Size(846, 476);
            this.customAntijamflowpanel.TabIndex = 61;
            // 
            // panel3
            // 
            this.panel3.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(240)))), ((int)(((byte)(240)))));
            this.panel3.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel3.Controls.Add(this.label8);
            this.panel3.Controls.Add(this.JAMSSketchViewUserControl);
            this.panel3.Controls.Add(this.JAMSLabel);
            this.panel3.Controls.Add(this.JETCSketchViewUserControl);
            this.panel3.Location = new System.Drawing.Point(8, 8);
            this.panel3.Name = "panel3";
            this.panel3.Size = new System.Drawing.Size(830, 56);
            this.panel3.TabIndex = 153;
            // 
            // label8
            // 
            this.label8.Font = new System.Drawing.Font("Arial", 9F);
            this.label8.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.label8.Location = new System.Drawing.Point(4, 12);
            this.label8.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(140, 40);
            this.label8.TabIndex = 152;
            this.label8.Text = "External Trigger (JETC)";
            // 
            // JAMSSketchViewUserControl
            // 
            this.JAMSSketchViewUserControl.BackColor = System.Drawing.SystemColors.Control;
            this.JAMSSketchViewUserControl.ControlVisible = true;
            this.JAMSSketchViewUserControl.EnumItems = ((System.Collections.ObjectModel.Collection<string>)(resources.GetObject("JAMSSketchViewUserControl.EnumItems")));
            this.JAMSSketchViewUserControl.Font = new System.Drawing.Font("Arial", 9F);
            this.JAMSSketchViewUserControl.GroupName = null;
            this.JAMSSketchViewUserControl.HideLongLabel = true;
            this.JAMSSketchViewUserControl.HideModifySymbol = true;
            this.JAMSSketchViewUserControl.IsAcceptDiscard = false;
            this.JAMSSketchViewUserControl.IsDirectMode = false;
            this.JAMSSketchViewUserControl.LabelText = "";
            this.JAMSSketchViewUserControl.LabelWidth = 0F;
            this.JAMSSketchViewUserControl.LinkedParameterName = "JAMS";
            this.JAMSSketchViewUserControl.Location = new System.Drawing.Point(676, 12);
            this.JAMSSketchViewUserControl.Margin = new System.Windows.Forms.Padding(1);
            this.JAMSSketchViewUserControl.MaxValue = "";
            this.JAMSSketchViewUserControl.MinValue = "";
            this.JAMSSketchViewUserControl.ModifiedCv = true;
            this.JAMSSketchViewUserControl.Name = "JAMSSketchViewUserControl";
            this.JAMSSketchViewUserControl.Size = new System.Drawing.Size(127, 25);
            this.JAMSSketchViewUserControl.SketchviewUserControlType = CommonSketchviewUserControl.SketchviewUserControlType.Copro;
            this.JAMSSketchViewUserControl.TabIndex = 151;
            this.JAMSSketchViewUserControl.Value = "";
            this.JAMSSketchViewUserControl.ValueControlEnabled = true;
            this.JAMSSketchViewUserControl.ValueControlType = CommonSketchviewUserControl.ValueControlType.ReadOnly;
            this.JAMSSketchViewUserControl.ValueControlWidth = 100F;
            this.JAMSSketchViewUserControl.WTooltipText = "";
            // 
            // JAMSLabel
            // 
            this.JAMSLabel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(240)))), ((int)(((byte)(240)))));
            this.JAMSLabel.Font = new System.Drawing.Font("Arial", 9F);
            this.JAMSLabel.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.JAMSLabel.Location = new System.Drawing.Point(471, 13);
            this.JAMSLabel.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.JAMSLabel.Name = "JAMSLabel";
            this.JAMSLabel.Size = new System.Drawing.Size(200, 40);
            this.JAMSLabel.TabIndex = 152;
            this.JAMSLabel.Text = "Anti-Jam functional Status (JAMS)";
            // 
            // JETCSketchViewUserControl
            // 
            this.JETCSketchViewUserControl.BackColor = System.Drawing.SystemColors.ControlLight;
            this.JETCSketchViewUserControl.ControlVisible = true;
            this.JETCSketchViewUserControl.EnumItems = ((System.Collections.ObjectModel.Collection<string>)(resources.GetObject("JETCSketchViewUserControl.EnumItems")));
            this.JETCSketchViewUserControl.Font = new System.Drawing.Font("Arial", 9F);
            this.JETCSketchViewUserControl.GroupName = null;
            this.JETCSketchViewUserControl.HideLongLabel = true;
            this.JETCSketchViewUserControl.HideModifySymbol = true;
            this.JETCSketchViewUserControl.IsAcceptDiscard = false;
            this.JETCSketchViewUserControl.IsDirectMode = false;
            this.JETCSketchViewUserControl.LabelText = "External Trigger (JETC)";
            this.JETCSketchViewUserControl.LabelWidth = 0F;
            this.JETCSketchViewUserControl.LinkedParameterName = "JETC";
            this.JETCSketchViewUserControl.Location = new System.Drawing.Point(152, 12);
            this.JETCSketchViewUserControl.Margin = new System.Windows.Forms.Padding(1);
            this.JETCSketchViewUserControl.MaxValue = "";
            this.JETCSketchViewUserControl.MinValue = "";
            this.JETCSketchViewUserControl.ModifiedCv = true;
            this.JETCSketchViewUserControl.Name = "JETCSketchViewUserControl";
            this.JETCSketchViewUserControl.Size = new System.Drawing.Size(272, 25);
            this.JETCSketchViewUserControl.SketchviewUserControlType = CommonSketchviewUserControl.SketchviewUserControlType.Copro;
            this.JETCSketchViewUserControl.TabIndex = 152;
            this.JETCSketchViewUserControl.Value = "";
            this.JETCSketchViewUserControl.ValueControlEnabled = true;
            this.JETCSketchViewUserControl.ValueControlType = CommonSketchviewUserControl.ValueControlType.Enumeration;
            this.JETCSketchViewUserControl.ValueControlWidth = 200F;
            this.JETCSketchViewUserControl.WTooltipText = "";
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.label2);
            this.panel2.Controls.Add(this.JRVS2SketchViewUserControl);
            this.panel2.Controls.Add(this.JFDS2SketchViewUserControl);
            this.panel2.Controls.Add(this.JRVS1SketchViewUserControl);
            this.panel2.Controls.Add(this.JFDS1SketchViewUserControl);
            this.panel2.Controls.Add(this.JACRSketchViewUserControl);
            this.panel2.Controls.Add(this.JACCSketchViewUserControl);
            this.panel2.Controls.Add(this.JNBCSketchViewUserControl);
            this.panel2.Controls.Add(this.JZSTSketchViewUserControl);
            this.panel2.Controls.Add(this.JFDTSketchViewUserControl);
            this.panel2.Controls.Add(this.JRVTSketchViewUserControl);
            this.panel2.Controls.Add(this.JNBCLabel);
            this.panel2.Controls.Add(this.JDECSketchViewUserControl);
            this.panel2.Controls.Add(this.lblnoOfcycles);
            this.panel2.Controls.Add(this.lblfwdtime);
            this.panel2.Controls.Add(this.JDERSketchViewUserControl);
            this.panel2.Controls.Add(this.label1);
            this.panel2.Controls.Add(this.lblrevtime);
            this.panel2.Controls.Add(this.lblfwdacc);
            this.panel2.Controls.Add(this.lblfwdDec);
            this.panel2.Controls.Add(this.lblrevacc);
            this.panel2.Controls.Add(this.lblrevdec);
            this.panel2.Controls.Add(this.label6);
            this.panel2.Controls.Add(this.lblfwdspd);
            this.panel2.Controls.Add(this.JFDSLabel);
            this.panel2.Controls.Add(this.LabelJFDS);
            this.panel2.Controls.Add(this.lblrevspd);
            this.panel2.Controls.Add(this.JDERLabel);
            this.panel2.Controls.Add(this.label3);
            this.panel2.Controls.Add(this.JRVSLabel);
            this.panel2.Controls.Add(this.JZSTLabel);
            this.panel2.Controls.Add(this.LabelJRVS);
            this.panel2.Controls.Add(this.JRVTLabel);
            this.panel2.Controls.Add(this.label7);
            this.panel2.Controls.Add(this.JACCLabel);
            this.panel2.Controls.Add(this.label5);
            this.panel2.Controls.Add(this.JDECLabel);
            this.panel2.Controls.Add(this.JFDTLabel);
            this.panel2.Controls.Add(this.JACRLabel);
            this.panel2.Controls.Add(this.AntiJampictureBox);
            this.panel2.Location = new System.Drawing.Point(0, 68);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(840, 400);
            this.panel2.TabIndex = 61;
            // 
            // label2
            // 
            this.label2.BackColor = System.Drawing.Color.White;
            this.label2.Font = new System.Drawing.Font("Arial", 7F);
            this.label2.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.label2.Location = new System.Drawing.Point(235, 53);
            this.label2.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(45, 12);
            this.label2.TabIndex = 174;
            this.label2.Text = "1 Cycle";
            // 
            // JRVS2SketchViewUserControl
            // 
            this.JRVS2SketchViewUserControl.BackColor = System.Drawing.Color.White;
            this.JRVS2SketchViewUserControl.ControlVisible = true;
            this.JRVS2SketchViewUserControl.EnumItems = ((System.Collections.ObjectModel.Collection<string>)(resources.GetObject("JRVS2SketchViewUserControl.EnumItems")));
            this.JRVS2SketchViewUserControl.Font = new System.Drawing.Font("Arial", 9F);
            this.JRVS2SketchViewUserControl.GroupName = null;
            this.JRVS2SketchViewUserControl.HideLongLabel = true;
            this.JRVS2SketchViewUserControl.HideModifySymbol = false;
            this.JRVS2SketchViewUserControl.IsAcceptDiscard = false;
            this.JRVS2SketchViewUserControl.IsDirectMode = false;
            this.JRVS2SketchViewUserControl.LabelText = "";
            this.JRVS2SketchViewUserControl.LabelWidth = 0F;
            this.JRVS2SketchViewUserControl.LinkedParameterName = "JRVS";
            this.JRVS2SketchViewUserControl.Location = new System.Drawing.Point(-2, 351);
            this.JRVS2SketchViewUserControl.Margin = new System.Windows.Forms.Padding(1);
            this.JRVS2SketchViewUserControl.MaxValue = null;
            this.JRVS2SketchViewUserControl.MinValue = null;
            this.JRVS2SketchViewUserControl.Name = "JRVS2SketchViewUserControl";
            this.JRVS2SketchViewUserControl.Size = new System.Drawing.Size(66, 20);
            this.JRVS2SketchViewUserControl.SketchviewUserControlType = CommonSketchviewUserControl.SketchviewUserControlType.Copro;
            this.JRVS2SketchViewUserControl.TabIndex = 173;
            this.JRVS2SketchViewUserControl.Value = "";
            this.JRVS2SketchViewUserControl.ValueControlEnabled = true;
            this.JRVS2SketchViewUserControl.ValueControlType = CommonSketchviewUserControl.ValueControlType.Numeric;
            this.JRVS2SketchViewUserControl.ValueControlWidth = 40F;
            this.JRVS2SketchViewUserControl.WTooltipText = "";
            // 
            // JFDS2SketchViewUserControl
            // 
            this.JFDS2SketchViewUserControl.BackColor = System.Drawing.Color.White;
            this.JFDS2SketchViewUserControl.ControlVisible = true;
            this.JFDS2SketchViewUserControl.EnumItems = ((System.Collections.ObjectModel.Collection<string>)(resources.GetObject("JFDS2SketchViewUserControl.EnumItems")));
            this.JFDS2SketchViewUserControl.Font = new System.Drawing.Font("Arial", 9F);
            this.JFDS2SketchViewUserControl.GroupName = null;
            this.JFDS2SketchViewUserControl.HideLongLabel = true;
            this.JFDS2SketchViewUserControl.HideModifySymbol = false;
            this.JFDS2SketchViewUserControl.IsAcceptDiscard = false;
            this.JFDS2SketchViewUserControl.IsDirectMode = false;
            this.JFDS2SketchViewUserControl.LabelText = "";
            this.JFDS2SketchViewUserControl.LabelWidth = 0F;
            this.JFDS2SketchViewUserControl.LinkedParameterName = "JFDS";
            this.JFDS2SketchViewUserControl.Location = new System.Drawing.Point(-2, 277);
            this.JFDS2SketchViewUserControl.Margin = new System.Windows.Forms.Padding(1);
            this.JFDS2SketchViewUserControl.MaxValue = null;
            this.JFDS2SketchViewUserControl.MinValue = null;
            this.JFDS2SketchViewUserControl.Name = "JFDS2SketchViewUserControl";
            this.JFDS2SketchViewUserControl.Size = new System.Drawing.Size(66, 20);
            this.JFDS2SketchViewUserControl.SketchviewUserControlType = CommonSketchviewUserControl.SketchviewUserControlType.Copro;
            this.JFDS2SketchViewUserControl.TabIndex = 172;
            this.JFDS2SketchViewUserControl.Value = "";
            this.JFDS2SketchViewUserControl.ValueControlEnabled = true;
            this.JFDS2SketchViewUserControl.ValueControlType = CommonSketchviewUserControl.ValueControlType.Numeric;
            this.JFDS2SketchViewUserControl.ValueControlWidth = 40F;
            this.JFDS2SketchViewUserControl.WTooltipText = "";
            // 
            // JRVS1SketchViewUserControl
            // 
            this.JRVS1SketchViewUserControl.BackColor = System.Drawing.Color.White;
            this.JRVS1SketchViewUserControl.ControlVisible = true;
            this.JRVS1SketchViewUserControl.EnumItems = ((System.Collections.ObjectModel.Collection<string>)(resources.GetObject("JRVS1SketchViewUserControl.EnumItems")));
            this.JRVS1SketchViewUserControl.Font = new System.Drawing.Font("Arial", 9F);
            this.JRVS1SketchViewUserControl.GroupName = null;
            this.JRVS1SketchViewUserControl.HideLongLabel = true;
            this.JRVS1SketchViewUserControl.HideModifySymbol = false;
            this.JRVS1SketchViewUserControl.IsAcceptDiscard = false;
            this.JRVS1SketchViewUserControl.IsDirectMode = false;
            this.JRVS1SketchViewUserControl.LabelText = "";
            this.JRVS1SketchViewUserControl.LabelWidth = 0F;
            this.JRVS1SketchViewUserControl.LinkedParameterName = "JRVS";
            this.JRVS1SketchViewUserControl.Location = new System.Drawing.Point(2, 182);
            this.JRVS1SketchViewUserControl.Margin = new System.Windows.Forms.Padding(1);
            this.JRVS1SketchViewUserControl.MaxValue = null;
            this.JRVS1SketchViewUserControl.MinValue = null;
            this.JRVS1SketchViewUserControl.Name = "JRVS1SketchViewUserControl";
            this.JRVS1SketchViewUserControl.Size = new System.Drawing.Size(63, 20);
            this.JRVS1SketchViewUserControl.SketchviewUserControlType = CommonSketchviewUserControl.SketchviewUserControlType.Copro;
            this.JRVS1SketchViewUserControl.TabIndex = 171;
            this.JRVS1SketchViewUserControl.Value = "";
            this.JRVS1SketchViewUserControl.ValueControlEnabled = true;
            this.JRVS1SketchViewUserControl.ValueControlType = CommonSketchviewUserControl.ValueControlType.Numeric;
            this.JRVS1SketchViewUserControl.ValueControlWidth = 40F;
            this.JRVS1SketchViewUserControl.WTooltipText = "";
            // 
            // JFDS1SketchViewUserControl
            // 
            this.JFDS1SketchViewUserControl.BackColor = System.Drawing.Color.White;
            this.JFDS1SketchViewUserControl.ControlVisible = true;
            this.JFDS1SketchViewUserControl.EnumItems = ((System.Collections.ObjectModel.Collection<string>)(resources.GetObject("JFDS1SketchViewUserControl.EnumItems")));
            this.JFDS1SketchViewUserControl.Font = new System.Drawing.Font("Arial", 9F);
            this.JFDS1SketchViewUserControl.GroupName = null;
            this.JFDS1SketchViewUserControl.HideLongLabel = true;
            this.JFDS1SketchViewUserControl.HideModifySymbol = false;
            this.JFDS1SketchViewUserControl.IsAcceptDiscard = false;
            this.JFDS1SketchViewUserControl.IsDirectMode = false;
            this.JFDS1SketchViewUserControl.LabelText = "";
            this.JFDS1SketchViewUserControl.LabelWidth = 0F;
            this.JFDS1SketchViewUserControl.LinkedParameterName = "JFDS";
            this.JFDS1SketchViewUserControl.Location = new System.Drawing.Point(1, 96);
            this.JFDS1SketchViewUserControl.Margin = new System.Windows.Forms.Padding(1);
            this.JFDS1SketchViewUserControl.MaxValue = null;
            this.JFDS1SketchViewUserControl.MinValue = null;
            this.JFDS1SketchViewUserControl.Name = "JFDS1SketchViewUserControl";
            this.JFDS1SketchViewUserControl.Size = new System.Drawing.Size(64, 20);
            this.JFDS1SketchViewUserControl.SketchviewUserControlType = CommonSketchviewUserControl.SketchviewUserControlType.Copro;
            this.JFDS1SketchViewUserControl.TabIndex = 170;
            this.JFDS1SketchViewUserControl.Value = "";
            this.JFDS1SketchViewUserControl.ValueControlEnabled = true;
            this.JFDS1SketchViewUserControl.ValueControlType = CommonSketchviewUserControl.ValueControlType.Numeric;
            this.JFDS1SketchViewUserControl.ValueControlWidth = 40F;
            this.JFDS1SketchViewUserControl.WTooltipText = "";
            // 
            // JACRSketchViewUserControl
            // 
            this.JACRSketchViewUserControl.BackColor = System.Drawing.Color.White;
            this.JACRSketchViewUserControl.ControlVisible = true;
            this.JACRSketchViewUserControl.EnumItems = ((System.Collections.ObjectModel.Collection<string>)(resources.GetObject("JACRSketchViewUserControl.EnumItems")));
            this.JACRSketchViewUserControl.Font = new System.Drawing.Font("Arial", 9F);
            this.JACRSketchViewUserControl.GroupName = null;
            this.JACRSketchViewUserControl.HideLongLabel = true;
            this.JACRSketchViewUserControl.HideModifySymbol = false;
            this.JACRSketchViewUserControl.IsAcceptDiscard = false;
            this.JACRSketchViewUserControl.IsDirectMode = false;
            this.JACRSketchViewUserControl.LabelText = "";
            this.JACRSketchViewUserControl.LabelWidth = 0F;
            this.JACRSketchViewUserControl.LinkedParameterName = "JACR";
            this.JACRSketchViewUserControl.Location = new System.Drawing.Point(251, 325);
            this.JACRSketchViewUserControl.Margin = new System.Windows.Forms.Padding(1);
            this.JACRSketchViewUserControl.MaxValue = null;
            this.JACRSketchViewUserControl.MinValue = null;
            this.JACRSketchViewUserControl.Name = "JACRSketchViewUserControl";
            this.JACRSketchViewUserControl.Size = new System.Drawing.Size(64, 20);
            this.JACRSketchViewUserControl.SketchviewUserControlType = CommonSketchviewUserControl.SketchviewUserControlType.Copro;
            this.JACRSketchViewUserControl.TabIndex = 169;
            this.JACRSketchViewUserControl.Value = "";
            this.JACRSketchViewUserControl.ValueControlEnabled = true;
            this.JACRSketchViewUserControl.ValueControlType = CommonSketchviewUserControl.ValueControlType.Numeric;
            this.JACRSketchViewUserControl.ValueControlWidth = 40F;
            this.JACRSketchViewUserControl.WTooltipText = "";
            // 
            // JACCSketchViewUserControl
            // 
            this.JACCSketchViewUserControl.BackColor = System.Drawing.Color.White;
            this.JACCSketchViewUserControl.ControlVisible = true;
            this.JACCSketchViewUserControl.EnumItems = ((System.Collections.ObjectModel.Collection<string>)(resources.GetObject("JACCSketchViewUserControl.EnumItems")));
            this.JACCSketchViewUserControl.Font = new System.Drawing.Font("Arial", 9F);
            this.JACCSketchViewUserControl.GroupName = null;
            this.JACCSketchViewUserControl.HideLongLabel = true;
            this.JACCSketchViewUserControl.HideModifySymbol = false;
            this.JACCSketchViewUserControl.IsAcceptDiscard = false;
            this.JACCSketchViewUserControl.IsDirectMode = false;
            this.JACCSketchViewUserControl.LabelText = "";
            this.JACCSketchViewUserControl.LabelWidth = 0F;
            this.JACCSketchViewUserControl.LinkedParameterName = "JACC";
            this.JACCSketchViewUserControl.Location = new System.Drawing.Point(101, 277);
            this.JACCSketchViewUserControl.Margin = new System.Windows.Forms.Padding(1);
            this.JACCSketchViewUserControl.MaxValue = null;
            this.JACCSketchViewUserControl.MinValue = null;
            this.JACCSketchViewUserControl.Name = "JACCSketchViewUserControl";
            this.JACCSketchViewUserControl.Size = new System.Drawing.Size(63, 20);
            this.JACCSketchViewUserControl.SketchviewUserControlType = CommonSketchviewUserControl.SketchviewUserControlType.Copro;
            this.JACCSketchViewUserControl.TabIndex = 168;
            this.JACCSketchViewUserControl.Value = "";
            this.JACCSketchViewUserControl.ValueControlEnabled = true;
            this.JACCSketchViewUserControl.ValueControlType = CommonSketchviewUserControl.ValueControlType.Numeric;
            this.JACCSketchViewUserControl.ValueControlWidth = 40F;
            this.JACCSketchViewUserControl.WTooltipText = "";
            // 
            // JNBCSketchViewUserControl
            // 
            this.JNBCSketchViewUserControl.BackColor = System.Drawing.Color.White;
            this.JNBCSketchViewUserControl.ControlVisible = true;
            this.JNBCSketchViewUserControl.EnumItems = ((System.Collections.ObjectModel.Collection<string>)(resources.GetObject("JNBCSketchViewUserControl.EnumItems")));
            this.JNBCSketchViewUserControl.Font = new System.Drawing.Font("Arial", 9F);
            this.JNBCSketchViewUserControl.GroupName = null;
            this.JNBCSketchViewUserControl.HideLongLabel = true;
            this.JNBCSketchViewUserControl.HideModifySymbol = false;
            this.JNBCSketchViewUserControl.IsAcceptDiscard = false;
            this.JNBCSketchViewUserControl.IsDirectMode = false;
            this.JNBCSketchViewUserControl.LabelText = "JNBC";
            this.JNBCSketchViewUserControl.LabelWidth = 0F;
            this.JNBCSketchViewUserControl.LinkedParameterName = "JNBC";
            this.JNBCSketchViewUserControl.Location = new System.Drawing.Point(509, 14);
            this.JNBCSketchViewUserControl.Margin = new System.Windows.Forms.Padding(1);
            this.JNBCSketchViewUserControl.MaxValue = null;
            this.JNBCSketchViewUserControl.MinValue = null;
            this.JNBCSketchViewUserControl.Name = "JNBCSketchViewUserControl";
            this.JNBCSketchViewUserControl.Size = new System.Drawing.Size(70, 20);
            this.JNBCSketchViewUserControl.SketchviewUserControlType = CommonSketchviewUserControl.SketchviewUserControlType.Copro;
            this.JNBCSketchViewUserControl.TabIndex = 120;
            this.JNBCSketchViewUserControl.Value = "";
            this.JNBCSketchViewUserControl.ValueControlEnabled = true;
            this.JNBCSketchViewUserControl.ValueControlType = CommonSketchviewUserControl.ValueControlType.Numeric;
            this.JNBCSketchViewUserControl.ValueControlWidth = 45F;
            this.JNBCSketchViewUserControl.WTooltipText = "";
            // 
            // JZSTSketchViewUserControl
            // 
            this.JZSTSketchViewUserControl.BackColor = System.Drawing.Color.White;
            this.JZSTSketchViewUserControl.ControlVisible = true;
            this.JZSTSketchViewUserControl.EnumItems = ((System.Collections.ObjectModel.Collection<string>)(resources.GetObject("JZSTSketchViewUserControl.EnumItems")));
            this.JZSTSketchViewUserControl.Font = new System.Drawing.Font("Arial", 9F);
            this.JZSTSketchViewUserControl.GroupName = null;
            this.JZSTSketchViewUserControl.HideLongLabel = true;
            this.JZSTSketchViewUserControl.HideModifySymbol = false;
            this.JZSTSketchViewUserControl.IsAcceptDiscard = false;
            this.JZSTSketchViewUserControl.IsDirectMode = false;
            this.JZSTSketchViewUserControl.LabelText = "";
            this.JZSTSketchViewUserControl.LabelWidth = 0F;
            this.JZSTSketchViewUserControl.LinkedParameterName = "JZST";
            this.JZSTSketchViewUserControl.Location = new System.Drawing.Point(384, 77);
            this.JZSTSketchViewUserControl.Margin = new System.Windows.Forms.Padding(1);
            this.JZSTSketchViewUserControl.MaxValue = null;
            this.JZSTSketchViewUserControl.MinValue = null;
            this.JZSTSketchViewUserControl.Name = "JZSTSketchViewUserControl";
            this.JZSTSketchViewUserControl.Size = new System.Drawing.Size(67, 20);
            this.JZSTSketchViewUserControl.SketchviewUserControlType = CommonSketchviewUserControl.SketchviewUserControlType.Copro;
            this.JZSTSketchViewUserControl.TabIndex = 167;
            this.JZSTSketchViewUserControl.Value = "";
            this.JZSTSketchViewUserControl.ValueControlEnabled = true;
            this.JZSTSketchViewUserControl.ValueControlType = CommonSketchviewUserControl.ValueControlType.Numeric;
            this.JZSTSketchViewUserControl.ValueControlWidth = 40F;
            this.JZSTSketchViewUserControl.WTooltipText = "";
            // 
            // JFDTSketchViewUserControl
            // 
            this.JFDTSketchViewUserControl.ControlVisible = true;
            this.JFDTSketchViewUserControl.EnumItems = ((System.Collections.ObjectModel.Collection<string>)(resources.GetObject("JFDTSketchViewUserControl.EnumItems")));
            this.JFDTSketchViewUserControl.Font = new System.Drawing.Font("Arial", 9F);
            this.JFDTSketchViewUserControl.GroupName = null;
            this.JFDTSketchViewUserControl.HideLongLabel = true;
            this.JFDTSketchViewUserControl.HideModifySymbol = false;
            this.JFDTSketchViewUserControl.IsAcceptDiscard = false;
            this.JFDTSketchViewUserControl.IsDirectMode = false;
            this.JFDTSketchViewUserControl.LabelText = "";
            this.JFDTSketchViewUserControl.LabelWidth = 0F;
            this.JFDTSketchViewUserControl.LinkedParameterName = "JFDT";
            this.JFDTSketchViewUserControl.Location = new System.Drawing.Point(176, 72);
            this.JFDTSketchViewUserControl.Margin = new System.Windows.Forms.Padding(1);
            this.JFDTSketchViewUserControl.MaxValue = null;
            this.JFDTSketchViewUserControl.MinValue = null;
            this.JFDTSketchViewUserControl.Name = "JFDTSketchViewUserControl";
            this.JFDTSketchViewUserControl.Size = new System.Drawing.Size(67, 20);
            this.JFDTSketchViewUserControl.SketchviewUserControlType = CommonSketchviewUserControl.SketchviewUserControlType.Copro;
            this.JFDTSketchViewUserControl.TabIndex = 166;
            this.JFDTSketchViewUserControl.Value = "";
            this.JFDTSketchViewUserControl.ValueControlEnabled = true;
            this.JFDTSketchViewUserControl.ValueControlType = CommonSketchviewUserControl.ValueControlType.Numeric;
            this.JFDTSketchViewUserControl.ValueControlWidth = 40F;
            this.JFDTSketchViewUserControl.WTooltipText = "";
            // 
            // JRVTSketchViewUserControl
            // 
            this.JRVTSketchViewUserControl.ControlVisible = true;
            this.JRVTSketchViewUserControl.EnumItems = ((System.Collections.ObjectModel.Collection<string>)(resources.GetObject("JRVTSketchViewUserControl.EnumItems")));
            this.JRVTSketchViewUserControl.Font = new System.Drawing.Font("Arial", 9F);
            this.JRVTSketchViewUserControl.GroupName = null;
            this.JRVTSketchViewUserControl.HideLongLabel = true;
            this.JRVTSketchViewUserControl.HideModifySymbol = false;
            this.JRVTSketchViewUserControl.IsAcceptDiscard = false;
            this.JRVTSketchViewUserControl.IsDirectMode = false;
            this.JRVTSketchViewUserControl.LabelText = "";
            this.JRVTSketchViewUserControl.LabelWidth = 0F;
            this.JRVTSketchViewUserControl.LinkedParameterName = "JRVT";
            this.JRVTSketchViewUserControl.Location = new System.Drawing.Point(322, 215);
            this.JRVTSketchViewUserControl.Margin = new System.Windows.Forms.Padding(1);
            this.JRVTSketchViewUserControl.MaxValue = null;
            this.JRVTSketchViewUserControl.MinValue = null;
            this.JRVTSketchViewUserControl.Name = "JRVTSketchViewUserControl";
            this.JRVTSketchViewUserControl.Size = new System.Drawing.Size(60, 20);
            this.JRVTSketchViewUserControl.SketchviewUserControlType = CommonSketchviewUserControl.SketchviewUserControlType.Copro;
            this.JRVTSketchViewUserControl.TabIndex = 164;
            this.JRVTSketchViewUserControl.Value = "";
            this.JRVTSketchViewUserControl.ValueControlEnabled = true;
            this.JRVTSketchViewUserControl.ValueControlType = CommonSketchviewUserControl.ValueControlType.Numeric;
            this.JRVTSketchViewUserControl.ValueControlWidth = 40F;
            this.JRVTSketchViewUserControl.WTooltipText = "";
            // 
            // JNBCLabel
            // 
            this.JNBCLabel.AutoSize = true;
            this.JNBCLabel.Font = new System.Drawing.Font("Arial", 7.2F, System.Drawing.FontStyle.Bold);
            this.JNBCLabel.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(39)))), ((int)(((byte)(181)))), ((int)(((byte)(229)))));
            this.JNBCLabel.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.JNBCLabel.Location = new System.Drawing.Point(474, 18);
            this.JNBCLabel.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.JNBCLabel.Name = "JNBCLabel";
            this.JNBCLabel.Size = new System.Drawing.Size(32, 12);
            this.JNBCLabel.TabIndex = 162;
            this.JNBCLabel.Text = "JNBC";
            // 
            // JDECSketchViewUserControl
            // 
            this.JDECSketchViewUserControl.ControlVisible = true;
            this.JDECSketchViewUserControl.EnumItems = ((System.Collections.ObjectModel.Collection<string>)(resources.GetObject("JDECSketchViewUserControl.EnumItems")));
            this.JDECSketchViewUserControl.Font = new System.Drawing.Font("Arial", 9F);
            this.JDECSketchViewUserControl.GroupName = null;
            this.JDECSketchViewUserControl.HideLongLabel = true;
            this.JDECSketchViewUserControl.HideModifySymbol = false;
            this.JDECSketchViewUserControl.IsAcceptDiscard = false;
            this.JDECSketchViewUserControl.IsDirectMode = false;
            this.JDECSketchViewUserControl.LabelText = "";
            this.JDECSketchViewUserControl.LabelWidth = 0F;
            this.JDECSketchViewUserControl.LinkedParameterName = "JDEC";
            this.JDECSketchViewUserControl.Location = new System.Drawing.Point(255, 277);
            this.JDECSketchViewUserControl.Margin = new System.Windows.Forms.Padding(1);
            this.JDECSketchViewUserControl.MaxValue = null;
            this.JDECSketchViewUserControl.MinValue = null;
            this.JDECSketchViewUserControl.Name = "JDECSketchViewUserControl";
            this.JDECSketchViewUserControl.Size = new System.Drawing.Size(60, 20);
            this.JDECSketchViewUserControl.SketchviewUserControlType = CommonSketchviewUserControl.SketchviewUserControlType.Copro;
            this.JDECSketchViewUserControl.TabIndex = 160;
            this.JDECSketchViewUserControl.Value = "";
            this.JDECSketchViewUserControl.ValueControlEnabled = true;
            this.JDECSketchViewUserControl.ValueControlType = CommonSketchviewUserControl.ValueControlType.Numeric;
            this.JDECSketchViewUserControl.ValueControlWidth = 40F;
            this.JDECSketchViewUserControl.WTooltipText = "";
            // 
            // lblnoOfcycles
            // 
            this.lblnoOfcycles.Font = new System.Drawing.Font("Arial Narrow", 9F, System.Drawing.FontStyle.Bold);
            this.lblnoOfcycles.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.lblnoOfcycles.Location = new System.Drawing.Point(349, 10);
            this.lblnoOfcycles.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.lblnoOfcycles.Name = "lblnoOfcycles";
            this.lblnoOfcycles.Size = new System.Drawing.Size(120, 35);
            this.lblnoOfcycles.TabIndex = 61;
            this.lblnoOfcycles.Text = "Number of Cycles :";
            // 
            // lblfwdtime
            // 
            this.lblfwdtime.AutoSize = true;
            this.lblfwdtime.BackColor = System.Drawing.SystemColors.Control;
            this.lblfwdtime.Font = new System.Drawing.Font("Arial", 7F);
            this.lblfwdtime.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.lblfwdtime.Location = new System.Drawing.Point(182, 116);
            this.lblfwdtime.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.lblfwdtime.Name = "lblfwdtime";
            this.lblfwdtime.Size = new System.Drawing.Size(54, 13);
            this.lblfwdtime.TabIndex = 86;
            this.lblfwdtime.Text = "Fwd Time";
            // 
            // JDERSketchViewUserControl
            // 
            this.JDERSketchViewUserControl.ControlVisible = true;
            this.JDERSketchViewUserControl.EnumItems = ((System.Collections.ObjectModel.Collection<string>)(resources.GetObject("JDERSketchViewUserControl.EnumItems")));
            this.JDERSketchViewUserControl.Font = new System.Drawing.Font("Arial", 9F);
            this.JDERSketchViewUserControl.GroupName = null;
            this.JDERSketchViewUserControl.HideLongLabel = true;
            this.JDERSketchViewUserControl.HideModifySymbol = false;
            this.JDERSketchViewUserControl.IsAcceptDiscard = false;
            this.JDERSketchViewUserControl.IsDirectMode = false;
            this.JDERSketchViewUserControl.LabelText = "";
            this.JDERSketchViewUserControl.LabelWidth = 0F;
            this.JDERSketchViewUserControl.LinkedParameterName = "JDER";
            this.JDERSketchViewUserControl.Location = new System.Drawing.Point(404, 325);
            this.JDERSketchViewUserControl.Margin = new System.Windows.Forms.Padding(1);
            this.JDERSketchViewUserControl.MaxValue = null;
            this.JDERSketchViewUserControl.MinValue = null;
            this.JDERSketchViewUserControl.Name = "JDERSketchViewUserControl";
            this.JDERSketchViewUserControl.Size = new System.Drawing.Size(66, 20);
            this.JDERSketchViewUserControl.SketchviewUserControlType = CommonSketchviewUserControl.SketchviewUserControlType.Copro;
            this.JDERSketchViewUserControl.TabIndex = 158;
            this.JDERSketchViewUserControl.Value = "";
            this.JDERSketchViewUserControl.ValueControlEnabled = true;
            this.JDERSketchViewUserControl.ValueControlType = CommonSketchviewUserControl.ValueControlType.Numeric;
            this.JDERSketchViewUserControl.ValueControlWidth = 40F;
            this.JDERSketchViewUserControl.WTooltipText = "";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("Arial", 7F);
            this.label1.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.label1.Location = new System.Drawing.Point(317, 72);
            this.label1.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(64, 13);
            this.label1.TabIndex = 96;
            this.label1.Text = "Pause Time";
            // 
            // lblrevtime
            // 
            this.lblrevtime.Font = new System.Drawing.Font("Arial", 7F);
            this.lblrevtime.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.lblrevtime.Location = new System.Drawing.Point(276, 192);
            this.lblrevtime.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.lblrevtime.Name = "lblrevtime";
            this.lblrevtime.Size = new System.Drawing.Size(53, 10);
            this.lblrevtime.TabIndex = 101;
            this.lblrevtime.Text = "Rev Time";
            // 
            // lblfwdacc
            // 
            this.lblfwdacc.AutoSize = true;
            this.lblfwdacc.Font = new System.Drawing.Font("Arial", 7F);
            this.lblfwdacc.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.lblfwdacc.Location = new System.Drawing.Point(115, 247);
            this.lblfwdacc.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.lblfwdacc.Name = "lblfwdacc";
            this.lblfwdacc.Size = new System.Drawing.Size(49, 13);
            this.lblfwdacc.TabIndex = 103;
            this.lblfwdacc.Text = "Fwd ACC";
            // 
            // lblfwdDec
            // 
            this.lblfwdDec.AutoSize = true;
            this.lblfwdDec.Font = new System.Drawing.Font("Arial", 7F);
            this.lblfwdDec.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.lblfwdDec.Location = new System.Drawing.Point(268, 246);
            this.lblfwdDec.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.lblfwdDec.Name = "lblfwdDec";
            this.lblfwdDec.Size = new System.Drawing.Size(47, 13);
            this.lblfwdDec.TabIndex = 106;
            this.lblfwdDec.Text = "Fwd Dec";
            // 
            // lblrevacc
            // 
            this.lblrevacc.AutoSize = true;
            this.lblrevacc.BackColor = System.Drawing.Color.White;
            this.lblrevacc.Font = new System.Drawing.Font("Arial", 7F);
            this.lblrevacc.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.lblrevacc.Location = new System.Drawing.Point(211, 311);
            this.lblrevacc.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.lblrevacc.Name = "lblrevacc";
            this.lblrevacc.Size = new System.Drawing.Size(48, 13);
            this.lblrevacc.TabIndex = 109;
            this.lblrevacc.Text = "Rev ACC";
            // 
            // lblrevdec
            // 
            this.lblrevdec.AutoSize = true;
            this.lblrevdec.Font = new System.Drawing.Font("Arial", 7F);
            this.lblrevdec.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.lblrevdec.Location = new System.Drawing.Point(438, 309);
            this.lblrevdec.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.lblrevdec.Name = "lblrevdec";
            this.lblrevdec.Size = new System.Drawing.Size(46, 13);
            this.lblrevdec.TabIndex = 113;
            this.lblrevdec.Text = "Rev Dec";
            // 
            // label6
            // 
            this.label6.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold);
            this.label6.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.label6.Location = new System.Drawing.Point(16, 18);
            this.label6.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(120, 40);
            this.label6.TabIndex = 114;
            this.label6.Text = "Frequency Reference";
            // 
            // lblfwdspd
            // 
            this.lblfwdspd.AutoSize = true;
            this.lblfwdspd.Font = new System.Drawing.Font("Arial", 7F);
            this.lblfwdspd.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.lblfwdspd.Location = new System.Drawing.Point(5, 60);
            this.lblfwdspd.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.lblfwdspd.Name = "lblfwdspd";
            this.lblfwdspd.Size = new System.Drawing.Size(60, 13);
            this.lblfwdspd.TabIndex = 115;
            this.lblfwdspd.Text = "Fwd Speed";
            // 
            // JFDSLabel
            // 
            this.JFDSLabel.AutoSize = true;
            this.JFDSLabel.Font = new System.Drawing.Font("Arial", 7.2F, System.Drawing.FontStyle.Bold);
            this.JFDSLabel.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(39)))), ((int)(((byte)(181)))), ((int)(((byte)(229)))));
            this.JFDSLabel.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.JFDSLabel.Location = new System.Drawing.Point(25, 81);
            this.JFDSLabel.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.JFDSLabel.Name = "JFDSLabel";
            this.JFDSLabel.Size = new System.Drawing.Size(31, 12);
            this.JFDSLabel.TabIndex = 116;
            this.JFDSLabel.Text = "JFDS";
            // 
            // LabelJFDS
            // 
            this.LabelJFDS.AutoSize = true;
            this.LabelJFDS.Font = new System.Drawing.Font("Arial", 7.2F, System.Drawing.FontStyle.Bold);
            this.LabelJFDS.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(39)))), ((int)(((byte)(181)))), ((int)(((byte)(229)))));
            this.LabelJFDS.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.LabelJFDS.Location = new System.Drawing.Point(35, 264);
            this.LabelJFDS.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.LabelJFDS.Name = "LabelJFDS";
            this.LabelJFDS.Size = new System.Drawing.Size(31, 12);
            this.LabelJFDS.TabIndex = 148;
            this.LabelJFDS.Text = "JFDS";
            // 
            // lblrevspd
            // 
            this.lblrevspd.AutoSize = true;
            this.lblrevspd.Font = new System.Drawing.Font("Arial", 7F);
            this.lblrevspd.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.lblrevspd.Location = new System.Drawing.Point(7, 152);
            this.lblrevspd.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.lblrevspd.Name = "lblrevspd";
            this.lblrevspd.Size = new System.Drawing.Size(59, 13);
            this.lblrevspd.TabIndex = 120;
            this.lblrevspd.Text = "Rev Speed";
            // 
            // JDERLabel
            // 
            this.JDERLabel.AutoSize = true;
            this.JDERLabel.Font = new System.Drawing.Font("Arial", 7.2F, System.Drawing.FontStyle.Bold);
            this.JDERLabel.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(39)))), ((int)(((byte)(181)))), ((int)(((byte)(229)))));
            this.JDERLabel.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.JDERLabel.Location = new System.Drawing.Point(402, 310);
            this.JDERLabel.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.JDERLabel.Name = "JDERLabel";
            this.JDERLabel.Size = new System.Drawing.Size(32, 12);
            this.JDERLabel.TabIndex = 139;
            this.JDERLabel.Text = "JDER";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Font = new System.Drawing.Font("Arial", 7F);
            this.label3.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.label3.Location = new System.Drawing.Point(6, 320);
            this.label3.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(59, 13);
            this.label3.TabIndex = 121;
            this.label3.Text = "Rev Speed";
            // 
            // JRVSLabel
            // 
            this.JRVSLabel.AutoSize = true;
            this.JRVSLabel.Font = new System.Drawing.Font("Arial", 7.2F, System.Drawing.FontStyle.Bold);
            this.JRVSLabel.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(39)))), ((int)(((byte)(181)))), ((int)(((byte)(229)))));
            this.JRVSLabel.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.JRVSLabel.Location = new System.Drawing.Point(31, 169);
            this.JRVSLabel.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.JRVSLabel.Name = "JRVSLabel";
            this.JRVSLabel.Size = new System.Drawing.Size(32, 12);
            this.JRVSLabel.TabIndex = 122;
            this.JRVSLabel.Text = "JRVS";
            // 
            // JZSTLabel
            // 
            this.JZSTLabel.AutoSize = true;
            this.JZSTLabel.Font = new System.Drawing.Font("Arial", 7.2F, System.Drawing.FontStyle.Bold);
            this.JZSTLabel.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(39)))), ((int)(((byte)(181)))), ((int)(((byte)(229)))));
            this.JZSTLabel.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.JZSTLabel.Location = new System.Drawing.Point(352, 89);
            this.JZSTLabel.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.JZSTLabel.Name = "JZSTLabel";
            this.JZSTLabel.Size = new System.Drawing.Size(29, 12);
            this.JZSTLabel.TabIndex = 137;
            this.JZSTLabel.Text = "JZST";
            // 
            // LabelJRVS
            // 
            this.LabelJRVS.AutoSize = true;
            this.LabelJRVS.Font = new System.Drawing.Font("Arial", 7.2F, System.Drawing.FontStyle.Bold);
            this.LabelJRVS.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(39)))), ((int)(((byte)(181)))), ((int)(((byte)(229)))));
            this.LabelJRVS.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.LabelJRVS.Location = new System.Drawing.Point(34, 338);
            this.LabelJRVS.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.LabelJRVS.Name = "LabelJRVS";
            this.LabelJRVS.Size = new System.Drawing.Size(32, 12);
            this.LabelJRVS.TabIndex = 123;
            this.LabelJRVS.Text = "JRVS";
            // 
            // JRVTLabel
            // 
            this.JRVTLabel.AutoSize = true;
            this.JRVTLabel.Font = new System.Drawing.Font("Arial", 7.2F, System.Drawing.FontStyle.Bold);
            this.JRVTLabel.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(39)))), ((int)(((byte)(181)))), ((int)(((byte)(229)))));
            this.JRVTLabel.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.JRVTLabel.Location = new System.Drawing.Point(332, 192);
            this.JRVTLabel.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.JRVTLabel.Name = "JRVTLabel";
            this.JRVTLabel.Size = new System.Drawing.Size(30, 12);
            this.JRVTLabel.TabIndex = 136;
            this.JRVTLabel.Text = "JRVT";
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Font = new System.Drawing.Font("Arial", 7F, System.Drawing.FontStyle.Bold);
            this.label7.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.label7.Location = new System.Drawing.Point(4, 230);
            this.label7.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(67, 12);
            this.label7.TabIndex = 126;
            this.label7.Text = "Pump Speed";
            // 
            // JACCLabel
            // 
            this.JACCLabel.AutoSize = true;
            this.JACCLabel.Font = new System.Drawing.Font("Arial", 7.2F, System.Drawing.FontStyle.Bold);
            this.JACCLabel.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(39)))), ((int)(((byte)(181)))), ((int)(((byte)(229)))));
            this.JACCLabel.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.JACCLabel.Location = new System.Drawing.Point(132, 264);
            this.JACCLabel.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.JACCLabel.Name = "JACCLabel";
            this.JACCLabel.Size = new System.Drawing.Size(32, 12);
            this.JACCLabel.TabIndex = 135;
            this.JACCLabel.Text = "JACC";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Font = new System.Drawing.Font("Arial", 7F);
            this.label5.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.label5.Location = new System.Drawing.Point(3, 248);
            this.label5.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(60, 13);
            this.label5.TabIndex = 127;
            this.label5.Text = "Fwd Speed";
            // 
            // JDECLabel
            // 
            this.JDECLabel.AutoSize = true;
            this.JDECLabel.Font = new System.Drawing.Font("Arial", 7.2F, System.Drawing.FontStyle.Bold);
            this.JDECLabel.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(39)))), ((int)(((byte)(181)))), ((int)(((byte)(229)))));
            this.JDECLabel.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.JDECLabel.Location = new System.Drawing.Point(279, 264);
            this.JDECLabel.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.JDECLabel.Name = "JDECLabel";
            this.JDECLabel.Size = new System.Drawing.Size(32, 12);
            this.JDECLabel.TabIndex = 134;
            this.JDECLabel.Text = "JDEC";
            // 
            // JFDTLabel
            // 
            this.JFDTLabel.AutoSize = true;
            this.JFDTLabel.Font = new System.Drawing.Font("Arial", 7.2F, System.Drawing.FontStyle.Bold);
            this.JFDTLabel.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(39)))), ((int)(((byte)(181)))), ((int)(((byte)(229)))));
            this.JFDTLabel.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.JFDTLabel.Location = new System.Drawing.Point(135, 77);
            this.JFDTLabel.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.JFDTLabel.Name = "JFDTLabel";
            this.JFDTLabel.Size = new System.Drawing.Size(29, 12);
            this.JFDTLabel.TabIndex = 132;
            this.JFDTLabel.Text = "JFDT";
            // 
            // JACRLabel
            // 
            this.JACRLabel.AutoSize = true;
            this.JACRLabel.Font = new System.Drawing.Font("Arial", 7.2F, System.Drawing.FontStyle.Bold);
            this.JACRLabel.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(39)))), ((int)(((byte)(181)))), ((int)(((byte)(229)))));
            this.JACRLabel.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.JACRLabel.Location = new System.Drawing.Point(283, 310);
            this.JACRLabel.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.JACRLabel.Name = "JACRLabel";
            this.JACRLabel.Size = new System.Drawing.Size(32, 12);
            this.JACRLabel.TabIndex = 133;
            this.JACRLabel.Text = "JACR";
            // 
            // AntiJampictureBox
            // 
            this.AntiJampictureBox.Image = ((System.Drawing.Image)(resources.GetObject("AntiJampictureBox.Image")));
            this.AntiJampictureBox.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.AntiJampictureBox.Location = new System.Drawing.Point(2, 11);
            this.AntiJampictureBox.Margin = new System.Windows.Forms.Padding(2);
            this.AntiJampictureBox.Name = "AntiJampictureBox";
            this.AntiJampictureBox.Size = new System.Drawing.Size(830, 380);
            this.AntiJampictureBox.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.AntiJampictureBox.TabIndex = 0;
            this.AntiJampictureBox.TabStop = false;
            // 
            // AntiJamHMIPanel
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.AutoScroll = true;
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.lblAntijamDef);
            this.Controls.Add(this.lblAntiJam);
            this.Controls.Add(this.lblTitle);
            this.Margin = new System.Windows.Forms.Padding(2);
            this.Name = "AntiJamHMIPanel";
            this.PSBackColor.AttributeName = "";
            this.PSBackColor.AttributeType = "";
            this.PSBackColor.Operation = GUILibraryInterfaces.Common.PropertyModel.OperationValue.Empty;
            this.PSVisible.AttributeName = "";
            this.PSVisible.AttributeType = "";
            this.PSVisible.Operation = GUILibraryInterfaces.Common.PropertyModel.OperationValue.Empty;
            this.PSWidgetIdentifer.AttributeName = "";
            this.PSWidgetIdentifer.AttributeType = "";
            this.PSWidgetIdentifer.Operation = GUILibraryInterfaces.Common.PropertyModel.OperationValue.Empty;
            this.Size = new System.Drawing.Size(992, 578);
            this.panel1.ResumeLayout(false);
            this.customAntijamflowpanel.ResumeLayout(false);
            this.panel3.ResumeLayout(false);
            this.panel2.ResumeLayout(false);
            this.panel2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.AntiJampictureBox)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion

        #region Delegates

        /// <summary>
        /// Signature matches SetControlValue, taking a single control description.
        /// </summary>
        protected delegate void SetControlValueDelegate(SketchViewSetControlInfo controlInfo);
        private delegate void UpdateControlBooleanArgDelegate(Control control, bool checkedState);
        private delegate void UpdateControlInPanelDelegate(Panel panel, SketchviewUserControl control);
        #endregion
    }
}
