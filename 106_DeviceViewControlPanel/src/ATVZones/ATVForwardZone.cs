/*
 * Lets the user switch between forward and reverse with two push buttons or a lever, and mirrors
 * the forwarding, connected and forward-allowed States read from the environment. Those States and
 * the forward and reverse Commands are looked up by path and subscribed; DestroyLayout drops the
 * same subscriptions. A click disables the zone and writes the matching command. The command's
 * completion handler then writes the forward state on success, or redraws the buttons from the
 * current state on failure, and re-enables the zone either way. A connection turns the light
 * green, enables the zone and writes a forward command; until then the zone stays disabled with an
 * orange light.
 */
using DeviceView.ControlPanel.BaseZone;
using DeviceView.ControlPanel.Common;
using DeviceView.ControlPanel.Controls;
using DeviceView.ControlPanel.Properties;
using Syncfusion.Windows.Forms;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace DeviceView.ControlPanel.ATVZones
{
    public class ATVForwardZone : ZoneBase
    {
        #region Deltegates

        /// <summary>
        /// Used to re-post UpdateZoneButtons to the UI thread with its argument.
        /// </summary>
        private delegate void UpdateZoneButtonsDelegate(bool state);

        /// <summary>
        /// Used to re-post UpdateZoneState to the UI thread with its argument.
        /// </summary>
        private delegate void UpdateZoneStateDelegate(bool activate);

        #endregion Deltegates

        #region Attributes

        /// <summary>
        /// Each value is read as true only when it equals bool.TrueString.
        /// </summary>
        State isForwarding;
        State isConnected;
        State forwardAllowed;

        /// <summary>
        /// Their commandChanged events report whether a write succeeded.
        /// </summary>
        Command forward;
        Command reverse;

        private IContainer components;
        private Panel controlsPanel;
        private Label titleLabel;
        private TableLayoutPanel tableLayoutPanelTitleBar;
        private PictureBox titlePictureBox;
        private Panel titlePicturePanel;
        private TableLayoutPanel tableLayoutPanel;
        private TableLayoutPanel commutatorTableLayoutPanel;
        private LeverSwitch leverCommutator;
        private TableLayoutPanel commutatorButtonsTableLayoutPanel;
        private RectangularShadedButton ReverseButton;
        private RectangularShadedButton ForwardButton;
        #endregion Attributes
        #region Constructors

        /// <summary>
        /// The zone starts disabled and orange, because nothing is known yet about the connection.
        /// </summary>
        public ATVForwardZone()
        {
            InitializeComponent();
            this.titlePictureBox.Image = Resources.OrangeLight;
            this.EnabledZone(false);
        }

        #endregion Constructors

        #region Methods

        public override void DestroyLayout()
        {
            // Each removal is guarded because a failed lookup leaves its field null and nothing
            // was subscribed.
            if (this.isForwarding != null) this.isForwarding.stateChanged -= NotifyForwardingStateChanged;
            if (this.isConnected != null) this.isConnected.stateChanged -= NotifyConnectedStateChanged;
            if (this.forward != null) this.forward.commandChanged -= NotifyWriteForwardCommandSuccess;
            if (this.reverse != null) this.reverse.commandChanged -= NotifyWriteReverseCommandSuccess;
            if (this.forwardAllowed != null) this.forwardAllowed.stateChanged -= NotifyForwardAllowedStateChanged;
        }

        /// <summary>
        /// A lookup that returns null is skipped, so the list may be empty but is never null.
        /// </summary>
        protected override List<State> StatesPathToRegister()
        {
            List<State> redListStatePath = new List<State>();

             //State forward
            this.isForwarding = RetreiveStateFromPath("MDL#Environment|CFG#ATVCommandState|PRM#State_ForwardState|ATB#command.state");
            if (this.isForwarding != null)
            {
                this.isForwarding.stateChanged += NotifyForwardingStateChanged;
                redListStatePath.Add(this.isForwarding);
            }

            //State connected
            this.isConnected = RetreiveStateFromPath("MDL#Environment|CFG#ATVCommandState|PRM#State_IsConnected|ATB#command.state");
            if (this.isConnected != null)
            {
                this.isConnected.stateChanged += NotifyConnectedStateChanged;
                redListStatePath.Add(this.isConnected);
            }

            //State forward allowed
            this.forwardAllowed= RetreiveStateFromPath("MDL#Environment|CFG#ATVCommandState|PRM#State_ForwardAllowed|ATB#command.state");
            if (this.forwardAllowed != null)
            {
                this.forwardAllowed.stateChanged += NotifyForwardAllowedStateChanged;
                redListStatePath.Add(this.forwardAllowed);
            }

            return redListStatePath;
        }

        protected override List<Command> CommandsPathToRegister()
        {
            // Unlike the state lookups, each command also gets a ServiceId before it is added.
            List<Command> redListCommandPath = new List<Command>();

            //Command forward
            this.forward = RetreiveCommandFromPath("MDL#Environment|CFG#ATVCommandState|PRM#Command_Forward|ATB#command.state");
            if (this.forward != null)
            {
                this.forward.commandChanged += NotifyWriteForwardCommandSuccess;
                this.forward.ServiceId = "ForwardCommandService";
                redListCommandPath.Add(this.forward);
            }

            //Command reverse
            this.reverse = RetreiveCommandFromPath("MDL#Environment|CFG#ATVCommandState|PRM#Command_Reverse|ATB#command.state");
            if (this.reverse != null)
            {
                this.reverse.commandChanged += NotifyWriteReverseCommandSuccess;
                this.reverse.ServiceId = "ReverseCommandService";
                redListCommandPath.Add(this.reverse);
            }

            // An empty list is returned when neither command is found.
            return redListCommandPath;
        }

        public override void Initialize()
        {
        }

        /// <summary>
        /// Unlike the other handlers here, this one calls AllowedZone directly without re-posting
        /// to the UI thread.
        /// </summary>
        public void NotifyForwardAllowedStateChanged(object sender)
        {
            this.AllowedZone(this.forwardAllowed.value == bool.TrueString);
        }

        public void NotifyForwardingStateChanged(object sender)
        {
            this.UpdateZoneButtons(this.isForwarding.value == bool.TrueString);
        }

        public void NotifyConnectedStateChanged(object sender)
        {
            this.UpdateZoneState(this.isConnected.value == bool.TrueString);
        }

        #region Forward buttons Methods

        /// <summary>
        /// Re-posts itself when called off the UI thread, then enables or disables the whole zone
        /// to match the connection.
        /// </summary>
        private void UpdateZoneState(bool activate)
        {
            if (this.InvokeRequired)
            {
                this.BeginInvoke( new UpdateZoneStateDelegate(UpdateZoneState), new object[]{activate});
        
                return;
            }

            EnabledZone(activate);

            if (activate)
            {
                this.titlePictureBox.Image = Resources.GreenLight;
                // Each time the connection becomes active, forward is requested, so a reconnect
                // always starts in forward.
                this.WriteCommand_StateInExtraPM("MDL#Environment|CFG#ATVCommandState|PRM#Command_Forward|ATB#command.state", true);
            }
            else
            {
                this.titlePictureBox.Image = Resources.OrangeLight;
            }
        }

        /// <summary>
        /// A write counts as successful only when the array is non-null and its first element is
        /// the boolean true. Any other result redraws the buttons from the last forwarding state,
        /// which undoes the pressed look from the click. The zone is re-enabled in both cases
        /// because Forward_Validation disabled it.
        /// </summary>
        public void NotifyWriteForwardCommandSuccess(object sender, object[] success)
        {
            if (success != null && success[0] is bool && (bool)success[0])
            {
                // On success the forward state is written to true rather than the buttons being
                // set directly.
                this.WriteCommand_StateInExtraPM("MDL#Environment|CFG#ATVCommandState|PRM#State_ForwardState|ATB#command.state", true);
            }
            else
            {
                this.UpdateZoneButtons(this.isForwarding.value == bool.TrueString);
            }

            EnabledZone(true);
        }

        /// <summary>
        /// Same success test as the forward handler, except that success writes false into the
        /// forward state.
        /// </summary>
        public void NotifyWriteReverseCommandSuccess(object sender, object[] success)
        {
            if (success != null && success[0] is bool && (bool)success[0])
            {
                this.WriteCommand_StateInExtraPM("MDL#Environment|CFG#ATVCommandState|PRM#State_ForwardState|ATB#command.state", false);
            }
            else
            {
                this.UpdateZoneButtons(this.isForwarding.value == bool.TrueString);
            }

            EnabledZone(true);
        }

        /// <summary>
        /// True presses Forward and checks the lever; false presses Reverse and clears it. Because
        /// a pressed button is also disabled, only the button for the other direction can be
        /// clicked.
        /// </summary>
        private void UpdateZoneButtons( bool state )
        {
            if (this.InvokeRequired)
            {
                this.BeginInvoke( new UpdateZoneButtonsDelegate(UpdateZoneButtons), new object[]{state});
        
                return;
            }

            if ( state )
            {
                this._SetButtonPressedState(ForwardButton, true);
                this._SetButtonPressedState(ReverseButton, false);
                leverCommutator.Checked = true;
            }
            else
            {
                this._SetButtonPressedState(ForwardButton, false);
                this._SetButtonPressedState(ReverseButton, true);
                leverCommutator.Checked = false;
            }
        }

        /// <summary>
        /// Flags are changed bitwise, so other ButtonAdvState bits are kept. A pressed button gets
        /// the Pressed flag, loses Default, shows a thick border and is disabled; releasing
        /// reverses each step.
        /// </summary>
        protected void _SetButtonPressedState(ButtonAdv button, bool pressed)
        {
            if (pressed)
            {
                button.State |= ButtonAdvState.Pressed;
                button.State &= ~ButtonAdvState.Default;
                button.BorderStyleAdv = ButtonAdvBorderStyle.Adv3DThick;
                button.Enabled = false;
            }
            else
            {
                button.State &= ~ButtonAdvState.Pressed;
                button.State |= ButtonAdvState.Default;
                button.BorderStyleAdv = ButtonAdvBorderStyle.Adv3DThin;
                button.Enabled = true;
            }
        }

        /// <summary>
        /// Checked is read after the click has toggled the lever: checked sends forward and
        /// unchecked sends reverse.
        /// </summary>
        private void Lever_Click(object sender, EventArgs e)
        {
            if(this.leverCommutator.Checked)
            {
                this.Forward_Validation();
            }
            else
            {
                this.Reverse_Validation();
            }
        }

        private void ForwardButton_Click(object sender, EventArgs e)
        {
            this.Forward_Validation();
        }

        /// <summary>
        /// Disabling comes first so that no second click can start another write before the
        /// completion handler re-enables the zone.
        /// </summary>
        private void Forward_Validation()
        {
            this.EnabledZone(false);
            this.WriteCommand_StateInExtraPM("MDL#Environment|CFG#ATVCommandState|PRM#Command_Forward|ATB#command.state", true);
        }

        private void ReverseButton_Click(object sender, EventArgs e)
        {
            this.Reverse_Validation();
        }

        /// <summary>
        /// Writes true into the reverse command. Direction is chosen by which command is written,
        /// not by the value.
        /// </summary>
        private void Reverse_Validation()
        {
            this.EnabledZone(false);
            this.WriteCommand_StateInExtraPM("MDL#Environment|CFG#ATVCommandState|PRM#Command_Reverse|ATB#command.state", true); 
        }
        #endregion Forward buttons Methods

        /// <summary>
        /// Disposes the designer container, then lets the base class release the control itself.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the controls and wires the click handlers; sizes, positions and texts come from
        /// the resource file.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(ATVForwardZone));
            this.tableLayoutPanel = new TableLayoutPanel();
            this.controlsPanel = new Panel();
            this.commutatorTableLayoutPanel = new TableLayoutPanel();
            this.commutatorButtonsTableLayoutPanel = new TableLayoutPanel();
            this.ReverseButton = new RectangularShadedButton();
            this.ForwardButton = new RectangularShadedButton();
            this.leverCommutator = new LeverSwitch();
            this.tableLayoutPanelTitleBar = new TableLayoutPanel();
            this.titleLabel = new Label();
            this.titlePicturePanel = new Panel();
            this.titlePictureBox = new PictureBox();
            this.tableLayoutPanel.SuspendLayout();
            this.controlsPanel.SuspendLayout();
            this.commutatorTableLayoutPanel.SuspendLayout();
            this.commutatorButtonsTableLayoutPanel.SuspendLayout();
            this.tableLayoutPanelTitleBar.SuspendLayout();
            this.titlePicturePanel.SuspendLayout();
            ((ISupportInitialize)(this.titlePictureBox)).BeginInit();
            this.SuspendLayout();
            // 
            // tableLayoutPanel
            // 
            resources.ApplyResources(this.tableLayoutPanel, "tableLayoutPanel");
            this.tableLayoutPanel.Controls.Add(this.controlsPanel, 0, 1);
            this.tableLayoutPanel.Controls.Add(this.tableLayoutPanelTitleBar, 0, 0);
            this.tableLayoutPanel.Name = "tableLayoutPanel";
            // 
            // controlsPanel
            // 
            this.controlsPanel.Controls.Add(this.commutatorTableLayoutPanel);
            resources.ApplyResources(this.controlsPanel, "controlsPanel");
            this.controlsPanel.Name = "controlsPanel";
            // 
            // commutatorTableLayoutPanel
            // 
            resources.ApplyResources(this.commutatorTableLayoutPanel, "commutatorTableLayoutPanel");
            this.commutatorTableLayoutPanel.Controls.Add(this.commutatorButtonsTableLayoutPanel, 0, 0);
            this.commutatorTableLayoutPanel.Controls.Add(this.leverCommutator, 0, 0);
            this.commutatorTableLayoutPanel.Name = "commutatorTableLayoutPanel";
            // 
            // commutatorButtonsTableLayoutPanel
            // 
            resources.ApplyResources(this.commutatorButtonsTableLayoutPanel, "commutatorButtonsTableLayoutPanel");
            this.commutatorButtonsTableLayoutPanel.Controls.Add(this.ReverseButton, 0, 1);
            this.commutatorButtonsTableLayoutPanel.Controls.Add(this.ForwardButton, 0, 0);
            this.commutatorButtonsTableLayoutPanel.Name = "commutatorButtonsTableLayoutPanel";
            // 
            // ReverseButton
            // 
            resources.ApplyResources(this.ReverseButton, "ReverseButton");
            this.ReverseButton.Appearance = ButtonAppearance.Office2003;
            this.ReverseButton.BorderStyleAdv = ButtonAdvBorderStyle.Adv3DThin;
            this.ReverseButton.Name = "ReverseButton";
            this.ReverseButton.PushButton = true;
            this.ReverseButton.UseVisualStyle = true;
            this.ReverseButton.Click += new EventHandler(this.ReverseButton_Click);
            // 
            // ForwardButton
            // 
            resources.ApplyResources(this.ForwardButton, "ForwardButton");
            this.ForwardButton.Appearance = ButtonAppearance.Office2003;
            this.ForwardButton.BorderStyleAdv = ButtonAdvBorderStyle.Adv3DThin;
            this.ForwardButton.Name = "ForwardButton";
            this.ForwardButton.PushButton = true;
            this.ForwardButton.UseVisualStyle = true;
            this.ForwardButton.Click += new EventHandler(this.ForwardButton_Click);
            // 
            // leverCommutator
            // 
            resources.ApplyResources(this.leverCommutator, "leverCommutator");
            this.leverCommutator.Name = "leverCommutator";
            this.leverCommutator.UseVisualStyleBackColor = true;
            this.leverCommutator.Click += new EventHandler(this.Lever_Click);
            // 
            // tableLayoutPanelTitleBar
            // 
            resources.ApplyResources(this.tableLayoutPanelTitleBar, "tableLayoutPanelTitleBar");
            this.tableLayoutPanelTitleBar.Controls.Add(this.titleLabel, 1, 0);
            this.tableLayoutPanelTitleBar.Controls.Add(this.titlePicturePanel, 0, 0);
            this.tableLayoutPanelTitleBar.Name = "tableLayoutPanelTitleBar";
            // 
            // titleLabel
            // 
            resources.ApplyResources(this.titleLabel, "titleLabel");
            this.titleLabel.Name = "titleLabel";
            // 
            // titlePicturePanel
            // 
            this.titlePicturePanel.Controls.Add(this.titlePictureBox);
            resources.ApplyResources(this.titlePicturePanel, "titlePicturePanel");
            this.titlePicturePanel.Name = "titlePicturePanel";
            // 
            // titlePictureBox
            // 
            resources.ApplyResources(this.titlePictureBox, "titlePictureBox");
            this.titlePictureBox.Name = "titlePictureBox";
            this.titlePictureBox.TabStop = false;
            // 
            // ATVForwardZone
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.tableLayoutPanel);
            this.Name = "ATVForwardZone";
            this.PSBackColor.AttributeName = "";
            this.PSBackColor.AttributeType = "";
            this.PSBackColor.Operation = default(GUILibraryInterfaces.Common.PropertyModel.OperationValue);
            this.PSVisible.AttributeName = "";
            this.PSVisible.AttributeType = "";
            this.PSVisible.Operation = default(GUILibraryInterfaces.Common.PropertyModel.OperationValue);
            this.PSWidgetIdentifer.AttributeName = "";
            this.PSWidgetIdentifer.AttributeType = "";
            this.PSWidgetIdentifer.Operation = default(GUILibraryInterfaces.Common.PropertyModel.OperationValue);
            this.tableLayoutPanel.ResumeLayout(false);
            this.controlsPanel.ResumeLayout(false);
            this.commutatorTableLayoutPanel.ResumeLayout(false);
            this.commutatorTableLayoutPanel.PerformLayout();
            this.commutatorButtonsTableLayoutPanel.ResumeLayout(false);
            this.tableLayoutPanelTitleBar.ResumeLayout(false);
            this.titlePicturePanel.ResumeLayout(false);
            ((ISupportInitialize)(this.titlePictureBox)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion Methods
    }
}
