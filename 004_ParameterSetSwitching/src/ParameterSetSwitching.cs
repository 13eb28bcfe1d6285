using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Control = System.Windows.Forms.Control;
using System.Collections.ObjectModel;
using KernelInterfaces;
using DD.FM.Architecture;
using GUILibrary;
using static GUILibraryInterfaces.Common.PropertyModel;
using HMIDeviceLibrary.Wizard;
using ParameterSetSwitching.Properties;
using ParameterSetSwitchingCommon;
using ParameterSetSwitchingControls;
using ParameterSetSwitchingControls.CustomControls;

namespace ParameterSetSwitching
{
    /// <summary>
    /// Hooks into the WizardPage lifecycle through OnSetContext, BuildLayout, Unload, DestroyLayout
    /// and CreateHMIPresenter, and owns every control it creates at run time until Unload removes
    /// them.
    /// </summary>
    public class ParameterSetSwitching : WizardPage
    {
        /// <summary>
        /// Signature used to re-post SetControlValue onto the UI thread;
        /// SetSwitchingParameterControlValue also re-posts through it, so its queued call re-enters
        /// SetControlValue.
        /// </summary>
        protected delegate void SetControlValueDelegate(ParamSetControlInfo controlInfo);
        /// <summary>
        /// Signature for re-posting a panel add or remove onto the UI thread, with the panel and
        /// the control passed as BeginInvoke arguments.
        /// </summary>
        private delegate void UpdateControlInPanelDelegate(Panel panel, ParamSetSwitchControl control);
        /// <summary>
        /// Signature shared by the Enabled and Visible setters, so one delegate type covers both
        /// re-posted calls.
        /// </summary>
        private delegate void UpdateControlBooleanArgDelegate(Control control, bool checkedState);
        private static class AttributeSuffix
        {
            /// <summary>
            /// An incoming id that ends with this suffix, and also contains
            /// SwitchingParameterSuffix, copies its enabled flag onto the matching dynamic control
            /// in all three sets.
            /// </summary>
            public const string ReadOnly = "_ReadOnly";
        }
        /// <summary>
        /// Dialog id passed to the function manager when the user picks a parameter for an AD slot.
        /// </summary>
        const string ParamSelectionDialogId = "ParamSelectionDialog";

        /// <summary>
        /// Border width given to the panels of the sets that are not active; HighlightBorder first
        /// resets all three panels to it.
        /// </summary>
        const int InactiveBorderWidth = 2;
        /// <summary>
        /// Border width of the one panel whose set matches activeSet, making it stand out from the
        /// value-2 panels.
        /// </summary>
        const int ActiveBorderWidth = 3;
        /// <summary>
        /// Middle part of every dynamic control name, for example
        /// "abcSwitchControl_SwitchingParameter_Set2"; SetControlValue uses its presence in an id
        /// to send the update to the switching-parameter branch.
        /// </summary>
        const string SwitchingParameterSuffix = "_SwitchingParameter";
        /// <summary>
        /// Codes returned by the presenter's GetCodeOfEnumeration for a CHA1 or CHA2 display text;
        /// NO hides both threshold controls, FTA shows only the FTD one, F2A shows only the F2D
        /// one, and any other code, including null, hides both.
        /// </summary>
        private static class CHAxEnumCodes
        {
            public const string NO = "NO";
            public const string FTA = "FTA";
            public const string F2A = "F2A";
        }

        private readonly string Set1Suffix = ParameterSetSwitchingCommon.ParameterSet.Set1.ToString();
        private readonly string Set2Suffix = ParameterSetSwitchingCommon.ParameterSet.Set2.ToString();
        private readonly string Set3Suffix = ParameterSetSwitchingCommon.ParameterSet.Set3.ToString();

        /// <summary>
        /// Border colour HighlightBorder gives the panels of the sets that are not active.
        /// </summary>
        private readonly Color nonHighlightColor = Color.FromArgb(66, 180, 230);
        /// <summary>
        /// Border colour HighlightBorder gives the panel of the active set.
        /// </summary>
        private readonly Color highlightColor = Color.FromArgb(177, 0, 67);


        /// <summary>
        /// Parameter labels offered in the selection dialog; fetched from the presenter the first
        /// time a slot is assigned and cached for later uses, with NotAssignedText always at index
        /// 0.
        /// </summary>
        IList<string> supportedParameterList;
        /// <summary>
        /// Set whose panel is highlighted; changed only by a "HighlightActiveParameterSet" update
        /// carrying a ParameterSet value.
        /// </summary>
        ParameterSetSwitchingCommon.ParameterSet activeSet;
        /// <summary>
        /// The AD slot controls that are direct children of pPanel1, in their order in that panel's
        /// Controls collection.
        /// </summary>
        IList<AssignableParameterControl> assignableParameterControls;
        /// <summary>
        /// Dynamic per-set controls created for assigned parameters, keyed by
        /// BuildSwitchingParameterControlName; each is also registered in controlsInfo and
        /// userControls under the same key.
        /// </summary>
        Dictionary<string, ParamSetSwitchControl> parameterSwitchingControls;

        /// <summary>
        /// Created once in CreateHMIPresenter and reused; every request to read or write a
        /// parameter goes through it.
        /// </summary>
        ParameterSetSwitchingHMIPresenter hmiPresenter;

        /// <summary>
        /// Cached so AddControlToPanel can re-post itself without building a new delegate on each
        /// call.
        /// </summary>
        UpdateControlInPanelDelegate addControlToPanelDelegate;
        UpdateControlInPanelDelegate removeControlFromPanelDelegate;
        /// <summary>
        /// Cached delegate that UpdateControlVisible re-posts when called off the UI thread.
        /// </summary>
        readonly UpdateControlBooleanArgDelegate updateControlVisibleDelegate;
        /// <summary>
        /// Cached delegate pointing at SetControlValue, used by both SetControlValue and
        /// SetSwitchingParameterControlValue to hop to the UI thread.
        /// </summary>
        readonly SetControlValueDelegate setControlValueDelegate;

        /// <summary>
        /// Set at the end of BuildLayout; from then on BuildLayout does nothing and OnSetContext no
        /// longer re-binds names and handlers.
        /// </summary>
        private bool layoutBuilt;
        /// <summary>
        /// Snapshot of each registered control's state, keyed by control Name; every handler looks
        /// its sender up here and hands the entry to the presenter. Stays null until
        /// InitializePanel runs.
        /// </summary>
        private Dictionary<string, ParamSetControlInfo> controlsInfo;
        /// <summary>
        /// Controls keyed by the same names as controlsInfo; AddParamSetControl and
        /// RemoveParamSetControl keep both maps in step, and SetControlValue uses this one without
        /// a null check.
        /// </summary>
        private Dictionary<string, ParamSetSwitchControl> userControls;

        private readonly object mutex = new object();

        /// <summary>
        /// Runs the designer setup, collects the AD slot controls, sizes the switching map and
        /// caches the marshalling delegates before any presenter traffic can arrive.
        /// </summary>
        public ParameterSetSwitching()
            : base()
        {
            this.InitializeComponent();

            // Capacity is the total child count of pPanel1, an upper bound since only
            // AssignableParameterControl children are kept.
            this.assignableParameterControls = new List<AssignableParameterControl>(this.pPanel1.Controls.Count);

            // Only direct children are scanned, so a slot control nested in another container
            // inside pPanel1 would not be collected.
            foreach (Control item in this.pPanel1.Controls)
            {
                AssignableParameterControl assignableParameterControl;
                if ((assignableParameterControl = item as AssignableParameterControl) != null)
                {
                    this.assignableParameterControls.Add(assignableParameterControl);
                }
            }

            // One dynamic control per slot per set, hence three times the slot count, 15 × 3 = 45
            // for the designer layout.
            this.parameterSwitchingControls = new Dictionary<string, ParamSetSwitchControl>(this.assignableParameterControls.Count * 3);

            // The delegates are created here rather than at each call, so the BeginInvoke paths
            // post a cached delegate.
            this.addControlToPanelDelegate = new UpdateControlInPanelDelegate(AddControlToPanel);
            this.removeControlFromPanelDelegate = new UpdateControlInPanelDelegate(RemoveControlFromPanel);
            this.setControlValueDelegate = new SetControlValueDelegate(this.SetControlValue);
            this.updateControlEnabledDelegate = new UpdateControlBooleanArgDelegate(this.UpdateControlEnabled);
            this.updateControlVisibleDelegate = new UpdateControlBooleanArgDelegate(this.UpdateControlVisible);

            // Double-buffered user painting with redraw on resize, which goes together with the
            // extended style in CreateParams to limit flicker when the set panels repaint.
            this.SetStyle(
                ControlStyles.AllPaintingInWmPaint |
                ControlStyles.OptimizedDoubleBuffer |
                ControlStyles.ResizeRedraw |
                ControlStyles.UserPaint,
                true);
        }

        /// <summary>
        /// Adds one extended window style bit to the base creation parameters, so the page's window
        /// is created with it from the start.
        /// </summary>
        protected override CreateParams CreateParams
        {
            get
            {
                CreateParams cp = base.CreateParams;
                cp.ExStyle |= 0x02000000;
                return cp;
            }
        }

        /// <summary>
        /// Lets the context arrive before BuildLayout; names and handlers are bound here too, so
        /// the controls already work if events come in early.
        /// </summary>
        public override void OnSetContext(string context)
        {
            base.OnSetContext(context);
            // After BuildLayout has run, the binding is skipped; the unsubscribe-then-subscribe in
            // BindEventHanders would keep a second call harmless anyway.
            if (!this.layoutBuilt)
            {
                this.BindLinkedParameterNames(this.Controls);
                BindEventHanders(Controls);
            }
        }

        /// <summary>
        /// Fills in LinkedParameterName for switch controls that have none, deriving it from the
        /// control name, and walks nested containers of the listed exact types.
        /// </summary>
        private void BindLinkedParameterNames(Control.ControlCollection controls)
        {
            const string SwitchControlSuffix = "SwitchControl";
            foreach (Control control in controls)
            {
                ParamSetSwitchControl paramSetControl;
                // Controls that already have a linked name fall into the else branch and are not
                // changed there, since ParamSetSwitchControl is not one of the container types.
                if (((paramSetControl = control as ParamSetSwitchControl) != null) && string.IsNullOrEmpty(paramSetControl.LinkedParameterName))
                {
                    string name = paramSetControl.Name;
                    if (name.EndsWith(SwitchControlSuffix, StringComparison.Ordinal))
                    {
                        // Example: "cha1SwitchControl" ends with the suffix, the text before it is
                        // "cha1", and the linked name becomes "CHA1" in invariant upper case.
                        string linkedParam = name.Substring(0, name.IndexOf(SwitchControlSuffix, StringComparison.Ordinal));
                        paramSetControl.LinkedParameterName = linkedParam.ToUpper(System.Globalization.CultureInfo.InvariantCulture);
                    }
                }
                else
                {
                    Type controlType = control.GetType();
                    // The check compares exact types, so a control derived from one of these, such
                    // as PPanel holding the AD slot controls, is not searched.
                    if (controlType == typeof(GroupBox) || controlType == typeof(TableLayoutPanel) || controlType == typeof(CurvedPanel) || controlType == typeof(FlowLayoutPanel) || controlType == typeof(Panel))
                    {
                        BindLinkedParameterNames(control.Controls);
                    }
                }
            }
        }

        /// <summary>
        /// Attaches focus, enter, validation and, for numeric controls, step and validation-status
        /// handlers to every switch control found in the same containers BindLinkedParameterNames
        /// walks.
        /// </summary>
        private void BindEventHanders(Control.ControlCollection controls)
        {
            foreach (Control control in controls)
            {
                ParamSetSwitchControl paramSetControl;
                if ((paramSetControl = control as ParamSetSwitchControl) != null)
                {
                    // Removing before adding keeps one subscription per handler when this runs
                    // both from OnSetContext and from BuildLayout; removing a handler that was
                    // never added has no effect.
                    paramSetControl.GotFocus -= OnParamSetControl_GotFocus;
                    paramSetControl.Enter -= OnParamSetControl_Enter;
                    paramSetControl.Validated -= OnParamSetControl_Validated;
                    paramSetControl.GotFocus += OnParamSetControl_GotFocus;
                    paramSetControl.Enter += OnParamSetControl_Enter;
                    paramSetControl.Validated += OnParamSetControl_Validated;
                    // Only numeric controls get step and validation-status handlers, matching the
                    // numeric checks inside those handlers.
                    if (paramSetControl.ValueControlType == ValueControlType.Numeric)
                    {
                        paramSetControl.NumericIncremented -= OnParamSetControl_NumericIncremented;
                        paramSetControl.NumericDecremented -= OnParamSetControl_NumericDecremented;
                        paramSetControl.ControlNotValidatedChanged -= OnParamSetControl_ControlNotValidatedChanged;
                        paramSetControl.NumericIncremented += OnParamSetControl_NumericIncremented;
                        paramSetControl.NumericDecremented += OnParamSetControl_NumericDecremented;
                        paramSetControl.ControlNotValidatedChanged += OnParamSetControl_ControlNotValidatedChanged;
                    }
                }
                else
                {
                    Type controlType = control.GetType();
                    if (controlType == typeof(GroupBox) || controlType == typeof(TableLayoutPanel) || controlType == typeof(CurvedPanel) || controlType == typeof(FlowLayoutPanel) || controlType == typeof(Panel))
                    {
                        BindEventHanders(control.Controls);
                    }
                }
            }
        }

        /// <summary>
        /// Tells the presenter when a numeric control's not-validated flag flips, passing the
        /// current flag with the stored info for that control.
        /// </summary>
        void OnParamSetControl_ControlNotValidatedChanged(object sender, EventArgs e)
        {
            ParamSetSwitchControl control = sender as ParamSetSwitchControl;
            ParamSetControlInfo controlInfo;
            if ((control != null) && (control.ValueControlType == ValueControlType.Numeric)
                && (this.controlsInfo != null) && this.controlsInfo.TryGetValue(control.Name, out controlInfo))
            {
                this.hmiPresenter.SendSetInfoRequest("MarkParameterValidatedStatusChanged", controlInfo, control.ControlNotValidated);
            }
        }

        /// <summary>
        /// When a numeric control gets focus, its shown value is stored in its info entry and
        /// replaced by the edit-mode value the presenter returns for it.
        /// </summary>
        void OnParamSetControl_GotFocus(object sender, EventArgs e)
        {
            ParamSetSwitchControl control = sender as ParamSetSwitchControl;
            ParamSetControlInfo controlInfo;
            if ((control != null) && (this.controlsInfo != null) && (this.controlsInfo.TryGetValue(control.Name, out controlInfo))
                && (controlInfo.ValueControlType == ValueControlType.Numeric))
            {
                // The info entry must carry the shown value before the request, since the
                // presenter receives only the entry.
                controlInfo.Value = control.Value;
                control.Value = this.hmiPresenter.SendPerformActionRequest("GetEditModeValue", controlInfo);
            }
        }

        /// <summary>
        /// Sends an edited value to the presenter and shows the presenter's answer; Return requests
        /// a remote update, Escape asks the presenter to restore the last validated number.
        /// </summary>
        void OnParamSetControl_Validated(object sender, EventArgs e)
        {
            ParamSetSwitchControl control = sender as ParamSetSwitchControl;
            ParamSetControlInfo controlInfo;
            if ((control != null) && (this.controlsInfo != null) && this.controlsInfo.TryGetValue(control.Name, out controlInfo))
            {
                controlInfo.Value = control.Value;
                bool updateRemotely = false;
                bool restorePrevValue = false;
                KeyEventArgs args;
                // Only KeyEventArgs carry a key; plain EventArgs and the null passed from
                // OnAssignableParamControl_ParameterAssigned leave both flags false, so the value
                // is written without a remote update.
                if ((args = e as KeyEventArgs) != null)
                {
                    switch (args.KeyCode)
                    {
                        case Keys.Return:
                            updateRemotely = true;
                            break;

                        case Keys.Escape:
                            restorePrevValue = true;
                            break;
                    }
                }
                // The Escape branch does not write to control.Value here; the other branch
                // overwrites it with the presenter's result, which may be null.
                if (restorePrevValue)
                {
                    this.hmiPresenter.SendSetInfoRequest("RestorePreviouslyValidatedNumericValue", controlInfo);
                }
                else
                {
                    control.Value = this.hmiPresenter.SendPerformActionRequest("WriteEditModeValue", controlInfo, updateRemotely);
                }
            }
        }

        /// <summary>
        /// Asks the presenter for the value one step above the shown one and shows it; the event's
        /// string argument is not used.
        /// </summary>
        void OnParamSetControl_NumericIncremented(object sender, EventArgs<string> e)
        {
            ParamSetSwitchControl control = sender as ParamSetSwitchControl;
            ParamSetControlInfo controlInfo;
            if (control != null && (this.controlsInfo != null) && this.controlsInfo.TryGetValue(control.Name, out controlInfo))
            {
                controlInfo.Value = control.Value;
                control.Value = this.hmiPresenter.SendPerformActionRequest("GetIncrementedEditModeValue", controlInfo);
            }
        }

        /// <summary>
        /// Mirror of the increment handler, requesting the value one step below the shown one.
        /// </summary>
        void OnParamSetControl_NumericDecremented(object sender, EventArgs<string> e)
        {
            ParamSetSwitchControl control = sender as ParamSetSwitchControl;
            ParamSetControlInfo controlInfo;
            if (control != null && (this.controlsInfo != null) && this.controlsInfo.TryGetValue(control.Name, out controlInfo))
            {
                controlInfo.Value = control.Value;
                control.Value = this.hmiPresenter.SendPerformActionRequest("GetDecrementedEditModeValue", controlInfo);
            }
        }

        /// <summary>
        /// Before a linked control takes input, asks the presenter for a safety message and, if one
        /// comes back in the expected shape, shows a warning dialog whose answer can cancel
        /// entering the control.
        /// </summary>
        void OnParamSetControl_Enter(object sender, CancelEventArgs e)
        {
            ParamSetSwitchControl control = sender as ParamSetSwitchControl;
            ParamSetControlInfo controlInfo;
            if (((control != null) && !String.IsNullOrEmpty(control.LinkedParameterName) && (this.controlsInfo != null) && (this.controlsInfo.TryGetValue(control.Name, out controlInfo))))
            {
                object result = this.hmiPresenter.SendPerformActionRequest("GetSafetyMessage", controlInfo);
                if (result != null)
                {
                    object[] resultValues;
                    // The expected reply is four elements: index 1 is the title, index 2 the
                    // message, index 3 the button data; index 0 is not read.
                    if (((resultValues = result as object[]) != null) && (resultValues.Length == 4))
                    {
                        string dialogTitle = resultValues[1].ToString();
                        string dialogMessage = resultValues[2].ToString();
                        object[] actionButtons;
                        // The button data must be three elements: retry title, cancel title, and
                        // the name of an eSafetyType member.
                        if (((actionButtons = resultValues[3] as object[]) != null) && (actionButtons.Length == 3))
                        {
                            string retryActionTitle = actionButtons[0].ToString();
                            string cancelActionTitle = actionButtons[1].ToString();
                            // Enum.Parse throws ArgumentException if the third element is not a
                            // member name of eSafetyType.
                            SafetyParams.eSafetyType dialogType = (SafetyParams.eSafetyType)Enum.Parse(typeof(SafetyParams.eSafetyType), actionButtons[2].ToString());
                            SafetyParams param = new SafetyParams(
                                dialogType,
                                cancelActionTitle,
                                SafetyParams.ePopupButtonType.NoButton,
                                dialogMessage,
                                dialogTitle,
                                retryActionTitle,
                                string.Empty);
                            const string SafetyWarningDialogId = "SafetyWarningDialogId";
                            object[] safetyParamResult = functionManager.DisplayComplexDialogBoxNoBorder(SafetyWarningDialogId, new object[] { param });
                            // Only an int 0 as the dialog's first result cancels the Enter; a
                            // null, empty or non-integer result lets the control take focus.
                            if ((safetyParamResult != null) && (safetyParamResult.Length > 0)
                                && (safetyParamResult[0] is int) && ((int)safetyParamResult[0] == 0))
                            {
                                e.Cancel = true;
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Tears down every dynamic control of each assigned slot in all three sets and resets the
        /// slots to an empty state before the base page unloads.
        /// </summary>
        public override void Unload()
        {
            foreach (AssignableParameterControl control in this.assignableParameterControls)
            {
                if (!string.IsNullOrEmpty(control.AssignedParameterName))
                {
                    // Removes the controls built from the slot's assigned parameter code, one call
                    // per set, without telling the presenter.
                    this.RemoveSwitchingParameterControl(control.AssignedParameterName, ParameterSet.Set1);
                    this.RemoveSwitchingParameterControl(control.AssignedParameterName, ParameterSet.Set2);
                    this.RemoveSwitchingParameterControl(control.AssignedParameterName, ParameterSet.Set3);
                }
                // Every slot is reset, whether or not it had an assignment, so the next load
                // starts from empty labels.
                control.AssignedParameterName = string.Empty;
                control.AssignedParameterLabel = string.Empty;
            }

            // Clears any dynamic controls not reached through a slot's assigned name, so the map
            // starts empty on the next build.
            this.parameterSwitchingControls.Clear();
            base.Unload();
        }

        /// <summary>
        /// Entry point for presenter updates: refreshes the registered control with the same id,
        /// then routes the id to the handler for CHA1, CHA2, an AD slot, the active-set highlight
        /// or a dynamic switching parameter. A null argument is ignored.
        /// </summary>
        public void SetControlValue(ParamSetControlInfo controlInfo)
        {
            if (controlInfo != null)
            {
                // Calls from a non-UI thread are re-posted to the UI thread and return at once.
                // The branching on the id below then runs only on the UI thread, and the
                // helpers it calls marshal again themselves.
                if (this.InvokeRequired)
                {
                    this.BeginInvoke(this.setControlValueDelegate, controlInfo);
                    return;
                }
                else
                {
                    ParamSetSwitchControl paramSetControl;
                    // userControls is created in InitializePanel, so this lookup needs BuildLayout
                    // to have run first; unknown ids just skip this refresh and still go through
                    // the routing below.
                    if (this.userControls.TryGetValue(controlInfo.Id, out paramSetControl))
                    {
                        // Item lists are copied only when both sides show a list of choices, and
                        // only when they differ, so an unchanged list is not reassigned on each
                        // update.
                        if ((controlInfo.ValueControlType == ValueControlType.DropDown || controlInfo.ValueControlType == ValueControlType.Text) &&
                            (paramSetControl.ValueControlType == ValueControlType.DropDown || paramSetControl.ValueControlType == ValueControlType.Text))
                        {
                            if (!Utilities.AreEnumItemsEqual(paramSetControl.EnumItems, controlInfo.EnumItems))
                            {
                                paramSetControl.EnumItems = controlInfo.EnumItems;
                            }
                        }
                        paramSetControl.Value = controlInfo.Value;
                        paramSetControl.ValueControlEnabled = controlInfo.ValueControlEnabled;
                    }
                }

                // The tests run in order and the first match wins; for example "ad05SwitchControl"
                // is neither CHA control name, starts with "ad", and goes to SetADxxControlValue.
                string id = controlInfo.Id;
                if (string.Equals(id, this.cha1SwitchControl.Name))
                {
                    this.SetCHA1ControlValue(controlInfo);
                }
                else if (string.Equals(id, this.cha2SwitchControl.Name))
                {
                    this.SetCHA2ControlValue(controlInfo);
                }
                else if (id.StartsWith("ad", StringComparison.InvariantCultureIgnoreCase))
                {
                    this.SetADxxControlValue(controlInfo);
                }
                else if (string.Equals(id, "HighlightActiveParameterSet") && (controlInfo.Value is ParameterSetSwitchingCommon.ParameterSet))
                {
                    // The cast is safe because the condition above checked the value's type.
                    this.activeSet = (ParameterSetSwitchingCommon.ParameterSet)controlInfo.Value;
                    this.HighlightBorder();
                }
                else if (id.Contains(SwitchingParameterSuffix))
                {
                    this.SetSwitchingParameterControlValue(controlInfo);

                    // Read-only updates are applied after the value update, to the same parameter
                    // code in all three sets.
                    if (id.EndsWith(AttributeSuffix.ReadOnly))
                    {
                        this.SetSwitchingParameterControlReadOnly(controlInfo, ParameterSet.Set1);
                        this.SetSwitchingParameterControlReadOnly(controlInfo, ParameterSet.Set2);
                        this.SetSwitchingParameterControlReadOnly(controlInfo, ParameterSet.Set3);
                    }
                }
            }
        }

        /// <summary>
        /// The argument is inverted: true disables the slot panel and false enables it.
        /// </summary>
        public void SetEnableStatusTopPanel(bool status)
        {
            this.pPanel1.Enabled = !status;
        }

        /// <summary>
        /// Runs when the user asks to assign a parameter to a slot: shows the selection dialog,
        /// stores the first pick as the slot label, writes the matching address into the slot's
        /// switch control, and tells the presenter to add or remove the user switching parameter.
        /// </summary>
        private void OnAssignableParamControl_ParameterAssigned(object sender, EventArgs<string> e)
        {
            AssignableParameterControl control = sender as AssignableParameterControl;
            if (control != null)
            {
                // Builds the labels already used by any slot, without duplicates and without the
                // not-assigned text, so the dialog knows what is taken.
                List<string> currentParameters = new List<string>(this.assignableParameterControls.Count);
                foreach (var assignableParam in this.assignableParameterControls)
                {
                    if (!currentParameters.Contains(assignableParam.AssignedParameterLabel) && !string.Equals(Resources.NotAssignedText, assignableParam.AssignedParameterLabel))
                    {
                        currentParameters.Add(assignableParam.AssignedParameterLabel);
                    }
                }

                // The supported list is fetched only once; a null or non-list reply becomes an
                // empty list, and the not-assigned text is put first so the user can clear a slot.
                if (this.supportedParameterList == null)
                {
                    this.supportedParameterList = this.hmiPresenter.SendGetInfoRequest("GetSupportedSettingParameters") as IList<string>;
                    if (this.supportedParameterList == null)
                    {
                        this.supportedParameterList = new List<string>();
                    }
                    this.supportedParameterList.Insert(0, Resources.NotAssignedText);
                }
                // e.Value is handed to the dialog as the current value; a null result means the
                // dialog gave no selection and nothing changes.
                IEnumerable<string> selectedParams = this.ShowParameterSelectionDialog(this.supportedParameterList, currentParameters, e.Value);
                if (selectedParams != null)
                {
                    // Only the first selected label is used; an empty selection leaves the slot
                    // label as it was.
                    foreach (string parameter in selectedParams)
                    {
                        control.AssignedParameterLabel = parameter;
                        break;
                    }
                    // The slot's linked name, such as "AD05", finds the designer switch control
                    // with the same linked name.
                    ParamSetSwitchControl paramSetControl = this.GetParamSetUserControl(control.LinkedParameterName);
                    if (paramSetControl != null)
                    {
                        // The presenter maps the chosen label to an address, which becomes that
                        // control's value before being written back below.
                        paramSetControl.Value = this.hmiPresenter.SendPerformActionRequest("GetAssignedParameterAddress", control.AssignedParameterLabel);
                        // Choosing the not-assigned entry removes the user switching parameter;
                        // any other choice adds it.
                        if (string.Equals(control.AssignedParameterLabel, Resources.NotAssignedText))
                        {
                            this.hmiPresenter.SendPerformActionRequest("RemoveUserSwitchingParameter", control.LinkedParameterName);
                        }
                        else
                        {
                            this.hmiPresenter.SendPerformActionRequest("AddUserSwitchingParameter", control.LinkedParameterName);
                        }
                        // Reuses the validation path with null event args, so the new value goes
                        // to WriteEditModeValue without a remote update and the presenter's answer
                        // is shown.
                        this.OnParamSetControl_Validated(paramSetControl, null);
                    }
                }
            }
        }

        /// <summary>
        /// Linear search of registered controls by linked parameter name; returns the first match
        /// in dictionary order, or null when none matches.
        /// </summary>
        private ParamSetSwitchControl GetParamSetUserControl(string parameterId)
        {
            ParamSetSwitchControl paramSetControl = null;
            foreach (var item in this.userControls)
            {
                if (string.Equals(item.Value.LinkedParameterName, parameterId))
                {
                    paramSetControl = item.Value;
                    break;
                }
            }
            return paramSetControl;
        }

        /// <summary>
        /// Applies a CHA1 update: shows the FTD or F2D threshold control of the first set according
        /// to the code, and when the code is NO disables CHA2, slot assignment and editing of sets
        /// 1 and 2.
        /// </summary>
        private void SetCHA1ControlValue(ParamSetControlInfo controlInfo)
        {
            if (controlInfo.Value != null)
            {
                // The shown text is turned into its code by the presenter, since the switch below
                // compares codes, not display texts.
                string cha1Code = this.GetCodeOfEnumeration(controlInfo.ParameterCode, controlInfo.Value.ToString());
                this.GetCurrentValue(controlInfo.ParameterCode);
                // Labels are reset on every update so the threshold controls show the fixed texts
                // whatever the designer or earlier updates set.
                this.UpdateFTDLabels();
                switch (cha1Code)
                {
                    case CHAxEnumCodes.NO:
                        this.UpdateControlVisible(this.ftdSwitchControl1, false);
                        this.UpdateControlVisible(this.f2dSwitchControl1, false);
                        break;
                    case CHAxEnumCodes.FTA:
                        this.UpdateControlVisible(this.ftdSwitchControl1, true);
                        this.UpdateControlVisible(this.f2dSwitchControl1, false);
                        break;
                    case CHAxEnumCodes.F2A:
                        this.UpdateControlVisible(this.ftdSwitchControl1, false);
                        this.UpdateControlVisible(this.f2dSwitchControl1, true);
                        break;
                    default:
                        this.UpdateControlVisible(this.ftdSwitchControl1, false);
                        this.UpdateControlVisible(this.f2dSwitchControl1, false);
                        break;
                }
                // When NO is the only choice offered, all four threshold controls are hidden,
                // including those for the second switch.
                if ((controlInfo.EnumItems != null) && (controlInfo.EnumItems.Count == 1)
                    && string.Equals(this.GetCodeOfEnumeration(controlInfo.ParameterCode, controlInfo.EnumItems[0]), CHAxEnumCodes.NO))
                {
                    this.UpdateControlVisible(this.ftdSwitchControl1, false);
                    this.UpdateControlVisible(this.f2dSwitchControl1, false);
                    this.UpdateControlVisible(this.ftdSwitchControl2, false);
                    this.UpdateControlVisible(this.f2dSwitchControl2, false);
                }
                // disable the CHA2 control (the only user-editable) to not allow the user chanding it in a non-existing set
                this.cha2SwitchControl.ValueControlEnabled = controlInfo.ValueControlEnabled && !string.Equals(cha1Code, CHAxEnumCodes.NO);

                // A NO code blocks assignment and editing of sets 1 and 2; set 3 editing is
                // decided in SetCHA2ControlValue and AddSwitchingParameterControl, which also look
                // at CHA2.
                bool cha1CodeEqualsNO = string.Equals(cha1Code, CHAxEnumCodes.NO);
                this.AllowParameterSetAssignment(!cha1CodeEqualsNO);
                this.AllowParameterSetEditing(ParameterSet.Set1, !cha1CodeEqualsNO);
                this.AllowParameterSetEditing(ParameterSet.Set2, !cha1CodeEqualsNO);
            }
        }

        /// <summary>
        /// Puts the fixed label texts back on the four threshold controls, the same texts the
        /// designer gave them.
        /// </summary>
        private void UpdateFTDLabels()
        {
            const string FDDLabelText = "Freq. Threshold FTD";
            const string FDD2LabelText = "Freq. Threshold 2 F2D";
            this.ftdSwitchControl1.LabelText = FDDLabelText;
            this.ftdSwitchControl2.LabelText = FDDLabelText;
            this.f2dSwitchControl1.LabelText = FDD2LabelText;
            this.f2dSwitchControl2.LabelText = FDD2LabelText;
        }

        /// <summary>
        /// Wraps the parameter code and display text in a temporary info object for the presenter;
        /// a reply that is not a string comes back as null, which matches no CHAxEnumCodes value.
        /// </summary>
        private string GetCodeOfEnumeration(string parameterId, string displayedValue)
        {
            ParamSetControlInfo controlInfo = new ParamSetControlInfo();
            controlInfo.ParameterCode = parameterId;
            controlInfo.Value = displayedValue;
            return this.hmiPresenter.SendPerformActionRequest("GetCodeOfEnumeration", controlInfo) as string;
        }

        /// <summary>
        /// Re-posts itself when called off the UI thread and returns at once; a null control is
        /// ignored.
        /// </summary>
        protected void UpdateControlVisible(Control control, bool visible)
        {
            if (this.InvokeRequired)
            {
                this.BeginInvoke(this.updateControlVisibleDelegate, control, visible);
                return;
            }

            if (control != null)
            {
                control.Visible = visible;
            }
        }

        /// <summary>
        /// Applies a CHA2 update: shows the second FTD or F2D control according to the code,
        /// enables CHA2 only while CHA1 is not NO, and sets which of the three sets may be edited.
        /// </summary>
        private void SetCHA2ControlValue(ParamSetControlInfo controlInfo)
        {
            if (controlInfo.Value != null)
            {
                string cha2Code = this.GetCodeOfEnumeration(controlInfo.ParameterCode, controlInfo.Value.ToString());
                switch (cha2Code)
                {
                    case CHAxEnumCodes.NO:
                        this.UpdateControlVisible(this.ftdSwitchControl2, false);
                        this.UpdateControlVisible(this.f2dSwitchControl2, false);
                        break;
                    case CHAxEnumCodes.FTA:
                        this.UpdateControlVisible(this.ftdSwitchControl2, true);
                        this.UpdateControlVisible(this.f2dSwitchControl2, false);
                        break;
                    case CHAxEnumCodes.F2A:
                        this.UpdateControlVisible(this.ftdSwitchControl2, false);
                        this.UpdateControlVisible(this.f2dSwitchControl2, true);
                        break;
                    default:
                        this.UpdateControlVisible(this.ftdSwitchControl2, false);
                        this.UpdateControlVisible(this.f2dSwitchControl2, false);
                        break;
                }

                // CHA1's current value is read from the presenter rather than from the CHA1
                // control, so it reflects the presenter's state at the time of this update.
                string cha1Value = this.GetCurrentValue(this.cha1SwitchControl.LinkedParameterName);
                string cha1Code = this.GetCodeOfEnumeration(this.cha1SwitchControl.LinkedParameterName, cha1Value);

                // CHA1 value must not be "no" as long as CHA2 != "No"  
                controlInfo.ValueControlEnabled = !string.Equals(cha1Code, CHAxEnumCodes.NO) && controlInfo.ValueControlEnabled;
                // The enabled flag written into controlInfo above changes the caller's object as
                // well as the CHA2 control.
                this.cha2SwitchControl.ValueControlEnabled = controlInfo.ValueControlEnabled;

                // As in the CHA1 case, a list holding only NO hides both threshold controls of
                // this switch.
                if ((controlInfo.EnumItems != null) && (controlInfo.EnumItems.Count == 1)
                    && string.Equals(this.GetCodeOfEnumeration(controlInfo.ParameterCode, controlInfo.EnumItems[0]), CHAxEnumCodes.NO))
                {
                    this.UpdateControlVisible(this.ftdSwitchControl2, false);
                    this.UpdateControlVisible(this.f2dSwitchControl2, false);
                }

                // Example: CHA1 code FTA and CHA2 code NO allow assignment and editing of sets 1
                // and 2 but block set 3; a CHA1 code of NO blocks all three sets.
                bool cha1CodeEqualsNO = string.Equals(cha1Code, CHAxEnumCodes.NO);
                bool cha2CodeEqualsNO = string.Equals(cha2Code, CHAxEnumCodes.NO);
                this.AllowParameterSetAssignment(!cha1CodeEqualsNO);
                this.AllowParameterSetEditing(ParameterSet.Set1, !cha1CodeEqualsNO);
                this.AllowParameterSetEditing(ParameterSet.Set2, !cha1CodeEqualsNO);
                this.AllowParameterSetEditing(ParameterSet.Set3, !cha1CodeEqualsNO && !cha2CodeEqualsNO);
            }
        }

        /// <summary>
        /// Asks the presenter for a parameter's current value as text; a null reply becomes the
        /// empty string.
        /// </summary>
        private string GetCurrentValue(string parameterId)
        {
            object result = this.hmiPresenter.SendPerformActionRequest("GetCurrentValue", new ParamSetControlInfo() { ParameterCode = parameterId });
            if (result == null)
            {
                return string.Empty;
            }
            return result.ToString();
        }

        /// <summary>
        /// Applies an update for an AD slot: the value is an index the presenter turns into a
        /// label; an empty label clears the slot and its per-set controls, and a label with a new
        /// parameter code rebuilds the per-set controls for that code.
        /// </summary>
        private void SetADxxControlValue(ParamSetControlInfo controlInfo)
        {
            AssignableParameterControl paramControl = this.GetAssignedParameterControl(controlInfo.ParameterCode);
            if (paramControl != null)
            {
                int value;
                // The value must parse as an invariant-culture integer, for example "12" to 12; a
                // null or non-numeric value skips the label logic, while the enabled flag below is
                // still applied.
                if ((controlInfo.Value != null) && int.TryParse(controlInfo.Value.ToString(), System.Globalization.NumberStyles.Integer, System.Globalization.CultureInfo.InvariantCulture, out value))
                {
                    paramControl.AssignedParameterLabel = this.hmiPresenter.SendPerformActionRequest("GetAssignedParameterText", value) as string;
                    // The previous code is kept to detect a real change, so repeated updates for
                    // the same assignment do not rebuild the controls.
                    string prevAssignedParameter = paramControl.AssignedParameterName;
                    if (string.IsNullOrEmpty(paramControl.AssignedParameterLabel))
                    {
                        paramControl.AssignedParameterLabel = Resources.NotAssignedText;
                        paramControl.AssignedParameterName = string.Empty;

                        // The name was just cleared, so only controls tagged with this slot's id
                        // are removed.
                        this.RemoveSwitchingParameterControl(controlInfo.ParameterCode, paramControl.AssignedParameterName);
                    }
                    else
                    {
                        string assignedParameterCode = GetAssignedParameterCode(paramControl.AssignedParameterLabel);
                        if (!string.Equals(prevAssignedParameter, assignedParameterCode))
                        {
                            paramControl.AssignedParameterName = assignedParameterCode;

                            // Removes every control tagged with this slot plus any already built
                            // for the new code, so the add below starts from a clean state.
                            this.RemoveSwitchingParameterControl(controlInfo.ParameterCode, paramControl.AssignedParameterName);
                            if (!string.Equals(paramControl.AssignedParameterName, Resources.NotAssignedText))
                            {
                                this.AddSwitchingParameterControl(controlInfo.ParameterCode, paramControl.AssignedParameterName);
                            }
                        }
                    }
                }
                // Enabling follows the update even when the value could not be parsed.
                paramControl.ControlEnabled = controlInfo.ValueControlEnabled;
            }
        }

        /// <summary>
        /// Builds the per-set controls of a switching parameter for all three sets, then recomputes
        /// which sets may be edited from the current CHA values; empty ids do nothing.
        /// </summary>
        private void AddSwitchingParameterControl(string adxxParameterId, string switchingParameterId)
        {
            if (!string.IsNullOrEmpty(adxxParameterId) && !string.IsNullOrEmpty(switchingParameterId))
            {
                this.AddSwitchingParameterControl(adxxParameterId, switchingParameterId, ParameterSet.Set1);
                this.AddSwitchingParameterControl(adxxParameterId, switchingParameterId, ParameterSet.Set2);
                this.AddSwitchingParameterControl(adxxParameterId, switchingParameterId, ParameterSet.Set3);


                string cha1Value = this.GetCurrentValue(this.cha1SwitchControl.LinkedParameterName);
                string cha2Value = this.GetCurrentValue(this.cha2SwitchControl.LinkedParameterName);
                string cha1Code = this.GetCodeOfEnumeration(this.cha1SwitchControl.LinkedParameterName, cha1Value);
                string cha2Code = this.GetCodeOfEnumeration(this.cha1SwitchControl.LinkedParameterName, cha2Value);
                bool cha1CodeEqualsNO = string.Equals(cha1Code, CHAxEnumCodes.NO);
                bool cha2CodeEqualsNO = string.Equals(cha2Code, CHAxEnumCodes.NO);

                this.AllowParameterSetEditing(ParameterSet.Set1, !cha1CodeEqualsNO);
                this.AllowParameterSetEditing(ParameterSet.Set2, !cha1CodeEqualsNO);
                this.AllowParameterSetEditing(ParameterSet.Set3, !cha1CodeEqualsNO && !cha2CodeEqualsNO);
            }
        }

        /// <summary>
        /// Asks the presenter to add the parameter to one set and, if it returns info, builds a
        /// control for it and places it where the set panel's designer control for this slot sits.
        /// </summary>
        private void AddSwitchingParameterControl(string adxxParameterId, string switchingParameterId, ParameterSet parameterSet)
        {
            if (string.IsNullOrEmpty(switchingParameterId))
            {
                return;
            }
            // The presenter receives the parameter id and the set; a reply that is not a
            // ParamSetControlInfo ends the call with nothing created.
            ParamSetControlInfo controlInfo = this.hmiPresenter.SendPerformActionRequest("AddSwitchingParameter", new object[] { switchingParameterId, parameterSet }) as ParamSetControlInfo;

            if (controlInfo != null)
            {
                // Example: code "ABC" in Set1 gives the name
                // "abcSwitchControl_SwitchingParameter_Set1".
                string controlName = this.BuildSwitchingParameterControlName(controlInfo.ParameterCode, parameterSet);

                // Tag records the owning slot id so RemoveSwitchingParameterControl can find every
                // control of that slot.
                ParamSetSwitchControl control = new ParamSetSwitchControl()
                {
                    Name = controlName,
                    LinkedParameterName = controlInfo.ParameterCode,
                    ValueControlType = controlInfo.ValueControlType,
                    ValueControlEnabled = controlInfo.ValueControlEnabled,
                    Tag = adxxParameterId
                };
                control.EnumItems = controlInfo.EnumItems;
                control.Value = controlInfo.Value;
                // Label is "code : long label", or the code alone when no long label is given.
                control.LabelText = string.IsNullOrEmpty(controlInfo.LongLabel) ? controlInfo.ParameterCode : string.Format("{0} : {1}", controlInfo.ParameterCode, controlInfo.LongLabel);
                // This name must match a control already in the set's panel, whose location is
                // copied below; the string indexer of ControlCollection returns null for a missing
                // name, and reading Location from it then throws.
                string replacedControlName = Utilities.BuildSxyzControlName(parameterSet, adxxParameterId);

                // A name already in the map means the control exists, and the new instance is
                // dropped without being shown.
                if (!this.parameterSwitchingControls.ContainsKey(control.Name))
                {
                    this.parameterSwitchingControls.Add(control.Name, control);
                    // Registration lets SetControlValue and the handlers find the control by its
                    // name.
                    this.AddParamSetControl(control);

                    switch (parameterSet)
                    {
                        case ParameterSetSwitchingCommon.ParameterSet.Set1:
                            control.Location = new Point(this.pnlParameterSet1.Controls[replacedControlName].Location.X, this.pnlParameterSet1.Controls[replacedControlName].Location.Y);
                            this.AddControlToPanel(this.pnlParameterSet1, control);
                            break;
                        case ParameterSetSwitchingCommon.ParameterSet.Set2:
                            control.Location = new Point(this.pnlParameterSet2.Controls[replacedControlName].Location.X, this.pnlParameterSet2.Controls[replacedControlName].Location.Y);
                            this.AddControlToPanel(this.pnlParameterSet2, control);
                            break;
                        case ParameterSetSwitchingCommon.ParameterSet.Set3:
                            control.Location = new Point(this.pnlParameterSet3.Controls[replacedControlName].Location.X, this.pnlParameterSet3.Controls[replacedControlName].Location.Y);
                            this.AddControlToPanel(this.pnlParameterSet3, control);
                            break;
                    }
                    // The control is new, so handlers are attached without the unsubscribe step
                    // used in BindEventHanders.
                    control.GotFocus += OnParamSetControl_GotFocus;
                    control.Enter += OnParamSetControl_Enter;
                    control.Validated += OnParamSetControl_Validated;
                    if (control.ValueControlType == ValueControlType.Numeric)
                    {
                        control.NumericIncremented += OnParamSetControl_NumericIncremented;
                        control.NumericDecremented += OnParamSetControl_NumericDecremented;
                        control.ControlNotValidatedChanged += OnParamSetControl_ControlNotValidatedChanged;
                    }
                }
            }
        }

        /// <summary>
        /// Registers a control and a snapshot of its state under its Name, skipping names already
        /// present in either map so Dictionary.Add cannot throw.
        /// </summary>
        private void AddParamSetControl(ParamSetSwitchControl control)
        {
            if (!this.controlsInfo.ContainsKey(control.Name) && !this.userControls.ContainsKey(control.Name))
            {
                ParamSetControlInfo controlInfo = new ParamSetControlInfo
                {
                    Id = control.Name,
                    ValueControlType = control.ValueControlType,
                    EnumItems = control.EnumItems,
                    LongLabel = control.LabelText,
                    ParameterCode = control.LinkedParameterName,
                    ValueControlEnabled = control.ValueControlEnabled,
                    Value = control.Value
                };
                this.controlsInfo.Add(controlInfo.Id, controlInfo);
                this.userControls.Add(controlInfo.Id, control);
            }
        }

        /// <summary>
        /// Removes every per-set control tagged with the given slot id, plus the controls of the
        /// given parameter code, and tells the presenter to drop each parameter removed.
        /// </summary>
        private void RemoveSwitchingParameterControl(string adxxParameterId, string switchingParameterId)
        {
            // Ids are gathered first because the removal loop below changes
            // parameterSwitchingControls, and changing a Dictionary while enumerating it throws.
            List<string> switchingParameterIds = new List<string>();
            foreach (var item in this.parameterSwitchingControls.Values)
            {
                // Each entry carries the slot id as its Tag, set when AddSwitchingParameterControl
                // created it.
                if (string.Equals(item.Tag.ToString(), adxxParameterId) && !switchingParameterIds.Contains(item.LinkedParameterName))
                {
                    switchingParameterIds.Add(item.LinkedParameterName);
                }
            }
            // An empty or null switching id adds nothing, so only the tagged controls are removed.
            if (!switchingParameterIds.Contains(switchingParameterId) && !string.IsNullOrEmpty(switchingParameterId))
            {
                switchingParameterIds.Add(switchingParameterId);
            }
            foreach (string parameterId in switchingParameterIds)
            {
                hmiPresenter.SendPerformActionRequest("RemoveSwitchingParameter", parameterId);
                this.RemoveSwitchingParameterControl(parameterId, ParameterSet.Set1);
                this.RemoveSwitchingParameterControl(parameterId, ParameterSet.Set2);
                this.RemoveSwitchingParameterControl(parameterId, ParameterSet.Set3);
            }
        }

        /// <summary>
        /// Removes one set's control for a parameter code: detaches its handlers, drops it from all
        /// three maps and takes it off the set's panel. An unknown name does nothing.
        /// </summary>
        private void RemoveSwitchingParameterControl(string parameterId, ParameterSet parameterSet)
        {
            string controlName = this.BuildSwitchingParameterControlName(parameterId, parameterSet);
            ParamSetSwitchControl control;
            if (this.parameterSwitchingControls.TryGetValue(controlName, out control))
            {
                control.GotFocus -= OnParamSetControl_GotFocus;
                control.Enter -= OnParamSetControl_Enter;
                control.Validated -= OnParamSetControl_Validated;
                // Step and validation-status handlers were attached only to numeric controls, so
                // only those detach them.
                if (control.ValueControlType == ValueControlType.Numeric)
                {
                    control.NumericIncremented -= OnParamSetControl_NumericIncremented;
                    control.NumericDecremented -= OnParamSetControl_NumericDecremented;
                    control.ControlNotValidatedChanged -= OnParamSetControl_ControlNotValidatedChanged;
                }
                this.RemoveParamSetControl(controlName);
                this.parameterSwitchingControls.Remove(controlName);

                switch (parameterSet)
                {
                    case ParameterSet.Set1:
                        this.RemoveControlFromPanel(this.pnlParameterSet1, control);
                        break;
                    case ParameterSet.Set2:
                        this.RemoveControlFromPanel(this.pnlParameterSet2, control);
                        break;
                    case ParameterSet.Set3:
                        this.RemoveControlFromPanel(this.pnlParameterSet3, control);
                        break;
                }
            }
        }
        /// <summary>
        /// Drops a name from both maps; Dictionary.Remove of an absent key returns false, so a name
        /// in only one map is handled.
        /// </summary>
        protected void RemoveParamSetControl(string controlName)
        {
            if (this.controlsInfo.ContainsKey(controlName) || this.userControls.ContainsKey(controlName))
            {
                this.controlsInfo.Remove(controlName);
                this.userControls.Remove(controlName);
            }
        }

        /// <summary>
        /// Adds a control to a panel on the UI thread, re-posting itself when needed; layout is
        /// suspended around the add so the panel lays out once.
        /// </summary>
        private void AddControlToPanel(Panel panel, ParamSetSwitchControl control)
        {
            if (this.InvokeRequired)
            {
                this.BeginInvoke(this.addControlToPanelDelegate, panel, control);
                return;
            }
            panel.SuspendLayout();
            panel.Controls.Add(control);
            panel.ResumeLayout();
        }

        /// <summary>
        /// Mirror of AddControlToPanel for removal; the control is taken out of the panel, not
        /// disposed.
        /// </summary>
        private void RemoveControlFromPanel(Panel panel, ParamSetSwitchControl control)
        {
            if (this.InvokeRequired)
            {
                this.BeginInvoke(this.removeControlFromPanelDelegate, panel, control);
                return;
            }
            panel.SuspendLayout();
            panel.Controls.Remove(control);
            panel.ResumeLayout();
        }

        /// <summary>
        /// Finds the slot control whose linked name equals the id, for example "AD05" gives
        /// param5Control; returns null when none matches.
        /// </summary>
        private AssignableParameterControl GetAssignedParameterControl(string parameterId)
        {
            foreach (AssignableParameterControl control in this.assignableParameterControls)
            {
                if (string.Equals(control.LinkedParameterName, parameterId))
                {
                    return control;
                }
            }
            return null;
        }

        /// <summary>
        /// Resets all three set panels to the inactive colour and width, then marks the panel of
        /// activeSet; a value outside the three sets leaves all panels inactive.
        /// </summary>
        private void HighlightBorder()
        {
            this.SuspendLayout();
            this.pnlParameterSet1.BorderColor = this.nonHighlightColor;
            this.pnlParameterSet2.BorderColor = this.nonHighlightColor;
            this.pnlParameterSet3.BorderColor = this.nonHighlightColor;
            this.pnlParameterSet1.BorderWidth = ParameterSetSwitching.InactiveBorderWidth;
            this.pnlParameterSet2.BorderWidth = ParameterSetSwitching.InactiveBorderWidth;
            this.pnlParameterSet3.BorderWidth = ParameterSetSwitching.InactiveBorderWidth;

            switch (this.activeSet)
            {
                case ParameterSetSwitchingCommon.ParameterSet.Set1:
                    this.pnlParameterSet1.BorderColor = this.highlightColor;
                    this.pnlParameterSet1.BorderWidth = ParameterSetSwitching.ActiveBorderWidth;
                    break;
                case ParameterSetSwitchingCommon.ParameterSet.Set2:
                    this.pnlParameterSet2.BorderColor = this.highlightColor;
                    this.pnlParameterSet2.BorderWidth = ParameterSetSwitching.ActiveBorderWidth;
                    break;
                case ParameterSetSwitchingCommon.ParameterSet.Set3:
                    this.pnlParameterSet3.BorderColor = this.highlightColor;
                    this.pnlParameterSet3.BorderWidth = ParameterSetSwitching.ActiveBorderWidth;
                    break;


            }
            // Border properties alone do not repaint, so each panel is invalidated to show the new
            // borders.
            this.pnlParameterSet1.Invalidate();
            this.pnlParameterSet2.Invalidate();
            this.pnlParameterSet3.Invalidate();
            this.ResumeLayout();
        }

        /// <summary>
        /// Enables or disables pPanel1 and each slot control in it; the per-control calls marshal
        /// on their own if needed.
        /// </summary>
        private void AllowParameterSetAssignment(bool assignmentAllowed)
        {
            this.pPanel1.Enabled = assignmentAllowed;
            this.pnlParamSetSwitching.SuspendLayout();
            foreach (AssignableParameterControl control in this.assignableParameterControls)
            {
                this.UpdateControlEnabled(control, assignmentAllowed);
            }
            this.pnlParamSetSwitching.ResumeLayout();
        }

        /// <summary>
        /// Enables or disables the dynamic controls of one set, matched by the "_Set1", "_Set2" or
        /// "_Set3" ending that BuildSwitchingParameterControlName appends; designer controls in the
        /// panel are not touched.
        /// </summary>
        private void AllowParameterSetEditing(ParameterSet parameterSet, bool editingAllowed)
        {
            try
            {
                // ParameterSet formats as its member name, so Set2 gives the suffix "_Set2".
                string suffix = string.Format("_{0}", parameterSet);
                switch (parameterSet)
                {
                    case ParameterSet.Set1:
                        this.pnlParameterSet1.SuspendLayout();
                        break;
                    case ParameterSet.Set2:
                        this.pnlParameterSet2.SuspendLayout();
                        break;
                    case ParameterSet.Set3:
                        this.pnlParameterSet3.SuspendLayout();
                        break;
                }
                foreach (var control in this.parameterSwitchingControls.Values)
                {
                    if (control.Name.EndsWith(suffix))
                    {
                        this.UpdateControlEnabled(control, editingAllowed);
                    }
                }
                switch (parameterSet)
                {
                    case ParameterSet.Set1:
                        this.pnlParameterSet1.ResumeLayout();
                        break;
                    case ParameterSet.Set2:
                        this.pnlParameterSet2.ResumeLayout();
                        break;
                    case ParameterSet.Set3:
                        this.pnlParameterSet3.ResumeLayout();
                        break;
                }
            }
            catch (Exception)
            {
                // UI-elements are probably deleted
            }
        }
        /// <summary>
        /// Cached delegate that UpdateControlEnabled re-posts when called off the UI thread.
        /// </summary>
        readonly UpdateControlBooleanArgDelegate updateControlEnabledDelegate;
        /// <summary>
        /// Re-posts itself when called off the UI thread and returns at once; a null control is
        /// ignored.
        /// </summary>
        private void UpdateControlEnabled(Control control, bool enabled)
        {
            if (this.InvokeRequired)
            {
                this.BeginInvoke(this.updateControlEnabledDelegate, control, enabled);
                return;
            }

            if (control != null)
            {
                control.Enabled = enabled;
            }
        }

        /// <summary>
        /// Looked up from the kernel in BuildLayout and again in InitializePanel; the selection and
        /// safety dialogs are shown through it.
        /// </summary>
        private DD.FM.Architecture.FunctionsManagerBrick functionManager;

        /// <summary>
        /// Shows the selection dialog with the supported list, the labels already used and the
        /// current value, and returns the chosen labels or null.
        /// </summary>
        private IEnumerable<string> ShowParameterSelectionDialog(IList<string> supportedParameters, IList<string> currentParameters, string currentValue)
        {
            object[] parameterList = this.functionManager.DisplayComplexDialogBox(ParamSelectionDialogId, new object[] { supportedParameters, currentParameters, currentValue });
            if (parameterList.Length > 0)
            {
                object[] returnVal;
                // The reply must be an array whose first element is an array whose first element
                // is a List<string>; any other shape returns null.
                if (parameterList[0] is object[] && (returnVal = (object[])parameterList[0]).Length > 0)
                {
                    List<string> selectedParams;
                    if ((selectedParams = returnVal[0] as List<string>) != null)
                    {
                        return selectedParams;
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// Takes the text before the first colon, trimmed; "ABC : Some text" gives "ABC", and a
        /// label without a colon is returned whole, trimmed.
        /// </summary>
        private static string GetAssignedParameterCode(string assignedParameterLabel)
        {
            return assignedParameterLabel.Split(':')[0].Trim();
        }

        /// <summary>
        /// Copies the enabled flag of a read-only update onto one set's dynamic control for that
        /// parameter code, if that control exists.
        /// </summary>
        private void SetSwitchingParameterControlReadOnly(ParamSetControlInfo controlInfo, ParameterSet parameterSet)
        {
            string controlId = this.BuildSwitchingParameterControlName(controlInfo.ParameterCode, parameterSet);
            ParamSetSwitchControl control;
            if (this.parameterSwitchingControls.TryGetValue(controlId, out control))
            {
                control.ValueControlEnabled = controlInfo.ValueControlEnabled;
            }
        }

        /// <summary>
        /// Lower-cases the parameter code and appends "SwitchControl", the switching suffix and "_"
        /// with the set name.
        /// </summary>
        private string BuildSwitchingParameterControlName(string switchingParameterId, ParameterSet parameterSet)
        {
            return string.Format("{0}{1}{2}_{3}", switchingParameterId.ToLowerInvariant(), "SwitchControl", ParameterSetSwitching.SwitchingParameterSuffix, parameterSet);
        }

        /// <summary>
        /// Rewrites the info's Id to the control name for the given set, so the following update
        /// reaches that set's control.
        /// </summary>
        private void SetSwitchingParameterControlValue(ParamSetControlInfo controlInfo, ParameterSet parameterSet)
        {
            if (controlInfo != null)
            {
                string controlId = this.BuildSwitchingParameterControlName(controlInfo.ParameterCode, parameterSet);
                controlInfo.Id = controlId;
                this.SetSwitchingParameterControlValue(controlInfo);
            }
        }

        /// <summary>
        /// Applies value, item list and enabled flag to a dynamic control found by Id; unlike
        /// SetControlValue, item lists are replaced only for drop-down controls.
        /// </summary>
        private void SetSwitchingParameterControlValue(ParamSetControlInfo controlInfo)
        {
            if (controlInfo != null)
            {
                // The re-post goes through setControlValueDelegate, so the queued call runs
                // SetControlValue, which routes ids containing the switching suffix back here.
                if (this.InvokeRequired)
                {
                    this.BeginInvoke(this.setControlValueDelegate, controlInfo);
                    return;
                }
                ParamSetSwitchControl control;
                if (this.parameterSwitchingControls.TryGetValue(controlInfo.Id, out control))
                {
                    if ((controlInfo.ValueControlType == ValueControlType.DropDown) &&
                        (control.ValueControlType == ValueControlType.DropDown) &&
                        !Utilities.AreEnumItemsEqual(control.EnumItems, controlInfo.EnumItems))
                    {
                        control.EnumItems = controlInfo.EnumItems;
                    }

                    control.Value = controlInfo.Value;
                    control.ValueControlEnabled = controlInfo.ValueControlEnabled;
                }
            }
        }

        /// <summary>
        /// Builds the GUI layout.
        /// </summary>
        /// <param name="context">The context.</param>
        public override void BuildLayout(string context)
        {
            // The order matters: names and handlers are bound, the base layout is built, switch
            // controls are collected, and InitializePanel sends the Initialize snapshot to the
            // presenter, which must already exist from CreateHMIPresenter.
            if (!this.layoutBuilt)
            {
                this.ParamSetControls = new Collection<ParamSetSwitchControl>();
                this.BindLinkedParameterNames(this.Controls);
                this.BindEventHanders(Controls);
                base.BuildLayout(context);
                this.PopulateParamSetControlsList(this.Controls);
                this.functionManager = kernel.ElementsProvider.GetElement<DD.FM.Architecture.FunctionsManagerBrick>(kernel.DomainId + "#FunctionModule#FunctionModule.DD.UserFunctions");
                this.UpdateSwitchControlLabels();
                this.InitializePanel();
                this.layoutBuilt = true;
            }
        }

        /// <summary>
        /// Relabels the AD switch controls from their linked names and sets the fixed CHA1 and CHA2
        /// texts.
        /// </summary>
        private void UpdateSwitchControlLabels()
        {
            foreach (var item in ParamSetControls)
            {
                if (item.LinkedParameterName.StartsWith("AD"))
                {
                    string newLabel;
                    // Example: "AD05" contains a zero and gives "5", so the label is "Parameter
                    // 5"; "AD15" has none and gives "15", so the label is "Parameter 15".
                    if (item.LinkedParameterName.Contains("0"))
                    {
                        newLabel = item.LinkedParameterName.Substring(3, 1);
                    }
                    else
                    {
                        newLabel = item.LinkedParameterName.Substring(2, 2);
                    }
                    item.LabelText = "Parameter " + newLabel;
                }
            }
            const string CHA1_LABEL_TEXT = "2 Parameter Sets CHA1";
            const string CHA2_LABEL_TEXT = "3 Parameter Sets CHA2";
            this.cha1SwitchControl.LabelText = CHA1_LABEL_TEXT;
            this.cha2SwitchControl.LabelText = CHA2_LABEL_TEXT;

        }

        /// <summary>
        /// Collects every switch control in the page, including those nested in containers of the
        /// listed exact types, into ParamSetControls.
        /// </summary>
        protected void PopulateParamSetControlsList(Control.ControlCollection controls)
        {
            foreach (Control control in controls)
            {
                ParamSetSwitchControl paramSetControl;
                if ((paramSetControl = control as ParamSetSwitchControl) != null)
                {
                    this.ParamSetControls.Add(paramSetControl);
                }
                else
                {
                    Type controlType = control.GetType();
                    if (controlType == typeof(GroupBox) || controlType == typeof(TableLayoutPanel) || controlType == typeof(CurvedPanel) || controlType == typeof(FlowLayoutPanel) || controlType == typeof(Panel))
                    {
                        this.PopulateParamSetControlsList(control.Controls);
                    }
                }
            }
        }

        /// <summary>
        /// Filled by BuildLayout; lists the designer switch controls only, since dynamic controls
        /// are added later.
        /// </summary>
        public Collection<ParamSetSwitchControl> ParamSetControls { get; private set; }

        /// <summary>
        /// Creates both name-keyed maps from the collected controls, sends the full snapshot to the
        /// presenter as "Initialize", and fetches the function manager again.
        /// </summary>
        private void InitializePanel()
        {
            this.controlsInfo = new Dictionary<string, ParamSetControlInfo>(this.ParamSetControls.Count);
            this.userControls = new Dictionary<string, ParamSetSwitchControl>(this.ParamSetControls.Count);
            foreach (ParamSetSwitchControl control in this.ParamSetControls)
            {
                ParamSetControlInfo controlInfo = new ParamSetControlInfo
                {
                    Id = control.Name,
                    ValueControlType = control.ValueControlType,
                    EnumItems = control.EnumItems,
                    LongLabel = control.LabelText,
                    ParameterCode = control.LinkedParameterName,
                    ValueControlEnabled = control.ValueControlEnabled,
                    Value = control.Value
                };
                // Dictionary.Add throws on a repeated name, so each collected switch control must
                // have a distinct Name.
                this.controlsInfo.Add(controlInfo.Id, controlInfo);
                this.userControls.Add(controlInfo.Id, control);
            }
            this.hmiPresenter.SetInfo("Initialize", this.controlsInfo);
            this.functionManager = kernel.ElementsProvider.GetElement<DD.FM.Architecture.FunctionsManagerBrick>(kernel.DomainId + "#FunctionModule#FunctionModule.DD.UserFunctions");
        }

        /// <summary>
        /// Creates the HMI presenter.
        /// </summary>
        /// <param name="id">The id.</param>
        public override GUILibraryInterfaces.UIPresenter.HMIPresenter CreateHMIPresenter(string id)
        {
            // The first call creates the presenter; later calls return the same instance, whatever
            // id they pass.
            if (this.hmiPresenter == null)
            {
                this.hmiPresenter = new ParameterSetSwitchingHMIPresenter(id, this);
            }
            return this.hmiPresenter;
        }

        /// <summary>
        /// Destroys the layout.
        /// </summary>
        public override void DestroyLayout()
        {
            // Adds nothing to the base behaviour; the dynamic controls are removed in Unload
            // instead.
            base.DestroyLayout();
        }

        /// <summary>
        /// Disposes the designer container when there is one, then lets the base class dispose the
        /// controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the fixed control tree: the CHA and threshold controls at the top level, the
        /// table panel, and the main panel holding fifteen AD controls, three set panels of fifteen
        /// value controls each, and pPanel1 with fifteen slot controls wired to the assignment
        /// handler. Layout is suspended while the tree is built and resumed at the end.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ParameterSetSwitching));
            this.pnlCHAxTable = new System.Windows.Forms.Panel();
            this.lblCHAxTableSet3 = new System.Windows.Forms.Label();
            this.lblCHAxTableSet32 = new System.Windows.Forms.Label();
            this.label115 = new System.Windows.Forms.Label();
            this.lblCHAxTableSet1 = new System.Windows.Forms.Label();
            this.lblCHAxTableCHA21 = new System.Windows.Forms.Label();
            this.lblCHAxTableCHA20 = new System.Windows.Forms.Label();
            this.lblCHAxTableCHA11 = new System.Windows.Forms.Label();
            this.lblCHAxTableCHA10 = new System.Windows.Forms.Label();
            this.ad15SwitchControl = new ParamSetSwitchControl();
            this.pnlParamSetSwitching = new CurvedPanel();
            this.ad01SwitchControl = new ParamSetSwitchControl();
            this.ad02SwitchControl = new ParamSetSwitchControl();
            this.ad03SwitchControl = new ParamSetSwitchControl();
            this.ad04SwitchControl = new ParamSetSwitchControl();
            this.ad05SwitchControl = new ParamSetSwitchControl();
            this.ad06SwitchControl = new ParamSetSwitchControl();
            this.ad07SwitchControl = new ParamSetSwitchControl();
            this.ad08SwitchControl = new ParamSetSwitchControl();
            this.ad09SwitchControl = new ParamSetSwitchControl();
            this.ad10SwitchControl = new ParamSetSwitchControl();
            this.ad11SwitchControl = new ParamSetSwitchControl();
            this.ad12SwitchControl = new ParamSetSwitchControl();
            this.ad13SwitchControl = new ParamSetSwitchControl();
            this.ad14SwitchControl = new ParamSetSwitchControl();
            this.pnlParameterSet1 = new CurvedPanel();
            this.s112SwitchControl = new ParamSetSwitchControl();
            this.s115SwitchControl = new ParamSetSwitchControl();
            this.s114SwitchControl = new ParamSetSwitchControl();
            this.s113SwitchControl = new ParamSetSwitchControl();
            this.s111SwitchControl = new ParamSetSwitchControl();
            this.s110SwitchControl = new ParamSetSwitchControl();
            this.s101SwitchControl = new ParamSetSwitchControl();
            this.s109SwitchControl = new ParamSetSwitchControl();
            this.s102SwitchControl = new ParamSetSwitchControl();
            this.s108SwitchControl = new ParamSetSwitchControl();
            this.s103SwitchControl = new ParamSetSwitchControl();
            this.s107SwitchControl = new ParamSetSwitchControl();
            this.s104SwitchControl = new ParamSetSwitchControl();
            this.s106SwitchControl = new ParamSetSwitchControl();
            this.s105SwitchControl = new ParamSetSwitchControl();
            this.lblSet3 = new System.Windows.Forms.Label();
            this.lblSet2 = new System.Windows.Forms.Label();
            this.pPanel1 = new PPanel();
            this.param15Control = new AssignableParameterControl();
            this.param14Control = new AssignableParameterControl();
            this.param13Control = new AssignableParameterControl();
            this.param12Control = new AssignableParameterControl();
            this.param11Control = new AssignableParameterControl();
            this.param10Control = new AssignableParameterControl();
            this.param9Control = new AssignableParameterControl();
            this.param8Control = new AssignableParameterControl();
            this.param7Control = new AssignableParameterControl();
            this.param6Control = new AssignableParameterControl();
            this.param5Control = new AssignableParameterControl();
            this.param4Control = new AssignableParameterControl();
            this.param3Control = new AssignableParameterControl();
            this.param2Control = new AssignableParameterControl();
            this.param1Control = new AssignableParameterControl();
            this.lblSet1 = new System.Windows.Forms.Label();
            this.pnlParameterSet2 = new CurvedPanel();
            this.s215SwitchControl = new ParamSetSwitchControl();
            this.s214SwitchControl = new ParamSetSwitchControl();
            this.s213SwitchControl = new ParamSetSwitchControl();
            this.s212SwitchControl = new ParamSetSwitchControl();
            this.s211SwitchControl = new ParamSetSwitchControl();
            this.s210SwitchControl = new ParamSetSwitchControl();
            this.s209SwitchControl = new ParamSetSwitchControl();
            this.s208SwitchControl = new ParamSetSwitchControl();
            this.s207SwitchControl = new ParamSetSwitchControl();
            this.s206SwitchControl = new ParamSetSwitchControl();
            this.s205SwitchControl = new ParamSetSwitchControl();
            this.s204SwitchControl = new ParamSetSwitchControl();
            this.s203SwitchControl = new ParamSetSwitchControl();
            this.s202SwitchControl = new ParamSetSwitchControl();
            this.s201SwitchControl = new ParamSetSwitchControl();
            this.pnlParameterSet3 = new CurvedPanel();
            this.s315SwitchControl = new ParamSetSwitchControl();
            this.s314SwitchControl = new ParamSetSwitchControl();
            this.s313SwitchControl = new ParamSetSwitchControl();
            this.s312SwitchControl = new ParamSetSwitchControl();
            this.s311SwitchControl = new ParamSetSwitchControl();
            this.s310SwitchControl = new ParamSetSwitchControl();
            this.s309SwitchControl = new ParamSetSwitchControl();
            this.s308SwitchControl = new ParamSetSwitchControl();
            this.s307SwitchControl = new ParamSetSwitchControl();
            this.s306SwitchControl = new ParamSetSwitchControl();
            this.s305SwitchControl = new ParamSetSwitchControl();
            this.s304SwitchControl = new ParamSetSwitchControl();
            this.s303SwitchControl = new ParamSetSwitchControl();
            this.s302SwitchControl = new ParamSetSwitchControl();
            this.s301SwitchControl = new ParamSetSwitchControl();
            this.f2dSwitchControl2 = new ParamSetSwitchControl();
            this.f2dSwitchControl1 = new ParamSetSwitchControl();
            this.cha2SwitchControl = new ParamSetSwitchControl();
            this.cha1SwitchControl = new ParamSetSwitchControl();
            this.ftdSwitchControl1 = new ParamSetSwitchControl();
            this.ftdSwitchControl2 = new ParamSetSwitchControl();
            this.pnlCHAxTable.SuspendLayout();
            this.pnlParamSetSwitching.SuspendLayout();
            this.pnlParameterSet1.SuspendLayout();
            this.pPanel1.SuspendLayout();
            this.pnlParameterSet2.SuspendLayout();
            this.pnlParameterSet3.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlCHAxTable
            // 
            this.pnlCHAxTable.BackColor = Color.White;
            resources.ApplyResources(this.pnlCHAxTable, "pnlCHAxTable");
            this.pnlCHAxTable.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pnlCHAxTable.CausesValidation = false;
            this.pnlCHAxTable.Controls.Add(this.lblCHAxTableSet3);
            this.pnlCHAxTable.Controls.Add(this.lblCHAxTableSet32);
            this.pnlCHAxTable.Controls.Add(this.label115);
            this.pnlCHAxTable.Controls.Add(this.lblCHAxTableSet1);
            this.pnlCHAxTable.Controls.Add(this.lblCHAxTableCHA21);
            this.pnlCHAxTable.Controls.Add(this.lblCHAxTableCHA20);
            this.pnlCHAxTable.Controls.Add(this.lblCHAxTableCHA11);
            this.pnlCHAxTable.Controls.Add(this.lblCHAxTableCHA10);
            this.pnlCHAxTable.Name = "pnlCHAxTable";
            // 
            // lblCHAxTableSet3
            // 
            resources.ApplyResources(this.lblCHAxTableSet3, "lblCHAxTableSet3");
            this.lblCHAxTableSet3.BackColor = Color.White;
            this.lblCHAxTableSet3.Name = "lblCHAxTableSet3";
            // 
            // lblCHAxTableSet32
            // 
            resources.ApplyResources(this.lblCHAxTableSet32, "lblCHAxTableSet32");
            this.lblCHAxTableSet32.BackColor = Color.White;
            this.lblCHAxTableSet32.Name = "lblCHAxTableSet32";
            // 
            // label115
            // 
            resources.ApplyResources(this.label115, "label115");
            this.label115.BackColor = Color.White;
            this.label115.Name = "label115";
            // 
            // lblCHAxTableSet1
            // 
            resources.ApplyResources(this.lblCHAxTableSet1, "lblCHAxTableSet1");
            this.lblCHAxTableSet1.BackColor = Color.White;
            this.lblCHAxTableSet1.Name = "lblCHAxTableSet1";
            // 
            // lblCHAxTableCHA21
            // 
            resources.ApplyResources(this.lblCHAxTableCHA21, "lblCHAxTableCHA21");
            this.lblCHAxTableCHA21.BackColor = Color.White;
            this.lblCHAxTableCHA21.Name = "lblCHAxTableCHA21";
            // 
            // lblCHAxTableCHA20
            // 
            resources.ApplyResources(this.lblCHAxTableCHA20, "lblCHAxTableCHA20");
            this.lblCHAxTableCHA20.BackColor = Color.White;
            this.lblCHAxTableCHA20.Name = "lblCHAxTableCHA20";
            // 
            // lblCHAxTableCHA11
            // 
            resources.ApplyResources(this.lblCHAxTableCHA11, "lblCHAxTableCHA11");
            this.lblCHAxTableCHA11.BackColor = Color.White;
            this.lblCHAxTableCHA11.Name = "lblCHAxTableCHA11";
            // 
            // lblCHAxTableCHA10
            // 
            resources.ApplyResources(this.lblCHAxTableCHA10, "lblCHAxTableCHA10");
            this.lblCHAxTableCHA10.BackColor = Color.White;
            this.lblCHAxTableCHA10.Name = "lblCHAxTableCHA10";
            // 
            // ad15SwitchControl
            // 
            this.ad15SwitchControl.BackColor = Color.White;
            this.ad15SwitchControl.EnumItems = ((Collection<string>)(resources.GetObject("ad15SwitchControl.EnumItems")));
            resources.ApplyResources(this.ad15SwitchControl, "ad15SwitchControl");
            this.ad15SwitchControl.GroupName = null;
            this.ad15SwitchControl.LabelText = "AD15";
            this.ad15SwitchControl.LabelWidth = 100F;
            this.ad15SwitchControl.LinkedParameterName = "AD15";
            this.ad15SwitchControl.Name = "ad15SwitchControl";
            this.ad15SwitchControl.Value = "";
            this.ad15SwitchControl.ValueControlEnabled = true;
            this.ad15SwitchControl.ValueControlType = ValueControlType.Numeric;
            this.ad15SwitchControl.ValueControlWidth = 100F;
            // 
            // pnlParamSetSwitching
            // 
            this.pnlParamSetSwitching.BackColor = Color.White;
            this.pnlParamSetSwitching.BorderColor = Color.FromArgb(66, 180, 230);
            this.pnlParamSetSwitching.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pnlParamSetSwitching.BorderWidth = 3;
            this.pnlParamSetSwitching.Controls.Add(this.ad01SwitchControl);
            this.pnlParamSetSwitching.Controls.Add(this.ad02SwitchControl);
            this.pnlParamSetSwitching.Controls.Add(this.ad03SwitchControl);
            this.pnlParamSetSwitching.Controls.Add(this.ad04SwitchControl);
            this.pnlParamSetSwitching.Controls.Add(this.ad05SwitchControl);
            this.pnlParamSetSwitching.Controls.Add(this.ad06SwitchControl);
            this.pnlParamSetSwitching.Controls.Add(this.ad07SwitchControl);
            this.pnlParamSetSwitching.Controls.Add(this.ad08SwitchControl);
            this.pnlParamSetSwitching.Controls.Add(this.ad09SwitchControl);
            this.pnlParamSetSwitching.Controls.Add(this.ad10SwitchControl);
            this.pnlParamSetSwitching.Controls.Add(this.ad11SwitchControl);
            this.pnlParamSetSwitching.Controls.Add(this.ad12SwitchControl);
            this.pnlParamSetSwitching.Controls.Add(this.ad13SwitchControl);
            this.pnlParamSetSwitching.Controls.Add(this.ad14SwitchControl);
            this.pnlParamSetSwitching.Controls.Add(this.pnlParameterSet1);
            this.pnlParamSetSwitching.Controls.Add(this.lblSet3);
            this.pnlParamSetSwitching.Controls.Add(this.ad15SwitchControl);
            this.pnlParamSetSwitching.Controls.Add(this.lblSet2);
            this.pnlParamSetSwitching.Controls.Add(this.pPanel1);
            this.pnlParamSetSwitching.Controls.Add(this.lblSet1);
            this.pnlParamSetSwitching.Controls.Add(this.pnlParameterSet2);
            this.pnlParamSetSwitching.Controls.Add(this.pnlParameterSet3);
            resources.ApplyResources(this.pnlParamSetSwitching, "pnlParamSetSwitching");
            this.pnlParamSetSwitching.Name = "pnlParamSetSwitching";
            // 
            // ad01SwitchControl
            // 
            this.ad01SwitchControl.BackColor = Color.White;
            this.ad01SwitchControl.EnumItems = ((Collection<string>)(resources.GetObject("ad01SwitchControl.EnumItems")));
            resources.ApplyResources(this.ad01SwitchControl, "ad01SwitchControl");
            this.ad01SwitchControl.GroupName = null;
            this.ad01SwitchControl.LabelText = "AD01";
            this.ad01SwitchControl.LabelWidth = 100F;
            this.ad01SwitchControl.LinkedParameterName = "AD01";
            this.ad01SwitchControl.Name = "ad01SwitchControl";
            this.ad01SwitchControl.Value = "";
            this.ad01SwitchControl.ValueControlEnabled = true;
            this.ad01SwitchControl.ValueControlType = ValueControlType.Numeric;
            this.ad01SwitchControl.ValueControlWidth = 100F;
            // 
            // ad02SwitchControl
            // 
            this.ad02SwitchControl.BackColor = Color.White;
            this.ad02SwitchControl.EnumItems = ((Collection<string>)(resources.GetObject("ad02SwitchControl.EnumItems")));
            resources.ApplyResources(this.ad02SwitchControl, "ad02SwitchControl");
            this.ad02SwitchControl.GroupName = null;
            this.ad02SwitchControl.LabelText = "AD02";
            this.ad02SwitchControl.LabelWidth = 100F;
            this.ad02SwitchControl.LinkedParameterName = "AD02";
            this.ad02SwitchControl.Name = "ad02SwitchControl";
            this.ad02SwitchControl.Value = "";
            this.ad02SwitchControl.ValueControlEnabled = true;
            this.ad02SwitchControl.ValueControlType = ValueControlType.Numeric;
            this.ad02SwitchControl.ValueControlWidth = 100F;
            // 
            // ad03SwitchControl
            // 
            this.ad03SwitchControl.BackColor = Color.White;
            this.ad03SwitchControl.EnumItems = ((Collection<string>)(resources.GetObject("ad03SwitchControl.EnumItems")));
            resources.ApplyResources(this.ad03SwitchControl, "ad03SwitchControl");
            this.ad03SwitchControl.GroupName = null;
            this.ad03SwitchControl.LabelText = "AD03";
            this.ad03SwitchControl.LabelWidth = 100F;
            this.ad03SwitchControl.LinkedParameterName = "AD03";
            this.ad03SwitchControl.Name = "ad03SwitchControl";
            this.ad03SwitchControl.Value = "";
            this.ad03SwitchControl.ValueControlEnabled = true;
            this.ad03SwitchControl.ValueControlType = ValueControlType.Numeric;
            this.ad03SwitchControl.ValueControlWidth = 100F;
            // 
            // ad04SwitchControl
            // 
            this.ad04SwitchControl.BackColor = Color.White;
            this.ad04SwitchControl.EnumItems = ((Collection<string>)(resources.GetObject("ad04SwitchControl.EnumItems")));
            resources.ApplyResources(this.ad04SwitchControl, "ad04SwitchControl");
            this.ad04SwitchControl.GroupName = null;
            this.ad04SwitchControl.LabelText = "AD04";
            this.ad04SwitchControl.LabelWidth = 100F;
            this.ad04SwitchControl.LinkedParameterName = "AD04";
            this.ad04SwitchControl.Name = "ad04SwitchControl";
            this.ad04SwitchControl.Value = "";
            this.ad04SwitchControl.ValueControlEnabled = true;
            this.ad04SwitchControl.ValueControlType = ValueControlType.Numeric;
            this.ad04SwitchControl.ValueControlWidth = 100F;
            // 
            // ad05SwitchControl
            // 
            this.ad05SwitchControl.BackColor = Color.White;
            this.ad05SwitchControl.EnumItems = ((Collection<string>)(resources.GetObject("ad05SwitchControl.EnumItems")));
            resources.ApplyResources(this.ad05SwitchControl, "ad05SwitchControl");
            this.ad05SwitchControl.GroupName = null;
            this.ad05SwitchControl.LabelText = "AD05";
            this.ad05SwitchControl.LabelWidth = 100F;
            this.ad05SwitchControl.LinkedParameterName = "AD05";
            this.ad05SwitchControl.Name = "ad05SwitchControl";
            this.ad05SwitchControl.Value = "";
            this.ad05SwitchControl.ValueControlEnabled = true;
            this.ad05SwitchControl.ValueControlType = ValueControlType.Numeric;
            this.ad05SwitchControl.ValueControlWidth = 100F;
            // 
            // ad06SwitchControl
            // 
            this.ad06SwitchControl.BackColor = Color.White;
            this.ad06SwitchControl.EnumItems = ((Collection<string>)(resources.GetObject("ad06SwitchControl.EnumItems")));
            resources.ApplyResources(this.ad06SwitchControl, "ad06SwitchControl");
            this.ad06SwitchControl.GroupName = null;
            this.ad06SwitchControl.LabelText = "AD06";
            this.ad06SwitchControl.LabelWidth = 100F;
            this.ad06SwitchControl.LinkedParameterName = "AD06";
            this.ad06SwitchControl.Name = "ad06SwitchControl";
            this.ad06SwitchControl.Value = "";
            this.ad06SwitchControl.ValueControlEnabled = true;
            this.ad06SwitchControl.ValueControlType = ValueControlType.Numeric;
            this.ad06SwitchControl.ValueControlWidth = 100F;
            // 
            // ad07SwitchControl
            // 
            this.ad07SwitchControl.AccessibleRole = AccessibleRole.None;
            this.ad07SwitchControl.BackColor = Color.White;
            this.ad07SwitchControl.EnumItems = ((Collection<string>)(resources.GetObject("ad07SwitchControl.EnumItems")));
            resources.ApplyResources(this.ad07SwitchControl, "ad07SwitchControl");
            this.ad07SwitchControl.GroupName = null;
            this.ad07SwitchControl.LabelText = "AD07";
            this.ad07SwitchControl.LabelWidth = 100F;
            this.ad07SwitchControl.LinkedParameterName = "AD07";
            this.ad07SwitchControl.Name = "ad07SwitchControl";
            this.ad07SwitchControl.Value = "";
            this.ad07SwitchControl.ValueControlEnabled = true;
            this.ad07SwitchControl.ValueControlType = ValueControlType.Numeric;
            this.ad07SwitchControl.ValueControlWidth = 100F;
            // 
            // ad08SwitchControl
            // 
            this.ad08SwitchControl.BackColor = Color.White;
            this.ad08SwitchControl.EnumItems = ((Collection<string>)(resources.GetObject("ad08SwitchControl.EnumItems")));
            resources.ApplyResources(this.ad08SwitchControl, "ad08SwitchControl");
            this.ad08SwitchControl.GroupName = null;
            this.ad08SwitchControl.LabelText = "AD08";
            this.ad08SwitchControl.LabelWidth = 100F;
            this.ad08SwitchControl.LinkedParameterName = "AD08";
            this.ad08SwitchControl.Name = "ad08SwitchControl";
            this.ad08SwitchControl.Value = "";
            this.ad08SwitchControl.ValueControlEnabled = true;
            this.ad08SwitchControl.ValueControlType = ValueControlType.Numeric;
            this.ad08SwitchControl.ValueControlWidth = 100F;
            // 
            // ad09SwitchControl
            // 
            this.ad09SwitchControl.BackColor = Color.White;
            this.ad09SwitchControl.EnumItems = ((Collection<string>)(resources.GetObject("ad09SwitchControl.EnumItems")));
            resources.ApplyResources(this.ad09SwitchControl, "ad09SwitchControl");
            this.ad09SwitchControl.GroupName = null;
            this.ad09SwitchControl.LabelText = "AD09";
            this.ad09SwitchControl.LabelWidth = 100F;
            this.ad09SwitchControl.LinkedParameterName = "AD09";
            this.ad09SwitchControl.Name = "ad09SwitchControl";
            this.ad09SwitchControl.Value = "";
            this.ad09SwitchControl.ValueControlEnabled = true;
            this.ad09SwitchControl.ValueControlType = ValueControlType.Numeric;
            this.ad09SwitchControl.ValueControlWidth = 100F;
            // 
            // ad10SwitchControl
            // 
            this.ad10SwitchControl.BackColor = Color.White;
            this.ad10SwitchControl.EnumItems = ((Collection<string>)(resources.GetObject("ad10SwitchControl.EnumItems")));
            resources.ApplyResources(this.ad10SwitchControl, "ad10SwitchControl");
            this.ad10SwitchControl.GroupName = null;
            this.ad10SwitchControl.LabelText = "AD10";
            this.ad10SwitchControl.LabelWidth = 100F;
            this.ad10SwitchControl.LinkedParameterName = "AD10";
            this.ad10SwitchControl.Name = "ad10SwitchControl";
            this.ad10SwitchControl.Value = "";
            this.ad10SwitchControl.ValueControlEnabled = true;
            this.ad10SwitchControl.ValueControlType = ValueControlType.Numeric;
            this.ad10SwitchControl.ValueControlWidth = 100F;
            // 
            // ad11SwitchControl
            // 
            this.ad11SwitchControl.BackColor = Color.White;
            this.ad11SwitchControl.EnumItems = ((Collection<string>)(resources.GetObject("ad11SwitchControl.EnumItems")));
            resources.ApplyResources(this.ad11SwitchControl, "ad11SwitchControl");
            this.ad11SwitchControl.GroupName = null;
            this.ad11SwitchControl.LabelText = "AD11";
            this.ad11SwitchControl.LabelWidth = 100F;
            this.ad11SwitchControl.LinkedParameterName = "AD11";
            this.ad11SwitchControl.Name = "ad11SwitchControl";
            this.ad11SwitchControl.Value = "";
            this.ad11SwitchControl.ValueControlEnabled = true;
            this.ad11SwitchControl.ValueControlType = ValueControlType.Numeric;
            this.ad11SwitchControl.ValueControlWidth = 100F;
            // 
            // ad12SwitchControl
            // 
            this.ad12SwitchControl.BackColor = Color.White;
            this.ad12SwitchControl.EnumItems = ((Collection<string>)(resources.GetObject("ad12SwitchControl.EnumItems")));
            resources.ApplyResources(this.ad12SwitchControl, "ad12SwitchControl");
            this.ad12SwitchControl.GroupName = null;
            this.ad12SwitchControl.LabelText = "AD12";
            this.ad12SwitchControl.LabelWidth = 100F;
            this.ad12SwitchControl.LinkedParameterName = "AD12";
            this.ad12SwitchControl.Name = "ad12SwitchControl";
            this.ad12SwitchControl.Value = "";
            this.ad12SwitchControl.ValueControlEnabled = true;
            this.ad12SwitchControl.ValueControlType = ValueControlType.Numeric;
            this.ad12SwitchControl.ValueControlWidth = 100F;
            // 
            // ad13SwitchControl
            // 
            this.ad13SwitchControl.BackColor = Color.White;
            this.ad13SwitchControl.EnumItems = ((Collection<string>)(resources.GetObject("ad13SwitchControl.EnumItems")));
            resources.ApplyResources(this.ad13SwitchControl, "ad13SwitchControl");
            this.ad13SwitchControl.GroupName = null;
            this.ad13SwitchControl.LabelText = "AD13";
            this.ad13SwitchControl.LabelWidth = 100F;
            this.ad13SwitchControl.LinkedParameterName = "AD13";
            this.ad13SwitchControl.Name = "ad13SwitchControl";
            this.ad13SwitchControl.Value = "";
            this.ad13SwitchControl.ValueControlEnabled = true;
            this.ad13SwitchControl.ValueControlType = ValueControlType.Numeric;
            this.ad13SwitchControl.ValueControlWidth = 100F;
            // 
            // ad14SwitchControl
            // 
            this.ad14SwitchControl.BackColor = Color.White;
            this.ad14SwitchControl.EnumItems = ((Collection<string>)(resources.GetObject("ad14SwitchControl.EnumItems")));
            resources.ApplyResources(this.ad14SwitchControl, "ad14SwitchControl");
            this.ad14SwitchControl.GroupName = null;
            this.ad14SwitchControl.LabelText = "AD14";
            this.ad14SwitchControl.LabelWidth = 100F;
            this.ad14SwitchControl.LinkedParameterName = "AD14";
            this.ad14SwitchControl.Name = "ad14SwitchControl";
            this.ad14SwitchControl.Value = "";
            this.ad14SwitchControl.ValueControlEnabled = true;
            this.ad14SwitchControl.ValueControlType = ValueControlType.Numeric;
            this.ad14SwitchControl.ValueControlWidth = 100F;
            // 
            // pnlParameterSet1
            // 
            this.pnlParameterSet1.BackColor = Color.White;
            this.pnlParameterSet1.BorderColor = Color.FromArgb(66, 180, 230);
            this.pnlParameterSet1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pnlParameterSet1.BorderWidth = 2;
            this.pnlParameterSet1.Controls.Add(this.s112SwitchControl);
            this.pnlParameterSet1.Controls.Add(this.s115SwitchControl);
            this.pnlParameterSet1.Controls.Add(this.s114SwitchControl);
            this.pnlParameterSet1.Controls.Add(this.s113SwitchControl);
            this.pnlParameterSet1.Controls.Add(this.s111SwitchControl);
            this.pnlParameterSet1.Controls.Add(this.s110SwitchControl);
            this.pnlParameterSet1.Controls.Add(this.s101SwitchControl);
            this.pnlParameterSet1.Controls.Add(this.s109SwitchControl);
            this.pnlParameterSet1.Controls.Add(this.s102SwitchControl);
            this.pnlParameterSet1.Controls.Add(this.s108SwitchControl);
            this.pnlParameterSet1.Controls.Add(this.s103SwitchControl);
            this.pnlParameterSet1.Controls.Add(this.s107SwitchControl);
            this.pnlParameterSet1.Controls.Add(this.s104SwitchControl);
            this.pnlParameterSet1.Controls.Add(this.s106SwitchControl);
            this.pnlParameterSet1.Controls.Add(this.s105SwitchControl);
            resources.ApplyResources(this.pnlParameterSet1, "pnlParameterSet1");
            this.pnlParameterSet1.Name = "pnlParameterSet1";
            // 
            // s112SwitchControl
            // 
            this.s112SwitchControl.BackColor = Color.White;
            this.s112SwitchControl.EnumItems = ((Collection<string>)(resources.GetObject("s112SwitchControl.EnumItems")));
            resources.ApplyResources(this.s112SwitchControl, "s112SwitchControl");
            this.s112SwitchControl.GroupName = null;
            this.s112SwitchControl.LabelText = "Parameter Set 1 Value 12";
            this.s112SwitchControl.LabelWidth = 162F;
            this.s112SwitchControl.LinkedParameterName = "S112";
            this.s112SwitchControl.Name = "s112SwitchControl";
            this.s112SwitchControl.Value = "";
            this.s112SwitchControl.ValueControlEnabled = true;
            this.s112SwitchControl.ValueControlType = ValueControlType.Numeric;
            this.s112SwitchControl.ValueControlWidth = 0F;
            // 
            // s115SwitchControl
            // 
            this.s115SwitchControl.BackColor = Color.White;
            this.s115SwitchControl.EnumItems = ((Collection<string>)(resources.GetObject("s115SwitchControl.EnumItems")));
            resources.ApplyResources(this.s115SwitchControl, "s115SwitchControl");
            this.s115SwitchControl.GroupName = null;
            this.s115SwitchControl.LabelText = "Parameter Set 1 Value 15";
            this.s115SwitchControl.LabelWidth = 162F;
            this.s115SwitchControl.LinkedParameterName = "S115";
            this.s115SwitchControl.Name = "s115SwitchControl";
            this.s115SwitchControl.Value = "";
            this.s115SwitchControl.ValueControlEnabled = true;
            this.s115SwitchControl.ValueControlType = ValueControlType.Numeric;
            this.s115SwitchControl.ValueControlWidth = 0F;
            // 
            // s114SwitchControl
            // 
            this.s114SwitchControl.BackColor = Color.White;
            this.s114SwitchControl.EnumItems = ((Collection<string>)(resources.GetObject("s114SwitchControl.EnumItems")));
            resources.ApplyResources(this.s114SwitchControl, "s114SwitchControl");
            this.s114SwitchControl.GroupName = null;
            this.s114SwitchControl.LabelText = "Parameter Set 1 Value 14";
            this.s114SwitchControl.LabelWidth = 162F;
            this.s114SwitchControl.LinkedParameterName = "S114";
            this.s114SwitchControl.Name = "s114SwitchControl";
            this.s114SwitchControl.Value = "";
            this.s114SwitchControl.ValueControlEnabled = true;
            this.s114SwitchControl.ValueControlType = ValueControlType.Numeric;
            this.s114SwitchControl.ValueControlWidth = 0F;
            // 
            // s113SwitchControl
            // 
            this.s113SwitchControl.BackColor = Color.White;
            this.s113SwitchControl.EnumItems = ((Collection<string>)(resources.GetObject("s113SwitchControl.EnumItems")));
            resources.ApplyResources(this.s113SwitchControl, "s113SwitchControl");
            this.s113SwitchControl.GroupName = null;
            this.s113SwitchControl.LabelText = "Parameter Set 1 Value 13";
            this.s113SwitchControl.LabelWidth = 162F;
            this.s113SwitchControl.LinkedParameterName = "S113";
            this.s113SwitchControl.Name = "s113SwitchControl";
            this.s113SwitchControl.Value = "";
            this.s113SwitchControl.ValueControlEnabled = true;
            this.s113SwitchControl.ValueControlType = ValueControlType.Numeric;
            this.s113SwitchControl.ValueControlWidth = 0F;
            // 
            // s111SwitchControl
            // 
            this.s111SwitchControl.BackColor = Color.White;
            this.s111SwitchControl.EnumItems = ((Collection<string>)(resources.GetObject("s111SwitchControl.EnumItems")));
            resources.ApplyResources(this.s111SwitchControl, "s111SwitchControl");
            this.s111SwitchControl.GroupName = null;
            this.s111SwitchControl.LabelText = "Parameter Set 1 Value 11";
            this.s111SwitchControl.LabelWidth = 162F;
            this.s111SwitchControl.LinkedParameterName = "S111";
            this.s111SwitchControl.Name = "s111SwitchControl";
            this.s111SwitchControl.Value = "";
            this.s111SwitchControl.ValueControlEnabled = true;
            this.s111SwitchControl.ValueControlType = ValueControlType.Numeric;
            this.s111SwitchControl.ValueControlWidth = 0F;
            // 
            // s110SwitchControl
            // 
            this.s110SwitchControl.BackColor = Color.White;
            this.s110SwitchControl.EnumItems = ((Collection<string>)(resources.GetObject("s110SwitchControl.EnumItems")));
            resources.ApplyResources(this.s110SwitchControl, "s110SwitchControl");
            this.s110SwitchControl.GroupName = null;
            this.s110SwitchControl.LabelText = "Parameter Set 1 Value 10";
            this.s110SwitchControl.LabelWidth = 162F;
            this.s110SwitchControl.LinkedParameterName = "S110";
            this.s110SwitchControl.Name = "s110SwitchControl";
            this.s110SwitchControl.Value = "";
            this.s110SwitchControl.ValueControlEnabled = true;
            this.s110SwitchControl.ValueControlType = ValueControlType.Numeric;
            this.s110SwitchControl.ValueControlWidth = 0F;
            // 
            // s101SwitchControl
            // 
            this.s101SwitchControl.BackColor = Color.White;
            this.s101SwitchControl.EnumItems = ((Collection<string>)(resources.GetObject("s101SwitchControl.EnumItems")));
            resources.ApplyResources(this.s101SwitchControl, "s101SwitchControl");
            this.s101SwitchControl.GroupName = null;
            this.s101SwitchControl.LabelText = "Parameter Set 1 Value 1";
            this.s101SwitchControl.LabelWidth = 162F;
            this.s101SwitchControl.LinkedParameterName = "S101";
            this.s101SwitchControl.Name = "s101SwitchControl";
            this.s101SwitchControl.Value = "";
            this.s101SwitchControl.ValueControlEnabled = true;
            this.s101SwitchControl.ValueControlType = ValueControlType.Numeric;
            this.s101SwitchControl.ValueControlWidth = 0F;
            // 
            // s109SwitchControl
            // 
            this.s109SwitchControl.BackColor = Color.White;
            this.s109SwitchControl.EnumItems = ((Collection<string>)(resources.GetObject("s109SwitchControl.EnumItems")));
            resources.ApplyResources(this.s109SwitchControl, "s109SwitchControl");
            this.s109SwitchControl.GroupName = null;
            this.s109SwitchControl.LabelText = "Parameter Set 1 Value 9";
            this.s109SwitchControl.LabelWidth = 162F;
            this.s109SwitchControl.LinkedParameterName = "S109";
            this.s109SwitchControl.Name = "s109SwitchControl";
            this.s109SwitchControl.Value = "";
            this.s109SwitchControl.ValueControlEnabled = true;
            this.s109SwitchControl.ValueControlType = ValueControlType.Numeric;
            this.s109SwitchControl.ValueControlWidth = 0F;
            // 
            // s102SwitchControl
            // 
            this.s102SwitchControl.BackColor = Color.White;
            this.s102SwitchControl.EnumItems = ((Collection<string>)(resources.GetObject("s102SwitchControl.EnumItems")));
            resources.ApplyResources(this.s102SwitchControl, "s102SwitchControl");
            this.s102SwitchControl.GroupName = null;
            this.s102SwitchControl.LabelText = "Parameter Set 1 Value 2";
            this.s102SwitchControl.LabelWidth = 162F;
            this.s102SwitchControl.LinkedParameterName = "S102";
            this.s102SwitchControl.Name = "s102SwitchControl";
            this.s102SwitchControl.Value = "";
            this.s102SwitchControl.ValueControlEnabled = true;
            this.s102SwitchControl.ValueControlType = ValueControlType.Numeric;
            this.s102SwitchControl.ValueControlWidth = 0F;
            // 
            // s108SwitchControl
            // 
            this.s108SwitchControl.BackColor = Color.White;
            this.s108SwitchControl.EnumItems = ((Collection<string>)(resources.GetObject("s108SwitchControl.EnumItems")));
            resources.ApplyResources(this.s108SwitchControl, "s108SwitchControl");
            this.s108SwitchControl.GroupName = null;
            this.s108SwitchControl.LabelText = "Parameter Set 1 Value 8";
            this.s108SwitchControl.LabelWidth = 162F;
            this.s108SwitchControl.LinkedParameterName = "S108";
            this.s108SwitchControl.Name = "s108SwitchControl";
            this.s108SwitchControl.Value = "";
            this.s108SwitchControl.ValueControlEnabled = true;
            this.s108SwitchControl.ValueControlType = ValueControlType.Numeric;
            this.s108SwitchControl.ValueControlWidth = 0F;
            // 
            // s103SwitchControl
            // 
            this.s103SwitchControl.BackColor = Color.White;
            this.s103SwitchControl.EnumItems = ((Collection<string>)(resources.GetObject("s103SwitchControl.EnumItems")));
            resources.ApplyResources(this.s103SwitchControl, "s103SwitchControl");
            this.s103SwitchControl.GroupName = null;
            this.s103SwitchControl.LabelText = "Parameter Set 1 Value 3";
            this.s103SwitchControl.LabelWidth = 162F;
            this.s103SwitchControl.LinkedParameterName = "S103";
            this.s103SwitchControl.Name = "s103SwitchControl";
            this.s103SwitchControl.Value = "";
            this.s103SwitchControl.ValueControlEnabled = true;
            this.s103SwitchControl.ValueControlType = ValueControlType.Numeric;
            this.s103SwitchControl.ValueControlWidth = 0F;
            // 
            // s107SwitchControl
            // 
            this.s107SwitchControl.BackColor = Color.White;
            this.s107SwitchControl.EnumItems = ((Collection<string>)(resources.GetObject("s107SwitchControl.EnumItems")));
            resources.ApplyResources(this.s107SwitchControl, "s107SwitchControl");
            this.s107SwitchControl.GroupName = null;
            this.s107SwitchControl.LabelText = "Parameter Set 1 Value 7";
            this.s107SwitchControl.LabelWidth = 162F;
            this.s107SwitchControl.LinkedParameterName = "S107";
            this.s107SwitchControl.Name = "s107SwitchControl";
            this.s107SwitchControl.Value = "";
            this.s107SwitchControl.ValueControlEnabled = true;
            this.s107SwitchControl.ValueControlType = ValueControlType.Numeric;
            this.s107SwitchControl.ValueControlWidth = 0F;
            // 
            // s104SwitchControl
            // 
            this.s104SwitchControl.BackColor = Color.White;
            this.s104SwitchControl.EnumItems = ((Collection<string>)(resources.GetObject("s104SwitchControl.EnumItems")));
            resources.ApplyResources(this.s104SwitchControl, "s104SwitchControl");
            this.s104SwitchControl.GroupName = null;
            this.s104SwitchControl.LabelText = "Parameter Set 1 Value 4";
            this.s104SwitchControl.LabelWidth = 162F;
            this.s104SwitchControl.LinkedParameterName = "S104";
            this.s104SwitchControl.Name = "s104SwitchControl";
            this.s104SwitchControl.Value = "";
            this.s104SwitchControl.ValueControlEnabled = true;
            this.s104SwitchControl.ValueControlType = ValueControlType.Numeric;
            this.s104SwitchControl.ValueControlWidth = 0F;
            // 
            // s106SwitchControl
            // 
            this.s106SwitchControl.BackColor = Color.White;
            this.s106SwitchControl.EnumItems = ((Collection<string>)(resources.GetObject("s106SwitchControl.EnumItems")));
            resources.ApplyResources(this.s106SwitchControl, "s106SwitchControl");
            this.s106SwitchControl.GroupName = null;
            this.s106SwitchControl.LabelText = "Parameter Set 1 Value 6";
            this.s106SwitchControl.LabelWidth = 162F;
            this.s106SwitchControl.LinkedParameterName = "S106";
            this.s106SwitchControl.Name = "s106SwitchControl";
            this.s106SwitchControl.Value = "";
            this.s106SwitchControl.ValueControlEnabled = true;
            this.s106SwitchControl.ValueControlType = ValueControlType.Numeric;
            this.s106SwitchControl.ValueControlWidth = 0F;
            // 
            // s105SwitchControl
            // 
            this.s105SwitchControl.BackColor = Color.White;
            this.s105SwitchControl.EnumItems = ((Collection<string>)(resources.GetObject("s105SwitchControl.EnumItems")));
            resources.ApplyResources(this.s105SwitchControl, "s105SwitchControl");
            this.s105SwitchControl.GroupName = null;
            this.s105SwitchControl.LabelText = "Parameter Set 1 Value 5";
            this.s105SwitchControl.LabelWidth = 162F;
            this.s105SwitchControl.LinkedParameterName = "S105";
            this.s105SwitchControl.Name = "s105SwitchControl";
            this.s105SwitchControl.Value = "";
            this.s105SwitchControl.ValueControlEnabled = true;
            this.s105SwitchControl.ValueControlType = ValueControlType.Numeric;
            this.s105SwitchControl.ValueControlWidth = 0F;
            // 
            // lblSet3
            // 
            resources.ApplyResources(this.lblSet3, "lblSet3");
            this.lblSet3.ForeColor = Color.FromArgb(66, 180, 230);
            this.lblSet3.Name = "lblSet3";
            // 
            // lblSet2
            // 
            resources.ApplyResources(this.lblSet2, "lblSet2");
            this.lblSet2.ForeColor = Color.FromArgb(66, 180, 230);
            this.lblSet2.Name = "lblSet2";
            // 
            // pPanel1
            // 
            this.pPanel1.BackColor = Color.White;
            this.pPanel1.BorderColor = Color.Transparent;
            this.pPanel1.BorderSize = 2;
            this.pPanel1.Controls.Add(this.param15Control);
            this.pPanel1.Controls.Add(this.param14Control);
            this.pPanel1.Controls.Add(this.param13Control);
            this.pPanel1.Controls.Add(this.param12Control);
            this.pPanel1.Controls.Add(this.param11Control);
            this.pPanel1.Controls.Add(this.param10Control);
            this.pPanel1.Controls.Add(this.param9Control);
            this.pPanel1.Controls.Add(this.param8Control);
            this.pPanel1.Controls.Add(this.param7Control);
            this.pPanel1.Controls.Add(this.param6Control);
            this.pPanel1.Controls.Add(this.param5Control);
            this.pPanel1.Controls.Add(this.param4Control);
            this.pPanel1.Controls.Add(this.param3Control);
            this.pPanel1.Controls.Add(this.param2Control);
            this.pPanel1.Controls.Add(this.param1Control);
            resources.ApplyResources(this.pPanel1, "pPanel1");
            this.pPanel1.Name = "pPanel1";
            // 
            // param15Control
            // 
            this.param15Control.AssignedParameterLabel = "Not Assigned";
            this.param15Control.AssignedParameterLabelWidth = 94F;
            this.param15Control.AssignedParameterName = null;
            resources.ApplyResources(this.param15Control, "param15Control");
            this.param15Control.BackColor = Color.White;
            this.param15Control.ControlEnabled = true;
            this.param15Control.LabelText = "Parameter 15";
            this.param15Control.LinkedParameterName = "AD15";
            this.param15Control.Name = "param15Control";
            this.param15Control.ParameterNameWidth = 89F;
            this.param15Control.ParameterAssigned += this.OnAssignableParamControl_ParameterAssigned;
            // 
            // param14Control
            // 
            this.param14Control.AssignedParameterLabel = "Not Assigned";
            this.param14Control.AssignedParameterLabelWidth = 94F;
            this.param14Control.AssignedParameterName = null;
            resources.ApplyResources(this.param14Control, "param14Control");
            this.param14Control.BackColor = Color.White;
            this.param14Control.ControlEnabled = true;
            this.param14Control.LabelText = "Parameter 14";
            this.param14Control.LinkedParameterName = "AD14";
            this.param14Control.Name = "param14Control";
            this.param14Control.ParameterNameWidth = 89F;
            this.param14Control.ParameterAssigned += this.OnAssignableParamControl_ParameterAssigned;
            // 
            // param13Control
            // 
            this.param13Control.AssignedParameterLabel = "Not Assigned";
            this.param13Control.AssignedParameterLabelWidth = 94F;
            this.param13Control.AssignedParameterName = null;
            resources.ApplyResources(this.param13Control, "param13Control");
            this.param13Control.BackColor = Color.White;
            this.param13Control.ControlEnabled = true;
            this.param13Control.LabelText = "Parameter 13";
            this.param13Control.LinkedParameterName = "AD13";
            this.param13Control.Name = "param13Control";
            this.param13Control.ParameterNameWidth = 89F;
            this.param13Control.ParameterAssigned += this.OnAssignableParamControl_ParameterAssigned;
            // 
            // param12Control
            // 
            this.param12Control.AssignedParameterLabel = "Not Assigned";
            this.param12Control.AssignedParameterLabelWidth = 94F;
            this.param12Control.AssignedParameterName = null;
            resources.ApplyResources(this.param12Control, "param12Control");
            this.param12Control.BackColor = Color.White;
            this.param12Control.ControlEnabled = true;
            this.param12Control.LabelText = "Parameter 12";
            this.param12Control.LinkedParameterName = "AD12";
            this.param12Control.Name = "param12Control";
            this.param12Control.ParameterNameWidth = 89F;
            this.param12Control.ParameterAssigned += this.OnAssignableParamControl_ParameterAssigned;
            // 
            // param11Control
            // 
            this.param11Control.AssignedParameterLabel = "Not Assigned";
            this.param11Control.AssignedParameterLabelWidth = 94F;
            this.param11Control.AssignedParameterName = null;
            resources.ApplyResources(this.param11Control, "param11Control");
            this.param11Control.BackColor = Color.White;
            this.param11Control.ControlEnabled = true;
            this.param11Control.LabelText = "Parameter 11";
            this.param11Control.LinkedParameterName = "AD11";
            this.param11Control.Name = "param11Control";
            this.param11Control.ParameterNameWidth = 89F;
            this.param11Control.ParameterAssigned += this.OnAssignableParamControl_ParameterAssigned;
            // 
            // param10Control
            // 
            this.param10Control.AssignedParameterLabel = "Not Assigned";
            this.param10Control.AssignedParameterLabelWidth = 94F;
            this.param10Control.AssignedParameterName = null;
            resources.ApplyResources(this.param10Control, "param10Control");
            this.param10Control.BackColor = Color.White;
            this.param10Control.ControlEnabled = true;
            this.param10Control.LabelText = "Parameter 10";
            this.param10Control.LinkedParameterName = "AD10";
            this.param10Control.Name = "param10Control";
            this.param10Control.ParameterNameWidth = 89F;
            this.param10Control.ParameterAssigned += this.OnAssignableParamControl_ParameterAssigned;
            // 
            // param9Control
            // 
            this.param9Control.AssignedParameterLabel = "Not Assigned";
            this.param9Control.AssignedParameterLabelWidth = 94F;
            this.param9Control.AssignedParameterName = null;
            resources.ApplyResources(this.param9Control, "param9Control");
            this.param9Control.BackColor = Color.White;
            this.param9Control.ControlEnabled = true;
            this.param9Control.LabelText = "Parameter 9";
            this.param9Control.LinkedParameterName = "AD09";
            this.param9Control.Name = "param9Control";
            this.param9Control.ParameterNameWidth = 89F;
            this.param9Control.ParameterAssigned += this.OnAssignableParamControl_ParameterAssigned;
            // 
            // param8Control
            // 
            this.param8Control.AssignedParameterLabel = "Not Assigned";
            this.param8Control.AssignedParameterLabelWidth = 94F;
            this.param8Control.AssignedParameterName = null;
            resources.ApplyResources(this.param8Control, "param8Control");
            this.param8Control.BackColor = Color.White;
            this.param8Control.ControlEnabled = true;
            this.param8Control.LabelText = "Parameter 8";
            this.param8Control.LinkedParameterName = "AD08";
            this.param8Control.Name = "param8Control";
            this.param8Control.ParameterNameWidth = 89F;
            this.param8Control.ParameterAssigned += this.OnAssignableParamControl_ParameterAssigned;
            // 
            // param7Control
            // 
            this.param7Control.AssignedParameterLabel = "Not Assigned";
            this.param7Control.AssignedParameterLabelWidth = 94F;
            this.param7Control.AssignedParameterName = null;
            resources.ApplyResources(this.param7Control, "param7Control");
            this.param7Control.BackColor = Color.White;
            this.param7Control.ControlEnabled = true;
            this.param7Control.LabelText = "Parameter 7";
            this.param7Control.LinkedParameterName = "AD07";
            this.param7Control.Name = "param7Control";
            this.param7Control.ParameterNameWidth = 89F;
            this.param7Control.ParameterAssigned += this.OnAssignableParamControl_ParameterAssigned;
            // 
            // param6Control
            // 
            this.param6Control.AssignedParameterLabel = "Not Assigned";
            this.param6Control.AssignedParameterLabelWidth = 94F;
            this.param6Control.AssignedParameterName = null;
            resources.ApplyResources(this.param6Control, "param6Control");
            this.param6Control.BackColor = Color.White;
            this.param6Control.ControlEnabled = true;
            this.param6Control.LabelText = "Parameter 6";
            this.param6Control.LinkedParameterName = "AD06";
            this.param6Control.Name = "param6Control";
            this.param6Control.ParameterNameWidth = 89F;
            this.param6Control.ParameterAssigned += this.OnAssignableParamControl_ParameterAssigned;
            // 
            // param5Control
            // 
            this.param5Control.AssignedParameterLabel = "Not Assigned";
            this.param5Control.AssignedParameterLabelWidth = 94F;
            this.param5Control.AssignedParameterName = null;
            resources.ApplyResources(this.param5Control, "param5Control");
            this.param5Control.BackColor = Color.White;
            this.param5Control.ControlEnabled = true;
            this.param5Control.LabelText = "Parameter 5";
            this.param5Control.LinkedParameterName = "AD05";
            this.param5Control.Name = "param5Control";
            this.param5Control.ParameterNameWidth = 89F;
            this.param5Control.ParameterAssigned += this.OnAssignableParamControl_ParameterAssigned;
            // 
            // param4Control
            // 
            this.param4Control.AssignedParameterLabel = "Not Assigned";
            this.param4Control.AssignedParameterLabelWidth = 94F;
            this.param4Control.AssignedParameterName = null;
            resources.ApplyResources(this.param4Control, "param4Control");
            this.param4Control.BackColor = Color.White;
            this.param4Control.ControlEnabled = true;
            this.param4Control.LabelText = "Parameter 4";
            this.param4Control.LinkedParameterName = "AD04";
            this.param4Control.Name = "param4Control";
            this.param4Control.ParameterNameWidth = 89F;
            this.param4Control.ParameterAssigned += this.OnAssignableParamControl_ParameterAssigned;
            // 
            // param3Control
            // 
            this.param3Control.AssignedParameterLabel = "Not Assigned";
            this.param3Control.AssignedParameterLabelWidth = 94F;
            this.param3Control.AssignedParameterName = null;
            resources.ApplyResources(this.param3Control, "param3Control");
            this.param3Control.BackColor = Color.White;
            this.param3Control.ControlEnabled = true;
            this.param3Control.LabelText = "Parameter 3";
            this.param3Control.LinkedParameterName = "AD03";
            this.param3Control.Name = "param3Control";
            this.param3Control.ParameterNameWidth = 89F;
            this.param3Control.ParameterAssigned += this.OnAssignableParamControl_ParameterAssigned;
            // 
            // param2Control
            // 
            this.param2Control.AssignedParameterLabel = "Not Assigned";
            this.param2Control.AssignedParameterLabelWidth = 94F;
            this.param2Control.AssignedParameterName = null;
            resources.ApplyResources(this.param2Control, "param2Control");
            this.param2Control.BackColor = Color.White;
            this.param2Control.ControlEnabled = true;
            this.param2Control.LabelText = "Parameter 2";
            this.param2Control.LinkedParameterName = "AD02";
            this.param2Control.Name = "param2Control";
            this.param2Control.ParameterNameWidth = 89F;
            this.param2Control.ParameterAssigned += this.OnAssignableParamControl_ParameterAssigned;
            // 
            // param1Control
            // 
            this.param1Control.AssignedParameterLabel = "Not Assigned";
            this.param1Control.AssignedParameterLabelWidth = 94F;
            this.param1Control.AssignedParameterName = null;
            resources.ApplyResources(this.param1Control, "param1Control");
            this.param1Control.BackColor = Color.White;
            this.param1Control.ControlEnabled = true;
            this.param1Control.LabelText = "Parameter 1";
            this.param1Control.LinkedParameterName = "AD01";
            this.param1Control.Name = "param1Control";
            this.param1Control.ParameterNameWidth = 89F;
            this.param1Control.ParameterAssigned += this.OnAssignableParamControl_ParameterAssigned;
            // 
            // lblSet1
            // 
            resources.ApplyResources(this.lblSet1, "lblSet1");
            this.lblSet1.ForeColor = Color.FromArgb(66, 180, 230);
            this.lblSet1.Name = "lblSet1";
            // 
            // pnlParameterSet2
            // 
            this.pnlParameterSet2.BackColor = Color.White;
            this.pnlParameterSet2.BorderColor = Color.FromArgb(66, 180, 230);
            this.pnlParameterSet2.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pnlParameterSet2.BorderWidth = 2;
            this.pnlParameterSet2.Controls.Add(this.s215SwitchControl);
            this.pnlParameterSet2.Controls.Add(this.s214SwitchControl);
            this.pnlParameterSet2.Controls.Add(this.s213SwitchControl);
            this.pnlParameterSet2.Controls.Add(this.s212SwitchControl);
            this.pnlParameterSet2.Controls.Add(this.s211SwitchControl);
            this.pnlParameterSet2.Controls.Add(this.s210SwitchControl);
            this.pnlParameterSet2.Controls.Add(this.s209SwitchControl);
            this.pnlParameterSet2.Controls.Add(this.s208SwitchControl);
            this.pnlParameterSet2.Controls.Add(this.s207SwitchControl);
            this.pnlParameterSet2.Controls.Add(this.s206SwitchControl);
            this.pnlParameterSet2.Controls.Add(this.s205SwitchControl);
            this.pnlParameterSet2.Controls.Add(this.s204SwitchControl);
            this.pnlParameterSet2.Controls.Add(this.s203SwitchControl);
            this.pnlParameterSet2.Controls.Add(this.s202SwitchControl);
            this.pnlParameterSet2.Controls.Add(this.s201SwitchControl);
            resources.ApplyResources(this.pnlParameterSet2, "pnlParameterSet2");
            this.pnlParameterSet2.Name = "pnlParameterSet2";
            // 
            // s215SwitchControl
            // 
            this.s215SwitchControl.BackColor = Color.White;
            this.s215SwitchControl.EnumItems = ((Collection<string>)(resources.GetObject("s215SwitchControl.EnumItems")));
            resources.ApplyResources(this.s215SwitchControl, "s215SwitchControl");
            this.s215SwitchControl.GroupName = null;
            this.s215SwitchControl.LabelText = "Parameter Set 2 Value 15";
            this.s215SwitchControl.LabelWidth = 162F;
            this.s215SwitchControl.LinkedParameterName = "S215";
            this.s215SwitchControl.Name = "s215SwitchControl";
            this.s215SwitchControl.Value = "";
            this.s215SwitchControl.ValueControlEnabled = true;
            this.s215SwitchControl.ValueControlType = ValueControlType.Numeric;
            this.s215SwitchControl.ValueControlWidth = 0F;
            // 
            // s214SwitchControl
            // 
            this.s214SwitchControl.BackColor = Color.White;
            this.s214SwitchControl.EnumItems = ((Collection<string>)(resources.GetObject("s214SwitchControl.EnumItems")));
            resources.ApplyResources(this.s214SwitchControl, "s214SwitchControl");
            this.s214SwitchControl.GroupName = null;
            this.s214SwitchControl.LabelText = "Parameter Set 2 Value 14";
            this.s214SwitchControl.LabelWidth = 162F;
            this.s214SwitchControl.LinkedParameterName = "S214";
            this.s214SwitchControl.Name = "s214SwitchControl";
            this.s214SwitchControl.Value = "";
            this.s214SwitchControl.ValueControlEnabled = true;
            this.s214SwitchControl.ValueControlType = ValueControlType.Numeric;
            this.s214SwitchControl.ValueControlWidth = 0F;
            // 
            // s213SwitchControl
            // 
            this.s213SwitchControl.BackColor = Color.White;
            this.s213SwitchControl.EnumItems = ((Collection<string>)(resources.GetObject("s213SwitchControl.EnumItems")));
            resources.ApplyResources(this.s213SwitchControl, "s213SwitchControl");
            this.s213SwitchControl.GroupName = null;
            this.s213SwitchControl.LabelText = "Parameter Set 2 Value 13";
            this.s213SwitchControl.LabelWidth = 162F;
            this.s213SwitchControl.LinkedParameterName = "S213";
            this.s213SwitchControl.Name = "s213SwitchControl";
            this.s213SwitchControl.Value = "";
            this.s213SwitchControl.ValueControlEnabled = true;
            this.s213SwitchControl.ValueControlType = ValueControlType.Numeric;
            this.s213SwitchControl.ValueControlWidth = 0F;
            // 
            // s212SwitchControl
            // 
            this.s212SwitchControl.BackColor = Color.White;
            this.s212SwitchControl.EnumItems = ((Collection<string>)(resources.GetObject("s212SwitchControl.EnumItems")));
            resources.ApplyResources(this.s212SwitchControl, "s212SwitchControl");
            this.s212SwitchControl.GroupName = null;
            this.s212SwitchControl.LabelText = "Parameter Set 2 Value 12";
            this.s212SwitchControl.LabelWidth = 162F;
            this.s212SwitchControl.LinkedParameterName = "S212";
            this.s212SwitchControl.Name = "s212SwitchControl";
            this.s212SwitchControl.Value = "";
            this.s212SwitchControl.ValueControlEnabled = true;
            this.s212SwitchControl.ValueControlType = ValueControlType.Numeric;
            this.s212SwitchControl.ValueControlWidth = 0F;
            // 
            // s211SwitchControl
            // 
            this.s211SwitchControl.BackColor = Color.White;
            this.s211SwitchControl.EnumItems = ((Collection<string>)(resources.GetObject("s211SwitchControl.EnumItems")));
            resources.ApplyResources(this.s211SwitchControl, "s211SwitchControl");
            this.s211SwitchControl.GroupName = null;
            this.s211SwitchControl.LabelText = "Parameter Set 2 Value 11";
            this.s211SwitchControl.LabelWidth = 162F;
            this.s211SwitchControl.LinkedParameterName = "S211";
            this.s211SwitchControl.Name = "s211SwitchControl";
            this.s211SwitchControl.Value = "";
            this.s211SwitchControl.ValueControlEnabled = true;
            this.s211SwitchControl.ValueControlType = ValueControlType.Numeric;
            this.s211SwitchControl.ValueControlWidth = 0F;
            // 
            // s210SwitchControl
            // 
            this.s210SwitchControl.BackColor = Color.White;
            this.s210SwitchControl.EnumItems = ((Collection<string>)(resources.GetObject("s210SwitchControl.EnumItems")));
            resources.ApplyResources(this.s210SwitchControl, "s210SwitchControl");
            this.s210SwitchControl.GroupName = null;
            this.s210SwitchControl.LabelText = "Parameter Set 2 Value 10";
            this.s210SwitchControl.LabelWidth = 162F;
            this.s210SwitchControl.LinkedParameterName = "S210";
            this.s210SwitchControl.Name = "s210SwitchControl";
            this.s210SwitchControl.Value = "";
            this.s210SwitchControl.ValueControlEnabled = true;
            this.s210SwitchControl.ValueControlType = ValueControlType.Numeric;
            this.s210SwitchControl.ValueControlWidth = 0F;
            // 
            // s209SwitchControl
            // 
            this.s209SwitchControl.BackColor = Color.White;
            this.s209SwitchControl.EnumItems = ((Collection<string>)(resources.GetObject("s209SwitchControl.EnumItems")));
            resources.ApplyResources(this.s209SwitchControl, "s209SwitchControl");
            this.s209SwitchControl.GroupName = null;
            this.s209SwitchControl.LabelText = "Parameter Set 2 Value 9";
            this.s209SwitchControl.LabelWidth = 162F;
            this.s209SwitchControl.LinkedParameterName = "S209";
            this.s209SwitchControl.Name = "s209SwitchControl";
            this.s209SwitchControl.Value = "";
            this.s209SwitchControl.ValueControlEnabled = true;
            this.s209SwitchControl.ValueControlType = ValueControlType.Numeric;
            this.s209SwitchControl.ValueControlWidth = 0F;
            // 
            // s208SwitchControl
            // 
            this.s208SwitchControl.BackColor = Color.White;
            this.s208SwitchControl.EnumItems = ((Collection<string>)(resources.GetObject("s208SwitchControl.EnumItems")));
            resources.ApplyResources(this.s208SwitchControl, "s208SwitchControl");
            this.s208SwitchControl.GroupName = null;
            this.s208SwitchControl.LabelText = "Parameter Set 2 Value 8";
            this.s208SwitchControl.LabelWidth = 162F;
            this.s208SwitchControl.LinkedParameterName = "S208";
            this.s208SwitchControl.Name = "s208SwitchControl";
            this.s208SwitchControl.Value = "";
            this.s208SwitchControl.ValueControlEnabled = true;
            this.s208SwitchControl.ValueControlType = ValueControlType.Numeric;
            this.s208SwitchControl.ValueControlWidth = 0F;
            // 
            // s207SwitchControl
            // 
            this.s207SwitchControl.BackColor = Color.White;
            this.s207SwitchControl.EnumItems = ((Collection<string>)(resources.GetObject("s207SwitchControl.EnumItems")));
            resources.ApplyResources(this.s207SwitchControl, "s207SwitchControl");
            this.s207SwitchControl.GroupName = null;
            this.s207SwitchControl.LabelText = "Parameter Set 2 Value 7";
            this.s207SwitchControl.LabelWidth = 162F;
            this.s207SwitchControl.LinkedParameterName = "S207";
            this.s207SwitchControl.Name = "s207SwitchControl";
            this.s207SwitchControl.Value = "";
            this.s207SwitchControl.ValueControlEnabled = true;
            this.s207SwitchControl.ValueControlType = ValueControlType.Numeric;
            this.s207SwitchControl.ValueControlWidth = 0F;
            // 
            // s206SwitchControl
            // 
            this.s206SwitchControl.BackColor = Color.White;
            this.s206SwitchControl.EnumItems = ((Collection<string>)(resources.GetObject("s206SwitchControl.EnumItems")));
            resources.ApplyResources(this.s206SwitchControl, "s206SwitchControl");
            this.s206SwitchControl.GroupName = null;
            this.s206SwitchControl.LabelText = "Parameter Set 2 Value 6";
            this.s206SwitchControl.LabelWidth = 162F;
            this.s206SwitchControl.LinkedParameterName = "S206";
            this.s206SwitchControl.Name = "s206SwitchControl";
            this.s206SwitchControl.Value = "";
            this.s206SwitchControl.ValueControlEnabled = true;
            this.s206SwitchControl.ValueControlType = ValueControlType.Numeric;
            this.s206SwitchControl.ValueControlWidth = 0F;
            // 
            // s205SwitchControl
            // 
            this.s205SwitchControl.BackColor = Color.White;
            this.s205SwitchControl.EnumItems = ((Collection<string>)(resources.GetObject("s205SwitchControl.EnumItems")));
            resources.ApplyResources(this.s205SwitchControl, "s205SwitchControl");
            this.s205SwitchControl.GroupName = null;
            this.s205SwitchControl.LabelText = "Parameter Set 2 Value 5";
            this.s205SwitchControl.LabelWidth = 162F;
            this.s205SwitchControl.LinkedParameterName = "S205";
            this.s205SwitchControl.Name = "s205SwitchControl";
            this.s205SwitchControl.Value = "";
            this.s205SwitchControl.ValueControlEnabled = true;
            this.s205SwitchControl.ValueControlType = ValueControlType.Numeric;
            this.s205SwitchControl.ValueControlWidth = 0F;
            // 
            // s204SwitchControl
            // 
            this.s204SwitchControl.BackColor = Color.White;
            this.s204SwitchControl.EnumItems = ((Collection<string>)(resources.GetObject("s204SwitchControl.EnumItems")));
            resources.ApplyResources(this.s204SwitchControl, "s204SwitchControl");
            this.s204SwitchControl.GroupName = null;
            this.s204SwitchControl.LabelText = "Parameter Set 2 Value 4";
            this.s204SwitchControl.LabelWidth = 162F;
            this.s204SwitchControl.LinkedParameterName = "S204";
            this.s204SwitchControl.Name = "s204SwitchControl";
            this.s204SwitchControl.Value = "";
            this.s204SwitchControl.ValueControlEnabled = true;
            this.s204SwitchControl.ValueControlType = ValueControlType.Numeric;
            this.s204SwitchControl.ValueControlWidth = 0F;
            // 
            // s203SwitchControl
            // 
            this.s203SwitchControl.BackColor = Color.White;
            this.s203SwitchControl.EnumItems = ((Collection<string>)(resources.GetObject("s203SwitchControl.EnumItems")));
            resources.ApplyResources(this.s203SwitchControl, "s203SwitchControl");
            this.s203SwitchControl.GroupName = null;
            this.s203SwitchControl.LabelText = "Parameter Set 2 Value 3";
            this.s203SwitchControl.LabelWidth = 162F;
            this.s203SwitchControl.LinkedParameterName = "S203";
            this.s203SwitchControl.Name = "s203SwitchControl";
            this.s203SwitchControl.Value = "";
            this.s203SwitchControl.ValueControlEnabled = true;
            this.s203SwitchControl.ValueControlType = ValueControlType.Numeric;
            this.s203SwitchControl.ValueControlWidth = 0F;
            // 
            // s202SwitchControl
            // 
            this.s202SwitchControl.BackColor = Color.White;
            this.s202SwitchControl.EnumItems = ((Collection<string>)(resources.GetObject("s202SwitchControl.EnumItems")));
            resources.ApplyResources(this.s202SwitchControl, "s202SwitchControl");
            this.s202SwitchControl.GroupName = null;
            this.s202SwitchControl.LabelText = "Parameter Set 2 Value 2";
            this.s202SwitchControl.LabelWidth = 162F;
            this.s202SwitchControl.LinkedParameterName = "S202";
            this.s202SwitchControl.Name = "s202SwitchControl";
            this.s202SwitchControl.Value = "";
            this.s202SwitchControl.ValueControlEnabled = true;
            this.s202SwitchControl.ValueControlType = ValueControlType.Numeric;
            this.s202SwitchControl.ValueControlWidth = 0F;
            // 
            // s201SwitchControl
            // 
            this.s201SwitchControl.BackColor = Color.White;
            this.s201SwitchControl.EnumItems = ((Collection<string>)(resources.GetObject("s201SwitchControl.EnumItems")));
            resources.ApplyResources(this.s201SwitchControl, "s201SwitchControl");
            this.s201SwitchControl.GroupName = null;
            this.s201SwitchControl.LabelText = "Parameter Set 2 Value 1";
            this.s201SwitchControl.LabelWidth = 162F;
            this.s201SwitchControl.LinkedParameterName = "S201";
            this.s201SwitchControl.Name = "s201SwitchControl";
            this.s201SwitchControl.Value = "";
            this.s201SwitchControl.ValueControlEnabled = true;
            this.s201SwitchControl.ValueControlType = ValueControlType.Numeric;
            this.s201SwitchControl.ValueControlWidth = 0F;
            // 
            // pnlParameterSet3
            // 
            this.pnlParameterSet3.BackColor = Color.White;
            this.pnlParameterSet3.BorderColor = Color.FromArgb(66, 180, 230);
            this.pnlParameterSet3.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pnlParameterSet3.BorderWidth = 2;
            this.pnlParameterSet3.Controls.Add(this.s315SwitchControl);
            this.pnlParameterSet3.Controls.Add(this.s314SwitchControl);
            this.pnlParameterSet3.Controls.Add(this.s313SwitchControl);
            this.pnlParameterSet3.Controls.Add(this.s312SwitchControl);
            this.pnlParameterSet3.Controls.Add(this.s311SwitchControl);
            this.pnlParameterSet3.Controls.Add(this.s310SwitchControl);
            this.pnlParameterSet3.Controls.Add(this.s309SwitchControl);
            this.pnlParameterSet3.Controls.Add(this.s308SwitchControl);
            this.pnlParameterSet3.Controls.Add(this.s307SwitchControl);
            this.pnlParameterSet3.Controls.Add(this.s306SwitchControl);
            this.pnlParameterSet3.Controls.Add(this.s305SwitchControl);
            this.pnlParameterSet3.Controls.Add(this.s304SwitchControl);
            this.pnlParameterSet3.Controls.Add(this.s303SwitchControl);
            this.pnlParameterSet3.Controls.Add(this.s302SwitchControl);
            this.pnlParameterSet3.Controls.Add(this.s301SwitchControl);
            resources.ApplyResources(this.pnlParameterSet3, "pnlParameterSet3");
            this.pnlParameterSet3.Name = "pnlParameterSet3";
            // 
            // s315SwitchControl
            // 
            this.s315SwitchControl.BackColor = Color.White;
            this.s315SwitchControl.EnumItems = ((Collection<string>)(resources.GetObject("s315SwitchControl.EnumItems")));
            resources.ApplyResources(this.s315SwitchControl, "s315SwitchControl");
            this.s315SwitchControl.GroupName = null;
            this.s315SwitchControl.LabelText = "Parameter Set 3 Value 15";
            this.s315SwitchControl.LabelWidth = 162F;
            this.s315SwitchControl.LinkedParameterName = "S315";
            this.s315SwitchControl.Name = "s315SwitchControl";
            this.s315SwitchControl.Value = "";
            this.s315SwitchControl.ValueControlEnabled = true;
            this.s315SwitchControl.ValueControlType = ValueControlType.Numeric;
            this.s315SwitchControl.ValueControlWidth = 0F;
            // 
            // s314SwitchControl
            // 
            this.s314SwitchControl.BackColor = Color.White;
            this.s314SwitchControl.EnumItems = ((Collection<string>)(resources.GetObject("s314SwitchControl.EnumItems")));
            resources.ApplyResources(this.s314SwitchControl, "s314SwitchControl");
            this.s314SwitchControl.GroupName = null;
            this.s314SwitchControl.LabelText = "Parameter Set 3 Value 14";
            this.s314SwitchControl.LabelWidth = 162F;
            this.s314SwitchControl.LinkedParameterName = "S314";
            this.s314SwitchControl.Name = "s314SwitchControl";
            this.s314SwitchControl.Value = "";
            this.s314SwitchControl.ValueControlEnabled = true;
            this.s314SwitchControl.ValueControlType = ValueControlType.Numeric;
            this.s314SwitchControl.ValueControlWidth = 0F;
            // 
            // s313SwitchControl
            // 
            this.s313SwitchControl.BackColor = Color.White;
            this.s313SwitchControl.EnumItems = ((Collection<string>)(resources.GetObject("s313SwitchControl.EnumItems")));
            resources.ApplyResources(this.s313SwitchControl, "s313SwitchControl");
            this.s313SwitchControl.GroupName = null;
            this.s313SwitchControl.LabelText = "Parameter Set 3 Value 13";
            this.s313SwitchControl.LabelWidth = 162F;
            this.s313SwitchControl.LinkedParameterName = "S313";
            this.s313SwitchControl.Name = "s313SwitchControl";
            this.s313SwitchControl.Value = "";
            this.s313SwitchControl.ValueControlEnabled = true;
            this.s313SwitchControl.ValueControlType = ValueControlType.Numeric;
            this.s313SwitchControl.ValueControlWidth = 0F;
            // 
            // s312SwitchControl
            // 
            this.s312SwitchControl.BackColor = Color.White;
            this.s312SwitchControl.EnumItems = ((Collection<string>)(resources.GetObject("s312SwitchControl.EnumItems")));
            resources.ApplyResources(this.s312SwitchControl, "s312SwitchControl");
            this.s312SwitchControl.GroupName = null;
            this.s312SwitchControl.LabelText = "Parameter Set 3 Value 12";
            this.s312SwitchControl.LabelWidth = 162F;
            this.s312SwitchControl.LinkedParameterName = "S312";
            this.s312SwitchControl.Name = "s312SwitchControl";
            this.s312SwitchControl.Value = "";
            this.s312SwitchControl.ValueControlEnabled = true;
            this.s312SwitchControl.ValueControlType = ValueControlType.Numeric;
            this.s312SwitchControl.ValueControlWidth = 0F;
            // 
            // s311SwitchControl
            // 
            this.s311SwitchControl.BackColor = Color.White;
            this.s311SwitchControl.EnumItems = ((Collection<string>)(resources.GetObject("s311SwitchControl.EnumItems")));
            resources.ApplyResources(this.s311SwitchControl, "s311SwitchControl");
            this.s311SwitchControl.GroupName = null;
            this.s311SwitchControl.LabelText = "Parameter Set 3 Value 11";
            this.s311SwitchControl.LabelWidth = 162F;
            this.s311SwitchControl.LinkedParameterName = "S311";
            this.s311SwitchControl.Name = "s311SwitchControl";
            this.s311SwitchControl.Value = "";
            this.s311SwitchControl.ValueControlEnabled = true;
            this.s311SwitchControl.ValueControlType = ValueControlType.Numeric;
            this.s311SwitchControl.ValueControlWidth = 0F;
            // 
            // s310SwitchControl
            // 
            this.s310SwitchControl.BackColor = Color.White;
            this.s310SwitchControl.EnumItems = ((Collection<string>)(resources.GetObject("s310SwitchControl.EnumItems")));
            resources.ApplyResources(this.s310SwitchControl, "s310SwitchControl");
            this.s310SwitchControl.GroupName = null;
            this.s310SwitchControl.LabelText = "Parameter Set 3 Value 10";
            this.s310SwitchControl.LabelWidth = 162F;
            this.s310SwitchControl.LinkedParameterName = "S310";
            this.s310SwitchControl.Name = "s310SwitchControl";
            this.s310SwitchControl.Value = "";
            this.s310SwitchControl.ValueControlEnabled = true;
            this.s310SwitchControl.ValueControlType = ValueControlType.Numeric;
            this.s310SwitchControl.ValueControlWidth = 0F;
            // 
            // s309SwitchControl
            // 
            this.s309SwitchControl.BackColor = Color.White;
            this.s309SwitchControl.EnumItems = ((Collection<string>)(resources.GetObject("s309SwitchControl.EnumItems")));
            resources.ApplyResources(this.s309SwitchControl, "s309SwitchControl");
            this.s309SwitchControl.GroupName = null;
            this.s309SwitchControl.LabelText = "Parameter Set 3 Value 9";
            this.s309SwitchControl.LabelWidth = 162F;
            this.s309SwitchControl.LinkedParameterName = "S309";
            this.s309SwitchControl.Name = "s309SwitchControl";
            this.s309SwitchControl.Value = "";
            this.s309SwitchControl.ValueControlEnabled = true;
            this.s309SwitchControl.ValueControlType = ValueControlType.Numeric;
            this.s309SwitchControl.ValueControlWidth = 0F;
            // 
            // s308SwitchControl
            // 
            this.s308SwitchControl.BackColor = Color.White;
            this.s308SwitchControl.EnumItems = ((Collection<string>)(resources.GetObject("s308SwitchControl.EnumItems")));
            resources.ApplyResources(this.s308SwitchControl, "s308SwitchControl");
            this.s308SwitchControl.GroupName = null;
            this.s308SwitchControl.LabelText = "Parameter Set 3 Value 8";
            this.s308SwitchControl.LabelWidth = 162F;
            this.s308SwitchControl.LinkedParameterName = "S308";
            this.s308SwitchControl.Name = "s308SwitchControl";
            this.s308SwitchControl.Value = "";
            this.s308SwitchControl.ValueControlEnabled = true;
            this.s308SwitchControl.ValueControlType = ValueControlType.Numeric;
            this.s308SwitchControl.ValueControlWidth = 0F;
            // 
            // s307SwitchControl
            // 
            this.s307SwitchControl.BackColor = Color.White;
            this.s307SwitchControl.EnumItems = ((Collection<string>)(resources.GetObject("s307SwitchControl.EnumItems")));
            resources.ApplyResources(this.s307SwitchControl, "s307SwitchControl");
            this.s307SwitchControl.GroupName = null;
            this.s307SwitchControl.LabelText = "Parameter Set 3 Value 7";
            this.s307SwitchControl.LabelWidth = 162F;
            this.s307SwitchControl.LinkedParameterName = "S307";
            this.s307SwitchControl.Name = "s307SwitchControl";
            this.s307SwitchControl.Value = "";
            this.s307SwitchControl.ValueControlEnabled = true;
            this.s307SwitchControl.ValueControlType = ValueControlType.Numeric;
            this.s307SwitchControl.ValueControlWidth = 0F;
            // 
            // s306SwitchControl
            // 
            this.s306SwitchControl.BackColor = Color.White;
            this.s306SwitchControl.EnumItems = ((Collection<string>)(resources.GetObject("s306SwitchControl.EnumItems")));
            resources.ApplyResources(this.s306SwitchControl, "s306SwitchControl");
            this.s306SwitchControl.GroupName = null;
            this.s306SwitchControl.LabelText = "Parameter Set 3 Value 6";
            this.s306SwitchControl.LabelWidth = 162F;
            this.s306SwitchControl.LinkedParameterName = "S306";
            this.s306SwitchControl.Name = "s306SwitchControl";
            this.s306SwitchControl.Value = "";
            this.s306SwitchControl.ValueControlEnabled = true;
            this.s306SwitchControl.ValueControlType = ValueControlType.Numeric;
            this.s306SwitchControl.ValueControlWidth = 0F;
            // 
            // s305SwitchControl
            // 
            this.s305SwitchControl.BackColor = Color.White;
            this.s305SwitchControl.EnumItems = ((Collection<string>)(resources.GetObject("s305SwitchControl.EnumItems")));
            resources.ApplyResources(this.s305SwitchControl, "s305SwitchControl");
            this.s305SwitchControl.GroupName = null;
            this.s305SwitchControl.LabelText = "Parameter Set 3 Value 5";
            this.s305SwitchControl.LabelWidth = 162F;
            this.s305SwitchControl.LinkedParameterName = "S305";
            this.s305SwitchControl.Name = "s305SwitchControl";
            this.s305SwitchControl.Value = "";
            this.s305SwitchControl.ValueControlEnabled = true;
            this.s305SwitchControl.ValueControlType = ValueControlType.Numeric;
            this.s305SwitchControl.ValueControlWidth = 0F;
            // 
            // s304SwitchControl
            // 
            this.s304SwitchControl.BackColor = Color.White;
            this.s304SwitchControl.EnumItems = ((Collection<string>)(resources.GetObject("s304SwitchControl.EnumItems")));
            resources.ApplyResources(this.s304SwitchControl, "s304SwitchControl");
            this.s304SwitchControl.GroupName = null;
            this.s304SwitchControl.LabelText = "Parameter Set 3 Value 4";
            this.s304SwitchControl.LabelWidth = 162F;
            this.s304SwitchControl.LinkedParameterName = "S304";
            this.s304SwitchControl.Name = "s304SwitchControl";
            this.s304SwitchControl.Value = "";
            this.s304SwitchControl.ValueControlEnabled = true;
            this.s304SwitchControl.ValueControlType = ValueControlType.Numeric;
            this.s304SwitchControl.ValueControlWidth = 0F;
            // 
            // s303SwitchControl
            // 
            this.s303SwitchControl.BackColor = Color.White;
            this.s303SwitchControl.EnumItems = ((Collection<string>)(resources.GetObject("s303SwitchControl.EnumItems")));
            resources.ApplyResources(this.s303SwitchControl, "s303SwitchControl");
            this.s303SwitchControl.GroupName = null;
            this.s303SwitchControl.LabelText = "Parameter Set 3 Value 3";
            this.s303SwitchControl.LabelWidth = 162F;
            this.s303SwitchControl.LinkedParameterName = "S303";
            this.s303SwitchControl.Name = "s303SwitchControl";
            this.s303SwitchControl.Value = "";
            this.s303SwitchControl.ValueControlEnabled = true;
            this.s303SwitchControl.ValueControlType = ValueControlType.Numeric;
            this.s303SwitchControl.ValueControlWidth = 0F;
            // 
            // s302SwitchControl
            // 
            this.s302SwitchControl.BackColor = Color.White;
            this.s302SwitchControl.EnumItems = ((Collection<string>)(resources.GetObject("s302SwitchControl.EnumItems")));
            resources.ApplyResources(this.s302SwitchControl, "s302SwitchControl");
            this.s302SwitchControl.GroupName = null;
            this.s302SwitchControl.LabelText = "Parameter Set 3 Value 2";
            this.s302SwitchControl.LabelWidth = 162F;
            this.s302SwitchControl.LinkedParameterName = "S302";
            this.s302SwitchControl.Name = "s302SwitchControl";
            this.s302SwitchControl.Value = "";
            this.s302SwitchControl.ValueControlEnabled = true;
            this.s302SwitchControl.ValueControlType = ValueControlType.Numeric;
            this.s302SwitchControl.ValueControlWidth = 0F;
            // 
            // s301SwitchControl
            // 
            this.s301SwitchControl.BackColor = Color.White;
            this.s301SwitchControl.EnumItems = ((Collection<string>)(resources.GetObject("s301SwitchControl.EnumItems")));
            resources.ApplyResources(this.s301SwitchControl, "s301SwitchControl");
            this.s301SwitchControl.GroupName = null;
            this.s301SwitchControl.LabelText = "Parameter Set 3 Value 1";
            this.s301SwitchControl.LabelWidth = 162F;
            this.s301SwitchControl.LinkedParameterName = "S301";
            this.s301SwitchControl.Name = "s301SwitchControl";
            this.s301SwitchControl.Value = "";
            this.s301SwitchControl.ValueControlEnabled = true;
            this.s301SwitchControl.ValueControlType = ValueControlType.Numeric;
            this.s301SwitchControl.ValueControlWidth = 0F;
            // 
            // f2dSwitchControl2
            // 
            this.f2dSwitchControl2.AccessibleRole = AccessibleRole.None;
            this.f2dSwitchControl2.BackColor = Color.White;
            this.f2dSwitchControl2.EnumItems = ((Collection<string>)(resources.GetObject("f2dSwitchControl2.EnumItems")));
            resources.ApplyResources(this.f2dSwitchControl2, "f2dSwitchControl2");
            this.f2dSwitchControl2.GroupName = null;
            this.f2dSwitchControl2.LabelText = "Freq. Threshold 2 F2D";
            this.f2dSwitchControl2.LabelWidth = 162F;
            this.f2dSwitchControl2.LinkedParameterName = "F2D";
            this.f2dSwitchControl2.Name = "f2dSwitchControl2";
            this.f2dSwitchControl2.Value = "";
            this.f2dSwitchControl2.ValueControlEnabled = true;
            this.f2dSwitchControl2.ValueControlType = ValueControlType.Numeric;
            this.f2dSwitchControl2.ValueControlWidth = 0F;
            // 
            // f2dSwitchControl1
            // 
            this.f2dSwitchControl1.AllowDrop = true;
            this.f2dSwitchControl1.BackColor = Color.White;
            this.f2dSwitchControl1.EnumItems = ((Collection<string>)(resources.GetObject("f2dSwitchControl1.EnumItems")));
            resources.ApplyResources(this.f2dSwitchControl1, "f2dSwitchControl1");
            this.f2dSwitchControl1.GroupName = null;
            this.f2dSwitchControl1.LabelText = "Freq. Threshold 2 F2D";
            this.f2dSwitchControl1.LabelWidth = 162F;
            this.f2dSwitchControl1.LinkedParameterName = "F2D";
            this.f2dSwitchControl1.Name = "f2dSwitchControl1";
            this.f2dSwitchControl1.Value = "";
            this.f2dSwitchControl1.ValueControlEnabled = true;
            this.f2dSwitchControl1.ValueControlType = ValueControlType.Numeric;
            this.f2dSwitchControl1.ValueControlWidth = 0F;
            // 
            // cha2SwitchControl
            // 
            this.cha2SwitchControl.BackColor = Color.White;
            this.cha2SwitchControl.EnumItems = ((Collection<string>)(resources.GetObject("cha2SwitchControl.EnumItems")));
            resources.ApplyResources(this.cha2SwitchControl, "cha2SwitchControl");
            this.cha2SwitchControl.GroupName = null;
            this.cha2SwitchControl.LabelText = "3 Parameter Sets CHA2";
            this.cha2SwitchControl.LabelWidth = 162F;
            this.cha2SwitchControl.LinkedParameterName = "CHA2";
            this.cha2SwitchControl.Name = "cha2SwitchControl";
            this.cha2SwitchControl.Value = "";
            this.cha2SwitchControl.ValueControlEnabled = true;
            this.cha2SwitchControl.ValueControlType = ValueControlType.DropDown;
            this.cha2SwitchControl.ValueControlWidth = 0F;
            // 
            // cha1SwitchControl
            // 
            this.cha1SwitchControl.BackColor = Color.White;
            this.cha1SwitchControl.EnumItems = ((Collection<string>)(resources.GetObject("cha1SwitchControl.EnumItems")));
            resources.ApplyResources(this.cha1SwitchControl, "cha1SwitchControl");
            this.cha1SwitchControl.GroupName = null;
            this.cha1SwitchControl.LabelText = "2 Parameter Sets CHA1";
            this.cha1SwitchControl.LabelWidth = 162F;
            this.cha1SwitchControl.LinkedParameterName = "CHA1";
            this.cha1SwitchControl.Name = "cha1SwitchControl";
            this.cha1SwitchControl.Value = "";
            this.cha1SwitchControl.ValueControlEnabled = true;
            this.cha1SwitchControl.ValueControlType = ValueControlType.DropDown;
            this.cha1SwitchControl.ValueControlWidth = 0F;
            // 
            // ftdSwitchControl1
            // 
            this.ftdSwitchControl1.BackColor = Color.White;
            this.ftdSwitchControl1.EnumItems = ((Collection<string>)(resources.GetObject("ftdSwitchControl1.EnumItems")));
            resources.ApplyResources(this.ftdSwitchControl1, "ftdSwitchControl1");
            this.ftdSwitchControl1.GroupName = null;
            this.ftdSwitchControl1.LabelText = "Freq. Threshold FTD";
            this.ftdSwitchControl1.LabelWidth = 162F;
            this.ftdSwitchControl1.LinkedParameterName = "FTD";
            this.ftdSwitchControl1.Name = "ftdSwitchControl1";
            this.ftdSwitchControl1.Value = "";
            this.ftdSwitchControl1.ValueControlEnabled = true;
            this.ftdSwitchControl1.ValueControlType = ValueControlType.Numeric;
            this.ftdSwitchControl1.ValueControlWidth = 0F;
            // 
            // ftdSwitchControl2
            // 
            this.ftdSwitchControl2.AccessibleRole = AccessibleRole.None;
            this.ftdSwitchControl2.BackColor = Color.White;
            this.ftdSwitchControl2.EnumItems = ((Collection<string>)(resources.GetObject("ftdSwitchControl2.EnumItems")));
            resources.ApplyResources(this.ftdSwitchControl2, "ftdSwitchControl2");
            this.ftdSwitchControl2.GroupName = null;
            this.ftdSwitchControl2.LabelText = "Freq. Threshold FTD";
            this.ftdSwitchControl2.LabelWidth = 162F;
            this.ftdSwitchControl2.LinkedParameterName = "FTD";
            this.ftdSwitchControl2.Name = "ftdSwitchControl2";
            this.ftdSwitchControl2.Value = "";
            this.ftdSwitchControl2.ValueControlEnabled = true;
            this.ftdSwitchControl2.ValueControlType = ValueControlType.Numeric;
            this.ftdSwitchControl2.ValueControlWidth = 0F;
            // 
            // ParameterSetSwitching
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = Color.White;
            this.Controls.Add(this.ftdSwitchControl2);
            this.Controls.Add(this.ftdSwitchControl1);
            this.Controls.Add(this.pnlParamSetSwitching);
            this.Controls.Add(this.f2dSwitchControl2);
            this.Controls.Add(this.f2dSwitchControl1);
            this.Controls.Add(this.cha2SwitchControl);
            this.Controls.Add(this.cha1SwitchControl);
            this.Controls.Add(this.pnlCHAxTable);
            this.Name = "ParameterSetSwitching";
            this.PSBackColor.AttributeName = "";
            this.PSBackColor.AttributeType = "";
            this.PSBackColor.Operation = default(OperationValue);
            this.PSVisible.AttributeName = "";
            this.PSVisible.AttributeType = "";
            this.PSVisible.Operation = default(OperationValue);
            this.PSWidgetIdentifer.AttributeName = "";
            this.PSWidgetIdentifer.AttributeType = "";
            this.PSWidgetIdentifer.Operation = default(OperationValue);
            this.pnlCHAxTable.ResumeLayout(false);
            this.pnlCHAxTable.PerformLayout();
            this.pnlParamSetSwitching.ResumeLayout(false);
            this.pnlParamSetSwitching.PerformLayout();
            this.pnlParameterSet1.ResumeLayout(false);
            this.pPanel1.ResumeLayout(false);
            this.pPanel1.PerformLayout();
            this.pnlParameterSet2.ResumeLayout(false);
            this.pnlParameterSet3.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        /// <summary>
        /// Stays null unless the designer adds components, which is why Dispose checks it.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        /// <summary>
        /// Static panel of labels; no code in this class reads or changes it after the designer
        /// builds it.
        /// </summary>
        private System.Windows.Forms.Panel pnlCHAxTable;
        private System.Windows.Forms.Label lblCHAxTableSet3;
        private System.Windows.Forms.Label lblCHAxTableSet32;
        private System.Windows.Forms.Label label115;
        private System.Windows.Forms.Label lblCHAxTableSet1;
        private System.Windows.Forms.Label lblCHAxTableCHA21;
        private System.Windows.Forms.Label lblCHAxTableCHA20;
        private System.Windows.Forms.Label lblCHAxTableCHA11;
        private System.Windows.Forms.Label lblCHAxTableCHA10;
        /// <summary>
        /// Its Name is compared with incoming ids in SetControlValue, and its linked name is used
        /// to read CHA1's current value from the presenter.
        /// </summary>
        private ParamSetSwitchControl cha1SwitchControl;
        /// <summary>
        /// Drop-down whose enabled state follows CHA1: it is disabled whenever CHA1's code is NO.
        /// </summary>
        private ParamSetSwitchControl cha2SwitchControl;
        /// <summary>
        /// Shown only when CHA1's code is F2A.
        /// </summary>
        private ParamSetSwitchControl f2dSwitchControl1;
        /// <summary>
        /// Shown only when CHA2's code is F2A.
        /// </summary>
        private ParamSetSwitchControl f2dSwitchControl2;
        /// <summary>
        /// Outer panel holding the AD controls, the set panels and pPanel1; its layout is suspended
        /// while slot controls are enabled or disabled.
        /// </summary>
        private CurvedPanel pnlParamSetSwitching;
        /// <summary>
        /// Holds the slot controls collected by the constructor; enabled or disabled by
        /// AllowParameterSetAssignment and SetEnableStatusTopPanel.
        /// </summary>
        private PPanel pPanel1;
        private System.Windows.Forms.Label lblSet2;
        private System.Windows.Forms.Label lblSet3;
        /// <summary>
        /// Linked to "AD15"; its ParameterAssigned counterpart is param15Control, matched through
        /// the shared linked name.
        /// </summary>
        private ParamSetSwitchControl ad15SwitchControl;
        /// <summary>
        /// Slot controls are matched to their AD switch controls by linked name, not by the number
        /// in the field name.
        /// </summary>
        private AssignableParameterControl param4Control;
        private AssignableParameterControl param3Control;
        private AssignableParameterControl param2Control;
        private AssignableParameterControl param1Control;
        private AssignableParameterControl param15Control;
        private AssignableParameterControl param14Control;
        private AssignableParameterControl param13Control;
        private AssignableParameterControl param12Control;
        private AssignableParameterControl param11Control;
        private AssignableParameterControl param10Control;
        private AssignableParameterControl param9Control;
        private AssignableParameterControl param8Control;
        private AssignableParameterControl param7Control;
        private AssignableParameterControl param6Control;
        private AssignableParameterControl param5Control;
        /// <summary>
        /// Shown only when CHA1's code is FTA.
        /// </summary>
        private ParamSetSwitchControl ftdSwitchControl1;
        /// <summary>
        /// Shown only when CHA2's code is FTA.
        /// </summary>
        private ParamSetSwitchControl ftdSwitchControl2;
        private System.Windows.Forms.Label lblSet1;
        /// <summary>
        /// Panel of set 1; its designer controls give the positions for dynamic set-1 controls, and
        /// its border shows whether set 1 is active.
        /// </summary>
        private CurvedPanel pnlParameterSet1;
        private ParamSetSwitchControl s112SwitchControl;
        private ParamSetSwitchControl s115SwitchControl;
        private ParamSetSwitchControl s114SwitchControl;
        private ParamSetSwitchControl s113SwitchControl;
        private ParamSetSwitchControl s111SwitchControl;
        private ParamSetSwitchControl s110SwitchControl;
        private ParamSetSwitchControl s101SwitchControl;
        private ParamSetSwitchControl s109SwitchControl;
        private ParamSetSwitchControl s102SwitchControl;
        private ParamSetSwitchControl s108SwitchControl;
        private ParamSetSwitchControl s103SwitchControl;
        private ParamSetSwitchControl s107SwitchControl;
        private ParamSetSwitchControl s104SwitchControl;
        private ParamSetSwitchControl s106SwitchControl;
        private ParamSetSwitchControl s105SwitchControl;
        /// <summary>
        /// Panel of set 2, used the same way as the set-1 panel for positions and highlighting.
        /// </summary>
        private CurvedPanel pnlParameterSet2;
        private ParamSetSwitchControl s215SwitchControl;
        private ParamSetSwitchControl s214SwitchControl;
        private ParamSetSwitchControl s213SwitchControl;
        private ParamSetSwitchControl s212SwitchControl;
        private ParamSetSwitchControl s211SwitchControl;
        private ParamSetSwitchControl s210SwitchControl;
        private ParamSetSwitchControl s209SwitchControl;
        private ParamSetSwitchControl s208SwitchControl;
        private ParamSetSwitchControl s207SwitchControl;
        private ParamSetSwitchControl s206SwitchControl;
        private ParamSetSwitchControl s205SwitchControl;
        private ParamSetSwitchControl s204SwitchControl;
        private ParamSetSwitchControl s203SwitchControl;
        private ParamSetSwitchControl s202SwitchControl;
        private ParamSetSwitchControl s201SwitchControl;
        /// <summary>
        /// Panel of set 3, whose dynamic controls are editable only while neither CHA code is NO.
        /// </summary>
        private CurvedPanel pnlParameterSet3;
        private ParamSetSwitchControl s315SwitchControl;
        private ParamSetSwitchControl s314SwitchControl;
        private ParamSetSwitchControl s313SwitchControl;
        private ParamSetSwitchControl s312SwitchControl;
        private ParamSetSwitchControl s311SwitchControl;
        private ParamSetSwitchControl s310SwitchControl;
        private ParamSetSwitchControl s309SwitchControl;
        private ParamSetSwitchControl s308SwitchControl;
        private ParamSetSwitchControl s307SwitchControl;
        private ParamSetSwitchControl s306SwitchControl;
        private ParamSetSwitchControl s305SwitchControl;
        private ParamSetSwitchControl s304SwitchControl;
        private ParamSetSwitchControl s303SwitchControl;
        private ParamSetSwitchControl s302SwitchControl;
        private ParamSetSwitchControl s301SwitchControl;
        /// <summary>
        /// The AD switch controls receive updates whose ids start with "ad", and
        /// OnAssignableParamControl_ParameterAssigned finds them by linked name to store an
        /// assigned address.
        /// </summary>
        private ParamSetSwitchControl ad14SwitchControl;
        private ParamSetSwitchControl ad12SwitchControl;
        private ParamSetSwitchControl ad13SwitchControl;
        private ParamSetSwitchControl ad07SwitchControl;
        private ParamSetSwitchControl ad08SwitchControl;
        private ParamSetSwitchControl ad09SwitchControl;
        private ParamSetSwitchControl ad10SwitchControl;
        private ParamSetSwitchControl ad11SwitchControl;
        private ParamSetSwitchControl ad01SwitchControl;
        private ParamSetSwitchControl ad02SwitchControl;
        private ParamSetSwitchControl ad03SwitchControl;
        private ParamSetSwitchControl ad04SwitchControl;
        private ParamSetSwitchControl ad05SwitchControl;
        private ParamSetSwitchControl ad06SwitchControl;
    }
}
