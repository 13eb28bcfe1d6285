/*
 * Shows one reset button for the drive and writes a reset command when it is clicked.
 * StatesPathToRegister and CommandsPathToRegister look up each state or command by path and attach
 * a handler only when the lookup succeeds. The connected state enables the zone, the reset-allowed
 * state feeds AllowedZone, and the in-fault state makes the button active with an orange title
 * light, or inactive with a green one. A click disables the button and writes true to the reset
 * command; the command's report enables it again. DestroyLayout removes the handlers that
 * registration attached.
 */
using System;
using System.Windows.Forms;
using DeviceView.ControlPanel.BaseZone;
using DeviceView.ControlPanel.Common;

namespace DeviceView.ControlPanel.ATVZones
{
    public partial class ATVResetZone : ZoneBase
    {
        /// <summary>
        /// These are set during registration and stay null when their path does not resolve; no
        /// handler is attached to a null field, so each handler below can read its own field
        /// without a null check.
        /// </summary>
        private State isConnected;
        private State isInFault;
        private State resetAllowed;
        private Command reset;

        public ATVResetZone()
        {
            InitializeComponent();
            // The zone starts disabled, and only a connected value equal to bool.TrueString
            // enables it later, through NotifyConnectedStateChanged.
            EnabledZone(false);
        }
        /// <summary>
        /// Unsubscribes every handler attached during registration; fields whose path did not
        /// resolve are skipped.
        /// </summary>
        public override void DestroyLayout()
        {
            if (this.isConnected != null) this.isConnected.stateChanged -= NotifyConnectedStateChanged;
            if (this.isInFault != null) this.isInFault.stateChanged -= NotifyIsInFaultStateChanged;
            if (this.reset != null) this.reset.commandChanged -= this.NotifyWriteResetCommandSuccess;
            if (this.resetAllowed != null) this.resetAllowed.stateChanged -= this.NotifyAllowedStateChanged;
            base.DestroyLayout();
        }

        protected override System.Collections.Generic.List<State> StatesPathToRegister()
        {
            System.Collections.Generic.List<State> list = new System.Collections.Generic.List<State>();
            this.isConnected = this.RetreiveStateFromPath("MDL#Environment|CFG#ATVCommandState|PRM#State_IsConnected|ATB#command.state");
            if (this.isConnected != null)
            {
                this.isConnected.stateChanged += NotifyConnectedStateChanged;
                list.Add(this.isConnected);
            }

            this.isInFault = this.RetreiveStateFromPath("MDL#Environment|CFG#States|CFG#DeviceStates|PRM#InFault|ATB#value");
            if (this.isInFault != null)
            {
                this.isInFault.stateChanged += NotifyIsInFaultStateChanged;
                list.Add(this.isInFault);
            }

            this.resetAllowed = this.RetreiveStateFromPath("MDL#Environment|CFG#ATVCommandState|PRM#State_ResetAllowed|ATB#command.state");
            if (this.resetAllowed != null)
            {
                this.resetAllowed.stateChanged += NotifyAllowedStateChanged;
                list.Add(this.resetAllowed);
            }

            return list;
        }
        protected override System.Collections.Generic.List<Command> CommandsPathToRegister()
        {
            System.Collections.Generic.List<Command> list = new System.Collections.Generic.List<Command>();
            this.reset = this.RetreiveCommandFromPath("MDL#Environment|CFG#ATVCommandState|PRM#Command_Reset|ATB#command.state");
            if (this.reset != null)
            {
                this.reset.commandChanged += this.NotifyWriteResetCommandSuccess;
                // The service id is set on the command object before it is returned for
                // registration, so it is in place however the caller uses the list.
                this.reset.ServiceId = "ResetCommandService";
                list.Add(this.reset);
            }
            return list;
        }

        public override void Initialize()
        {
        }

        #region State handler
        public void NotifyAllowedStateChanged(object sender)
        {
            // The value is a string compared with bool.TrueString ("True"), and the comparison is
            // case-sensitive: "true", an empty string or null all count as false.
            AllowedZone(resetAllowed.value == bool.TrueString);
        }

        public void NotifyConnectedStateChanged(object sender)
        {
            EnabledZone(isConnected.value == bool.TrueString);
        }

        public void NotifyIsInFaultStateChanged(object sender)
        {
            ChangeZoneState(isInFault.value == bool.TrueString);
        }

        delegate void ChangeZoneStateDelegate(bool isInFault);
        /// <summary>
        /// Handlers may be raised off the UI thread, so the call is re-posted with BeginInvoke and
        /// returns at once; the button changes later, on the UI thread.
        /// </summary>
        private void ChangeZoneState(bool isInFault)
        {
            if (InvokeRequired)
            {
                BeginInvoke(new ChangeZoneStateDelegate(ChangeZoneState), isInFault);
                return;
            }

            if (isInFault)
            {
                // In fault the button is enabled, pressed and outlined with an orange light.
                // Otherwise it is disabled, Inactive and borderless with a green light. Only the
                // Inactive and Pressed flags are changed; any other State flags are kept.
                resetButton.Enabled = true;

                resetButton.State &= ~Syncfusion.Windows.Forms.ButtonAdvState.Inactive;
                resetButton.State |= Syncfusion.Windows.Forms.ButtonAdvState.Pressed;
                resetButton.BorderStyleAdv = Syncfusion.Windows.Forms.ButtonAdvBorderStyle.ThemedDotted;
                titlePictureBox.Image = Properties.Resources.OrangeLight;
            }
            else
            {
                resetButton.Enabled = false;

                resetButton.State |= Syncfusion.Windows.Forms.ButtonAdvState.Inactive;
                resetButton.State &= ~Syncfusion.Windows.Forms.ButtonAdvState.Pressed;
                resetButton.BorderStyleAdv = Syncfusion.Windows.Forms.ButtonAdvBorderStyle.None;
                titlePictureBox.Image = Properties.Resources.GreenLight;
            }
        }
        #endregion

        #region write command report
        /// <summary>
        /// The result array is never read, so any report, success or failure, enables the button
        /// again.
        /// </summary>
        public void NotifyWriteResetCommandSuccess(object sender, object[] result)
        {
            if (InvokeRequired)
            {
                BeginInvoke((MethodInvoker)delegate
                {
                    NotifyWriteResetCommandSuccess(sender, result);
                });
                return;
            }
            resetButton.Enabled = true;
            // Plain assignment replaces every State flag with Pressed, so the Inactive flag set by
            // ChangeZoneState is cleared as well.
            resetButton.State = Syncfusion.Windows.Forms.ButtonAdvState.Pressed;
            resetButton.BorderStyleAdv = Syncfusion.Windows.Forms.ButtonAdvBorderStyle.ThemedDotted;
        }
        #endregion

        #region Button Management
        private void ResetButton_Click(object sender, EventArgs e)
        {
            // The button is disabled before the write so a second click cannot queue a second
            // reset. It stays disabled until the command report arrives or the in-fault value
            // becomes "True".
            resetButton.Enabled = false;
            this.WriteCommand_StateInExtraPM("MDL#Environment|CFG#ATVCommandState|PRM#Command_Reset|ATB#command.state", true);
        }
        #endregion
    }
}
