/*
 * Shows a Run and a Stop button for the drive, of which normally only one is visible: Run while
 * stopped, Stop while running. Each state and command is resolved by path during registration.
 * Every request to show or hide a button passes through askToChangeRunVisibility or
 * askToChangeStopVisibility. These refuse to show a button unless the in-fault value is "False",
 * and they only record the request while the zone is disabled. NotifyEnabledChanged applies the
 * recorded requests again when the zone is enabled. Fault or local-stop transitions call
 * Initialize, which writes Stop true and Running false. Failed command reports rebuild both
 * buttons from the running state.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using DeviceView.ControlPanel.BaseZone;
using DeviceView.ControlPanel.Common;
using DeviceView.ControlPanel.Controls;
using DeviceView.ControlPanel.Properties;

namespace DeviceView.ControlPanel.ATVZones
{
    public partial class ATVRunZone : ZoneBase
    {
        private State isRuning;
        private State isConnected;
        private State runCommandEnabled;
        private State runAllowed;
        private State isInFault;
        private State localStopped;
        /// <summary>
        /// These hold the visibility last accepted for each button, including requests made while
        /// the zone was disabled, so that NotifyEnabledChanged can restore them.
        /// </summary>
        private bool runIsVisible;
        private bool stopIsVisible;
        private DisplaySafetyDialogBox displaySafetyDialogBox = new DisplaySafetyDialogBox();

        /// <summary>
        /// The zone keeps these delegates so it can re-post a call to the same method through
        /// BeginInvoke when that call arrives off the UI thread.
        /// </summary>
        private readonly NotifyEnabledChangedDelegate notifyEnabledChangedDelegate;
        private readonly AskToChangedVisibilityDelegate askToChangedRunVisibilityDelegate;
        private readonly AskToChangedVisibilityDelegate askToChangedStopVisibilityDelegate;

        private Command Run;
        private Command Stop;

        public ATVRunZone()
        {
            // The handler is attached before the delegate fields are created, so the fields must
            // exist before any Enabled change reaches it. The EnabledZone(false) call below comes
            // after all three are set.
            this.EnabledChanged += new EventHandler(this.NotifyEnabledChanged);
            this.InitializeComponent();
            askToChangedRunVisibilityDelegate = new AskToChangedVisibilityDelegate(this.askToChangeRunVisibility);
            askToChangedStopVisibilityDelegate = new AskToChangedVisibilityDelegate(this.askToChangeStopVisibility);
            notifyEnabledChangedDelegate = new NotifyEnabledChangedDelegate(NotifyEnabledChanged);
            EnabledZone(false);
        }

        private delegate void AskToChangedVisibilityDelegate(bool state);

        private void askToChangeRunVisibility(bool state)
        {
            if (InvokeRequired)
            {
                this.BeginInvoke(askToChangedRunVisibilityDelegate, new object[] { state });
                return;
            }
            // Hiding is always accepted, but showing is accepted only when the in-fault value is
            // exactly "False". For example, state=true with in-fault "True" changes nothing, and
            // runIsVisible keeps its old value.
            if ((state && isInFault.value == bool.FalseString) || !state)
            {
                // While the zone is disabled only the flag is recorded; the button itself stays
                // hidden until NotifyEnabledChanged applies the flag.
                if (this.Enabled)
                {
                    runButton.Visible = state;
                }
                runIsVisible = state;
            }
        }

        private void askToChangeStopVisibility(bool state)
        {

            if (InvokeRequired)
            {
                this.BeginInvoke(askToChangedStopVisibilityDelegate, new object[] { state });
                return;
            }
            // The same gate as for Run: a request to show is ignored unless the in-fault value is
            // "False".
            if ((state && isInFault.value == bool.FalseString) || !state)
            {
                if (this.Enabled)
                {
                    stopButton.Visible = state;
                }
                stopIsVisible = state;
            }

        }

        private delegate void NotifyEnabledChangedDelegate(object sender, EventArgs e);
        private void NotifyEnabledChanged(object sender, EventArgs e)
        {
            if (InvokeRequired)
            {
                this.BeginInvoke(notifyEnabledChangedDelegate, new object[] { sender, e });
                return;
            }

            // When the zone is enabled, the recorded flags are replayed through the same gate, so
            // a fault raised in the meantime still keeps both buttons hidden. Invoke runs
            // synchronously here because this point is only reached on the UI thread.
            if (this.Enabled)
            {
                askToChangedRunVisibilityDelegate.Invoke(runIsVisible);
                askToChangedStopVisibilityDelegate.Invoke(stopIsVisible);
            }
            else
            {
                runButton.Visible = false;
                stopButton.Visible = false;
            }
        }

        /// <summary>
        /// Detaches every handler that registration attached; fields left null by an unresolved
        /// path are skipped.
        /// </summary>
        public override void DestroyLayout()
        {
            if (this.isRuning != null) this.isRuning.stateChanged -= NotifyRuningStateChanged;
            if (this.isConnected != null) this.isConnected.stateChanged -= NotifyConnectedStateChanged;
            if (this.Run != null) this.Run.commandChanged -= this.NotifyWriteRunCommandSuccess;
            if (this.Stop != null) this.Stop.commandChanged -= this.NotifyWriteStopCommandSuccess;
            if (this.runCommandEnabled != null) this.runCommandEnabled.stateChanged -= this.NotifyRunEnabledRuningStateChanged;
            if (this.runAllowed != null) this.runAllowed.stateChanged -= NotifyRunAllowedStateChanged;
            if (this.isInFault != null) this.isInFault.stateChanged -= NotifyIsInFaultStateChanged;
            if (this.localStopped != null) this.localStopped.stateChanged -= NotifyLocalStoppedChanged;
        }
        /// <summary>
        /// Puts the drive in the stopped state by writing true to the Stop command and false to the
        /// running state. The fault and local-stop handlers call this method as well.
        /// </summary>
        public override void Initialize()
        {
            this.WriteCommand_StateInExtraPM("MDL#Environment|CFG#ATVCommandState|PRM#Command_Stop|ATB#command.state", true);
            this.WriteCommand_StateInExtraPM("MDL#Environment|CFG#ATVCommandState|PRM#State_Running|ATB#command.state", false);
        }

        /// <summary>
        /// Each state is subscribed and added to the list only when its path resolves, so a missing
        /// path leaves that field null and its handler never attached.
        /// </summary>
        protected override List<State> StatesPathToRegister()
        {
            List<State> list = new List<State>();
            this.isRuning = this.RetreiveStateFromPath("MDL#Environment|CFG#ATVCommandState|PRM#State_Running|ATB#command.state");
            if (this.isRuning != null)
            {
                this.isRuning.stateChanged += NotifyRuningStateChanged;
                list.Add(this.isRuning);
            }

            this.isConnected = this.RetreiveStateFromPath("MDL#Environment|CFG#ATVCommandState|PRM#State_IsConnected|ATB#command.state");
            if (this.isConnected != null)
            {
                this.isConnected.stateChanged += NotifyConnectedStateChanged;
                list.Add(this.isConnected);
            }

            this.runCommandEnabled = this.RetreiveStateFromPath("MDL#Environment|CFG#ATVCommandState|PRM#State_RunCommandEnabled|ATB#command.state");
            if (this.runCommandEnabled != null)
            {
                this.runCommandEnabled.stateChanged += NotifyRunEnabledRuningStateChanged;
                list.Add(this.runCommandEnabled);
            }

            this.runAllowed = this.RetreiveStateFromPath("MDL#Environment|CFG#ATVCommandState|PRM#State_RunAllowed|ATB#command.state");
            if (this.runAllowed != null)
            {
                this.runAllowed.stateChanged += NotifyRunAllowedStateChanged;
                list.Add(this.runAllowed);
            }

            this.isInFault = this.RetreiveStateFromPath("MDL#Environment|CFG#States|CFG#DeviceStates|PRM#InFault|ATB#value");
            if (this.isInFault != null)
            {
                this.isInFault.stateChanged += NotifyIsInFaultStateChanged;
                list.Add(this.isInFault);
            }

            this.localStopped = this.RetreiveStateFromPath("MDL#Environment|CFG#ATVCommandState|PRM#State_LocalStopActive|ATB#command.state");
            if (this.localStopped != null)
            {
                this.localStopped.stateChanged += NotifyLocalStoppedChanged;
                list.Add(this.localStopped);
            }
            return list;
        }

        protected override List<Command> CommandsPathToRegister()
        {
            List<Command> list = new List<Command>();
            this.Run = this.RetreiveCommandFromPath("MDL#Environment|CFG#ATVCommandState|PRM#Command_Run|ATB#command.state");
            if (this.Run != null)
            {
                this.Run.commandChanged += this.NotifyWriteRunCommandSuccess;
                this.Run.ServiceId = "RunCommandService";
                list.Add(this.Run);
            }

            this.Stop = this.RetreiveCommandFromPath("MDL#Environment|CFG#ATVCommandState|PRM#Command_Stop|ATB#command.state");
            if (this.Stop != null)
            {
                this.Stop.commandChanged += this.NotifyWriteStopCommandSuccess;
                this.Stop.ServiceId = "StopCommandService";
                list.Add(this.Stop);
            }
            return list;
        }

        #region State handler
        public void NotifyLocalStoppedChanged(object sender)
        {
            // When a local stop is active, the drive is reset to stopped and Run is hidden before
            // the safety screen is shown; the visibility of Stop is left unchanged. When it is
            // cleared, the buttons follow the running state.
            if (localStopped.value == bool.TrueString)
            {
                Initialize();
                this.askToChangeRunVisibility(false);
                displaySafetyDialogBox.DisplayLocalStopScreen(kernel);
            }
            else
            {
                this.askToChangeRunVisibility(isRuning.value == bool.FalseString);
                this.askToChangeStopVisibility(isRuning.value == bool.TrueString);
            }
        }

        public void NotifyRunAllowedStateChanged(object sender)
        {
            AllowedZone(runAllowed.value == bool.TrueString);
        }

        public void NotifyIsInFaultStateChanged(object sender)
        {
            // A fault hides both buttons. Once the fault clears, Run is shown when the running
            // value is "False" and Stop when it is "True". Any other running value hides both,
            // because each test checks for its own exact string.
            if (isInFault.value == bool.TrueString)
            {
                Initialize();
                this.askToChangeRunVisibility(false);
                this.askToChangeStopVisibility(false);
                return;
            }
            this.askToChangeRunVisibility(isRuning.value == bool.FalseString);
            this.askToChangeStopVisibility(isRuning.value == bool.TrueString);
        }

        public void NotifyRuningStateChanged(object sender)
        {
            // UpdateZoneButtonsVisible sets the pressed or inactive styling and
            // UpdateZoneButtonsEnable sets visibility, so both are needed to bring the zone fully
            // in line with the running state.
            UpdateZoneButtonsVisible(isRuning.value == bool.TrueString);
            UpdateZoneButtonsEnable(isRuning.value == bool.TrueString);
        }

        public void NotifyRunEnabledRuningStateChanged(object sender)
        {
            if (runCommandEnabled.value == bool.TrueString)
            {
                // When run commands are enabled, the buttons are shown as if running: Run is
                // hidden and Stop is shown.
                UpdateZoneButtonsEnable(true);
                return;
            }
            // When run commands are disabled and there is no fault, the drive is forced to
            // stopped; in fault nothing is written here.
            if (isInFault.value == bool.FalseString)
            {
                // Visible must be read before UpdateZoneButtonsEnable(false) hides Stop, or the
                // check would always fail. Stop is written only when the Stop button is shown,
                // that is, while the drive is treated as running and the zone is enabled.
                if (stopButton.Visible)
                {
                    this.WriteCommand_StateInExtraPM("MDL#Environment|CFG#ATVCommandState|PRM#Command_Stop|ATB#command.state", true);
                }
                UpdateZoneButtonsEnable(false);
                this.WriteCommand_StateInExtraPM("MDL#Environment|CFG#ATVCommandState|PRM#State_Running|ATB#command.state", false);
            }
        }

        public void NotifyConnectedStateChanged(object sender)
        {
            EnabledZone(isConnected.value == bool.TrueString);
        }
        #endregion
        #region write command report
        public void NotifyWriteRunCommandSuccess(object sender, object[] result)
        {
            // Only a first result element that is the boolean true counts as success; success
            // writes Running true. Anything else, such as {false} or a non-boolean, restores
            // styling and visibility from the current running value. With running "False" this
            // shows Run (subject to the fault gate) and hides Stop.
            if (result != null && result[0] is bool && (bool)result[0])
            {
                this.WriteCommand_StateInExtraPM("MDL#Environment|CFG#ATVCommandState|PRM#State_Running|ATB#command.state", true);
            }
            else
            {
                UpdateZoneButtonsVisible(isRuning.value == bool.TrueString);
                UpdateZoneButtonsEnable(isRuning.value == bool.TrueString);
            }
        }

        public void NotifyWriteStopCommandSuccess(object sender, object[] result)
        {
            // A successful Stop report changes nothing here, since the click has already hidden
            // Stop. Only a failed or unreadable report rebuilds both buttons from the running
            // state.
            if (result == null || !(result[0] is bool) || !(bool)result[0])
            {
                UpdateZoneButtonsVisible(isRuning.value == bool.TrueString);
                UpdateZoneButtonsEnable(isRuning.value == bool.TrueString);
            }
        }
        #endregion

        #region Button Management
        /// <summary>
        /// Requests exactly one visible button: Stop while running, Run otherwise. Both requests
        /// still pass the fault and enabled gate.
        /// </summary>
        private void UpdateZoneButtonsEnable(bool motorRun)
        {
            this.askToChangeRunVisibility(!motorRun);
            this.askToChangeStopVisibility(motorRun);
        }

        private void UpdateZoneButtonsVisible(bool run)
        {
            // While running, Run is styled inactive and Stop pressed; while stopped, the reverse.
            if (run)
            {
                this._SetButtonPressedState(runButton, false);
                this._SetButtonPressedState(stopButton, true);
            }
            else
            {
                this._SetButtonPressedState(runButton, true);
                this._SetButtonPressedState(stopButton, false);
            }
        }

        protected void _SetButtonPressedState(Syncfusion.Windows.Forms.ButtonAdv button, bool pressed)
        {
            // Only the Inactive and Pressed flags are toggled; every other State flag of the
            // button is kept.
            if (pressed)
            {
                button.State &= ~Syncfusion.Windows.Forms.ButtonAdvState.Inactive;
                button.State |= Syncfusion.Windows.Forms.ButtonAdvState.Pressed;
                button.BorderStyleAdv = Syncfusion.Windows.Forms.ButtonAdvBorderStyle.ThemedDotted;
            }
            else
            {
                button.State |= Syncfusion.Windows.Forms.ButtonAdvState.Inactive;
                button.State &= ~Syncfusion.Windows.Forms.ButtonAdvState.Pressed;
                button.BorderStyleAdv = Syncfusion.Windows.Forms.ButtonAdvBorderStyle.None;
            }
        }

        private void RunButton_Click(object sender, EventArgs e)
        {
            // The clicked button is hidden before the command is written, so it cannot be clicked
            // twice. The other button is not shown here; it appears only when a later state change
            // or command report calls the visibility methods.
            this.askToChangeRunVisibility(false);
            this.WriteCommand_StateInExtraPM("MDL#Environment|CFG#ATVCommandState|PRM#Command_Run|ATB#command.state", true);
        }

        private void StopButton_Click(object sender, EventArgs e)
        {
            this.askToChangeStopVisibility(false);
            this.WriteCommand_StateInExtraPM("MDL#Environment|CFG#ATVCommandState|PRM#Command_Stop|ATB#command.state", true);
        }
        #endregion
    }
}
