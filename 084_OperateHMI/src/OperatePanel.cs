/*
 * Hosts a drive's operate screen with three lists: monitoring, input/output terminal and editable
 * settings. Each list is filled with parameter controls built from info objects that an
 * OperateHMIPresenter returns. BuildLayout asks the presenter for the observer flag and for the
 * current and supported parameters, then creates the controls. The presenter later pushes values
 * through SetControlValue, SetSyncStatus and SetRefreshStatus, and these re-post themselves to the
 * UI thread when needed. Edits flow back as presenter requests keyed by parameter code, with a
 * safety dialog before some settings are entered; Unload or DestroyLayout unlink all notifications
 * and reset the editing state.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.Windows.Forms;
using DD.FM.Architecture;
using static GUILibraryInterfaces.Common.PropertyModel;
using GUILibraryInterfaces.FunctionalPanel;
using GUILibraryInterfaces.UIPresenter;
using ATV320OperateCommon;
using Operate.HMI.Properties;
using Operate.HMIControls;

namespace Operate.HMI
{
    /// <summary>
    /// Panel view whose only data source is hmiPresenter. The setting event handlers share the
    /// editing state kept in currentParameter and previousSettingControlInfo, and the Update
    /// methods find controls by name in the three flow panels.
    /// </summary>
    public class OperatePanel : FunctionalPanel
    {
        /// <summary>
        /// Dialog Identifiers
        /// </summary>
        private static class DialogIds
        {
            /// <summary>
            /// MB parameter selection dialog
            /// </summary>
            public const string ParameterSelection = "Operate.ParamSelectionDialog";

            /// <summary>
            /// Safety warning dialog
            /// </summary>
            public const string SafetyWarning = "SafetyWarningDialogId";
        }

        /// <summary>
        /// Instance of <see cref="UpdateSettingParameterControlDelegate"/>.
        /// </summary>
        private readonly UpdateSettingParameterControlDelegate updateSettingParameterControlDelegate;

        /// <summary>
        /// Instance of <see cref="UpdateParameterControlDelegate"/>.
        /// </summary>
        private readonly UpdateParameterControlDelegate updateMonitoringParameterControlDelegate;

        /// <summary>
        /// Instance of <see cref="UpdateIOParameterControlDelegate"/>.
        /// </summary>
        private readonly UpdateIOParameterControlDelegate updateIOParameterControlDelegate;

        /// <summary>
        /// List of settings supported by the drive.
        /// </summary>
        private IList<string> supportedSettingParameters;

        /// <summary>
        /// List of monitoring parameters supported by the drive.
        /// </summary>
        private IList<string> supportedMonitoringParameters;

        /// <summary>
        /// Instance of <see cref="OperateHMIPresenter"/>.
        /// </summary>
        private OperateHMIPresenter hmiPresenter;

        /// <summary>
        /// Instance of <see cref="FunctionsManagerBrick"/>.
        /// </summary>
        private FunctionsManagerBrick functionManager;

        /// <summary>
        /// Flag that indicates if the user is an observer.
        /// </summary>
        private bool userIsObserver;

        /// <summary>
        /// Flag to indicate if the UserControl should be destroyed.
        /// </summary>
        private bool layoutDestroyed;

        /// <summary>
        /// The current parameter whose value is being edited.
        /// </summary>
        private string currentParameter = string.Empty;

        /// <summary>
        /// Gets information about a setting code previously selected.
        /// </summary>
        private readonly SettingParamControlInfo previousSettingControlInfo;

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// Designer-created layout. splitContainerOperate puts the monitoring/IO split on one side
        /// and grpSettings on the other. The monitoring and settings groups each hold a panel with
        /// their flow panel and a strip with the add button and status label.
        /// </summary>
        private System.Windows.Forms.SplitContainer splitContainerOperate;
        private System.Windows.Forms.SplitContainer splitContainerOperateMonitoringIO;
        private System.Windows.Forms.GroupBox grpMonitoring;
        private System.Windows.Forms.Panel pnlAddMonitoringParameter;
        /// <summary>
        /// Internal access lets other code in the same assembly reach the add buttons and flow
        /// panels directly.
        /// </summary>
        internal System.Windows.Forms.Button btnAddMonitoringParameter;
        internal System.Windows.Forms.FlowLayoutPanel flowLayoutPanelMonitoring;
        private System.Windows.Forms.GroupBox grpIO;
        internal System.Windows.Forms.FlowLayoutPanel flowLayoutPanelIO;
        private System.Windows.Forms.GroupBox grpSettings;
        private System.Windows.Forms.Panel pnlAddSettingParameter;
        internal System.Windows.Forms.Button btnAddSettingParameter;
        internal System.Windows.Forms.FlowLayoutPanel flowLayoutPanelSettings;
        private System.Windows.Forms.Panel pnlMonitoring;
        private System.Windows.Forms.Panel pnlSettings;
        private System.Windows.Forms.Label lblMonitoringStatus;
        private System.Windows.Forms.Label lblSettingsStatus;

        /// <summary>
        /// Initializes a new instance of the <see cref="OperatePanel"/> class.
        /// </summary>
        public OperatePanel()
        {
            // The designer controls are created before anything else, because every later step
            // adds to or looks up controls in the flow panels.
            InitializeComponent();
            // Each delegate is bound once here and reused by the matching Update method whenever
            // it must re-post itself to the UI thread through BeginInvoke.
            this.updateSettingParameterControlDelegate = this.UpdateSettingControl;
            this.updateMonitoringParameterControlDelegate = this.UpdateMonitoringControl;
            this.updateIOParameterControlDelegate = this.UpdateIOControl;

            // This single shared instance tracks the last edited setting code and whether its
            // safety warning was accepted. It is changed in place and never replaced, which is why
            // the field can be readonly.
            this.previousSettingControlInfo = new SettingParamControlInfo();
        }

        /// <summary>
        /// Creates the HMI presenter associated to the panel.
        /// </summary>
        /// <param name="id">The presenter identifier.</param>
        /// <returns>An instance of <see cref="OperateHMIPresenter"/></returns>
        public override HMIPresenter CreateHMIPresenter(string id)
        {
            // The presenter is created on the first call and cached, so later calls return the
            // same presenter and ignore their id. BuildLayout depends on this call having run,
            // because Initialize uses hmiPresenter without a null check.
            return this.hmiPresenter ?? (this.hmiPresenter = new OperateHMIPresenter(id, this));
        }

        #region QuitUI / destroy

        /// <inheritdoc />
        public override void Unload()
        {
            // The flag makes the cleanup run once: Unload and DestroyLayout may both be called, in
            // either order, and the unlink request goes out only once until BuildLayout clears the
            // flag again.
            if (!this.layoutDestroyed)
            {
                // Unlinking is only requested here; the request is asynchronous, so this returns
                // without waiting for the presenter.
                this.UnlinkAllControls();
                this.layoutDestroyed = true;
                this.currentParameter = string.Empty;
                // Resetting the code and the safety flag means the first setting entered after a
                // rebuild counts as a new parameter and must pass its safety check again.
                this.previousSettingControlInfo.Code = string.Empty;
                this.previousSettingControlInfo.SafetyValidated = false;
            }

            // The base cleanup runs whether or not this panel's own cleanup happened on this call.
            base.Unload();
        }

        /// <inheritdoc />
        public override void DestroyLayout()
        {
            // Same guarded cleanup as in Unload, so whichever of the two runs first does the work.
            if (!this.layoutDestroyed)
            {
                this.UnlinkAllControls();
                this.layoutDestroyed = true;
                this.currentParameter = string.Empty;
                this.previousSettingControlInfo.Code = string.Empty;
                this.previousSettingControlInfo.SafetyValidated = false;
            }

            base.DestroyLayout();
        }

        #endregion

        /// <summary>
        /// Initialize layout.
        /// </summary>
        /// <param name="context">The panel context.</param>
        public override void BuildLayout(string context)
        {
            // The base class builds its layout before Initialize runs, and Initialize reads
            // this.kernel and sends presenter requests.
            base.BuildLayout(context);
            this.Initialize();
            // The flag is cleared only after the controls exist, which re-arms the one-time
            // cleanup in Unload and DestroyLayout.
            this.layoutDestroyed = false;
        }

        /// <summary>
        /// Method of the panel, used by a presenter to provide data read.
        /// </summary>
        /// <param name="newValue">Read data (type explained for each value).</param>
        public void SetControlValue(object newValue)
        {
            // Dispatch depends on the runtime type, and the order of the tests matters. A
            // SettingParamControlInfo goes to the settings list, an IOParamControlInfo goes to the
            // IO list, and anything else is cast to ParamControlInfo for the monitoring list.
            SettingParamControlInfo controlInfo;
            if ((controlInfo = newValue as SettingParamControlInfo) != null)
            {
                this.UpdateSettingControl(controlInfo);
                return;
            }

            IOParamControlInfo ioControlInfo;
            if ((ioControlInfo = newValue as IOParamControlInfo) != null)
            {
                this.UpdateIOControl(ioControlInfo);
                return;
            }

            // Each Update method re-posts itself to the UI thread if needed, so this dispatch may
            // be called from any thread.
            this.UpdateMonitoringControl(newValue as ParamControlInfo);
        }

        public void SetSyncStatus(object newValue)
        {
            // When called off the UI thread, the same call is queued with BeginInvoke and this
            // invocation returns. The label changes therefore happen only on the UI thread.
            if (this.InvokeRequired)
            {
                this.BeginInvoke((MethodInvoker)(() => this.SetSyncStatus(newValue)));
                return;
            }

            // Only a boolean payload is acted on. True shows both status labels and false hides
            // both; null or any other type leaves them unchanged.
            bool? status = newValue as bool?;
            if (status != null)
            {
                this.lblMonitoringStatus.Visible = status.Value;
                this.lblSettingsStatus.Visible = status.Value;
            }
        }

        public void SetRefreshStatus(object newValue)
        {
            if (this.InvokeRequired)
            {
                this.BeginInvoke((MethodInvoker)(() => this.SetRefreshStatus(newValue)));
                return;
            }
            // A non-string payload gives null, which string.Format renders as empty text inside
            // the resource pattern. Only the settings label receives the timestamp; SetSyncStatus
            // shows or hides the monitoring label, but its text is not set here.
            string time = newValue as string;
            lblSettingsStatus.Text = string.Format(Resources.Refresh_TimeStamp, time);
        }

        /// <summary>
        /// Initialize the panel.
        /// </summary>
        private void Initialize()
        {
            // The presenter is asked to initialize before any of the info requests below are sent.
            this.hmiPresenter.SendPerformActionRequest("Initialize", null);

            // check if user is observer
            object info = this.hmiPresenter.SendGetInfoRequest("UserIsObserver");
            // An answer that is not a boolean leaves userIsObserver at its previous value and the
            // add buttons as they are.
            if (info is bool)
            {
                // The assignment sits inside the condition: the flag is stored and, when true,
                // both add buttons are disabled. It must be set before the panels are filled,
                // because the control factories read it to disable value editing and remove
                // buttons.
                if (this.userIsObserver = (bool)info)
                {
                    this.btnAddMonitoringParameter.Enabled = false;
                    this.btnAddSettingParameter.Enabled = false;
                }
            }

            // The three lists are filled independently. Each one tolerates a null or wrongly typed
            // answer from the presenter by adding no controls.
            this.InitializeMonitoringPanel();

            this.InitializeSettingPanel();

            this.InitializeIOPanel();

            // The function manager is looked up last, under a key built from the kernel's domain
            // id plus a fixed suffix. Until it is set, ShowParameterSelectionDialog returns an
            // empty selection, and the safety dialog in OnSettingControl_Enter also calls it.
            this.functionManager = this.kernel.ElementsProvider.GetElement<FunctionsManagerBrick>(
                this.kernel.DomainId + "#FunctionModule#FunctionModule.DD.UserFunctions");
        }

        /// <summary>
        /// Initialize the Monitoring panel.
        /// </summary>
        private void InitializeMonitoringPanel()
        {
            // The presenter's answer is cast with as, so a missing or differently typed list
            // leaves the monitoring panel empty.
            IList<ParamControlInfo> controlInfos =
                this.hmiPresenter.SendGetInfoRequest("GetCurrentMonitoringParameters") as IList<ParamControlInfo>;
            if (controlInfos != null)
            {
                Control[] controlsToAdd = this.GetMonitoringControlsToAdd(controlInfos);
                // The controls are added in one batch with layout suspended, and then a single
                // layout pass is forced.
                this.flowLayoutPanelMonitoring.SuspendLayout();
                this.flowLayoutPanelMonitoring.Controls.AddRange(controlsToAdd);
                this.flowLayoutPanelMonitoring.ResumeLayout(false);
                this.flowLayoutPanelMonitoring.PerformLayout();
            }

            // Kept for the monitoring add button, which passes it to the selection dialog as the
            // list of choices.
            this.supportedMonitoringParameters = this.hmiPresenter.SendGetInfoRequest(
                "GetSupportedMonitoringParameters") as IList<string>;
        }

        /// <summary>
        /// Initialize the Settings panel.
        /// </summary>
        private void InitializeSettingPanel()
        {
            // Same batch pattern as the monitoring panel, using the current setting parameters.
            IList<SettingParamControlInfo> controlInfos =
                this.hmiPresenter.SendGetInfoRequest("GetCurrentSettingParameters") as IList<SettingParamControlInfo>;
            if (controlInfos != null)
            {
                Control[] controlsToAdd = this.GetSettingControlsToAdd(controlInfos);
                this.flowLayoutPanelSettings.SuspendLayout();
                this.flowLayoutPanelSettings.Controls.AddRange(controlsToAdd);
                this.flowLayoutPanelSettings.ResumeLayout(false);
                this.flowLayoutPanelSettings.PerformLayout();
            }

            // Kept for the settings add button, which passes it to the selection dialog as the
            // list of choices.
            this.supportedSettingParameters = this.hmiPresenter.SendGetInfoRequest(
                "GetSupportedSettingParameters") as IList<string>;
        }

        /// <summary>
        /// Initialize the input/output panel.
        /// </summary>
        private void InitializeIOPanel()
        {
            IList<IOParamControlInfo> controlInfos =
                this.hmiPresenter.SendGetInfoRequest("GetCurrentInputOutputTerminalParameters") as
                IList<IOParamControlInfo>;
            if (controlInfos != null)
            {
                // Layout of the whole panel is suspended while the IO controls are added one at a
                // time. AddIOControl skips null entries and ids that are already present.
                this.SuspendLayout();
                foreach (IOParamControlInfo controlInfo in controlInfos)
                {
                    this.AddIOControl(controlInfo);
                }
                this.ResumeLayout(false);
                this.PerformLayout();
            }
        }

        /// <summary>
        /// Event handler for Setting control entered event handling.
        /// </summary>
        /// <param name="sender">Panel UI control</param>
        /// <param name="e">Arguments associated to control entered event</param>
        private void OnSettingControl_Enter(object sender, CancelEventArgs e)
        {
            // Runs when a setting control is about to be entered; setting e.Cancel keeps the
            // control out of edit mode. Senders of another type, and controls without a code, are
            // ignored.
            SettingParameterControl control = sender as SettingParameterControl;
            if (control != null && !string.IsNullOrEmpty(control.Code))
            {
                // Only a change of parameter triggers the safety check, so re-entering the control
                // that is already current skips it. After a cancelled dialog currentParameter is
                // null, so the same control is checked again on its next entry.
                if (string.IsNullOrEmpty(this.currentParameter)
                    || !string.Equals(this.currentParameter, control.Code))
                {
                    // Worked case: the user is editing ACC and enters DEC. ACC becomes the
                    // previous code, SafetyValidated is cleared and DEC becomes current, so an
                    // approval given for ACC does not carry over to DEC.
                    this.previousSettingControlInfo.Code = this.currentParameter;

                    // check if a safety message has just been validated for another parameter - Only apply this rule in HMI
                    if (!string.IsNullOrEmpty(this.previousSettingControlInfo.Code))
                    {
                        // When there was no previous parameter, such as the first entry or an
                        // entry after a reset, the flag is left as it is.
                        this.previousSettingControlInfo.SafetyValidated = false;
                    }

                    this.currentParameter = control.Code;

                    SettingParamControlInfo controlInfo = new SettingParamControlInfo { Code = control.Code };
                    // The presenter is asked for a warning for the new code. A null answer means
                    // no dialog; otherwise the answer is an object array whose shape is checked
                    // below.
                    object safetyMessageObj = this.hmiPresenter.SendPerformActionRequest(
                        "GetSafetyMessage", controlInfo);

                    // The dialog appears only when no approval is recorded and the presenter
                    // returned a message.
                    if (!this.previousSettingControlInfo.SafetyValidated && (safetyMessageObj != null))
                    {
                        // Safety message should be informed, so let's create the SafetyParams object
                        object[] safetyMessage = safetyMessageObj as object[];
                        // The expected shape has four items: item 1 is the alternative answer
                        // text, item 2 the printable title and item 3 a nested array. Any other
                        // shape shows no dialog and lets the entry go ahead.
                        if ((safetyMessage != null) && safetyMessage.Length == 4)
                        {
                            string otherAnswer = safetyMessage[1].ToString();
                            string printTitle = safetyMessage[2].ToString(); //Ex.: Unintended operation
                            object[] valuesObj = safetyMessage[3] as object[]; // The complete message are grouped
                            // The nested array must hold three items: the message title, the
                            // hazard title and the name of a SafetyParams.eSafetyType member,
                            // which Enum.Parse turns into the enum value.
                            if ((valuesObj != null) && valuesObj.Length == 3)
                            {
                                string titleMess = valuesObj[0].ToString(); //Ex.: Modifying configuration
                                string titleHazard = valuesObj[1].ToString(); //Ex.: OPERATE.SAFETY_ALERT_TITLE_HAZARD:
                                SafetyParams.eSafetyType safetyType = (SafetyParams.eSafetyType)Enum.Parse(
                                    typeof(SafetyParams.eSafetyType),
                                    valuesObj[2].ToString());

                                // The popup button type is left at its default and the last
                                // argument is empty. Only the texts and the safety type come from
                                // the presenter.
                                SafetyParams safetyParams = new SafetyParams(safetyType, titleHazard, default(SafetyParams.ePopupButtonType), printTitle, otherAnswer, titleMess, string.Empty);

                                // The warning is shown modally through the function manager, and
                                // the first result item is read as the user's choice.
                                object[] dialogResults = this.functionManager.DisplayComplexDialogBoxNoBorder(DialogIds.SafetyWarning, new object[] { safetyParams });

                                // Result 0: Cancel, 1: others
                                if (dialogResults != null && dialogResults.Length > 0 && dialogResults[0] is int)
                                {
                                    // Result 0 cancels the entry and 1 records approval. Any other
                                    // number, or a first item that is not an int, lets the entry
                                    // continue without changing the flag.
                                    int dialogResult = (int)dialogResults[0];
                                    if (dialogResult == 0)   // Cancel. The user does not want to proceed 
                                    {
                                        this.previousSettingControlInfo.SafetyValidated = false;

                                        // It does not open the "edit mode".
                                        this.currentParameter = null;
                                        // Cancelling the event keeps the control out of edit mode.
                                        // The null current parameter makes the next entry into
                                        // this same control ask again.
                                        e.Cancel = true;
                                        return;
                                    }

                                    // Others
                                    if (dialogResult == 1)   // Other. The user was confident 
                                    {
                                        // The approval lasts until the next change of parameter, a
                                        // Validated event, a removal or an unload, because each of
                                        // these clears the flag.
                                        this.previousSettingControlInfo.SafetyValidated = true;
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Event handler for Setting control got focus event handling.
        /// </summary>
        /// <param name="sender">UI control</param>
        /// <param name="e">Arguments associated to control got focus event</param>
        private void OnSettingControl_GotFocus(object sender, EventArgs e)
        {
            // On focus, the control's value is replaced by the edit-mode value the presenter
            // returns for its code. Whatever object comes back, including null, is assigned.
            SettingParameterControl control = sender as SettingParameterControl;
            if (control != null)
            {
                SettingParamControlInfo controlInfo = new SettingParamControlInfo { Code = control.Code };
                object displayValue =
                    this.hmiPresenter.SendPerformActionRequest("GetEditModeValue", controlInfo);
                control.Value = displayValue;
            }
        }

        /// <summary>
        /// Event handler for Setting control validated event handling
        /// It also indicates that the value of a safety parameter change ended.
        /// </summary>
        /// <param name="sender">UI control</param>
        /// <param name="e">Arguments associated to control validated event</param>
        private void OnSettingControl_Validated(object sender, EventArgs e)
        {
            // The edited value goes back to the presenter as a string, with null turned into an
            // empty string, together with the code and the control type.
            SettingParameterControl control = sender as SettingParameterControl;
            if (control != null)
            {
                SettingParamControlInfo controlInfo = new SettingParamControlInfo
                {
                    Code = control.Code,
                    ValueControlType = control.ValueControlType,
                    Value = control.Value == null ? string.Empty : control.Value.ToString()
                };

                bool validate = false;
                bool cancelValue = false;
                // The event args may carry the key that ended editing. Return sets validate and
                // Escape sets cancelValue; any other key, or plain EventArgs, leaves both false,
                // which still writes the value but without the validate flag.
                KeyEventArgs keyEventArgs = e as KeyEventArgs;
                if (keyEventArgs != null)
                {
                    switch (keyEventArgs.KeyCode)
                    {
                        case Keys.Return:
                            validate = true;
                            break;

                        case Keys.Escape:
                            cancelValue = true;
                            break;
                    }
                }

                // Selected value validated or not.
                this.previousSettingControlInfo.SafetyValidated = false;

                // Escape asks the presenter to restore the last validated numeric value and leaves
                // the control's value untouched here. Every other case writes the value and shows
                // whatever the presenter returns.
                if (cancelValue)
                {
                    this.hmiPresenter.SendSetInfoRequest("RestorePreviouslyValidatedNumericValue", controlInfo);
                }
                else
                {
                    control.Value = this.hmiPresenter.SendPerformActionRequest(
                        "WriteEditModeValue", new object[] { controlInfo, validate });
                }
            }
        }

        /// <summary>
        /// Event handler for Setting control numeric incremented event handling
        /// </summary>
        /// <param name="sender">UI control</param>
        /// <param name="e">Arguments associated to numeric incremented event</param>
        private void OnSettingControl_NumericIncremented(object sender, ATV320OperateCommon.EventArgs<string> e)
        {
            // The step button does not compute the new value locally. The current value is sent to
            // the presenter as text, and the control shows the value the presenter returns.
            SettingParameterControl control = sender as SettingParameterControl;
            if (control != null)
            {
                SettingParamControlInfo controlInfo = new SettingParamControlInfo
                {
                    Code = control.Code,
                    Value = control.Value == null ? string.Empty : control.Value.ToString()
                };
                control.Value = this.hmiPresenter.SendPerformActionRequest(
                    "GetIncrementedEditModeValue", controlInfo);
            }
        }

        /// <summary>
        /// Event handler for Setting control numeric decremented event handling
        /// </summary>
        /// <param name="sender">UI control</param>
        /// <param name="e">Arguments associated to numeric decremented event</param>
        private void OnSettingControl_NumericDecremented(object sender, ATV320OperateCommon.EventArgs<string> e)
        {
            // Mirror of the increment handler, using the decrement request.
            SettingParameterControl control = sender as SettingParameterControl;
            if (control != null)
            {
                SettingParamControlInfo controlInfo = new SettingParamControlInfo
                {
                    Code = control.Code,
                    Value = control.Value == null ? string.Empty : control.Value.ToString()
                };
                control.Value = this.hmiPresenter.SendPerformActionRequest(
                    "GetDecrementedEditModeValue", controlInfo);
            }
        }

        /// <summary>
        /// Event handler for Setting control numeric notValidated changed event handling
        /// </summary>
        /// <param name="sender">UI control</param>
        /// <param name="e">Arguments associated to numeric notValidated changed event</param>
        private void OnSettingControl_NumericNotValidatedChanged(object sender, EventArgs e)
        {
            // Forwards the control's NumericNotValidated state to the presenter under the
            // parameter code; nothing is returned or shown.
            SettingParameterControl control = sender as SettingParameterControl;
            if (control != null)
            {
                SettingParamControlInfo controlInfo = new SettingParamControlInfo
                {
                    Code = control.Code,
                    ControlNotValidated = control.NumericNotValidated
                };
                this.hmiPresenter.SendSetInfoRequest("MarkParameterValidatedStatusChanged", controlInfo);
            }
        }

        /// <summary>
        /// Event handler for Setting control removed event triggered from control.
        /// </summary>
        /// <param name="sender">UI control</param>
        /// <param name="e">Arguments associated to control removed event</param>
        private void OnSettingControl_Removed(object sender, EventArgs e)
        {
            // RemoveSettingControl ignores a sender of another type, but the editing state is
            // reset either way. A later entry therefore starts fresh, and no safety approval
            // survives the removal.
            this.RemoveSettingControl(sender as SettingParameterControl);
            this.currentParameter = string.Empty;
            this.previousSettingControlInfo.Code = string.Empty;
            this.previousSettingControlInfo.SafetyValidated = false;
        }

        /// <summary>
        /// Event handler for Monitoring control removed event triggered from control.
        /// </summary>
        /// <param name="sender">UI control</param>
        /// <param name="e">Arguments associated to control removed event</param>
        private void OnMonitoringControl_Removed(object sender, EventArgs e)
        {
            // A sender that is not a MonitoringParameterControl becomes null and is ignored by
            // RemoveMonitoringControl.
            this.RemoveMonitoringControl(sender as MonitoringParameterControl);
        }

        /// <summary>
        /// Event handler for the Add setting control button click.
        /// </summary>
        /// <param name="sender">Button that triggered the event.</param>
        /// <param name="e">Arguments associated to the button click.</param>
        private void OnAddSettingControlClick(object sender, EventArgs e)
        {
            // Prepare list of currently added parameters
            List<string> currentParameters = new List<string>(this.flowLayoutPanelSettings.Controls.Count);
            // Builds the entries for parameters already shown, as "Code : LongLabel" in invariant
            // culture, or only the code when the label is empty. For example, code P1 with label
            // Level becomes "P1 : Level".
            foreach (object control in this.flowLayoutPanelSettings.Controls)
            {
                SettingParameterControl parameterControl = control as SettingParameterControl;
                if (parameterControl != null)
                {
                    if (string.IsNullOrEmpty(parameterControl.LongLabel))
                    {
                        currentParameters.Add(parameterControl.Code);
                    }
                    else
                    {
                        currentParameters.Add(
                            string.Format(CultureInfo.InvariantCulture, "{0} : {1}", parameterControl.Code, parameterControl.LongLabel));
                    }
                }
            }

            // Show the parameter selection dialog
            IList<string> selectedParameters = this.ShowParameterSelectionDialog(
                                                   this.supportedSettingParameters, currentParameters);

            // Notify the HMI presenter for the parameters selected to add to UI
            IList<SettingParamControlInfo> newlyAddedParameters =
                this.hmiPresenter.SendPerformActionRequest("AddSettingParameters", selectedParameters) as
                IList<SettingParamControlInfo>;
            // The selection is always sent to the presenter, even when the dialog gives back
            // nothing and the list is empty. Only the control infos the presenter returns are
            // turned into controls.
            if (newlyAddedParameters != null)
            {
                // The new controls are added in one batch with a single layout pass, as during
                // initialization.
                Control[] controlsToAdd = this.GetSettingControlsToAdd(newlyAddedParameters);
                this.flowLayoutPanelSettings.SuspendLayout();
                this.flowLayoutPanelSettings.Controls.AddRange(controlsToAdd);
                this.flowLayoutPanelSettings.ResumeLayout(false);
                this.flowLayoutPanelSettings.PerformLayout();
            }
        }

        /// <summary>
        /// Event handler for the Add control button click.
        /// </summary>
        /// <param name="sender">Button that triggered the event.</param>
        /// <param name="e">Arguments associated to the button click.</param>
        private void OnAddMonitoringControlClick(object sender, EventArgs e)
        {
            // Prepare list of currently added parameters
            List<string> currentParameters = new List<string>(this.flowLayoutPanelMonitoring.Controls.Count);
            // Same procedure as the settings add button, using the monitoring list and the
            // monitoring request names.
            foreach (object control in this.flowLayoutPanelMonitoring.Controls)
            {
                MonitoringParameterControl parameterControl = control as MonitoringParameterControl;
                if (parameterControl != null)
                {
                    if (string.IsNullOrEmpty(parameterControl.LongLabel))
                    {
                        currentParameters.Add(parameterControl.Code);
                    }
                    else
                    {
                        currentParameters.Add(
                            string.Format(CultureInfo.InvariantCulture, "{0} : {1}", parameterControl.Code, parameterControl.LongLabel));
                    }
                }
            }

            // Show the parameter selection dialog
            IList<string> selectedParameters = this.ShowParameterSelectionDialog(
                                                   this.supportedMonitoringParameters, currentParameters);

            // Notify the HMI presenter for the parameters selected to add to UI
            IList<ParamControlInfo> newlyAddedParameters =
                this.hmiPresenter.SendPerformActionRequest("AddMonitoringParameters", selectedParameters) as
                IList<ParamControlInfo>;
            if (newlyAddedParameters != null)
            {
                Control[] controlsToAdd = this.GetMonitoringControlsToAdd(newlyAddedParameters);
                this.flowLayoutPanelMonitoring.SuspendLayout();
                this.flowLayoutPanelMonitoring.Controls.AddRange(controlsToAdd);
                this.flowLayoutPanelMonitoring.ResumeLayout(false);
                this.flowLayoutPanelMonitoring.PerformLayout();
            }
        }

        /// <summary>
        /// Shows the parameter selection dialog.
        /// </summary>
        /// <param name="supportedParameters">All supported parameters.</param>
        /// <param name="currentParameters">Currently added parameters.</param>
        /// <returns>Parameters selected in the UI.</returns>
        private IList<string> ShowParameterSelectionDialog(
            IList<string> supportedParameters, IList<string> currentParameters)
        {
            // Without the function manager no dialog can be shown, and an empty selection is
            // returned.
            if (this.functionManager != null)
            {
                // The dialog receives the full supported list and the entries currently shown.
                object[] results = this.functionManager.DisplayComplexDialogBox(
                    DialogIds.ParameterSelection, new object[] { supportedParameters, currentParameters });

                if (results.Length > 0)
                {
                    object[] result;
                    List<string> selectedParameters;

                    // The selection is expected as a List<string> in the first item of the nested
                    // array held in results[0]. Any other shape yields an empty list.
                    if (((result = results[0] as object[]) != null)
                    && (result.Length > 0)
                    && ((selectedParameters = result[0] as List<string>) != null))
                    {
                        return selectedParameters;
                    }
                }
            }

            return new List<string>(0);
        }

        /// <summary>
        /// Gets new controls to add to the user interface.
        /// </summary>
        /// <param name="newlyAddedParameters">Controls to add info.</param>
        /// <returns>Controls to add to the user interface.</returns>
        private Control[] GetMonitoringControlsToAdd(IList<ParamControlInfo> newlyAddedParameters)
        {
            // Null infos are skipped, so the returned array can be shorter than the input list.
            List<Control> controlsToAdd = new List<Control>(newlyAddedParameters.Count);
            foreach (ParamControlInfo controlInfo in newlyAddedParameters)
            {
                if (controlInfo != null)
                {
                    // Name holds the info's Id, which is the key the Update and Remove paths use
                    // to find this control in the flow panel. Observers get no remove button.
                    MonitoringParameterControl control = new MonitoringParameterControl
                    {
                        Name = controlInfo.Id,
                        Code = controlInfo.Code,
                        LongLabel = controlInfo.LongLabel,
                        RemoveButtonEnabled = !this.userIsObserver,
                        Value = controlInfo.Value
                    };
                    // Attached here and detached again in RemoveMonitoringControl.
                    control.ControlRemoved += this.OnMonitoringControl_Removed;
                    controlsToAdd.Add(control);
                }
            }

            return controlsToAdd.ToArray();
        }

        /// <summary>
        /// Gets new controls to add to the user interface.
        /// </summary>
        /// <param name="newlyAddedParameters">Controls to add info.</param>
        /// <returns>Controls to add to the user interface.</returns>
        private Control[] GetSettingControlsToAdd(IList<SettingParamControlInfo> newlyAddedParameters)
        {
            List<Control> controlsToAdd = new List<Control>(newlyAddedParameters.Count);
            foreach (SettingParamControlInfo controlInfo in newlyAddedParameters)
            {
                if (controlInfo != null)
                {
                    // Value editing is enabled only if the presenter allows it and the user is not
                    // an observer. UpdateSettingControl applies the same rule again on every
                    // update.
                    SettingParameterControl control = new SettingParameterControl
                                                          {
                                                              Name = controlInfo.Id,
                                                              Code = controlInfo.Code,
                                                              LongLabel = controlInfo.LongLabel,
                                                              ValueControlType = controlInfo.ValueControlType,
                                                              EnumItems = controlInfo.EnumItems,
                                                              ValueControlEnabled =
                                                                  controlInfo.ValueControlEnabled
                                                                  && !this.userIsObserver,
                                                              RemoveButtonEnabled = !this.userIsObserver,
                                                              Value = controlInfo.Value
                                                          };

                    // Each handler attached here is detached in RemoveSettingControl.
                    control.Validated += this.OnSettingControl_Validated;
                    control.GotFocus += this.OnSettingControl_GotFocus;
                    control.Enter += this.OnSettingControl_Enter;
                    control.ControlRemoved += this.OnSettingControl_Removed;

                    // Numeric events are attached only for NumericUpDown controls, and
                    // RemoveSettingControl detaches them under the same test. ValueControlType
                    // must therefore stay the same while the control is shown.
                    if (control.ValueControlType == ValueControlType.NumericUpDown)
                    {
                        control.NumericNotValidatedChanged += this.OnSettingControl_NumericNotValidatedChanged;
                        control.NumericIncremented += this.OnSettingControl_NumericIncremented;
                        control.NumericDecremented += this.OnSettingControl_NumericDecremented;
                    }
                    controlsToAdd.Add(control);
                }
            }

            return controlsToAdd.ToArray();
        }

        /// <summary>
        /// Adds the IO control.
        /// </summary>
        /// <param name="controlInfo">The control info.</param>
        private void AddIOControl(IOParamControlInfo controlInfo)
        {
            // Infos whose Id already has a control are ignored, so repeated infos for the same
            // terminal add one control; later changes arrive through UpdateIOControl.
            if (controlInfo != null && !this.flowLayoutPanelIO.Controls.ContainsKey(controlInfo.Id))
            {
                // Visibility follows availability, so an unavailable terminal keeps a hidden
                // control that UpdateIOControl can show later.
                IOParameterControl control = new IOParameterControl
                                                 {
                                                     Name = controlInfo.Id,
                                                     Code = controlInfo.Code,
                                                     LongLabel = controlInfo.LongLabel,
                                                     AssignedValue = controlInfo.Value,
                                                     Visible = controlInfo.Available
                                                 };
                IOBitParamControlInfo ioBitControlInfo;
                IOAnalogParamControlInfo ioAnalogControlInfo;
                // Only bit and analog infos carry an activated status; for other IO infos,
                // ActivatedStatus stays at the control's own default.
                if ((ioBitControlInfo = controlInfo as IOBitParamControlInfo) != null)
                {
                    control.ActivatedStatus = ioBitControlInfo.Activated;
                }
                else if ((ioAnalogControlInfo = controlInfo as IOAnalogParamControlInfo) != null)
                {
                    control.ActivatedStatus = ioAnalogControlInfo.Activated;
                }

                this.flowLayoutPanelIO.Controls.Add(control);
            }
        }

        /// <summary>
        /// Removes the setting control.
        /// </summary>
        /// <param name="control">The control.</param>
        private void RemoveSettingControl(SettingParameterControl control)
        {
            if (control != null)
            {
                // Id and code are captured before the control is taken out, for the unlink request
                // below.
                SettingParamControlInfo controlInfo = new SettingParamControlInfo { Id = control.Name, Code = control.Code };

                control.Validated -= this.OnSettingControl_Validated;
                control.GotFocus -= this.OnSettingControl_GotFocus;
                control.Enter -= this.OnSettingControl_Enter;
                control.ControlRemoved -= this.OnSettingControl_Removed;
                if (control.ValueControlType == ValueControlType.NumericUpDown)
                {
                    control.NumericNotValidatedChanged -=
                        this.OnSettingControl_NumericNotValidatedChanged;
                    control.NumericIncremented -= this.OnSettingControl_NumericIncremented;
                    control.NumericDecremented -= this.OnSettingControl_NumericDecremented;
                }

                // The unlink request is sent asynchronously before the control leaves the panel.
                // Any update for this Id that arrives later finds no control and is dropped by the
                // ContainsKey test.
                this.hmiPresenter.SendPerformActionRequestAsync("UnlinkSettingParameterNotifications", controlInfo);
                
                this.flowLayoutPanelSettings.Controls.Remove(control);
            }
        }

        /// <summary>
        /// Removes the monitoring control.
        /// </summary>
        /// <param name="control">The control.</param>
        private void RemoveMonitoringControl(MonitoringParameterControl control)
        {
            if (control != null)
            {
                // Same order as for settings: detach the handler, request the unlink
                // asynchronously, then remove the control from the panel.
                ParamControlInfo controlInfo = new ParamControlInfo { Id = control.Name, Code = control.Code };

                control.ControlRemoved -= this.OnMonitoringControl_Removed;
                this.hmiPresenter.SendPerformActionRequestAsync("UnlinkMonitoringParameterNotifications", controlInfo);

                this.flowLayoutPanelMonitoring.Controls.Remove(control);
            }
        }

        /// <summary>
        /// Updates the setting control.
        /// </summary>
        /// <param name="controlInfo">The control info.</param>
        private void UpdateSettingControl(SettingParamControlInfo controlInfo)
        {
            // When called off the UI thread, the method re-posts itself with the cached delegate
            // and returns, so the rest runs only on the UI thread.
            if (this.InvokeRequired)
            {
                this.BeginInvoke(this.updateSettingParameterControlDelegate, new object[] { controlInfo });
                return;
            }

            // Updates whose id has no control, for example a removed parameter, are ignored.
            if (this.flowLayoutPanelSettings.Controls.ContainsKey(controlInfo.Id))
            {
                SettingParameterControl control =
                    this.flowLayoutPanelSettings.Controls[controlInfo.Id] as SettingParameterControl;
                if (control != null)
                {
                    // Enum items are replaced only for combo boxes and only when they differ, and
                    // they are set before the value.
                    if (control.ValueControlType == ValueControlType.Combobox
                        && !Utilities.AreEnumItemsEqual(control.EnumItems, controlInfo.EnumItems))
                    {
                        control.EnumItems = controlInfo.EnumItems;
                    }

                    control.Value = controlInfo.Value;
                    // Enabling is recomputed on each update, so an observer's control stays
                    // read-only here even when the presenter enables the value.
                    control.ValueControlEnabled = controlInfo.ValueControlEnabled
                                                  && !this.userIsObserver;
                }
            }
        }

        /// <summary>
        /// Updates the monitoring control.
        /// </summary>
        /// <param name="controlInfo">The control info.</param>
        private void UpdateMonitoringControl(ParamControlInfo controlInfo)
        {
            // Same UI-thread re-post as UpdateSettingControl, using the monitoring delegate.
            if (this.InvokeRequired)
            {
                this.BeginInvoke(this.updateMonitoringParameterControlDelegate, new object[] { controlInfo });
                return;
            }

            if (this.flowLayoutPanelMonitoring.Controls.ContainsKey(controlInfo.Id))
            {
                MonitoringParameterControl control =
                    this.flowLayoutPanelMonitoring.Controls[controlInfo.Id] as MonitoringParameterControl;
                if (control != null)
                {
                    // Monitoring updates change only the value; the code and label stay as they
                    // were set at creation.
                    control.Value = controlInfo.Value;
                }
            }
        }

        /// <summary>
        /// Updates the IO control.
        /// </summary>
        /// <param name="controlInfo">The control info.</param>
        private void UpdateIOControl(IOParamControlInfo controlInfo)
        {
            // Same UI-thread re-post, using the IO delegate.
            if (this.InvokeRequired)
            {
                this.BeginInvoke(this.updateIOParameterControlDelegate, new object[] { controlInfo });
                return;
            }

            if (this.flowLayoutPanelIO.Controls.ContainsKey(controlInfo.Id))
            {
                IOParameterControl control = this.flowLayoutPanelIO.Controls[controlInfo.Id] as IOParameterControl;
                if (control != null)
                {
                    control.AssignedValue = controlInfo.Value;
                    // Visibility is refreshed from Available on each update, so a terminal can
                    // appear or disappear without its control being rebuilt.
                    control.Visible = controlInfo.Available;

                    IOBitParamControlInfo ioBitControlInfo;
                    IOAnalogParamControlInfo ioAnalogControlInfo;
                    // As at creation, only bit and analog infos update the activated status.
                    if ((ioBitControlInfo = controlInfo as IOBitParamControlInfo) != null)
                    {
                        control.ActivatedStatus = ioBitControlInfo.Activated;
                    }
                    else if ((ioAnalogControlInfo = controlInfo as IOAnalogParamControlInfo) != null)
                    {
                        control.ActivatedStatus = ioAnalogControlInfo.Activated;
                    }
                }
            }
        }

        /// <summary>
        /// Unlink all the parameters.
        /// </summary>
        private void UnlinkAllControls()
        {
            // A single request unlinks every parameter notification. It is sent asynchronously, so
            // Unload and DestroyLayout do not wait for it.
            this.hmiPresenter.SendPerformActionRequestAsync("UnlinkAllParameterNotifications", null);
        }

        /// <summary>
        /// Used to set the control to update the monitoring panel: same pattern as <see cref="UpdateSettingParameterControlDelegate"/>.
        /// </summary>
        /// <param name="controlInfo">The parameter info.</param>
        private delegate void UpdateParameterControlDelegate(ParamControlInfo controlInfo);

        /// <summary>
        /// Used to set the control to update: same pattern as <see cref="UpdateParameterControlDelegate"/>.
        /// </summary>
        /// <param name="controlInfo">The parameter info.</param>
        private delegate void UpdateSettingParameterControlDelegate(SettingParamControlInfo controlInfo);

        /// <summary>
        /// delegate that handles the UI update of the IO panel
        /// </summary>
        /// <param name="controlInfo">IO control info</param>
        private delegate void UpdateIOParameterControlDelegate(IOParamControlInfo controlInfo);

        /// <summary>
        /// Clean the resources.
        /// </summary>
        /// <param name="disposing">If true, dispose resources.</param>
        protected override void Dispose(bool disposing)
        {
            // The designer components are disposed only when disposing is true; the base disposal
            // runs in both cases.
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Code généré par le Concepteur de composants

        /// <summary>
        /// Méthode requise pour la prise en charge du concepteur - ne modifiez pas
        /// le contenu de cette méthode avec l'éditeur de code.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(OperatePanel));
            this.splitContainerOperate = new System.Windows.Forms.SplitContainer();
            this.splitContainerOperateMonitoringIO = new System.Windows.Forms.SplitContainer();
            this.grpMonitoring = new System.Windows.Forms.GroupBox();
            this.pnlMonitoring = new System.Windows.Forms.Panel();
            this.flowLayoutPanelMonitoring = new System.Windows.Forms.FlowLayoutPanel();
            this.pnlAddMonitoringParameter = new System.Windows.Forms.Panel();
            this.lblMonitoringStatus = new System.Windows.Forms.Label();
            this.btnAddMonitoringParameter = new System.Windows.Forms.Button();
            this.grpIO = new System.Windows.Forms.GroupBox();
            this.flowLayoutPanelIO = new System.Windows.Forms.FlowLayoutPanel();
            this.grpSettings = new System.Windows.Forms.GroupBox();
            this.pnlSettings = new System.Windows.Forms.Panel();
            this.flowLayoutPanelSettings = new System.Windows.Forms.FlowLayoutPanel();
            this.pnlAddSettingParameter = new System.Windows.Forms.Panel();
            this.lblSettingsStatus = new System.Windows.Forms.Label();
            this.btnAddSettingParameter = new System.Windows.Forms.Button();
            this.splitContainerOperate.Panel1.SuspendLayout();
            this.splitContainerOperate.Panel2.SuspendLayout();
            this.splitContainerOperate.SuspendLayout();
            this.splitContainerOperateMonitoringIO.Panel1.SuspendLayout();
            this.splitContainerOperateMonitoringIO.Panel2.SuspendLayout();
            this.splitContainerOperateMonitoringIO.SuspendLayout();
            this.grpMonitoring.SuspendLayout();
            this.pnlMonitoring.SuspendLayout();
            this.pnlAddMonitoringParameter.SuspendLayout();
            this.grpIO.SuspendLayout();
            this.grpSettings.SuspendLayout();
            this.pnlSettings.SuspendLayout();
            this.pnlAddSettingParameter.SuspendLayout();
            this.SuspendLayout();
            // 
            // splitContainerOperate
            // 
            resources.ApplyResources(this.splitContainerOperate, "splitContainerOperate");
            this.splitContainerOperate.Name = "splitContainerOperate";
            // 
            // splitContainerOperate.Panel1
            // 
            this.splitContainerOperate.Panel1.Controls.Add(this.splitContainerOperateMonitoringIO);
            // 
            // splitContainerOperate.Panel2
            // 
            this.splitContainerOperate.Panel2.Controls.Add(this.grpSettings);
            // 
            // splitContainerOperateMonitoringIO
            // 
            resources.ApplyResources(this.splitContainerOperateMonitoringIO, "splitContainerOperateMonitoringIO");
            this.splitContainerOperateMonitoringIO.Name = "splitContainerOperateMonitoringIO";
            // 
            // splitContainerOperateMonitoringIO.Panel1
            // 
            this.splitContainerOperateMonitoringIO.Panel1.Controls.Add(this.grpMonitoring);
            // 
            // splitContainerOperateMonitoringIO.Panel2
            // 
            this.splitContainerOperateMonitoringIO.Panel2.Controls.Add(this.grpIO);
            // 
            // grpMonitoring
            // 
            this.grpMonitoring.Controls.Add(this.pnlMonitoring);
            this.grpMonitoring.Controls.Add(this.pnlAddMonitoringParameter);
            resources.ApplyResources(this.grpMonitoring, "grpMonitoring");
            this.grpMonitoring.Name = "grpMonitoring";
            this.grpMonitoring.TabStop = false;
            // 
            // pnlMonitoring
            // 
            resources.ApplyResources(this.pnlMonitoring, "pnlMonitoring");
            this.pnlMonitoring.Controls.Add(this.flowLayoutPanelMonitoring);
            this.pnlMonitoring.Name = "pnlMonitoring";
            // 
            // flowLayoutPanelMonitoring
            // 
            resources.ApplyResources(this.flowLayoutPanelMonitoring, "flowLayoutPanelMonitoring");
            this.flowLayoutPanelMonitoring.Name = "flowLayoutPanelMonitoring";
            // 
            // pnlAddMonitoringParameter
            // 
            this.pnlAddMonitoringParameter.Controls.Add(this.lblMonitoringStatus);
            this.pnlAddMonitoringParameter.Controls.Add(this.btnAddMonitoringParameter);
            resources.ApplyResources(this.pnlAddMonitoringParameter, "pnlAddMonitoringParameter");
            this.pnlAddMonitoringParameter.Name = "pnlAddMonitoringParameter";
            // 
            // lblMonitoringStatus
            // 
            resources.ApplyResources(this.lblMonitoringStatus, "lblMonitoringStatus");
            this.lblMonitoringStatus.Name = "lblMonitoringStatus";
            // 
            // btnAddMonitoringParameter
            // 
            this.btnAddMonitoringParameter.BackgroundImage = global::Operate.HMI.Properties.Resources.add;
            resources.ApplyResources(this.btnAddMonitoringParameter, "btnAddMonitoringParameter");
            this.btnAddMonitoringParameter.Name = "btnAddMonitoringParameter";
            this.btnAddMonitoringParameter.UseVisualStyleBackColor = true;
            this.btnAddMonitoringParameter.Click += new System.EventHandler(this.OnAddMonitoringControlClick);
            // 
            // grpIO
            // 
            this.grpIO.Controls.Add(this.flowLayoutPanelIO);
            resources.ApplyResources(this.grpIO, "grpIO");
            this.grpIO.Name = "grpIO";
            this.grpIO.TabStop = false;
            // 
            // flowLayoutPanelIO
            // 
            resources.ApplyResources(this.flowLayoutPanelIO, "flowLayoutPanelIO");
            this.flowLayoutPanelIO.Name = "flowLayoutPanelIO";
            // 
            // grpSettings
            // 
            this.grpSettings.Controls.Add(this.pnlSettings);
            this.grpSettings.Controls.Add(this.pnlAddSettingParameter);
            resources.ApplyResources(this.grpSettings, "grpSettings");
            this.grpSettings.Name = "grpSettings";
            this.grpSettings.TabStop = false;
            // 
            // pnlSettings
            // 
            this.pnlSettings.Controls.Add(this.flowLayoutPanelSettings);
            resources.ApplyResources(this.pnlSettings, "pnlSettings");
            this.pnlSettings.Name = "pnlSettings";
            // 
            // flowLayoutPanelSettings
            // 
            resources.ApplyResources(this.flowLayoutPanelSettings, "flowLayoutPanelSettings");
            this.flowLayoutPanelSettings.Name = "flowLayoutPanelSettings";
            // 
            // pnlAddSettingParameter
            // 
            this.pnlAddSettingParameter.Controls.Add(this.lblSettingsStatus);
            this.pnlAddSettingParameter.Controls.Add(this.btnAddSettingParameter);
            resources.ApplyResources(this.pnlAddSettingParameter, "pnlAddSettingParameter");
            this.pnlAddSettingParameter.Name = "pnlAddSettingParameter";
            // 
            // lblSettingsStatus
            // 
            resources.ApplyResources(this.lblSettingsStatus, "lblSettingsStatus");
            this.lblSettingsStatus.Name = "lblSettingsStatus";
            // 
            // btnAddSettingParameter
            // 
            this.btnAddSettingParameter.BackgroundImage = global::Operate.HMI.Properties.Resources.add;
            resources.ApplyResources(this.btnAddSettingParameter, "btnAddSettingParameter");
            this.btnAddSettingParameter.Name = "btnAddSettingParameter";
            this.btnAddSettingParameter.UseVisualStyleBackColor = true;
            this.btnAddSettingParameter.Click += new System.EventHandler(this.OnAddSettingControlClick);
            // 
            // OperatePanel
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Controls.Add(this.splitContainerOperate);
            this.Name = "OperatePanel";
            this.PSBackColor.AttributeName = "";
            this.PSBackColor.AttributeType = "";
            this.PSBackColor.Operation = GUILibraryInterfaces.Common.PropertyModel.OperationValue.None;
            this.PSVisible.AttributeName = "";
            this.PSVisible.AttributeType = "";
            this.PSVisible.Operation = GUILibraryInterfaces.Common.PropertyModel.OperationValue.None;
            this.PSWidgetIdentifer.AttributeName = "";
            this.PSWidgetIdentifer.AttributeType = "";
            this.PSWidgetIdentifer.Operation = GUILibraryInterfaces.Common.PropertyModel.OperationValue.None;
            this.splitContainerOperate.Panel1.ResumeLayout(false);
            this.splitContainerOperate.Panel2.ResumeLayout(false);
            this.splitContainerOperate.ResumeLayout(false);
            this.splitContainerOperateMonitoringIO.Panel1.ResumeLayout(false);
            this.splitContainerOperateMonitoringIO.Panel2.ResumeLayout(false);
            this.splitContainerOperateMonitoringIO.ResumeLayout(false);
            this.grpMonitoring.ResumeLayout(false);
            this.pnlMonitoring.ResumeLayout(false);
            this.pnlMonitoring.PerformLayout();
            this.pnlAddMonitoringParameter.ResumeLayout(false);
            this.pnlAddMonitoringParameter.PerformLayout();
            this.grpIO.ResumeLayout(false);
            this.grpSettings.ResumeLayout(false);
            this.pnlSettings.ResumeLayout(false);
            this.pnlAddSettingParameter.ResumeLayout(false);
            this.pnlAddSettingParameter.PerformLayout();
            this.ResumeLayout(false);

        }
        #endregion
    }
}
