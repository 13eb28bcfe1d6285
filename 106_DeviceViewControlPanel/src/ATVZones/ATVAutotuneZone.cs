using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.ComponentModel;
using DeviceView.ControlPanel.BaseZone;
using DeviceView.ControlPanel.Common;


namespace DeviceView.ControlPanel.ATVZones
{
    public partial class ATVAutotuneZone : ZoneBase
    {
        #region __________________________________________ ATTRIBUTES __________________________________________
        /// <summary>
        /// Paths use the "MDL#|CFG#|PRM#|ATB#" form; all but the fault state sit under this
        /// configuration.
        /// </summary>
        public const string ATV_COMMAND_STATES_CONF = "MDL#Environment|CFG#ATVCommandState";
        public const string STATE_IS_CONNECTED = "MDL#Environment|CFG#ATVCommandState|PRM#State_IsConnected|ATB#command.state";
        /// <summary>
        /// The fault state lives in a different configuration and is read from its "value"
        /// attribute, not "command.state".
        /// </summary>
        public const string STATE_IN_FAULT = "MDL#Environment|CFG#States|CFG#DeviceStates|PRM#InFault|ATB#value";
        public const string STATE_AUTOTUNE_ALLOWED = "MDL#Environment|CFG#ATVCommandState|PRM#State_AutotuneAllowed|ATB#command.state";
        public const string COMMAND_AUTOTUNE = "MDL#Environment|CFG#ATVCommandState|PRM#Command_Autotune|ATB#command.state";

        // ___________________________________________________________________________
        #region States

        /// <summary>
        ///     Return state "State_IsConnected" of ATV
        /// </summary>
        private State isConnected;
        /// <summary>
        /// Its value must equal "False" exactly before the autotune button is re-enabled; any other
        /// value keeps it off.
        /// </summary>
        private State isInFault;
        // Description: indicate if authorization is given for autotuning
        private State autotuneAllowed;
        #endregion

        // ___________________________________________________________________________
        #region Commands
 
        /// <summary>
        ///     Write command "Command_Autotune" of ATV
        /// </summary>
        private Command autotune;

        #endregion

        /// <summary>
        /// Built once in the constructor and reused for each cross-thread Invoke.
        /// </summary>
        private readonly AskToChangeAutotuneButtonEnableSateDelegate askToChangeAutotuneButtonEnableSateDelegate;
		
        #endregion

        #region __________________________________________ CONSTRUCTOR __________________________________________

        /// <summary>
        ///     Default contructor.
        /// </summary>
        public ATVAutotuneZone()
          : base()
        {
            this.InitializeComponent();
            // Starts disabled; NotifyConnectedStateChanged enables it only while the drive reads
            // connected.
            EnabledZone(false);
			this.askToChangeAutotuneButtonEnableSateDelegate = new AskToChangeAutotuneButtonEnableSateDelegate(this.askToChangeAutotuneButtonState);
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
            // Handlers are removed in step with StatesPathToRegister; a null field is skipped.
            if (this.isInFault != null) this.isInFault.stateChanged -= this.NotifyIsInFaultStateChanged;

            // Unsubscribe to the event when "Autotune" command write return
            if (this.autotune != null) this.autotune.commandChanged -= this.NotifyWriteAutotuneCommandSuccess;

            if (this.autotuneAllowed != null) this.autotuneAllowed.stateChanged -= this.NotifyAllowedStateChanged;

            base.DestroyLayout();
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
            this.isConnected = this.RetreiveStateFromPath(ATVAutotuneZone.STATE_IS_CONNECTED);

            // Subscribe to this state and add it to the list of the states to be registered in 2ndCall.
            if (this.isConnected != null)
            {
                this.isConnected.stateChanged += this.NotifyConnectedStateChanged;
                stateToRegister.Add(this.isConnected);
            }

            // Subscribed before registration so that the first fault value is handled.
            this.isInFault = this.RetreiveStateFromPath(ATVAutotuneZone.STATE_IN_FAULT);

            // Subscribe to this state and add it to the list of the states to be registered in 2ndCall.
            if (this.isInFault != null)
            {
                this.isInFault.stateChanged += this.NotifyIsInFaultStateChanged;
                stateToRegister.Add(this.isInFault);
            }

            // Retreive "Autotune action is allowed" state
            this.autotuneAllowed = this.RetreiveStateFromPath(ATVAutotuneZone.STATE_AUTOTUNE_ALLOWED);

            // Subscribe to this state and add it to the list of the states to be registered in 2ndCall.
            if (this.autotuneAllowed != null)
            {
                this.autotuneAllowed.stateChanged += this.NotifyAllowedStateChanged;
                stateToRegister.Add(this.autotuneAllowed);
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

            // Retreive command "Autotune" of ATV
            this.autotune = this.RetreiveCommandFromPath(ATVAutotuneZone.COMMAND_AUTOTUNE);

            // Subscribe to the event after the command is written and add command to the list of command to be registered.
            if (this.autotune != null)
            {
                this.autotune.commandChanged += this.NotifyWriteAutotuneCommandSuccess;
                // This ServiceId ties the autotune write to its device service.
                this.autotune.ServiceId = "AutotuneCommandService";
                commandsToRegister.Add(this.autotune);
            }

            return commandsToRegister;
        }
        #endregion

        #region ___________________________________________ NOTIFY EVENTS ____________________________________________

        /// <summary>
        /// This zone has nothing to reset on initialization.
        /// </summary>
        public override void Initialize()
        {
        }

        /// <summary>
        /// Handle actions when state "AutotuneAllowed" changed
        /// </summary>
        public void NotifyAllowedStateChanged(object sender)
        {
            if (this.InvokeRequired)
            {
                this.BeginInvoke(new MethodInvoker(() =>
                {
                    // The value is read when the UI thread runs the call, not when the event was
                    // raised.
                    AllowedZone(this.autotuneAllowed.value == Boolean.TrueString);
                }));
            }
            else
            {
                AllowedZone(this.autotuneAllowed.value == Boolean.TrueString);
            }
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

            // The zone is enabled first, so the this.Enabled test in
            // askToChangeAutotuneButtonState sees the new value.
            this.EnabledZone(this.isConnected.value == Boolean.TrueString);

            // allow to send the autotune command if device is connected
			bool isConnected=this.isConnected.value == Boolean.TrueString;
			// The button is only changed when no fault is present; during a fault it keeps the
			// disabled look set by ChangeZoneState.
			this.askToChangeAutotuneButtonState(isConnected);
        }

        private delegate void AskToChangeAutotuneButtonEnableSateDelegate(bool state);

        /// <summary>
        /// Handle action when state "InFault" changed
        /// </summary>
        public void NotifyIsInFaultStateChanged(object sender)
        {
            // Needs no thread check here because ChangeZoneState marshals itself.
            this.ChangeZoneState(this.isInFault.value == Boolean.TrueString);
        }

        #region Tread protected methods

        private delegate void ChangeZoneStateDelegate(bool isInFault);

        /// <summary>
        /// Change zone state
        /// </summary>
        /// <param name="isInFault">true if in fault, false if not</param>
        private void ChangeZoneState(bool isInFault)
        {
            if (this.InvokeRequired)
            {
                // Posted without waiting; the UI thread later re-enters with the same flag.
                this.BeginInvoke(new ChangeZoneStateDelegate(this.ChangeZoneState), isInFault);
            }
            else
            {
                // Clearing a fault re-enables the button even while disconnected, because this
                // path does not check the connected state.
                if (!isInFault)
                {
                    this.autotuneButton.Enabled = true;
                    this.autotuneButton.State &= unchecked(~Syncfusion.Windows.Forms.ButtonAdvState.Sunken);
                    this.autotuneButton.State |= Syncfusion.Windows.Forms.ButtonAdvState.Focused;
                    this.autotuneButton.BorderStyleAdv = Syncfusion.Windows.Forms.ButtonAdvBorderStyle.Upward;
                }
                else
                {
                    this.autotuneButton.Enabled = false;
                    this.autotuneButton.State |= Syncfusion.Windows.Forms.ButtonAdvState.Sunken;
                    this.autotuneButton.State &= unchecked(~Syncfusion.Windows.Forms.ButtonAdvState.Focused);
                    this.autotuneButton.BorderStyleAdv = Syncfusion.Windows.Forms.ButtonAdvBorderStyle.Inset;
                }
            }
        }
        #endregion

        /// <summary>
        /// Handle actions when write command "Autotune" successed
        /// </summary>
        public void NotifyWriteAutotuneCommandSuccess(object sender, object[] result)
        {
            // Re-enabled on any result, success or failure, but only when the fault state reads
            // exactly "False".
            if (this.isInFault.value == Boolean.FalseString)
            {
                this.autotuneButton.Enabled = true;
                // Assigning State replaces every flag with Focused alone, clearing Sunken.
                this.autotuneButton.State = Syncfusion.Windows.Forms.ButtonAdvState.Focused;
                this.autotuneButton.BorderStyleAdv = Syncfusion.Windows.Forms.ButtonAdvBorderStyle.Upward;
            }
        }
        #endregion

        #region ___________________________________________ EVENTS ____________________________________________

        /// <summary>
        ///     handle click event on autotune button.
        /// </summary>
        private void AutotuneButton_Click(object sender, EventArgs e)
        {
			// Disabled at once so the command cannot be sent twice before its result arrives.
			this.autotuneButton.Enabled = false;
            this.WriteCommand_StateInExtraPM(ATVAutotuneZone.COMMAND_AUTOTUNE, true);
        }
		
		/// <summary>
		/// Enables the button only while the zone is enabled and not in fault; otherwise the
		/// request is ignored.
		/// </summary>
		private void askToChangeAutotuneButtonState(bool state)
		{
			
			// handle Windows Forms multithreading 
            // http://msdn.microsoft.com/en-us/library/ms171728(v=vs.80).aspx
            if (this.InvokeRequired)
            {
                // Invoke blocks the calling thread until the UI thread has applied the change.
                this.Invoke(this.askToChangeAutotuneButtonEnableSateDelegate, state);
                return;
			}
			
			if(this.Enabled && this.isInFault.value == bool.FalseString)
			{
                this.autotuneButton.Enabled = state;
			}
		}
        #endregion
    }
}
