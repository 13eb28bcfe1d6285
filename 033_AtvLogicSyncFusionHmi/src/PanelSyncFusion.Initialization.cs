/*
 * Sets up the panel's three diagram views (pre, post, aux) from the kernel that the communication
 * brick holds. BuildLayout calls InitializePanel, which takes the kernel from the brick and keeps
 * it in the shared atvLogic field. It then checks the version and password, configures each
 * diagram, sizes the pages from the target parameters and lets the kernel refresh the HMI.
 * InitializePanelOnAtvLogicImport repeats most of that after an import, first moving onto the UI
 * thread. The two password methods read atvLogic.WorkspacePassword, so atvLogic must be assigned
 * before either runs.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Design;
using System.Security.Permissions;
using System.Windows.Forms;

using GUILibraryInterfaces.FunctionalPanel;

using Syncfusion.Windows.Forms.Diagram;
using Syncfusion.Windows.Forms.Diagram.Controls;
using Syncfusion.Drawing;


using AtvLogicMain.Hmi;

namespace AtvLogicSyncFusionHmi
{
	public partial class PanelSyncFusion: GUILibraryInterfaces.FunctionalPanel.FunctionalPanel, IHmiKernelFmk, ISynchronizeInvoke
    {
        #region Events
        /// <summary>
        /// Fills the toolbar tooltips, the monitoring-table column headers and the decimal display
        /// label from the project's resource strings.
        /// </summary>
        private void PanelSyncFusion_Load(object sender, EventArgs e)
        {
            btnCancel.ToolTipText = Properties.Resources.btnCancelTooltip;
            btnCut.ToolTipText = Properties.Resources.btnCutTooltip;
            btnFind.ToolTipText = Properties.Resources.btnFindTooltip;
            btnCheckAppli.ToolTipText = Properties.Resources.btnchkAppliTooltip;
            btnAlignLeft.ToolTipText = Properties.Resources.btnAlignLeftTooltip;
            btnAlignCenter.ToolTipText = Properties.Resources.btnAlignCenterTooltip;
            btnAlignRight.ToolTipText = Properties.Resources.btnAlignRightTooltip;
            btnAlignTop.ToolTipText = Properties.Resources.btnAlignTopTooltip;
            btnAlignMiddle.ToolTipText = Properties.Resources.btnAlignMiddleTooltip;
            btnAlignBottom.ToolTipText = Properties.Resources.btnAlignBottomTooltip;
            btnHorizSpacing.ToolTipText = Properties.Resources.btnHorzSpacingTooltip;
            btnVertSpacing.ToolTipText = Properties.Resources.btnVertSpacingTooltip;
            btnUpdateMonitor.ToolTipText = Properties.Resources.btnUpdateMonitorTooltip;
            btnRun.ToolTipText = Properties.Resources.btnRunTooltipRun;
            MonName.HeaderText = Properties.Resources.MonitoringTableName;
            MonLabel.HeaderText = Properties.Resources.MonitoringTableLabel;
            MonValue.HeaderText = Properties.Resources.MonitoringTableValue;
            MonComment.HeaderText = Properties.Resources.MonitoringTableComment;
            DecimalDisplay.Text = Properties.Resources.DecimalDisplayText;
            DecimalDisplay.Text = Properties.Resources.DecimalDisplayText;
            DecimalDisplay.Text = Properties.Resources.DecimalDisplayText;
        }
        #endregion
        #region Methods
        /// <summary>
        /// InitializePanel runs on every call. The palette resize subscription and showing
        /// DiagramsPanel run only while buildLayoutDone is false, so a second call does not add a
        /// second OnPaletteResized handler.
        /// </summary>
        public override void BuildLayout(string context)
        {
            InitializePanel();
            if (!buildLayoutDone)
            {
                PalettePanel.Resize += new EventHandler(OnPaletteResized);
                DiagramsPanel.Visible = true;
            }
            buildLayoutDone = true;
            // Toolbar state is refreshed after initialization so that it matches the freshly
            // loaded kernel. Paste availability is taken from the kernel's CanPasteElements.
            UpdateUndoUI(false);
            UpdateCutCopyUI();
            UpdatePasteUI(atvLogic.CanPasteElements);
        }

        /// <summary>
        /// Initialization order matters here: the kernel field is set before the password check
        /// reads it, all three diagrams are configured before their pages are sized, and the
        /// kernel's HMI update runs last.
        /// </summary>
        private void InitializePanel()
        {
            dockingManager1.SetDockVisibility(ZoomPanel, false);
            dockingManager1.SetAutoHideMode(ZoomPanel, false);
            // When isDoEventsEnabled is set, pending window messages are processed between the
            // long steps so that the UI can repaint. Other handlers may run during these calls and
            // see a panel that is only partly built.
            if (isDoEventsEnabled)
            {
                Application.DoEvents();
            }
            dockingManager1.SetDockVisibility(ExecutionOrderPanel, false);
            // Both casts throw InvalidCastException if the brick's manager or kernel are not of
            // the expected types. The result is stored in atvLogic, which the rest of the class
            // uses.
            AtvLogicComFmk.AtvLogicComFmkBrick atvLogicComFmkBrick = GetAtvLogicComFmkBrick();
            atvLogic = (IKernelHmiFmk)((AtvLogicComFmk.AtvLogicComFmkManager)atvLogicComFmkBrick.ComFmkManager).AtvLogicKernel;
            // Passes this panel to the kernel's Initialize and keeps the returned palette
            // parameters for SetFBPalette further down.
            paletteParameters = AtvLogic.Initialize(this);
            // The password method's return value is ignored; that method resets the kernel itself
            // when confirmation fails. On a bad version the message is shown and the kernel is
            // reset, and the diagrams below are still configured from the reset kernel.
            if (atvLogic.VersionIsOk())
            {
                DisplayPasswordDialogConfiramtionOnLoad(atvLogicComFmkBrick);
            }
            else
            {
                DD.FM.MsgConf messageBoxInfo = new DD.FM.MsgConf(DD.FM.MsgIco.MsgInformation, DD.FM.MsgStyle.MsgStyle_OK, DD.FM.MsgBt.MsgButton_OK, Properties.Resources.Message_Title_Information);
                atvLogicComFmkBrick.functionManager.DisplayMessageDialogBox(messageBoxInfo, new List<String>() { Properties.Resources.ATVLogic_Bad_Version_Msg });
                atvLogic.Reset();
            }
            // Each diagram is configured in the fixed order pre, post, aux, with an optional
            // message pump between steps.
            ConfigureIKernel(diagPre);
            if (isDoEventsEnabled)
            {
                Application.DoEvents();
            }
            ConfigureIKernel(diagPost);
            if (isDoEventsEnabled)
            {
                Application.DoEvents();
            }
            ConfigureIKernel(diagAux);
            if (isDoEventsEnabled)
            {
                Application.DoEvents();
            }
            SetFBPalette(paletteParameters);
            if (isDoEventsEnabled)
            {
                Application.DoEvents();
            }
            // TargetSize holds page sizes by position: 0 for pre, 1 for post, 2 for aux. With
            // Count 2, pre and post are resized and the aux tab is disabled. With Count 0, nothing
            // is resized, the input and output counts keep their earlier values, and
            // tabAux.Enabled is left unchanged.
            TargetParameters param = atvLogic.GetTargetParameters();
            if (param.TargetSize.Count > 0)
            {
                numberOfInputs = param.NBInputs;
                numberOfOutputs = param.NBOutputs;
                System.Drawing.SizeF sz = param.TargetSize[0];
                PageSize page = diagPre.Model.DocumentSize;
                // The width and height come from the target, and the page keeps its existing
                // height unit.
                page.SetSize(sz.Width, sz.Height, page.HeightMeasureUnit);
                SetDecoration(diagPre);
                if (isDoEventsEnabled)
                {
                    Application.DoEvents();
                }
                if (param.TargetSize.Count > 1)
                {
                    sz = param.TargetSize[1];
                    page = diagPost.Model.DocumentSize;
                    page.SetSize(sz.Width, sz.Height, page.HeightMeasureUnit);
                    SetDecoration(diagPost);
                    if (isDoEventsEnabled)
                    {
                        Application.DoEvents();
                    }
                }
                if (param.TargetSize.Count > 2)
                {
                    sz = param.TargetSize[2];
                    page = diagAux.Model.DocumentSize;
                    page.SetSize(sz.Width, sz.Height, page.HeightMeasureUnit);
                    SetDecoration(diagAux);
                    tabAux.Enabled = true;
                    if (isDoEventsEnabled)
                    {
                        Application.DoEvents();
                    }
                }
                else
                    tabAux.Enabled = false;
            }
            if (isDoEventsEnabled)
            {
                Application.DoEvents();
            }
            // The zoom control follows whichever diagram is current, and all three selections are
            // cleared so that nothing stays selected after loading.
            ZoomControl.Diagram = CurrentDiagram;
            diagPre.Controller.SelectionList.Clear();
            diagPost.Controller.SelectionList.Clear();
            diagAux.Controller.SelectionList.Clear();
            // initialChildCount is updated only when all three diagrams have the same child count.
            // For example, counts 4, 4, 4 store 4, while counts 4, 4, 5 leave the earlier value in
            // place.
            if (diagPre.Model.ChildCount == diagPost.Model.ChildCount
                && diagPre.Model.ChildCount == diagAux.Model.ChildCount)
                initialChildCount = diagPre.Model.ChildCount;
            atvLogic.UpdateHmiOnLoad();
            if (isDoEventsEnabled)
            {
                Application.DoEvents();
            }
        }

        /// <summary>
        /// Reloads the panel after an import. Invoke runs the stored delegate on the UI thread and
        /// blocks the caller until it returns. Unlike InitializePanel, this path does not
        /// re-initialize the palette and does not record initialChildCount. It uses the password
        /// variant that understands a new-project flag, switches back to the pre tab and hides the
        /// zoom and execution order panels.
        /// </summary>
        public void InitializePanelOnAtvLogicImport()
        {
            if (this.InvokeRequired)
            {
                this.Invoke(this.delegateInitializePanelOnAtvLogicImport);
            }
            else
            {
                // A wait cursor is shown for the whole reload and restored at the end of this
                // branch.
                this.Cursor = Cursors.WaitCursor;
                AtvLogicComFmk.AtvLogicComFmkBrick atvLogicComFmkBrick = GetAtvLogicComFmkBrick();
                atvLogic = (IKernelHmiFmk)((AtvLogicComFmk.AtvLogicComFmkManager)atvLogicComFmkBrick.ComFmkManager).AtvLogicKernel;
                if (atvLogic.VersionIsOk())
                {
                    DisplayPasswordDialogBoxConfirmation(atvLogicComFmkBrick);
                }
                else
                {
                    DD.FM.MsgConf messageBoxInfo = new DD.FM.MsgConf(DD.FM.MsgIco.MsgInformation, DD.FM.MsgStyle.MsgStyle_OK, DD.FM.MsgBt.MsgButton_OK, Properties.Resources.Message_Title_Information);
                    atvLogicComFmkBrick.functionManager.DisplayMessageDialogBox(messageBoxInfo, new List<String>() { Properties.Resources.ATVLogic_Bad_Version_Msg });
                    atvLogic.Reset();
                }
                // The same diagram configuration and page sizing as InitializePanel, without
                // message pumps between the three ConfigureIKernel calls.
                ConfigureIKernel(diagPre);
                ConfigureIKernel(diagPost);
                ConfigureIKernel(diagAux);
                TargetParameters param = atvLogic.GetTargetParameters();
                if (param.TargetSize.Count > 0)
                {
                    numberOfInputs = param.NBInputs;
                    numberOfOutputs = param.NBOutputs;
                    System.Drawing.SizeF sz = param.TargetSize[0];
                    PageSize page = diagPre.Model.DocumentSize;
                    page.SetSize(sz.Width, sz.Height, page.HeightMeasureUnit);
                    SetDecoration(diagPre);
                    if (isDoEventsEnabled)
                    {
                        Application.DoEvents();
                    }
                    if (param.TargetSize.Count > 1)
                    {
                        sz = param.TargetSize[1];
                        page = diagPost.Model.DocumentSize;
                        page.SetSize(sz.Width, sz.Height, page.HeightMeasureUnit);
                        SetDecoration(diagPost);
                        if (isDoEventsEnabled)
                        {
                            Application.DoEvents();
                        }
                    }
                    if (param.TargetSize.Count > 2)
                    {
                        sz = param.TargetSize[2];
                        page = diagAux.Model.DocumentSize;
                        page.SetSize(sz.Width, sz.Height, page.HeightMeasureUnit);
                        SetDecoration(diagAux);
                        tabAux.Enabled = true;
                        if (isDoEventsEnabled)
                        {
                            Application.DoEvents();
                        }
                    }
                    else
                        tabAux.Enabled = false;
                }
                ZoomControl.Diagram = CurrentDiagram;
                diagPre.Controller.SelectionList.Clear();
                diagPost.Controller.SelectionList.Clear();
                diagAux.Controller.SelectionList.Clear();
                atvLogic.UpdateHmiOnLoad();
                DiagramsPanel.SelectedTab = tabPre;
                // The zoom and execution order panels are hidden again. The zoom function's
                // checked attribute is then set to the string "false" so that the function state
                // matches the hidden zoom panel.
                dockingManager1.SetDockVisibility(ZoomPanel, false);
                dockingManager1.SetAutoHideMode(ZoomPanel, false);
                dockingManager1.SetDockVisibility(ExecutionOrderPanel, false);
                atvLogicComFmkBrick.functionManager.ChangeFunctionState(settings.FunctionModelId, settings.ServiceActivateZoom, settings.CheckedAttributePath, "false");
                this.Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// Prompts for the workspace password only when the kernel has a non-empty
        /// WorkspacePassword. An argument that is null or not a brick falls back to
        /// GetAtvLogicComFmkBrick. Returns true only when the dialog confirms the password. When
        /// there is no password, returnValue stays null and the result is false, so a caller cannot
        /// tell "no password" apart from "rejected".
        /// </summary>
        public bool DisplayPasswordDialogConfiramtionOnLoad(object atvLogicComFmkBrick)
        {
            object[] returnValue = null;
            AtvLogicComFmk.AtvLogicComFmkBrick atvLogicComFmkBr = (atvLogicComFmkBrick as AtvLogicComFmk.AtvLogicComFmkBrick);
            if (atvLogicComFmkBr == null)
            {
                atvLogicComFmkBr = this.GetAtvLogicComFmkBrick();
            }
            if (!String.IsNullOrEmpty(atvLogic.WorkspacePassword))
            {
                returnValue = atvLogicComFmkBr.functionManager.DisplayComplexDialogBox(settings.PasswordDialogBoxName, new object[] { atvLogic.WorkspacePassword });
                object attempts;
                object confirmed;
                try
                {
                    // The dialog result is expected as an array whose first item is an object
                    // array of {attempts, confirmed}. A result with the wrong shape or too few
                    // items falls into the catches as 0 attempts and not confirmed.
                    attempts = ((object[])returnValue[0])[0];
                    confirmed = ((object[])returnValue[0])[1];
                }
                catch (IndexOutOfRangeException)
                {
                    attempts = 0;
                    confirmed = false;
                }
                catch (InvalidCastException)
                {
                    attempts = 0;
                    confirmed = false;
                }
                // The two values are repacked so that the checks below read confirmed from index 1
                // whether it came from the dialog or from a catch.
                returnValue = new object[] { attempts, confirmed };
                // A failed confirmation shows the empty-project message and resets the kernel, so
                // the panel loads without the protected workspace.
                if (!(bool)returnValue[1])
                {
                    DD.FM.MsgConf messageBoxInfo = new DD.FM.MsgConf(DD.FM.MsgIco.MsgInformation, DD.FM.MsgStyle.MsgStyle_OK, DD.FM.MsgBt.MsgButton_OK, Properties.Resources.Message_Title_Information);
                    atvLogicComFmkBr.functionManager.DisplayMessageDialogBox(messageBoxInfo, new List<String>() { Properties.Resources.Empty_Project_Loading_Message });
                    atvLogic.Reset();
                }
            }
            if (returnValue != null && (bool)returnValue[1])
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Works like DisplayPasswordDialogConfiramtionOnLoad, but it also reads an optional third
        /// bool that marks a new project creation. When confirmation fails and that flag is true,
        /// the kernel's LoadOldDataproject is called instead of showing the message and resetting.
        /// Returns the confirmed value, or false when no password is set.
        /// </summary>
        public bool DisplayPasswordDialogBoxConfirmation(Object atvLogicComFmkBrick)
        {
            AtvLogicComFmk.AtvLogicComFmkBrick atvLogicComFmkBr = (atvLogicComFmkBrick as AtvLogicComFmk.AtvLogicComFmkBrick);
            if (atvLogicComFmkBr == null)
            {
                atvLogicComFmkBr = this.GetAtvLogicComFmkBrick();
            }
            if (!String.IsNullOrEmpty(atvLogic.WorkspacePassword))
            {
                object[] returnValue = atvLogicComFmkBr.functionManager.DisplayComplexDialogBox(settings.PasswordDialogBoxName, new object[] { atvLogic.WorkspacePassword });
                object attempts;
                object confirmed;
                bool isNewProjectCreation = false;
                try
                {
                    // Examples: {{1, true}} returns true. {{3, false, true}} calls
                    // LoadOldDataproject and returns false. An empty outer array is caught, shows
                    // the message, resets the kernel and returns false.
                    object[] firstDialogBoxMsg = (object[])returnValue[0];
                    attempts = firstDialogBoxMsg[0];
                    confirmed = firstDialogBoxMsg[1];
                    // A third element that is missing leaves isNewProjectCreation false and keeps
                    // the attempts and confirmed values that were read.
                    if (firstDialogBoxMsg.Length > 2 && firstDialogBoxMsg[2] is bool)
                    {
                        isNewProjectCreation = (bool)firstDialogBoxMsg[2];
                    }
                }
                catch (IndexOutOfRangeException)
                {
                    attempts = 0;
                    confirmed = false;
                }
                catch (InvalidCastException)
                {
                    attempts = 0;
                    confirmed = false;
                }
                returnValue = new object[] { attempts, confirmed };
                if (!(bool)returnValue[1])
                {
                    if (!isNewProjectCreation)
                    {
                        DD.FM.MsgConf messageBoxInfo = new DD.FM.MsgConf(DD.FM.MsgIco.MsgInformation, DD.FM.MsgStyle.MsgStyle_OK, DD.FM.MsgBt.MsgButton_OK, Properties.Resources.Message_Title_Information);
                        atvLogicComFmkBr.functionManager.DisplayMessageDialogBox(messageBoxInfo, new List<String>() { Properties.Resources.Empty_Project_Loading_Message });
                        atvLogic.Reset();
                    }
                    else
                    {
                        ((AtvLogicComFmk.AtvLogicComFmkManager)atvLogicComFmkBr.ComFmkManager).AtvLogicKernel.LoadOldDataproject();
                    }
                }
                return (bool)returnValue[1];
            }
            return false;
        }

        /// <summary>
        /// Clears the model and applies the panel's diagram settings: line routing on, bridging
        /// off, no rulers, and a non-snapping black line grid with 25-unit spacing. Selection
        /// handles are transparent, with their outline drawn in the first-selected-node colour.
        /// </summary>
        private void InitializeDiagram(Diagram diagram)
        {
            diagram.Model.RemoveAllChildren();

            diagram.Model.LineRoutingEnabled = true;
            diagram.Model.OptimizeLineBridging = false;
            diagram.Model.LineBridgingEnabled = false;
            diagram.Model.EnableSelectionListSubstitute = false;
            diagram.LayoutManager = null;

            diagram.ShowRulers = false;
            diagram.View.Grid.SnapToGrid = false;
            diagram.View.Grid.GridStyle = GridStyle.Line;
            diagram.View.Grid.Color = Color.Black;
            diagram.View.Grid.HorizontalSpacing = 25;
            diagram.View.Grid.VerticalSpacing = 25;
            diagram.View.HandleColor = Color.Transparent;
            diagram.View.HandleOutlineColor = settings.FirstNodeSelectedColor;
            // Tools are matched by name. The select tool and the link tool are replaced by custom
            // tools bound to this diagram's kernel id, and the select tool also receives this
            // panel. Tools with other names are left registered.
            List<Tool> tools = diagram.Controller.GetAllTools();
            foreach (Tool tool in tools)
            {
                if (string.Equals(tool.Name, settings.CustomSelectToolName))
                {
                    diagram.Controller.UnRegisterTool(tool);
                    diagram.Controller.RegisterTool(new AtvLogicSelectTool(diagram.Controller, GetDiagramKernelId(diagram), this));
                }
                else if (string.Equals(tool.Name, settings.BaseLinkToolName))
                {
                    diagram.Controller.UnRegisterTool(tool);
                    diagram.Controller.RegisterTool(new AtvLogicCustomPolyLineConnectorTool(diagram.Controller, GetDiagramKernelId(diagram)));
                }
            }
            //Activer le premier outil
            diagram.Controller.ActivateTool(settings.CustomSelectToolName);

            // The custom select tool is made active first, and then the panel's handlers are
            // attached. Each call adds another subscription for every handler, so a second call on
            // the same diagram makes each event reach its handler twice.
            diagram.MouseMove += new MouseEventHandler(OnMouseMove);
            diagram.DragDrop += new DragEventHandler(OnDragDrop);
            diagram.DoubleClick += new EventHandler(OnDoubleClick);
            diagram.MouseDown += new MouseEventHandler(On_MouseDown);
            diagram.MouseUp += new MouseEventHandler(On_MouseUp);
            diagram.PreviewKeyDown += new PreviewKeyDownEventHandler(OnPrevKeyDown);
            diagram.KeyDown += new KeyEventHandler(OnKeyDown);
            diagram.KeyUp += new KeyEventHandler(OnKeyUp);
            diagram.VisibleChanged += new EventHandler(OnVisibleChanged);
            // NodeCollectionChanging is raised by the model before its node collection changes,
            // which lets the panel react before a node is added or removed.
            diagram.Model.EventSink.NodeCollectionChanging += new CollectionExEventHandler(NodeCollectionChanging);
        }
        #endregion

		#region Private Specific Functions (.NET GRAPH Specific)
		/// <summary>
		/// Inserts a node, or replaces the node of the same name. Any existing child with that name
		/// is removed before appending, so the model never holds two nodes with that name. A
		/// replaced node moves to the end of the child order, for example from position 1 of 3 to
		/// position 3.
		/// </summary>
		private void SetOrReplaceNode(Diagram diagram, Node node)
		{
			if (diagram.Model.Nodes.Contains(node.Name))
			{
				diagram.Model.RemoveChild(diagram.Model.GetChildByName(node.Name));
			}
			diagram.Model.AppendChild(node);
		}


		#endregion
	}
}
