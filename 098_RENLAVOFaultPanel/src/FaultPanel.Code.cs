/*
 * Shows fault screens as a tree of sub-panels on the left, with the selected sub-panel hosted on
 * the right under a checkbox that controls whether error status is persisted. When
 * SetPropertyValue receives the kernel, it finds the parameter-manager brick with the Environment
 * model, subscribes to its synchronization attribute and reads the checkbox-visibility attribute,
 * then finds the brick with the ExtraDataPM model for the persist attribute. Synchronization
 * changes swap a main/dark color pair, which is pushed to each owned panel and to every newly
 * displayed one. BuildLayout copies the attribute values into the checkbox under the loading flag.
 * User changes go back to the persist attribute, after a confirmation dialog when turning
 * persistence off.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using ArchitectureLayer.Architecture;
using DD.FM;
using DD.FM.Architecture;
using RENLAVO.Fault.Panel.Properties;
using ExtGUILibrary.Controls.Syncfusion.ExtPSTreeView;
using ExtGUILibrary.Panels;
using GUILibraryInterfaces.BaseClassContainer;
using ParametersManager.Architecture;
using ParametersManager.Valorizations.Attributes;
using ParametersManager.Valorizations.Attributes.Enum;
using Syncfusion.Windows.Forms.Tools;

namespace RENLAVO.Fault.Panel
{
    public class FaultPanel : TreeViewScreenPanel
    {
        #region ExtProperty name constants
        /// <summary>
        /// Property names passed to sub-panels through UpdatePanelProperty: COLORS carries a
        /// two-element color array, and EXPAND_ALL is sent as true on every node selection.
        /// </summary>
        const string _COLORS = "COLORS";
        const string _EXPAND_ALL = "EXPAND_ALL";

        const string _ENVIRONMENT_MODELID = "Environment";
        const string _EXTRA_DATA_MODELID = "ExtraDataPM";
        const string _SYNCHRONIZATION_ATTR_PATH = "MDL#Environment|CFG#States|CFG#ApplicativeStates|PRM#Synchronized|ATB#value";
        const string _FAULT_ROOTNAME = "Fault.";
        /// <summary>
        /// Appended to kernel.DomainId to build the element id of the function manager that shows
        /// the confirmation dialog.
        /// </summary>
        const string _FUNCTION_MODULE_RELATIVE_ID = "#FunctionModule#FunctionModule.DD.UserFunctions";
        #endregion

        #region Attributes
        /// <summary>
        /// Pair used while the synchronization attribute is 0; it is also the starting pair set in
        /// the constructor.
        /// </summary>
        readonly Color notSynchronizedMainColor = Color.FromArgb(147, 198, 227);
        readonly Color notSynchronizedDarkColor = Color.FromArgb(0, 153, 203);
        /// <summary>
        /// Pair used once the synchronization attribute reads 1.
        /// </summary>
        readonly Color synchronizedMainColor = Color.FromArgb(255, 205, 122);
        readonly Color synchronizedDarkColor = Color.FromArgb(254, 159, 65);
        #endregion

        #region Variables
        private System.Windows.Forms.Panel displayPanel;
        private Syncfusion.Windows.Forms.Tools.SplitContainerAdv splitContainerAdv;

        /// <summary>
        /// Current pair, always sent to panels in the order main, dark.
        /// </summary>
        private Color mainColor;
        private Color darkColor;
        private IAttribute synchronizedAttr;
        #endregion

        public bool IsSynchronized { get { return isSynchronized; } }

        #region Persisting fault and error status
        const string _PERSIST_ATTR_PATH = "MDL#ExtraDataPM|CFG#ErrorStaus|ATB#Persist";
        const string _SHOW_PERSIST_ATTR_PATH = "MDL#Environment|CFG#ApplicativeStates|ATB#ShowPersistCheckbox";
        
        private System.Windows.Forms.Panel checkBoxPanel;
        private System.Windows.Forms.CheckBox chkPersist;
        private IAttribute showPersistCheckboxAttribute;
        private IAttribute persistAttribute;
        private bool isSynchronized;
        /// <summary>
        /// True only while BuildLayout pushes attribute values into the checkbox, so
        /// chkPersist_CheckedChanged returns early instead of prompting or writing the value back.
        /// </summary>
        private bool loading;
        private bool persistErrorStatus;
        private FunctionsManagerBrick functionManager;
        #endregion

        #region Constructors
        public FaultPanel()
        {
            RootConfigName = _FAULT_ROOTNAME;

            InitializeComponent();
            InitDisplayArea();

            mainColor = notSynchronizedMainColor;
            darkColor = notSynchronizedDarkColor;
            OnNodeSelected += TreeViewsTabs_OnNodeSelected;
        }

        /// <summary>
        /// Runs only at garbage collection; Unload removes the same handler deterministically.
        /// </summary>
        ~FaultPanel()
        {
            OnNodeSelected -= TreeViewsTabs_OnNodeSelected;
        }
        #endregion

        #region IPanelContainer public methods
        public override void BuildLayout(string context)
        {
            base.BuildLayout(context);
            // Setting chkPersist.Checked raises CheckedChanged, so the flag suppresses the dialog
            // and the write-back for this programmatic update.
            loading = true;
            if (showPersistCheckboxAttribute != null)
                checkBoxPanel.Visible = showPersistCheckboxAttribute.AsBoolean();
            if (persistAttribute != null)
                chkPersist.Checked = persistAttribute.AsBoolean();
            loading = false;
        }
        
        
        public override void SetPropertyValue(string propertyName, Object propertyValue)
        {
            base.SetPropertyValue(propertyName, propertyValue);

            switch (propertyName)
            {
                case "KERNEL":
                    kernel = (IKernel)propertyValue;
                    if (kernel != null)
                    {
                        // Synchronization attribute
                        IList<ParametersManagerBrick> pmcBricks = kernel.ElementsProvider.GetElements<ParametersManagerBrick>();
                        // Only the first brick that has the Environment model is used, because of
                        // the break below; later bricks are ignored.
                        foreach (ParametersManagerBrick pmcrb in pmcBricks)
                        {
                            object mdl = pmcrb.parameterManagerPort.GetModel(_ENVIRONMENT_MODELID);
                            if (mdl != null)
                            {
                                synchronizedAttr = pmcrb.parameterManagerPort.GetAttribute(_SYNCHRONIZATION_ATTR_PATH);

                                if (synchronizedAttr != null)
                                {
                                    synchronizedAttr.ValueChanged += OnSynchronizationChanged;
                                    // Invoked immediately so the colors reflect the attribute's
                                    // current value, not only its later changes.
                                    OnSynchronizationChanged(this, synchronizedAttr);
                                }
                                showPersistCheckboxAttribute = pmcrb.parameterManagerPort.GetAttribute(_SHOW_PERSIST_ATTR_PATH);
                                break;
                            }
                        }

                        //Persist Fault/Error status
                        foreach (ParametersManagerBrick pmcrb in pmcBricks)
                        {
                            object mdl = pmcrb.parameterManagerPort.GetModel(_EXTRA_DATA_MODELID);
                            if (mdl != null)
                            {
                                persistAttribute = pmcrb.parameterManagerPort.GetAttribute(_PERSIST_ATTR_PATH);
                                break;
                            }
                        }
                    }
                    else if (synchronizedAttr != null)
                    {
                        synchronizedAttr.ValueChanged -= OnSynchronizationChanged;
                    }
                    break;

                case "UPDATE_CURRENT_SELECTED_PANEL":
                    // Re-hosts the current panel, which also reapplies the current colors to it.
                    DisplayPanel(CurrentSelectedPanel);
                    break;
            }
        }


        public override void Unload()
        {
            base.Unload();

            // Repeats the finalizer's unsubscription so the event no longer points at an unloaded
            // panel.
            OnNodeSelected -= TreeViewsTabs_OnNodeSelected;
            if (synchronizedAttr != null)
            {
                synchronizedAttr.ValueChanged -= OnSynchronizationChanged;
                synchronizedAttr = null;
            }
        }
        #endregion

        #region Private methods
        void InitializeComponent()
        {
            this.splitContainerAdv = new Syncfusion.Windows.Forms.Tools.SplitContainerAdv();
            this.displayPanel = new System.Windows.Forms.Panel();
            this.checkBoxPanel = new System.Windows.Forms.Panel();
            this.chkPersist = new System.Windows.Forms.CheckBox();
                        
            ((System.ComponentModel.ISupportInitialize)(this.treeViewTabsControl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainerAdv)).BeginInit();
            this.splitContainerAdv.Panel1.SuspendLayout();
            this.splitContainerAdv.Panel2.SuspendLayout();
            this.splitContainerAdv.SuspendLayout();
            checkBoxPanel.SuspendLayout();
            this.SuspendLayout();

            // 
            // treeViewTabsControl
            // 
            this.treeViewTabsControl.ActiveTabColor = System.Drawing.SystemColors.ControlLightLight;
            this.treeViewTabsControl.Alignment = System.Windows.Forms.TabAlignment.Bottom;
            this.treeViewTabsControl.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.treeViewTabsControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.treeViewTabsControl.FixedSingleBorderColor = System.Drawing.SystemColors.ActiveBorder;
            this.treeViewTabsControl.Font = new System.Drawing.Font("Arial", 10F);
            this.treeViewTabsControl.InactiveTabColor = System.Drawing.Color.Transparent;            
            this.treeViewTabsControl.Size = new System.Drawing.Size(198, 576);
            this.treeViewTabsControl.TabPanelBackColor = System.Drawing.Color.Transparent;            

            // 
            // splitContainerAdv
            // 
            this.splitContainerAdv.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainerAdv.Location = new System.Drawing.Point(6, 6);
            this.splitContainerAdv.Name = "splitContainerAdv";
            // 
            // splitContainerAdv.Panel1
            // 
            this.splitContainerAdv.Panel1.Controls.Add(treeViewTabsControl);
            // 
            // splitContainerAdv.Panel2
            // 
            this.splitContainerAdv.Panel2.Controls.Add(this.displayPanel);
            this.splitContainerAdv.Panel2.Controls.Add(this.checkBoxPanel);
            this.splitContainerAdv.Size = new System.Drawing.Size(992, 576);
            this.splitContainerAdv.SplitterDistance = 198;
            this.splitContainerAdv.TabIndex = 0;
            this.splitContainerAdv.Text = "splitContainerAdv";
            // 
            // displayPanel
            // 
            this.displayPanel.BackColor = System.Drawing.SystemColors.ActiveBorder;
            this.displayPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.displayPanel.Location = new System.Drawing.Point(0, 35);
            this.displayPanel.Name = "displayPanel";
            this.displayPanel.Padding = new System.Windows.Forms.Padding(6);
            this.displayPanel.Size = new System.Drawing.Size(787, 541);
            this.displayPanel.TabIndex = 1;
         
            // 
            // checkBoxPanel
            // 
            this.checkBoxPanel.BackColor = System.Drawing.SystemColors.ActiveBorder;
            this.checkBoxPanel.Controls.Add(this.chkPersist);
            this.checkBoxPanel.Dock = System.Windows.Forms.DockStyle.Top;
            this.checkBoxPanel.Location = new System.Drawing.Point(0, 0);
            this.checkBoxPanel.Name = "checkBoxPanel";
            this.checkBoxPanel.Padding = new System.Windows.Forms.Padding(6);
            this.checkBoxPanel.Size = new System.Drawing.Size(787, 35);
            this.checkBoxPanel.TabIndex = 2;

            // 
            // chkPersist
            // 
            this.chkPersist.AutoSize = true;
            this.chkPersist.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold,
                System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.chkPersist.Location = new System.Drawing.Point(9, 8);
            this.chkPersist.Name = "chkPersist";
            this.chkPersist.Size = new System.Drawing.Size(320, 19);
            this.chkPersist.TabIndex = 0;
            this.chkPersist.Text = "Save Errors status and History as part of the project";
            this.chkPersist.UseVisualStyleBackColor = true;
            this.chkPersist.CheckedChanged += new System.EventHandler(this.chkPersist_CheckedChanged);
            // 
            // FaultPanel
            // 

            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            this.BackColor = System.Drawing.Color.Transparent;
            this.Controls.Add(this.splitContainerAdv);
            this.Name = "FaultPanel";
            this.Padding = new System.Windows.Forms.Padding(6);

            this.PSBackColor.AttributeName = "";
            this.PSBackColor.AttributeType = "";
            this.PSBackColor.Operation = GUILibraryInterfaces.Common.PropertyModel.OperationValue.NONE;

            this.PSVisible.AttributeName = "";
            this.PSVisible.AttributeType = "";
            this.PSVisible.Operation = GUILibraryInterfaces.Common.PropertyModel.OperationValue.NONE;

            this.PSWidgetIdentifer.AttributeName = "";
            this.PSWidgetIdentifer.AttributeType = "";
            this.PSWidgetIdentifer.Operation = GUILibraryInterfaces.Common.PropertyModel.OperationValue.NONE;

            this.Size = new System.Drawing.Size(1004, 588);
            
            ((System.ComponentModel.ISupportInitialize)(this.treeViewTabsControl)).EndInit();
            this.splitContainerAdv.Panel1.ResumeLayout(false);
            this.splitContainerAdv.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainerAdv)).EndInit();
            this.splitContainerAdv.ResumeLayout(false);
            checkBoxPanel.ResumeLayout(false);
            checkBoxPanel.PerformLayout();
            this.ResumeLayout(false);
        }

        void InitDisplayArea()
        {
        }

        private delegate void InvokeDisplayPanel(IPanelContainer panelToDisplay);
        /// <summary>
        /// BeginInvoke queues the call on the UI thread and returns without waiting. A null panel
        /// leaves the display area empty, because the area is cleared first.
        /// </summary>
        void DisplayPanel(IPanelContainer panelToDisplay)
        {
            // Ensure GUI thread safety
            if (InvokeRequired)
            {
                BeginInvoke(new InvokeDisplayPanel(DisplayPanel), panelToDisplay);
            }
            else
            {
                displayPanel.Controls.Clear();
                if (panelToDisplay != null)
                {
                    displayPanel.Controls.Add((Control)panelToDisplay);
                    UpdatePanelColors(panelToDisplay);
                }
            }
        }

        void TreeViewsTabs_OnNodeSelected(ExtPSTreeView trView, TreeNodeAdv selectedNode, IPanelContainer panel)
        {
            // Re-selecting the already shown panel skips re-hosting, but it still gets EXPAND_ALL.
            if (panel != CurrentSelectedPanel)
            {
                DisplayPanel(panel);
            }

            UpdatePanelProperty(panel, _EXPAND_ALL, true);
        }

        private delegate void InvokeOnSynchronizationChanged(object sender, IAttribute attribute);
        private void OnSynchronizationChanged(object sender, IAttribute attribute)
        {
            // Ensure GUI thread safety
            if (InvokeRequired)
            {
                BeginInvoke(new InvokeOnSynchronizationChanged(OnSynchronizationChanged), sender, attribute);
            }
            else
            {
                // Only the values 0 and 1 change state; any other value keeps the previous colors
                // and flag, yet the panels below are still recolored.
                EnumAttribute<uint> synchronizedAttribute = (EnumAttribute<uint>)attribute;
                if (synchronizedAttribute != null)
                {
                    if ((uint)synchronizedAttribute.AsObject() == 0)
                    {
                        isSynchronized = false;
                        mainColor = notSynchronizedMainColor;
                        darkColor = notSynchronizedDarkColor;

                    }
                    else if ((uint)synchronizedAttribute.AsObject() == 1)
                    {
                        isSynchronized = true;
                        
                        mainColor = synchronizedMainColor;
                        darkColor = synchronizedDarkColor;
                    }
                }

                // Update Tabs display
                foreach (string clientId in ClientOwnerIds)
                {
                    foreach (IPanelContainer panelContainer in PanelsListClientOwners[clientId])
                    {
                        UpdatePanelColors(panelContainer);
                    }
                }
            }
        }

        void UpdatePanelColors(IPanelContainer panel)
        {
            // A new array is built for each call, so each panel receives the pair as it stands at
            // that moment.
            Color[] colors = { mainColor, darkColor };
            if (panel != null)
                UpdatePanelProperty(panel, _COLORS, colors);
        }
        #endregion

        private void chkPersist_CheckedChanged(object sender, EventArgs e)
        {
            if (loading)
                return;

            // Only unchecking asks for confirmation; checking writes straight through.
            if (!chkPersist.Checked)
            {
                // The function manager is looked up once, on first need, and then reused.
                if (functionManager == null)
                    functionManager =
                        kernel.ElementsProvider.GetElement<FunctionsManagerBrick>(kernel.DomainId +
                                                _FUNCTION_MODULE_RELATIVE_ID);

                MsgConf msgConf = new MsgConf(MsgIco.ICO_WARNING, MsgStyle.STL_YESNO, MsgBt.BT_YES,
                    Resources.Warning_Persist_Error_Status_Title);

                List<string> messageLines = new List<string> {Resources.Warning_Persist_Error_Status};
                // Answering No sets Checked back to true, which raises this handler again: that
                // nested call skips the prompt, stores true and writes true to the attribute, and
                // then the outer call returns without writing anything.
                if (functionManager.DisplayMessageDialogBox(msgConf, messageLines) == MsgBt.BT_NO)
                {
                    chkPersist.Checked = true;
                    return;
                }
            }

            persistErrorStatus = chkPersist.Checked;
            // With no persist attribute found, the choice is kept only in persistErrorStatus.
            if (persistAttribute != null)
                persistAttribute.ChangeFrom(this, persistErrorStatus);
        }

        protected override void OnSizeChanged(EventArgs e)
        {
            // Once the handle exists, the base handling is deferred to a later UI message; before
            // the handle is created, the base OnSizeChanged is not called at all.
            if (IsHandleCreated)
            {
                BeginInvoke(new System.Windows.Forms.MethodInvoker(() => { base.OnSizeChanged(e); }));
            }
        }
    }
}
