/*
 * Shows the device's fault text and an indicator light, both kept current from three States looked
 * up by path. StatesPathToRegister looks up each State, keeps it in a field, subscribes a handler
 * and returns the States it found. DestroyLayout removes those same handlers. The two label States
 * share NotifyCurrentFaultStateChanged, which joins their values into the text label, while the
 * InFault State drives the title picture. The handlers may be raised off the UI thread, so they
 * re-post themselves through BeginInvoke before touching any control.
 */
using DeviceView.ControlPanel.BaseZone;
using DeviceView.ControlPanel.Common;
using DeviceView.ControlPanel.Properties;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace DeviceView.ControlPanel.ATVZones
{
    public class ATVFaultZone : ZoneBase
    {
        #region Deletegates

        /// <summary>
        /// Signature shared by both state handlers so either can be re-posted to the UI thread.
        /// </summary>
        private delegate void NotifyIsInFaultStateChangedDelegate(object sender);

        #endregion Deletegates

        #region Attributes

        State faultLabel;
        State mainFaultLabel;
        /// <summary>
        /// Its value is compared against bool.TrueString to pick the light image.
        /// </summary>
        State isInFault;

        private IContainer components;
        private Panel controlsPanel;
        private Label titleLabel;
        private TableLayoutPanel tableLayoutPanelTitleBar;
        private PictureBox titlePictureBox;
        private Panel titlePicturePanel;
        private TableLayoutPanel tableLayoutPanel;
        private Panel textPanel;
        private Label textLabel;
        #endregion Attributes
        #region Constructors

        public ATVFaultZone()
        {
            InitializeComponent();
        }

        #endregion Constructors

        #region Methods

        public override void DestroyLayout()
        {
            // Each field stays null when its lookup returned null, so only handlers that were
            // actually attached are removed.
            if (this.faultLabel != null)
            {
                this.faultLabel.stateChanged -= NotifyCurrentFaultStateChanged;
            }
            if (this.mainFaultLabel != null)
            {
                this.mainFaultLabel.stateChanged -= NotifyCurrentFaultStateChanged;
            }
            if (this.isInFault != null)
            {
                this.isInFault.stateChanged -= NotifyIsInFaultStateChanged;
            }
        }

        /// <summary>
        /// A lookup that returns null is skipped, so the list holds only the States that were found
        /// and may be empty.
        /// </summary>
        protected override List<State> StatesPathToRegister()
        {
            List<State> redListStatePath = new List<State>();

            //Fault
            this.faultLabel = RetreiveStateFromPath("MDL#Environment|CFG#ATVCommandState|PRM#State_CurrentFaultLabel|ATB#command.label");
            if (this.faultLabel != null)
            {
                this.faultLabel.stateChanged += NotifyCurrentFaultStateChanged;
                redListStatePath.Add(this.faultLabel);
            }

            //Main Fault
            this.mainFaultLabel = RetreiveStateFromPath("MDL#Environment|CFG#ATVCommandState|PRM#State_FaultLabel|ATB#command.label");
            if (this.mainFaultLabel != null)
            {
                this.mainFaultLabel.stateChanged += NotifyCurrentFaultStateChanged;
                redListStatePath.Add(this.mainFaultLabel);
            }

            //IsInFault page
            this.isInFault = RetreiveStateFromPath("MDL#Environment|CFG#States|CFG#DeviceStates|PRM#InFault|ATB#value");
            if (this.isInFault != null)
            {
                this.isInFault.stateChanged += NotifyIsInFaultStateChanged;
                redListStatePath.Add(this.isInFault);
            }

            return redListStatePath;
        }
        /// <summary>
        /// This zone uses no commands, and it returns null rather than an empty list.
        /// </summary>
        protected override List<Command> CommandsPathToRegister()
        {
            return null;
        }

        public override void Initialize()
        {
        }

        public void NotifyCurrentFaultStateChanged(object sender)
        {
            // BeginInvoke queues the same handler on the UI thread and returns at once; on that
            // second pass InvokeRequired is false.
            if (InvokeRequired)
            {
                BeginInvoke(new NotifyIsInFaultStateChangedDelegate(NotifyCurrentFaultStateChanged), new object[]
                    {
                        sender
                    });

                return;
            }

            // With a main label "A" and a current label "B" the text is "A : B"; a missing State
            // adds nothing, because concatenating null yields an empty string, so only "B" gives "
            // : B".
            this.textLabel.Text = (this.mainFaultLabel != null ? this.mainFaultLabel.value : null) + " : " + (this.faultLabel != null ? this.faultLabel.value : null);
        }

        public void NotifyIsInFaultStateChanged(object sender)
        {
            if (InvokeRequired)
            {
                BeginInvoke(new NotifyIsInFaultStateChangedDelegate(NotifyIsInFaultStateChanged), new object[]
                    {
                        sender
                    });

                return;
            }
            
            // Only a value equal to bool.TrueString ("True") shows the orange light; any other
            // value shows green.
            this.titlePictureBox.Image = this.isInFault.value == bool.TrueString ? Resources.OrangeLight : Resources.GreenLight;
        }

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
        /// Builds the control tree; sizes, positions and texts come from the resource file, not
        /// from code.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(ATVFaultZone));
            this.tableLayoutPanel = new TableLayoutPanel();
            this.controlsPanel = new Panel();
            this.textPanel = new Panel();
            this.textLabel = new Label();
            this.tableLayoutPanelTitleBar = new TableLayoutPanel();
            this.titleLabel = new Label();
            this.titlePicturePanel = new Panel();
            this.titlePictureBox = new PictureBox();
            this.tableLayoutPanel.SuspendLayout();
            this.controlsPanel.SuspendLayout();
            this.textPanel.SuspendLayout();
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
            this.controlsPanel.Controls.Add(this.textPanel);
            resources.ApplyResources(this.controlsPanel, "controlsPanel");
            this.controlsPanel.Name = "controlsPanel";
            // 
            // textPanel
            // 
            this.textPanel.Controls.Add(this.textLabel);
            resources.ApplyResources(this.textPanel, "textPanel");
            this.textPanel.Name = "textPanel";
            // 
            // textLabel
            // 
            resources.ApplyResources(this.textLabel, "textLabel");
            this.textLabel.Name = "textLabel";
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
            // ATVFaultZone
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.tableLayoutPanel);
            this.Name = "ATVFaultZone";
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
            this.textPanel.ResumeLayout(false);
            this.tableLayoutPanelTitleBar.ResumeLayout(false);
            this.titlePicturePanel.ResumeLayout(false);
            ((ISupportInitialize)(this.titlePictureBox)).EndInit();
            this.ResumeLayout(false);
        }
        #endregion Methods
    }
}
