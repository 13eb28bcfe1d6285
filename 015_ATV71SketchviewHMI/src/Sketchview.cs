/*
 * Gathers the page's sketchview controls, sends them once to the business presenter, and keeps
 * each control's value in step with the presenter's answers. PopulateSketchViewControlsList fills
 * the control list and BindLinkedParameterNames names their parameters. Both must run before
 * BuildLayout, which records each control's parameter code and value in controlsInfo, keyed by
 * control name. CreateHMIPresenter must also have run before BuildLayout, since BuildLayout and
 * every handler use hmiPresenter. The focus, step and validation handlers bound by
 * BindEventHanders copy the control's value into its shared controlsInfo record, ask the
 * presenter, and show a non-null reply. Values the presenter pushes arrive through
 * SetControlValue, which moves to the UI thread before touching a control.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Globalization;
using System.Windows.Forms;
using ATV71SketchviewCommon;
using ATV71SketchviewHMIControls;
using DD.FM.Architecture;
using GUILibraryInterfaces.UIPresenter;
using HMIDeviceLibrary.Wizard;

namespace ATV71SketchviewHMI
{
    /// <summary>
    /// A page of a sketchview wizard: its parameter controls (SketchviewUserControl) are sent to the business
    /// presenter with "Initialize" when the layout is first built and show the values it sends back
    /// (SetControlValue); a control takes its edit mode value when it gets the focus, steps with the Up and Down
    /// keys, and writes its value when it is validated (Escape restores the validated value).
    /// </summary>
    public class Sketchview : WizardPage
    {
        /// <summary>
        /// The domain id fills {0}; DisplayComplexDialog looks up the functions manager element at
        /// the resulting path.
        /// </summary>
        private const string FunctionsManagerPath = "{0}#FunctionModule#FunctionModule.DD.UserFunctions";

        /// <summary>Set once the controls are bound and sent to the business presenter.</summary>
        protected bool layoutBuilt;

        /// <summary>
        /// Created on the first CreateHMIPresenter call and reused for the page's lifetime; it is
        /// dereferenced without a null check.
        /// </summary>
        protected SketchviewHMIPresenter hmiPresenter;

        /// <summary>
        /// Filled by PopulateSketchViewControlsList. A second call adds the same controls again.
        /// Find searches this list in order and returns the first control with a matching name.
        /// </summary>
        private readonly Collection<SketchviewUserControl> sketchViewControls = new Collection<SketchviewUserControl>();
        /// <summary>
        /// Records here are the same objects later changed by the handlers and sent back to the
        /// presenter. Two controls with one name share one entry, and the later one wins.
        /// </summary>
        private readonly Dictionary<string, SketchviewControlInfo> controlsInfo = new Dictionary<string, SketchviewControlInfo>();

        /// <summary>Values a page keeps for the other pages of its wizard, by name.</summary>
        protected readonly Dictionary<string, object> customValues = new Dictionary<string, object>();

        /// <summary>
        /// The id is used only on the first call; later calls return the same presenter whatever id
        /// they pass.
        /// </summary>
        public override HMIPresenter CreateHMIPresenter(string id)
        {
            if (hmiPresenter == null)
            {
                hmiPresenter = new SketchviewHMIPresenter(id, this);
            }
            return hmiPresenter;
        }

        /// <summary>
        /// The id is ignored; this is null until CreateHMIPresenter has run.
        /// </summary>
        public override HMIPresenter GetHMIPresenter(string id)
        {
            return hmiPresenter;
        }

        /// <summary>
        /// The base layout is built first on every call, but the controls are sent only once.
        /// Values are captured at that moment, so controls added to the list afterwards are never
        /// sent or handled.
        /// </summary>
        public override void BuildLayout(string context)
        {
            base.BuildLayout(context);
            if (!layoutBuilt)
            {
                foreach (SketchviewUserControl control in sketchViewControls)
                {
                    controlsInfo[control.Name] = new SketchviewControlInfo
                    {
                        Id = control.Name,
                        ParameterCode = control.LinkedParameterName,
                        LongLabel = control.LabelText,
                        ValueControlType = control.ValueControlType,
                        EnumItems = control.EnumItems,
                        ValueControlEnabled = control.ValueControlEnabled,
                        Value = control.Value
                    };
                }
                hmiPresenter.SendSetInfoRequest("Initialize", controlsInfo);
                layoutBuilt = true;
            }
        }

        /// <summary>The value a page keeps under the name; null when it keeps none.</summary>
        public object GetCustomValue(string name)
        {
            object value;
            // A missing name and a value stored as null both give null.
            return customValues.TryGetValue(name, out value) ? value : null;
        }

        /// <summary>Shows the control's value, list and enabled state as the business presenter sends them.</summary>
        public virtual void SetControlValue(SketchviewControlInfo controlInfo)
        {
            // The HMI presenter passes null when the event value is not a SketchviewControlInfo;
            // nothing is shown then.
            if (controlInfo == null)
            {
                return;
            }
            // The presenter may call from another thread. BeginInvoke queues the same call on the
            // UI thread and returns at once, so the value appears later.
            if (InvokeRequired)
            {
                BeginInvoke(new MethodInvoker(() => SetControlValue(controlInfo)));
                return;
            }
            // An Id that matches no control is ignored.
            SketchviewUserControl control = Find(controlInfo.Id);
            if (control != null)
            {
                control.EnumItems = controlInfo.EnumItems;
                control.ValueControlEnabled = controlInfo.ValueControlEnabled;
                control.Value = controlInfo.Value;
            }
        }

        protected string GetCodeOfEnumeration(string parameterId, string displayedValue)
        {
            // The presenter's reply is returned only when it is a string; any other reply gives
            // null.
            return hmiPresenter.SendPerformActionRequest("GetCodeOfEnumeration", new SketchviewControlInfo { ParameterCode = parameterId, Value = displayedValue }) as string;
        }

        /// <summary>
        /// This switches to the UI thread the same way as SetControlValue. A sketchview control
        /// toggles only its value control, so its label stays enabled; any other control toggles
        /// Enabled.
        /// </summary>
        protected void UpdateControlEnabled(Control control, bool enabled)
        {
            if (InvokeRequired)
            {
                BeginInvoke(new MethodInvoker(() => UpdateControlEnabled(control, enabled)));
                return;
            }
            SketchviewUserControl sketchviewControl = control as SketchviewUserControl;
            if (sketchviewControl != null)
            {
                sketchviewControl.ValueControlEnabled = enabled;
            }
            else
            {
                control.Enabled = enabled;
            }
        }

        /// <summary>Shows the wizard's progress as step current of total.</summary>
        protected void SetProgress(int current, int total)
        {
            // Sets a range of 0..total at position current, then the caption. For example, current
            // 2 and total 5 give the bar at 2 of 5 and the text "Step 2 / 5".
            Wizard.SetProgress(0, total, current);
            Wizard.SetProgress(string.Format(CultureInfo.CurrentCulture, "Step {0} / {1}", current, total));
        }

        protected object[] DisplayComplexDialog(string dialogId, object[] userData)
        {
            // When no functions manager is registered at the path, the result is null and no
            // dialog opens.
            FunctionsManagerBrick functionsManager = kernel.ElementsProvider.GetElement<FunctionsManagerBrick>(string.Format(FunctionsManagerPath, kernel.DomainId));
            return functionsManager != null ? functionsManager.DisplayComplexDialogBox(dialogId, userData) : null;
        }

        /// <summary>Names the parameter of each control without one after the control ("accSketchviewUserControl" shows ACC).</summary>
        protected void BindLinkedParameterNames(Control.ControlCollection controls)
        {
            // Recurses into every child, including those of sketchview controls. A name equal to
            // "SketchviewUserControl" gives index 0 and is skipped. "spdSketchviewUserControl"
            // gives index 3 and the name "SPD". A name already set is kept.
            foreach (Control control in controls)
            {
                SketchviewUserControl sketchviewControl = control as SketchviewUserControl;
                int suffix = control.Name.IndexOf("SketchviewUserControl", StringComparison.Ordinal);
                if (sketchviewControl != null && string.IsNullOrEmpty(sketchviewControl.LinkedParameterName) && suffix > 0)
                {
                    sketchviewControl.LinkedParameterName = control.Name.Substring(0, suffix).ToUpper(CultureInfo.InvariantCulture);
                }
                BindLinkedParameterNames(control.Controls);
            }
        }

        /// <summary>
        /// Calling this twice subscribes every handler twice, so each request is then sent twice.
        /// Children of a sketchview control are not searched.
        /// </summary>
        protected void BindEventHanders(Control.ControlCollection controls)
        {
            foreach (Control control in controls)
            {
                SketchviewUserControl sketchviewControl = control as SketchviewUserControl;
                if (sketchviewControl != null)
                {
                    sketchviewControl.GotFocus += OnSketchviewControl_GotFocus;
                    sketchviewControl.Validated += OnSketchviewControl_Validated;
                    // sketchviewControl is declared inside the loop, so each lambda steps its own
                    // control.
                    sketchviewControl.NumericIncremented += (sender, e) => Step(sketchviewControl, "GetIncrementedEditModeValue");
                    sketchviewControl.NumericDecremented += (sender, e) => Step(sketchviewControl, "GetDecrementedEditModeValue");
                    continue;
                }
                BindEventHanders(control.Controls);
            }
        }

        /// <summary>
        /// Must run before BuildLayout, because only the controls listed here are sent and handled.
        /// Nested sketchview controls inside another one are not collected.
        /// </summary>
        protected void PopulateSketchViewControlsList(Control.ControlCollection controls)
        {
            foreach (Control control in controls)
            {
                SketchviewUserControl sketchviewControl = control as SketchviewUserControl;
                if (sketchviewControl != null)
                {
                    sketchViewControls.Add(sketchviewControl);
                    continue;
                }
                PopulateSketchViewControlsList(control.Controls);
            }
        }

        /// <summary>
        /// Writes the control's value (Return tells that the entry is validated by the key), or, on Escape,
        /// restores the value validated before.
        /// </summary>
        protected void OnSketchviewControl_Validated(object sender, EventArgs e)
        {
            // A control that was not registered by BuildLayout is ignored.
            SketchviewUserControl control = sender as SketchviewUserControl;
            SketchviewControlInfo controlInfo;
            if (control == null || !controlsInfo.TryGetValue(control.Name, out controlInfo))
            {
                return;
            }
            // The shown value goes into the shared record before either request, so the presenter
            // sees what the user entered.
            controlInfo.Value = control.Value;
            KeyEventArgs keyEvent = e as KeyEventArgs;
            if (keyEvent != null && keyEvent.KeyCode == Keys.Escape)
            {
                hmiPresenter.SendSetInfoRequest("RestorePreviouslyValidatedNumericValue", controlInfo);
                return;
            }
            // The record and a flag travel together as an object array. The flag is true only for
            // a key event with Return, so a plain Validated event with EventArgs sends false.
            object written = hmiPresenter.SendPerformActionRequest("WriteEditModeValue", new object[] { controlInfo, keyEvent != null && keyEvent.KeyCode == Keys.Return });
            // A null reply leaves the control showing what the user typed.
            if (written != null)
            {
                control.Value = written;
            }
        }

        private void OnSketchviewControl_GotFocus(object sender, EventArgs e)
        {
            SketchviewUserControl control = sender as SketchviewUserControl;
            SketchviewControlInfo controlInfo;
            // Only enabled controls switch to the edit mode value; disabled ones keep their
            // displayed value.
            if (control != null && controlsInfo.TryGetValue(control.Name, out controlInfo) && control.ValueControlEnabled)
            {
                object editModeValue = hmiPresenter.SendPerformActionRequest("GetEditModeValue", controlInfo);
                if (editModeValue != null)
                {
                    control.Value = editModeValue;
                }
            }
        }

        /// <summary>
        /// The current value is copied first, so the presenter steps from what is shown. The action
        /// id selects up or down.
        /// </summary>
        private void Step(SketchviewUserControl control, string actionId)
        {
            SketchviewControlInfo controlInfo;
            if (controlsInfo.TryGetValue(control.Name, out controlInfo))
            {
                controlInfo.Value = control.Value;
                object stepped = hmiPresenter.SendPerformActionRequest(actionId, controlInfo);
                if (stepped != null)
                {
                    control.Value = stepped;
                }
            }
        }

        private SketchviewUserControl Find(string name)
        {
            foreach (SketchviewUserControl control in sketchViewControls)
            {
                if (control.Name == name)
                {
                    return control;
                }
            }
            return null;
        }
    }
}
