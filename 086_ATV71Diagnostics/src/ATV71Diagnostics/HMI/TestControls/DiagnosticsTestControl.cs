/*
 * Base panel for diagnostic tests: subclasses override GetTestType, GetExportData and SetState,
 * and reuse SetStateLabel and GetBits. For editable panels, recursive walkers find
 * SketchviewUserControl instances inside containers to name, wire and collect them.
 * InitializePanel builds two maps keyed by control Name and sends them to the presenter; the
 * handlers then exchange values with the presenter by action name. BindEventHanders and
 * BindLinkedParameterNames empty SketchviewControls without refilling it, so
 * PopulateSketchViewControlsList must run after them and before InitializePanel.
 */
#region Namespace
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;

using ATV71Diagnostics.Common;

using ATV71SketchviewCommon;

using ATV71SketchviewHMIControls;
using ATV71SketchviewHMIControls.CustomControls;
#endregion

namespace ATV71Diagnostics.HMI.TestControls
{
    public class DiagnosticsTestControl : UserControl
    {
        #region Private Members
        /// <summary>
        /// Signature of SetControlValue, cached in setControlValueDelegate so that calls made off
        /// the UI thread can be re-posted to it.
        /// </summary>
        private delegate void SetControlValueDelegate(SketchviewControlInfo controlInfo);
        /// <summary>
        /// Gives SetStateLabel its text for a DiagnosticTestState; it is set only by the presenter
        /// constructor.
        /// </summary>
        private readonly TypeConverter testStateTypeConverter;

        /// <summary>
        /// Label colours used by SetStateLabel, one per state group.
        /// </summary>
        private readonly Color failedTestStateColor = Color.FromArgb(177,0,67);
        private readonly Color notLaunchedTestStateColor = Color.FromArgb(98, 100, 105);
        private readonly Color inProgressTestStateColor = Color.FromArgb(228, 127, 0);
        private readonly Color passedTestStateColor = Color.FromArgb(0, 149, 48);
        private readonly SetControlValueDelegate setControlValueDelegate;
        private HMIPresenter hmiPresenter;
        /// <summary>
        /// Both maps are keyed by control Name and built together in InitializePanel. Until then
        /// they are null, and the handlers and SetControlValue do nothing.
        /// </summary>
        private Dictionary<string, SketchviewControlInfo> controlsInfo;
        private Dictionary<string, SketchviewUserControl> userControls;
        private IContainer components;
        #endregion

        #region Constructor
        /// <summary>
        /// Leaves the presenter, converter, delegate and SketchviewControls unset; only the
        /// presenter overload below sets them.
        /// </summary>
        public DiagnosticsTestControl()
        {
            InitializeComponent();
        }

        public DiagnosticsTestControl(HMIPresenter hmiPresenter)
        {
            InitializeComponent();

            testStateTypeConverter = TypeDescriptor.GetConverter(typeof(DiagnosticTestState));
            this.hmiPresenter = hmiPresenter;
            SketchviewControls = new Collection<SketchviewUserControl>();
            setControlValueDelegate = SetControlValue;
        }
        #endregion

        #region Properties
        public Collection<SketchviewUserControl> SketchviewControls { get; private set; }

        #endregion

        #region Protected Methods
        /// <summary>
        /// The base versions return null and None and do nothing; test panels override them.
        /// </summary>
        public virtual object GetExportData()
        {
            return null;
        }

        public virtual DiagnosticsTestType GetTestType()
        {
            return DiagnosticsTestType.None;
        }

        public virtual void SetState(DiagnosticsInfo diagnosticsInfo)
        {
        }

        /// <summary>
        /// Can be called from any thread. Off the UI thread it posts itself back through
        /// BeginInvoke and returns at once, so the update happens later. An Id with no matching
        /// control is ignored.
        /// </summary>
        public virtual void SetControlValue(SketchviewControlInfo controlInfo)
        {
            if (controlInfo != null)
            {
                if (InvokeRequired)
                {
                    BeginInvoke(setControlValueDelegate, controlInfo);
                    return;
                }

                SketchviewUserControl sketchviewUserControl;
                if (userControls != null && userControls.TryGetValue(controlInfo.Id, out sketchviewUserControl))
                {
                    sketchviewUserControl.Value = controlInfo.Value;
                    sketchviewUserControl.ValueControlEnabled = controlInfo.ValueControlEnabled;
                }
            }
        }

        /// <summary>
        /// Depth-first search for this exact control instance. It descends only into GroupBox,
        /// TableLayoutPanel, CurvedPanel and Panel, and because the type test is an exact match,
        /// subclasses of these are not searched.
        /// </summary>
        protected bool ContainsSketchviewControl(ControlCollection controls,
            SketchviewUserControl sketchviewUserControl)
        {
            bool contained = false;
            foreach (Control control in controls)
            {
                if (sketchviewUserControl == control)
                {
                    contained = true;
                    break;
                }

                Type controlType = control.GetType();

                if (controlType == typeof(GroupBox)
                    || controlType == typeof(TableLayoutPanel)
                    || controlType == typeof(CurvedPanel)
                    || controlType == typeof(Panel))
                {
                    contained = ContainsSketchviewControl(control.Controls, sketchviewUserControl);
                    if (contained)
                    {
                        break;
                    }
                }
            }

            return contained;
        }

        /// <summary>
        /// Each call subscribes again, so running it twice on the same tree makes every handler
        /// fire twice per event. Containers are entered only on an exact type match.
        /// </summary>
        protected void BindEventHanders(ControlCollection controls)
        {
            SketchviewControls.Clear();
            foreach (Control control in controls)
            {
                var sketchviewControl = control as SketchviewUserControl;
                if (sketchviewControl != null)
                {
                    sketchviewControl.GotFocus += OnSketchviewControl_GotFocus;
                    sketchviewControl.Validated += OnSketchviewControl_Validated;

                    // Increment, decrement and not-validated events are wired only for
                    // NumericUpDown controls; every Sketchview control gets GotFocus and
                    // Validated.
                    if (sketchviewControl.ValueControlType == ValueControlType.NumericUpDown)
                    {
                        sketchviewControl.NumericIncremented += OnSketchviewControl_NumericIncremented;
                        sketchviewControl.NumericDecremented += OnSketchviewControl_NumericDecremented;
                        sketchviewControl.ControlNotValidatedChanged += OnSketchviewControl_ControlNotValidatedChanged;
                    }
                }
                else
                {
                    Type controlType = control.GetType();
                    if (controlType == typeof(GroupBox) 
                        || controlType == typeof(TableLayoutPanel)
                        || controlType == typeof(CurvedPanel)
                        || controlType == typeof(FlowLayoutPanel)
                        || controlType == typeof(Panel))
                    {
                        BindEventHanders(control.Controls);
                    }
                }
            }
        }

        /// <summary>
        /// Appends without clearing, so a second call lists each control twice, and InitializePanel
        /// then throws on the duplicate Name key.
        /// </summary>
        protected void PopulateSketchViewControlsList(ControlCollection controls)
        {
            foreach (Control control in controls)
            {
                var sketchviewControl = control as SketchviewUserControl;
                if (sketchviewControl != null)
                {
                    SketchviewControls.Add(sketchviewControl);
                }
                else
                {
                    Type controlType = control.GetType();
                    if (controlType == typeof(GroupBox)
                        || controlType == typeof(TableLayoutPanel)
                        || controlType == typeof(CurvedPanel) 
                        || controlType == typeof(FlowLayoutPanel) 
                        || controlType == typeof(Panel))
                    {
                        PopulateSketchViewControlsList(control.Controls);
                    }
                }
            }

            
        }

        /// <summary>
        /// Fills a missing LinkedParameterName from the control Name: a name ending in
        /// "SketchviewUserControl" loses that suffix and is upper-cased, so
        /// "accSketchviewUserControl" gives "ACC". Names without the suffix, and controls that
        /// already have a parameter name, are left unchanged.
        /// </summary>
        protected void BindLinkedParameterNames(ControlCollection controls)
        {
            string userControlTypeName = typeof(SketchviewUserControl).Name;
            SketchviewControls.Clear();
            foreach (Control control in controls)
            {
                var sketchviewControl = control as SketchviewUserControl;
                if (sketchviewControl is SketchviewUserControl && string.IsNullOrEmpty(sketchviewControl.LinkedParameterName))
                {
                    string controlLinkedParameterName;
                    string controlName = sketchviewControl.Name;
                    if (controlName.EndsWith(userControlTypeName, StringComparison.Ordinal))
                    {
                        controlLinkedParameterName = controlName.Substring(0,
                            controlName.IndexOf(userControlTypeName, StringComparison.Ordinal));

                        sketchviewControl.LinkedParameterName =
                            controlLinkedParameterName.ToUpper(CultureInfo.InvariantCulture);
                    }
                }
                else
                {
                    Type controlType = control.GetType();
                    if (controlType == typeof(GroupBox)
                        || controlType == typeof(TableLayoutPanel)
                        || controlType == typeof(CurvedPanel)
                        || controlType == typeof(FlowLayoutPanel)
                        || controlType == typeof(Panel))
                    {
                        BindLinkedParameterNames(control.Controls);
                    }
                }
            }
        }

        /// <summary>
        /// Sends the shown value and replaces it with the presenter's answer for one step up; the
        /// decrement handler below does the same for one step down.
        /// </summary>
        protected void OnSketchviewControl_NumericIncremented(object sender, EventArgs<string> e)
        {
            var sketchviewControl = sender as SketchviewUserControl;
            SketchviewControlInfo controlInfo;
            if (sketchviewControl != null 
                && controlsInfo != null 
                && controlsInfo.TryGetValue(sketchviewControl.Name, out controlInfo))
            {
                controlInfo.Value = sketchviewControl.Value;
                sketchviewControl.Value = hmiPresenter.SendPerformActionRequest("GetIncrementedEditModeValue", controlInfo);
            }
        }

        protected void OnSketchviewControl_NumericDecremented(object sender, EventArgs<string> e)
        {
            var sketchviewControl = sender as SketchviewUserControl;
            SketchviewControlInfo controlInfo;
            if (sketchviewControl != null 
                && controlsInfo != null 
                && controlsInfo.TryGetValue(sketchviewControl.Name, out controlInfo))
            {
                controlInfo.Value = sketchviewControl.Value;
                sketchviewControl.Value = hmiPresenter.SendPerformActionRequest("GetDecrementedEditModeValue", controlInfo);
            }
        }

        /// <summary>
        /// Only NumericUpDown controls ask the presenter for their edit-mode value when they gain
        /// focus.
        /// </summary>
        protected void OnSketchviewControl_GotFocus(object sender, EventArgs e)
        {
            var sketchviewControl = sender as SketchviewUserControl;
            SketchviewControlInfo controlInfo;
            if (sketchviewControl != null
                && controlsInfo != null
                && controlsInfo.TryGetValue(sketchviewControl.Name, out controlInfo)
                && controlInfo.ValueControlType == ValueControlType.NumericUpDown)
            {
                controlInfo.Value = sketchviewControl.Value;
                sketchviewControl.Value = hmiPresenter.SendPerformActionRequest("GetEditModeValue", controlInfo);
            }
        }

        protected void OnSketchviewControl_Validated(object sender, EventArgs e)
        {
            SketchviewUserControl sketchviewControl = sender as SketchviewUserControl;
            SketchviewControlInfo controlInfo;
            if (sketchviewControl != null
                && controlsInfo != null
                && controlsInfo.TryGetValue(sketchviewControl.Name, out controlInfo))
            {
                controlInfo.Value = sketchviewControl.Value;

                // When e is not a KeyEventArgs, both flags stay false and the value is written
                // normally. Return passes cancelUpdate to the write. Escape instead asks the
                // presenter to restore the last validated value and leaves the control's value
                // untouched.
                bool cancelUpdate = false;
                bool restorePreviousValue = false;
                KeyEventArgs keyEventArgs = e as KeyEventArgs;
                if (keyEventArgs != null)
                {
                    switch (keyEventArgs.KeyCode)
                    {
                        case Keys.Return:
                            cancelUpdate = true;
                            break;
                        case Keys.Escape:
                            restorePreviousValue = true;
                            break;
                    }
                }

                if (restorePreviousValue)
                {
                    hmiPresenter.SendSetInfoRequest("RestorePreviouslyValidatedNumericValue",
                        controlInfo.ParameterCode);
                }
                else
                {
                    sketchviewControl.Value = hmiPresenter.SendPerformActionRequest("WriteEditModeValue", controlInfo,
                        cancelUpdate);
                }
            }
        }

        /// <summary>
        /// Reports the control's ControlNotValidated flag to the presenter under its parameter
        /// code; non-numeric controls are ignored.
        /// </summary>
        protected void OnSketchviewControl_ControlNotValidatedChanged(object sender, EventArgs e)
        {
            SketchviewUserControl sketchviewControl = sender as SketchviewUserControl;
            SketchviewControlInfo controlInfo;
            if (sketchviewControl != null
                && sketchviewControl.ValueControlType == ValueControlType.NumericUpDown
                && controlsInfo != null
                && controlsInfo.TryGetValue(sketchviewControl.Name, out controlInfo))
            {
                hmiPresenter.SendSetInfoRequest("MarkParameterValidatedStatusChanged", controlInfo.ParameterCode,
                    sketchviewControl.ControlNotValidated);
            }
        }

        /// <summary>
        /// Rebuilds both maps from the current SketchviewControls, replacing any earlier ones, then
        /// hands the info map to the presenter under the action name as spelled. Dictionary.Add
        /// throws if two controls share a Name.
        /// </summary>
        public void InitializePanel()
        {
            controlsInfo = new Dictionary<string, SketchviewControlInfo>(SketchviewControls.Count);
            userControls = new Dictionary<string, SketchviewUserControl>(SketchviewControls.Count);
            foreach (SketchviewUserControl control in SketchviewControls)
            {
                var controlInfo = new SketchviewControlInfo
                {
                    Id = control.Name,
                    ValueControlType = control.ValueControlType,
                    EnumItems = control.EnumItems,
                    LongLabel = control.LabelText,
                    ParameterCode = control.LinkedParameterName,
                    ValueControlEnabled = control.ValueControlEnabled, 
                    Value = control.Value
                };

                controlsInfo.Add(controlInfo.Id, controlInfo);
                userControls.Add(controlInfo.Id, control);
            }

            hmiPresenter.SendPerformActionRequest("IntializeTestPanel", controlsInfo);
        }


        /// <summary>
        /// Parses a decimal integer (invariant culture, optional sign and surrounding whitespace)
        /// into a 16-bit array; text that is not numeric or lies outside 0 to 65535 gives null.
        /// BitConverter uses machine byte order, so on a little-endian machine bit i of the array
        /// is bit i of the number: "5" sets bits 0 and 2.
        /// </summary>
        protected BitArray GetBits(string value)
        {
            ushort hexValue;
            if (ushort.TryParse(value, NumberStyles.Integer, CultureInfo.InvariantCulture, out hexValue))
            {
                var bytes = BitConverter.GetBytes(hexValue);
                var bits = new BitArray(bytes);

                return bits;
            }

            return null;
        }

        /// <summary>
        /// Detaches the handlers from the controls listed in SketchviewControls: GotFocus from
        /// each, and the other four only from NumericUpDown controls.
        /// </summary>
        private void UnbindEventHandlers()
        {
            if (SketchviewControls != null)
            {
                foreach (SketchviewUserControl control in SketchviewControls)
                {
                    control.GotFocus -= OnSketchviewControl_GotFocus;
                    if (control.ValueControlType == ValueControlType.NumericUpDown)
                    {
                        control.NumericIncremented -= OnSketchviewControl_NumericIncremented;
                        control.NumericDecremented -= OnSketchviewControl_NumericDecremented;
                        control.ControlNotValidatedChanged -= OnSketchviewControl_ControlNotValidatedChanged;
                        control.Validated -= OnSketchviewControl_Validated;
                    }
                }
            }
        }

        /// <summary>
        /// A null label is ignored. Aborted shares the not-launched grey, and any state not listed
        /// keeps the label's current colour.
        /// </summary>
        protected void SetStateLabel(Label label, DiagnosticTestState state)
        {
            if (label != null)
            {
                label.Text = testStateTypeConverter.ConvertToString(state);
                switch (state)
                {
                    case DiagnosticTestState.NotLaunched:
                    case DiagnosticTestState.Aborted:
                        label.ForeColor = notLaunchedTestStateColor;
                        break;
                    case DiagnosticTestState.Completed:
                        label.ForeColor = passedTestStateColor;
                        break;
                    case DiagnosticTestState.Error:
                        label.ForeColor = failedTestStateColor;
                        break;
                    case DiagnosticTestState.InProgress:
                        label.ForeColor = inProgressTestStateColor;
                        break;
                }
            }
        }
        #endregion
        #region IDisposable Support
        /// <summary>
        /// Disposes the designer component container, if any, before the base dispose runs.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion
        #region Windows Form Designer generated code

        /// <summary>
        /// DPI scaling, plus GrowAndShrink auto-size starting from zero size, makes the panel take
        /// the size of its contents.
        /// </summary>
        private void InitializeComponent()
        {
            SuspendLayout();
            // 
            // DiagnosticsTestControl
            // 
            AutoScaleDimensions = new SizeF(96F, 96F);
            AutoScaleMode = AutoScaleMode.Dpi;
            AutoSize = true;
            AutoSizeMode = AutoSizeMode.GrowAndShrink;
            Font = new Font("Arial", 9F, FontStyle.Regular, GraphicsUnit.Point, ((Byte) (0)));
            Name = "DiagnosticsTestControl";
            Size = new Size(0, 0);
            ResumeLayout(false);
        }

        #endregion
    }
}
