using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using ArchitectureLayer.Services;
using RENLAVO.SysDev.Architecture;
using DeviceView.ControlPanel.BaseZone;
using DeviceView.ControlPanel.Common;
using DeviceView.ControlPanel.Properties;


namespace DeviceView.ControlPanel.ATVZones
{
    public partial class ATVActivateZone : ZoneBase, IAsynchronousServiceLauncher
    {
        #region __________________________________________ ATTRIBUTES __________________________________________

        // ___________________________________________________________________________
        #region States

        /// <summary>
        ///     Return state "State_IsConnected" of ATV
        /// </summary>
        private State isConnected;
        /// <summary>
        /// Tracks whether the motor is running; while it is "True" the whole zone stays disabled,
        /// so activation cannot be toggled under a running motor.
        /// </summary>
        private State isRunning;
        // Description: indicate if authorization is given for activate
        private State activateIsAllowed;
        #endregion

        // ___________________________________________________________________________
        #region Commands

        /// <summary>
        ///     Write command "Command_Connect" of ATV
        /// </summary>
        private Command connect;
        /// <summary>
        ///     Write command "Command_Disconnect" of ATV
        /// </summary>
        private Command disconnect;
        #endregion

        /// <summary>
        ///     Indicate if the background service is running
        /// </summary>
        private bool serviceBackgroundRun;

        /// <summary>
        /// One instance serves every activation attempt; it decides, from the kernel, whether the
        /// danger confirmation is shown and accepted before Connect is written.
        /// </summary>
        private readonly DisplaySafetyDialogBox displaySafetyDialogBox = new DisplaySafetyDialogBox();

        #endregion

        #region __________________________________________ CONSTRUCTOR __________________________________________

        /// <summary>
        ///     Default contructor.
        /// </summary>
        public ATVActivateZone()
          : base()
        {
            // Components must exist before EnabledZone touches them; the zone starts disabled
            // until the Running state reports the motor stopped.
            this.InitializeComponent();
            EnabledZone(false);
        }

        #endregion

        #region __________________________________________ METHODS __________________________________________

        /// <summary>
        /// Release screen events and references
        /// </summary>
        public override void DestroyLayout()
        {
            // Unsubscribe to the event when state "Connected" value changed
            if (this.isConnected != null) this.isConnected.stateChanged -= this.NotifyConnectedStateChanged;

            // Unsubscribe to the event when Connect command write return
            if (this.connect != null) this.connect.commandChanged -= this.NotifyWriteConnectCommandSuccess;
            // Every handler subscribed in StatesPathToRegister and CommandsPathToRegister is
            // removed here; a field left null because its path was not found is skipped.
            if (this.disconnect != null) this.disconnect.commandChanged -= this.NotifyWriteDisonnectCommandSuccess;

            if (this.isRunning != null) this.isRunning.stateChanged -= this.NotifyMotorRunningStateChanged;

            if (this.activateIsAllowed != null) this.activateIsAllowed.stateChanged -= this.NotifyActivateAllowedStateChanged;

            base.DestroyLayout();
        }

        /// <summary>
        ///     This method is used to inherit actions available for all the product
        /// </summary>
        public override void Initialize()
        {
            //Force disconnect product if product still connected (the model's state: the value the command manager's
            // loop hands the zone comes later in the same pass when the panel's states changed with it)
            if (this.isConnected.attribute.AsString() == Boolean.TrueString)
            {
                // Writing Disconnect and clearing State_IsConnected together keeps the module
                // state in line with the drive, so a reopened screen never shows a stale active
                // state.
                WriteCommand_StateInExtraPM("MDL#Environment|CFG#ATVCommandState|PRM#Command_Disconnect|ATB#command.state", true);
                WriteCommand_StateInExtraPM("MDL#Environment|CFG#ATVCommandState|PRM#State_IsConnected|ATB#command.state", false);

                // Only stop the monitoring service if this zone started it; the flag is cleared
                // again when the service reports that it finished.
                if (this.serviceBackgroundRun)
                {
                    this.StopBackgroundService();
                }
            }
        }

        #endregion

        #region ___________________________________________ COMMAND AND STATE ____________________________________________

        /// <summary>
        ///     Retrieve all the states to register for this zone.
        /// </summary>
        /// <returns>List of states to register for this zone.</returns>
        protected override List<State> StatesPathToRegister()
        {
            // Create a new list of states to register
            List<State> stateToRegister = new List<State>();

            // Retreive "Connected" state
            this.isConnected = RetreiveStateFromPath("MDL#Environment|CFG#ATVCommandState|PRM#State_IsConnected|ATB#command.state");

            // Subscribe to this state and add it to the list of the states to be registered in 2ndCall.
            if (this.isConnected != null)
            {
                // Subscription happens before registration so that the first value pushed on
                // registration already reaches the handler.
                this.isConnected.stateChanged += this.NotifyConnectedStateChanged;
                stateToRegister.Add(isConnected);
            }

            // No comment in the source names this state; its value drives EnabledZone in
            // NotifyMotorRunningStateChanged.
            this.isRunning = RetreiveStateFromPath("MDL#Environment|CFG#ATVCommandState|PRM#State_Running|ATB#command.state");

            if (this.isRunning != null)
            {
                this.isRunning.stateChanged += this.NotifyMotorRunningStateChanged;
                stateToRegister.Add(isRunning);
            }

            // Retreive "Activate action is allowed" state
            this.activateIsAllowed = RetreiveStateFromPath("MDL#Environment|CFG#ATVCommandState|PRM#State_ActiveCommandAllowed|ATB#command.state");
            // A missing path leaves the field null and the state unregistered, and the zone then
            // never receives the authorization.
            if (this.activateIsAllowed != null)
            {
                this.activateIsAllowed.stateChanged += this.NotifyActivateAllowedStateChanged;
                stateToRegister.Add(this.activateIsAllowed);
            }

            return stateToRegister;
        }

        /// <summary>
        ///     Retrieve all the commands to register for this zone.
        /// </summary>
        /// <returns>List of commands to register for this zone.</returns>
        protected override List<Command> CommandsPathToRegister()
        {
            // Create a new list of command to register
            List<Command> commandsToRegister = new List<Command>();

            // Retreive command "Connect" of ATV
            this.connect = RetreiveCommandFromPath("MDL#Environment|CFG#ATVCommandState|PRM#Command_Connect|ATB#command.state");

            // Subscribe to the event after the command is written and add command to the list of command to be registered.
            if (this.connect != null)
            {
                this.connect.commandChanged += this.NotifyWriteConnectCommandSuccess;
                // The ServiceId binds each write to its own device service; Connect and Disconnect
                // use separate ids.
                this.connect.ServiceId = "ConnectCommandService";
                commandsToRegister.Add(this.connect);
            }

            // Retreive command "Disconnect" of ATV
            this.disconnect = RetreiveCommandFromPath("MDL#Environment|CFG#ATVCommandState|PRM#Command_Disconnect|ATB#command.state");

            // Subscribe to the event after the command is written and add command to the list of command to be registered.
            if (this.disconnect != null)
            {
                this.disconnect.commandChanged += this.NotifyWriteDisonnectCommandSuccess;
                this.disconnect.ServiceId = "DisconnectCommandService";
                commandsToRegister.Add(this.disconnect);
            }

            return commandsToRegister;
        }
        #endregion

        #region ___________________________________________ NOTIFY EVENTS ____________________________________________

        /// <summary>
        /// Handle actions when state "ActivateIsAllowed" changed
        /// </summary>
        public void NotifyActivateAllowedStateChanged(object sender)
        {
            // State events can arrive on a non-UI thread; the call is re-posted to the UI thread
            // and returns so the control is only touched there.
            if (this.InvokeRequired)
            {
                this.BeginInvoke(new MethodInvoker(() =>
                {
                    this.NotifyActivateAllowedStateChanged(sender);
                }));
                return;
            }

            // Any value other than the exact string "True" counts as not allowed.
            AllowedZone(this.activateIsAllowed.value == Boolean.TrueString);
        }

        /// <summary>
        /// Handle actions when state "Connected" changed
        /// </summary>
        public void NotifyConnectedStateChanged(object sender)
        {
            if (this.InvokeRequired)
            {
                this.BeginInvoke(new MethodInvoker(() =>
                {
                    this.NotifyConnectedStateChanged(sender);
                }));
                return;
            }


            // Button and lever appearance follow the module state rather than the last click, so a
            // refused command snaps the UI back.
            this.UpdateZoneButtons(this.isConnected.value == Boolean.TrueString);
        }

        /// <summary>
        /// Handle actions when state "Running" changed
        /// </summary>
        public void NotifyMotorRunningStateChanged(object sender)
        {
            if (this.InvokeRequired)
            {
                this.BeginInvoke(new MethodInvoker(() =>
                {
                    this.NotifyMotorRunningStateChanged(sender);
                }));
                return;
            }
            // Activate zone when motor has been stopped 
            if (this.isRunning.value == Boolean.TrueString)
            {
                // Motor is running, Activate zone will be opened when motor would be stopped
                this.EnabledZone(false);
            }
            else
            {
                // Any value other than "True", including an empty value, re-enables the zone.
                this.EnabledZone(true);
            }
        }

        /// <summary>
        /// Handle actions when write command "Connect" successed
        /// </summary>
        public void NotifyWriteConnectCommandSuccess(object sender, object[] result)
        {
            // Stays null when the result carries no argument array, and the background service is
            // then started with null arguments.
            object[] _args = null;
            // Update zone
            this.EnabledZone(true);
            // result[0] must be a boolean true to count as success; an empty array throws here,
            // while a null or non-bool first item is treated as failure.
            if (result != null && result[0] is bool && (bool)result[0])
            {
                // extract the second result item that is an object[]
                if (result.Length > 1 && result[1] is object[])
                {
                    // The second result item, when it is an object array, is handed on unchanged
                    // to the monitoring service.
                    _args = (object[])result[1];
                }

                // Change module state
                this.WriteCommand_StateInExtraPM("MDL#Environment|CFG#ATVCommandState|PRM#State_IsConnected|ATB#command.state", true);

                // Start running backgound service
                this.StartBackGroundService(_args);
            }
            else
            {
                // On failure the buttons are restored from the unchanged connected state,
                // releasing the pressed Active button.
                this.UpdateZoneButtons(this.isConnected.value == Boolean.TrueString);
            }
        }

        /// <summary>
        /// Handle actions when write command "Disconnect" successed
        /// </summary>
        public void NotifyWriteDisonnectCommandSuccess(object sender, object[] result)
        {
            // The zone is re-enabled whether the write succeeded or not, undoing the disable done
            // in Inactive_Validation.
            this.EnabledZone(true);
            // Success is judged by the same result[0] == true rule as for Connect.
            if (result != null && result[0] is bool && (bool)result[0])
            {
                this.WriteCommand_StateInExtraPM("MDL#Environment|CFG#ATVCommandState|PRM#State_IsConnected|ATB#command.state", false);
                if (this.serviceBackgroundRun)
                {
                    this.StopBackgroundService();
                }
            }
            else
            {
                this.UpdateZoneButtons(this.isConnected.value == Boolean.TrueString);
            }
        }

        #endregion

        #region ___________________________________________ EVENTS ____________________________________________

        /// <summary>
        ///     handle click event on lever switch 
        /// </summary>
        private void Lever_Click(System.Object sender, System.EventArgs e)
        {

            // The lever has already toggled when Click fires, so its new Checked value says which
            // command the user asked for.
            if (this.leverCommutator.Checked)
            {
                // If the safety dialog is refused, Active_Validation only releases the Connect
                // button and the lever stays checked until the next state update.
                this.Active_Validation();
            }
            else
            {
                this.Inactive_Validation();
            }
        }

        /// <summary>
        ///     Handle click event on "Active" button
        /// </summary>
        private void ActiveButton_Click(System.Object sender, System.EventArgs e)
        {
            // The button path goes through the same safety confirmation as the lever.
            this.Active_Validation();
        }

        /// <summary>
        /// Validate active product operation
        /// </summary>
        private void Active_Validation()
        {
            //Set button to pressed state
            this._SetButtonPressedState(this.connectButton, true);

            // If safety condition for activate are not satisfied, then dialog danger is not displayed
            if (this.displaySafetyDialogBox.DisplayDangerScreen(this.kernel))
            {
                // The zone is disabled until the write result comes back, so no second command can
                // be sent meanwhile.
                this.EnabledZone(false);
                this.WriteCommand_StateInExtraPM("MDL#Environment|CFG#ATVCommandState|PRM#Command_Connect|ATB#command.state", true);
            }
            else
            {
                // A refused or skipped confirmation sends nothing and only releases the button.
                this._SetButtonPressedState(this.connectButton, false);
            }
        }

        /// <summary>
        ///     Handle click event on "Inactive" button
        /// </summary>
        private void InactiveButton_Click(System.Object sender, System.EventArgs e)
        {
            // Deactivation needs no safety confirmation.
            this.Inactive_Validation();
        }

        /// <summary>
        /// Validate inactive product operation
        /// </summary>
        private void Inactive_Validation()
        {
            // The zone stays disabled until NotifyWriteDisonnectCommandSuccess re-enables it.
            this.EnabledZone(false);
            this.WriteCommand_StateInExtraPM("MDL#Environment|CFG#ATVCommandState|PRM#Command_Disconnect|ATB#command.state", true);
        }

        /// <summary>
        /// Update zone buttons
        /// </summary>
        /// <param name="state">Current state</param>
        private void UpdateZoneButtons(bool state)
        {
            if (this.InvokeRequired)
            {
                // Re-posted asynchronously, so callers on other threads do not wait for the UI.
                this.BeginInvoke(new UpdateZoneButtonsDelegate(this.UpdateZoneButtons), state);
                return;
            }

            // Exactly one of the two buttons is pressed and disabled at any time; the pressed one
            // shows the current state.
            if (state)
            {
                this._SetButtonPressedState(this.connectButton, true);
                this._SetButtonPressedState(this.disconnectButton, false);
                this.leverCommutator.Checked = true;
                this.titlePictureBox.Image = Resources.GreenLight;
            }
            else
            {
                this._SetButtonPressedState(this.connectButton, false);
                this._SetButtonPressedState(this.disconnectButton, true);
                this.leverCommutator.Checked = false;
                this.titlePictureBox.Image = Resources.OrangeLight;
            }
        }

        /// <summary>
        /// Set the state of the button
        /// </summary>
        protected void _SetButtonPressedState(Syncfusion.Windows.Forms.ButtonAdv button, bool pressed)
        {
            // A pressed button is sunken and disabled so that the active choice cannot be clicked
            // again; releasing reverses every flag.
            if (pressed)
            {
                button.State |= Syncfusion.Windows.Forms.ButtonAdvState.Sunken;
                button.State &= unchecked(~Syncfusion.Windows.Forms.ButtonAdvState.Focused);
                button.BorderStyleAdv = Syncfusion.Windows.Forms.ButtonAdvBorderStyle.Inset;
                button.Enabled = false;
            }
            else
            {
                button.State &= unchecked(~Syncfusion.Windows.Forms.ButtonAdvState.Sunken);
                button.State |= Syncfusion.Windows.Forms.ButtonAdvState.Focused;
                button.BorderStyleAdv = Syncfusion.Windows.Forms.ButtonAdvBorderStyle.Upward;
                button.Enabled = true;
            }
        }

        #endregion

        #region ___________________________________________ SERVICES ____________________________________________

        /// <summary>
        /// Start a background service for execution status monitoring.
        /// </summary>
        private void StartBackGroundService(object[] arguments)
        {
            // The system device element is looked up on each call; the cast fails if the element
            // found is not a SystemDeviceBrick.
            SystemDeviceBrick _sysDev = (SystemDeviceBrick)kernel.ElementsProvider.GetElement<DeviceBrick>(kernel.DomainId + "#SystemDeviceModule#SystemDeviceModule.DD.SystemDevice");
            // The returned value is kept as the running flag, so a launch that reports false is
            // never stopped later.
            this.serviceBackgroundRun = _sysDev.ExecuteAsynchronousDeviceService("CommandBackGroundManager", this, arguments);
        }

        /// <summary>
        /// Stop background service for execution status monitoring.
        /// </summary>
        private void StopBackgroundService()
        {
            SystemDeviceBrick _sysDev = (SystemDeviceBrick)kernel.ElementsProvider.GetElement<DeviceBrick>(kernel.DomainId + "#SystemDeviceModule#SystemDeviceModule.DD.SystemDevice");
            // Stopping by name ends the "CommandBackGroundManager" service whichever zone launched
            // it.
            _sysDev.StopAsynchronousDeviceService("CommandBackGroundManager");
        }

        /// <summary>
        /// Notification method fires by background service
        /// </summary>
        /// <param name="serviceId">Service id</param>
        /// <param name="owner">Service owner</param>
        /// <param name="result">Service result</param>
        public void NotifyAsynchronousServiceExecutionFinished(string serviceId, IServiceOwner owner, object[] result)
        {
            // The flag is cleared first, so Initialize below does not try to stop a service that
            // already ended.
            this.serviceBackgroundRun = false;
            if (this.isConnected.value == Boolean.TrueString)
            {
                // If monitoring ends while the drive still reads connected, Initialize forces a
                // disconnect and clears the connected state.
                this.Initialize();
            }
        }

        #endregion

        #region __________________________________________ DELEGATES __________________________________________

        /// <summary>
        /// Update zone button delegate
        /// </summary>
        /// <param name="state">Current state</param>
        private delegate void UpdateZoneButtonsDelegate(bool state);

        #endregion
    }
}
