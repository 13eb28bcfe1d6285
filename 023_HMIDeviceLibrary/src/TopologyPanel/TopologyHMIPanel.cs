/*
 * Runs the topology dialog panel and the presenter it talks to. CreateHMIPresenter makes one
 * TopologyHMIPresenter, and it has to run before BuildLayout, which dereferences that presenter to
 * ask synchronously for the creation-mode and PS3FDT flags and then sets button visibility,
 * edition mode and the topology control link. Clicking OK, or a wizard OK arriving as a presenter
 * property, goes through ApplyTopology: the subclass hook runs, then the presenter applies the
 * topology, and only on success does the dialog close or hide. "Enabled" events from the presenter
 * toggle the OK button. Any change in button visibility re-picks the button style and re-centres
 * the buttons.
 */
using GUILibrary.Controls.Syncfusion;
using GUILibraryInterfaces;
using GUILibraryInterfaces.Common;
using GUILibraryInterfaces.DialogBox;
using GUILibraryInterfaces.UIPresenter;
using HMIDeviceLibrary.TopologyPanel.TopologyControl;
using KernelInterfaces.Techno;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using UIMessagesLibrary.UISpecificMessages;

namespace HMIDeviceLibrary.TopologyPanel
{
    /// <summary>
    /// Each query sends one request synchronously and reads only the first response, and a null
    /// response array gives false.
    /// </summary>
    public class TopologyHMIPresenter : HMIPresenter
    {
        public TopologyHMIPresenter(string panelId, GUILibraryInterfaces.BaseClassContainer.PanelContainer panelContainer)
            : base(panelId, panelContainer)
        {
        }

        #region IPS3TopologyManager membres

        /// <summary>
        /// The Value of the first GetInfoRsp is cast to bool, so a reply holding any other type
        /// throws InvalidCastException.
        /// </summary>
        public bool IsPS3FDT()
        {
            bool res = false;
            GetInfoRqst message = new GetInfoRqst(panelId);
            message.InfoId = "IsPS3FDT";

            UiResponseMessage[] responseMessages = SendRequestsSync(new GetInfoRqst[] { message });
            if (responseMessages != null)
            {
                res = (bool)((GetInfoRsp)responseMessages[0]).Value;
            }
            return res;
        }

        public bool CreationModeActivated()
        {
            bool res = false;
            GetInfoRqst message = new GetInfoRqst(panelId);
            message.InfoId = "CreationModeActivated";

            UiResponseMessage[] responseMessages = SendRequestsSync(new GetInfoRqst[] { message });
            if (responseMessages != null)
            {
                res = (bool)((GetInfoRsp)responseMessages[0]).Value;
            }
            return res;
        }

        /// <summary>
        /// The result comes from the Success flag of the first PerformActionRsp; the panel uses it
        /// to decide whether it may close.
        /// </summary>
        public bool ApplyTopology()
        {
            bool rqstSucceeded = false;
            PerformActionRqst message = new PerformActionRqst(panelId);
            message.ActionId = "ApplyTopology";

            UiResponseMessage[] responseMessages = SendRequestsSync(new PerformActionRqst[] { message });
            if (responseMessages != null)
            {
                rqstSucceeded = ((PerformActionRsp)responseMessages[0]).Success;
            }
            return rqstSucceeded;
        }
        #endregion

        /// <summary>
        /// The check compares the exact runtime type, so subclasses of HMIEventMessage are skipped.
        /// Only the "Enabled" event is handled, and it drives the OK button through the container
        /// cast to ITopologyPanel.
        /// </summary>
        public override void SetMessagesFromExternal(KernelInterfaces.Techno.UiEventMessage[] eventMessages)
        {
            for (ushort i = 0; i < eventMessages.Length; i++)
            {
                if (eventMessages[i].GetType() == typeof(HMIEventMessage))
                {
                    if (((HMIEventMessage)eventMessages[i]).HmiEvent == "Enabled")
                    {
                        bool value = (bool)((HMIEventMessage)eventMessages[i]).Value;
                        ((ITopologyPanel)panelContainer).SetOKButtonState(value);
                    }
                }
            }
        }
        /// <summary>
        /// Every request in this presenter is sent synchronously, so there are no async completions
        /// to handle.
        /// </summary>
        protected override void NotifyAsyncRequestFinish(UiResponseMessage[] responseMessages)
        {
        }
    }

    /// <summary>
    /// Define the default style of the Dialog Box for OK, Help, Cancel Buttons.
    /// </summary>
    [ToolboxItem(false)]
    public class TopologyHMIPanel : PSDialogBoxGeneric,ITopologyPanel
    {
        #region ITopologyPanel Members

        public virtual event TopologyDataChangedDelegate TopologyDataChanged;

        #endregion

        #region Private Fields

        protected const string panelId = "CreateTopologyDialog";

        /// <summary>
        /// Pixel gap that OnPaint puts between neighbouring buttons.
        /// </summary>
        int spaceInterButtons = 6;
        /// <summary>
        /// Chooses which layout branch OnPaint uses; ButtonVisibleChanged keeps it in step with the
        /// visible buttons.
        /// </summary>
        private DialogBoxStyle dialogBoxStyle = DialogBoxStyle.OK_HELP_CANCEL;
        #endregion

        
        /// <summary>
        /// Category names for the ApplicationSetting attribute of the topology dialog box properties
        /// </summary>
        public const string TOPOLOGY_SETTINGS_CATEGORY_NAME = "ToplogySettings";
        
        protected TopologyEditionMode currentTopologyMode;
        protected bool creationModeActivated;
        protected const string WIZARD_BUTTON_PRESSED_EVENT = "ButtonPressed";
        protected const string WIZARD_BUTTON_OK = "OK";
        /// <summary>
        /// Set from the presenter property in BuildLayout and left false when that property is
        /// absent; bool.Parse throws on text other than true or false.
        /// </summary>
        protected bool useWizards;

        protected TopologyHMIPresenter topologyHMIPresenter;
        /// <summary>
        /// Read by ApplyTopologyMode, so it has to be loaded before EditionMode is assigned.
        /// </summary>
        private bool isPS3FDT = false;

        /// <summary>
        /// The three VisibleChanged subscriptions keep dialogBoxStyle and the button positions in
        /// step with whichever buttons are shown.
        /// </summary>
        public TopologyHMIPanel()
        {
            InitializeComponent();
            dialogBoxStyle = DialogBoxStyle.OK_HELP_CANCEL;
            psButtonOK.VisibleChanged += new EventHandler(ButtonVisibleChanged);
            psButtonCancel.VisibleChanged += new EventHandler(ButtonVisibleChanged);
            psButtonHelp.VisibleChanged += new EventHandler(ButtonVisibleChanged);
            panelTopologyActions.Paint += new PaintEventHandler(panelTopologyActions_Paint);
        }

        /// <summary>
        /// Draws an etched one-pixel line at y = 5 across the full width, separating the buttons
        /// from the topology control.
        /// </summary>
        void panelTopologyActions_Paint(object sender, PaintEventArgs e)
        {
            ControlPaint.DrawBorder3D(e.Graphics, 0, 5, this.Width, 1, Border3DStyle.Etched, Border3DSide.Top);
        }

        #region Overriden Methods

        /// <summary>
        /// Only the first call creates a presenter; later calls return that same instance whatever
        /// id they pass.
        /// </summary>
        public override HMIPresenter CreateHMIPresenter(string id)
        {
            if (topologyHMIPresenter == null)
            {
                topologyHMIPresenter = new TopologyHMIPresenter(id, this);
            }
            return topologyHMIPresenter;
        }
        /// <summary>
        /// The flags are read before EditionMode is set because its setter calls ApplyTopologyMode,
        /// which reads isPS3FDT and useWizards.
        /// </summary>
        public override void BuildLayout(string context)
        {
            this.BringToFront();
            creationModeActivated = topologyHMIPresenter.CreationModeActivated();
            isPS3FDT = topologyHMIPresenter.IsPS3FDT();

            string WizardButtonPressed = GetPresenterPropertyValue(WIZARD_BUTTON_PRESSED_EVENT);
            if (WizardButtonPressed != null)
            {
                useWizards = bool.Parse(WizardButtonPressed);
            }

            // The buttons are hidden only when both flags are true, for example isPS3FDT = true
            // with creation mode on; each Visible change fires ButtonVisibleChanged.
            psButtonCancel.Visible = !isPS3FDT || !creationModeActivated;
            psButtonHelp.Visible = !isPS3FDT || !creationModeActivated;
            psButtonOK.Visible = !isPS3FDT || !creationModeActivated;

            EditionMode = creationModeActivated ? TopologyEditionMode.Creation : TopologyEditionMode.Modification;
            topologyControl.SetTopologyMode(EditionMode);
            topologyControl.LinkTopologyInterface(true, this);
        }

        /// <summary>
        /// The value of EDITING_MODE is cast to bool and enables or disables all three buttons
        /// together; the property is still passed to the base.
        /// </summary>
        public override void SetPropertyValue(string propertyName, object propertyValue)
        {
            if (propertyName == "EDITING_MODE")
            {
                psButtonCancel.Enabled = (bool)propertyValue;
                psButtonHelp.Enabled = (bool)propertyValue;
                psButtonOK.Enabled = (bool)propertyValue;
            }
            base.SetPropertyValue(propertyName, propertyValue);
        }
        #endregion

        public bool ApplyTopology(object sender)
        {
            // ClickingButtonOK runs before the presenter applies the layout, so a subclass hook
            // sees the state before it is applied. Returns whether the presenter applied it.
            this.Cursor = Cursors.WaitCursor;
            ClickingButtonOK();
            bool applied = topologyHMIPresenter.ApplyTopology();

            this.Cursor = Cursors.Default;
            return applied;
        }

        /// <summary>
        /// Called by the presenter when an "Enabled" event arrives.
        /// </summary>
        public void SetOKButtonState(bool state)
        {
            psButtonOK.Enabled = state;
        }

        /// <summary>
        /// Properties other than the wizard button event go on to the base SetPropertyValue.
        /// </summary>
        public override void OnPresenterPropertyChanged(string propertyName, string propertyValue)
        {
            if (propertyName == WIZARD_BUTTON_PRESSED_EVENT)
            {
                // A wizard OK applies the layout and, once it is applied, closes with an OK result,
                // as an OK click does when there is an owner.
                if (propertyValue.ToString() == WIZARD_BUTTON_OK)
                {
                    if (ApplyTopology(null))
                    {
                        OnButtonOKClick();
                    }
                }
            }
            else
            {
                base.SetPropertyValue(propertyName, propertyValue);
            }
        }

        /// <summary>
        /// Dispatches on the button Tag. A first pass runs the apply step or the hooks; a second
        /// pass either reports to the owner or records the tag and hides. Help runs once in either
        /// case: without an owner in the first pass, with one in the second.
        /// </summary>
        private void OnButtonClick(object sender, EventArgs e)
        {
            if (sender is PSButton)
            {
                string tag = ((PSButton)sender).Tag.ToString();

                if (tag == psButtonOK.Tag.ToString())
                {
                    // A topology the presenter failed to apply leaves the panel as it is.
                    if (!ApplyTopology(null))
                    {
                        return;
                    }
                }
                else if (tag == psButtonCancel.Tag.ToString())
                {
                    ClickingButtonCancel();
                }
                else if (tag == psButtonHelp.Tag.ToString() && this.PanelContainerOwner == null)
                {
                    OnButtonHelpClick();
                }

                // With an owner, OK and Cancel request unloading and store a dialog result, and
                // Help calls its hook.
                if (this.PanelContainerOwner != null)
                {
                    if (tag == psButtonOK.Tag.ToString())
                    {
                        OnButtonOKClick();
                    }
                    else if (tag == psButtonHelp.Tag.ToString())
                    {
                        OnButtonHelpClick();
                    }
                    else if (tag == psButtonCancel.Tag.ToString())
                    {
                        OnButtonCancelClick();
                    }
                }
                else
                {
                    // Without an owner, the tag is published as LastSelectedButton. OK and Cancel
                    // hide the panel, while Help leaves it visible.
                    this.UpdatePropertyValue("LastSelectedButton", tag);
                    if (tag == psButtonOK.Tag.ToString() || tag == psButtonCancel.Tag.ToString())
                    {
                        this.Visible = false;
                    }
                }
            }
        }

        /// <summary>
        /// Requests unload, then stores the OK result in the first Result slot.
        /// </summary>
        private void OnButtonOKClick()
        {
            RequestToUnload();
            Result[0] = new object[] { DialogBoxResult.OK };
        }

        /// <summary>
        /// Runs inside ApplyTopology just before the presenter applies, so overrides see the state
        /// that has not yet been applied.
        /// </summary>
        protected virtual void ClickingButtonOK()
        {
        }

        private void OnButtonCancelClick()
        {
            RequestToUnload();
            Result[0] = new object[] { DialogBoxResult.CANCEL };
        }

        protected virtual void ClickingButtonCancel()
        {
        }

        /// <summary>
        /// With no owner this is called from the first dispatch pass; with an owner it is called
        /// from the second.
        /// </summary>
        protected virtual void OnButtonHelpClick()
        {
        }
        #region Public Properties

        /// <summary>
        /// Setting this immediately re-applies panel visibility and border through
        /// ApplyTopologyMode.
        /// </summary>
        [Category(TOPOLOGY_SETTINGS_CATEGORY_NAME)]
        [Browsable(true)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public TopologyEditionMode EditionMode
        {
            get
            {
                return currentTopologyMode;
            }
            set
            {
                currentTopologyMode = value;
                ApplyTopologyMode();
            }
        }

        /// <summary>
        /// The action panel is hidden only in Creation mode with both isPS3FDT and useWizards true.
        /// The Fixed3D border is used only for Creation mode when isPS3FDT is false.
        /// </summary>
        protected virtual void ApplyTopologyMode()
        {
            if (currentTopologyMode == TopologyEditionMode.Modification || !isPS3FDT || !useWizards)
            {
                panelTopologyActions.Visible = true;
            }
            else if (useWizards)
            {
                panelTopologyActions.Visible = false;
            }
            if (currentTopologyMode == TopologyEditionMode.Creation && !isPS3FDT)
            {
                this.BorderStyle = BorderStyle.Fixed3D;
            }
            else
            {
                this.BorderStyle = BorderStyle.None;
            }
        }
        #endregion
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TopologyHMIPanel));
            this.panelTopologyActions = new System.Windows.Forms.Panel();
            this.psButtonHelp = new GUILibrary.Controls.Syncfusion.PSButton();
            this.psButtonCancel = new GUILibrary.Controls.Syncfusion.PSButton();
            this.psButtonOK = new GUILibrary.Controls.Syncfusion.PSButton();
            this.topologyControl = new HMIDeviceLibrary.TopologyPanel.TopologyControl.TopologyControl();
            this.panelTopologyActions.SuspendLayout();
            this.SuspendLayout();
            // 
            // panelTopologyActions
            // 
            this.panelTopologyActions.Controls.Add(this.psButtonHelp);
            this.panelTopologyActions.Controls.Add(this.psButtonCancel);
            this.panelTopologyActions.Controls.Add(this.psButtonOK);
            resources.ApplyResources(this.panelTopologyActions, "panelTopologyActions");
            this.panelTopologyActions.Name = "panelTopologyActions";
            // 
            // psButtonHelp
            // 
            this.psButtonHelp.Appearance = Syncfusion.Windows.Forms.ButtonAppearance.Metro;
            this.psButtonHelp.EVTClick.ActionType = GUILibraryInterfaces.Common.ActionType.Synchronous;
            this.psButtonHelp.EVTClick.SynchronousServiceId = "";
            resources.ApplyResources(this.psButtonHelp, "psButtonHelp");
            this.psButtonHelp.Name = "psButtonHelp";
            this.psButtonHelp.PSBitmap.AttributeName = "";
            this.psButtonHelp.PSBitmap.AttributeType = "";
            this.psButtonHelp.PSBitmap.Operation = GUILibraryInterfaces.Common.PropertyModel.OperationValue.None;
            this.psButtonHelp.PSEnabled.AttributeName = "";
            this.psButtonHelp.PSEnabled.AttributeType = "";
            this.psButtonHelp.PSEnabled.Operation = GUILibraryInterfaces.Common.PropertyModel.OperationValue.None;
            this.psButtonHelp.PSLabel.AttributeName = "";
            this.psButtonHelp.PSLabel.AttributeType = "";
            this.psButtonHelp.PSLabel.Operation = GUILibraryInterfaces.Common.PropertyModel.OperationValue.None;
            this.psButtonHelp.PSToolTip.AttributeName = "";
            this.psButtonHelp.PSToolTip.AttributeType = "";
            this.psButtonHelp.PSToolTip.Operation = GUILibraryInterfaces.Common.PropertyModel.OperationValue.None;
            this.psButtonHelp.PSVisible.AttributeName = "";
            this.psButtonHelp.PSVisible.AttributeType = "";
            this.psButtonHelp.PSVisible.Operation = GUILibraryInterfaces.Common.PropertyModel.OperationValue.None;
            this.psButtonHelp.Tag = "Help";
            this.psButtonHelp.UseVisualStyle = false;
            this.psButtonHelp.Click += new System.EventHandler(this.OnButtonClick);
            // 
            // psButtonCancel
            // 
            this.psButtonCancel.Appearance = Syncfusion.Windows.Forms.ButtonAppearance.Metro;
            this.psButtonCancel.EVTClick.ActionType = GUILibraryInterfaces.Common.ActionType.Synchronous;
            this.psButtonCancel.EVTClick.SynchronousServiceId = "";
            resources.ApplyResources(this.psButtonCancel, "psButtonCancel");
            this.psButtonCancel.Name = "psButtonCancel";
            this.psButtonCancel.PSBitmap.AttributeName = "";
            this.psButtonCancel.PSBitmap.AttributeType = "";
            this.psButtonCancel.PSBitmap.Operation = GUILibraryInterfaces.Common.PropertyModel.OperationValue.None;
            this.psButtonCancel.PSEnabled.AttributeName = "";
            this.psButtonCancel.PSEnabled.AttributeType = "";
            this.psButtonCancel.PSEnabled.Operation = GUILibraryInterfaces.Common.PropertyModel.OperationValue.None;
            this.psButtonCancel.PSLabel.AttributeName = "";
            this.psButtonCancel.PSLabel.AttributeType = "";
            this.psButtonCancel.PSLabel.Operation = GUILibraryInterfaces.Common.PropertyModel.OperationValue.None;
            this.psButtonCancel.PSToolTip.AttributeName = "";
            this.psButtonCancel.PSToolTip.AttributeType = "";
            this.psButtonCancel.PSToolTip.Operation = GUILibraryInterfaces.Common.PropertyModel.OperationValue.None;
            this.psButtonCancel.PSVisible.AttributeName = "";
            this.psButtonCancel.PSVisible.AttributeType = "";
            this.psButtonCancel.PSVisible.Operation = GUILibraryInterfaces.Common.PropertyModel.OperationValue.None;
            this.psButtonCancel.Tag = "Cancel";
            this.psButtonCancel.UseVisualStyle = false;
            this.psButtonCancel.Click += new System.EventHandler(this.OnButtonClick);
            // 
            // psButtonOK
            // 
            this.psButtonOK.Appearance = Syncfusion.Windows.Forms.ButtonAppearance.Metro;
            this.psButtonOK.ComboEditBackColor = System.Drawing.Color.White;
            this.psButtonOK.EVTClick.ActionType = GUILibraryInterfaces.Common.ActionType.Synchronous;
            this.psButtonOK.EVTClick.SynchronousServiceId = "";
            resources.ApplyResources(this.psButtonOK, "psButtonOK");
            this.psButtonOK.Name = "psButtonOK";
            this.psButtonOK.PSBitmap.AttributeName = "";
            this.psButtonOK.PSBitmap.AttributeType = "";
            this.psButtonOK.PSBitmap.Operation = GUILibraryInterfaces.Common.PropertyModel.OperationValue.None;
            this.psButtonOK.PSEnabled.AttributeName = "";
            this.psButtonOK.PSEnabled.AttributeType = "";
            this.psButtonOK.PSEnabled.Operation = GUILibraryInterfaces.Common.PropertyModel.OperationValue.None;
            this.psButtonOK.PSLabel.AttributeName = "";
            this.psButtonOK.PSLabel.AttributeType = "";
            this.psButtonOK.PSLabel.Operation = GUILibraryInterfaces.Common.PropertyModel.OperationValue.None;
            this.psButtonOK.PSToolTip.AttributeName = "";
            this.psButtonOK.PSToolTip.AttributeType = "";
            this.psButtonOK.PSToolTip.Operation = GUILibraryInterfaces.Common.PropertyModel.OperationValue.None;
            this.psButtonOK.PSVisible.AttributeName = "";
            this.psButtonOK.PSVisible.AttributeType = "";
            this.psButtonOK.PSVisible.Operation = GUILibraryInterfaces.Common.PropertyModel.OperationValue.None;
            this.psButtonOK.Tag = WIZARD_BUTTON_OK;
            this.psButtonOK.UseVisualStyle = false;
            this.psButtonOK.Click += new System.EventHandler(this.OnButtonClick);
            // 
            // topologyControl
            // 
            this.topologyControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.topologyControl.Name = "topologyControl";
            // 
            // TopologyHMIPanel
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.topologyControl);
            this.Controls.Add(this.panelTopologyActions);
            this.Name = "TopologyHMIPanel";
            this.PSBackColor.AttributeName = "";
            this.PSBackColor.AttributeType = "";
            this.PSBackColor.Operation = GUILibraryInterfaces.Common.PropertyModel.OperationValue.None;
            this.PSVisible.AttributeName = "";
            this.PSVisible.AttributeType = "";
            this.PSVisible.Operation = GUILibraryInterfaces.Common.PropertyModel.OperationValue.None;
            this.PSWidgetIdentifer.AttributeName = "";
            this.PSWidgetIdentifer.AttributeType = "";
            this.PSWidgetIdentifer.Operation = GUILibraryInterfaces.Common.PropertyModel.OperationValue.None;
            this.panelTopologyActions.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        /// <summary>
        /// Holds the three dialog buttons, and its Paint handler draws the separator line.
        /// </summary>
        public System.Windows.Forms.Panel panelTopologyActions;
        protected GUILibrary.Controls.Syncfusion.PSButton psButtonHelp;
        protected GUILibrary.Controls.Syncfusion.PSButton psButtonCancel;
        protected GUILibrary.Controls.Syncfusion.PSButton psButtonOK;
        protected HMIDeviceLibrary.TopologyPanel.TopologyControl.TopologyControl topologyControl;

        /// <summary>
        /// base.OnPaint is skipped for a null argument because ButtonVisibleChanged calls this
        /// method directly with null just to relayout. All buttons are lined up with OK's Top and
        /// centred horizontally.
        /// </summary>
        protected override void OnPaint(PaintEventArgs e)
        {
            if (e != null)
            {
                base.OnPaint(e);
            }
          

            psButtonHelp.Top = psButtonCancel.Top = psButtonOK.Top;
            switch (dialogBoxStyle)
            {
                case DialogBoxStyle.OK_HELP:
                    psButtonOK.Left = (this.Width - (psButtonOK.Width + psButtonHelp.Width)) / 2;
                    psButtonHelp.Left = psButtonOK.Right + spaceInterButtons;
                    break;
                case DialogBoxStyle.OK_ONLY:
                    psButtonOK.Left = (this.Width - psButtonOK.Width) / 2;
                    break;
                case DialogBoxStyle.OK_HELP_CANCEL:
                    // Example: with Width 300 and three 75-pixel buttons, OK.Left = (300 − 225 +
                    // 6) / 2 = 40, Cancel.Left = 40 + 75 + 6 = 121 and Help.Left = 121 + 75 + 6 =
                    // 202.
                    psButtonOK.Left = (this.Width - (psButtonOK.Width + psButtonCancel.Width + psButtonHelp.Width) + spaceInterButtons) / 2;
                    psButtonCancel.Left = psButtonOK.Right + spaceInterButtons;
                    psButtonHelp.Left = psButtonCancel.Right + spaceInterButtons;
                    psButtonCancel.Top = psButtonHelp.Top = psButtonOK.Top;
                    break;
                case DialogBoxStyle.OK_CANCEL:
                    psButtonOK.Left = (this.Width - (psButtonOK.Width + psButtonCancel.Width)) / 2;
                    psButtonCancel.Left = psButtonOK.Right + spaceInterButtons;
                    psButtonCancel.Top = psButtonOK.Top;
                    break;
            }
        }

        /// <summary>
        /// The checks run from fewest to most buttons, so the last matching one wins; with all
        /// three visible the style ends as OK_HELP_CANCEL. If OK is hidden, the style is left
        /// unchanged.
        /// </summary>
        private void ButtonVisibleChanged(object sender, EventArgs e)
        {
            if (psButtonOK.Visible)
            {
                dialogBoxStyle = DialogBoxStyle.OK_ONLY;
            }
            if (psButtonOK.Visible && psButtonHelp.Visible)
            {
                dialogBoxStyle = DialogBoxStyle.OK_HELP;
            }
            if (psButtonOK.Visible && psButtonCancel.Visible)
            {
                dialogBoxStyle = DialogBoxStyle.OK_CANCEL;
            }
            if (psButtonOK.Visible && psButtonCancel.Visible && psButtonHelp.Visible)
            {
                dialogBoxStyle = DialogBoxStyle.OK_HELP_CANCEL;
            }
            OnPaint(null);
        }
    }
}
