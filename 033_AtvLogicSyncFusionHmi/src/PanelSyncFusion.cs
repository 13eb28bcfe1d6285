/*
 * Hosts three Syncfusion diagrams (Pre, Post, Aux) in a WinForms panel and keeps their function
 * blocks and links in step with the kernel held in atvLogic. Methods that can be reached from
 * another thread re-enter on the UI thread through the stored delegate fields, with Invoke when a
 * result is needed and BeginInvoke otherwise. Where blocks go depends on their name prefix:
 * classic blocks go at free pixel positions, snapped and pushed clear of overlaps, while input and
 * output blocks go into rectangle slots chosen by index. Cut, copy, paste, undo and zoom states
 * are pushed to the function manager of the brick, with notifications paused around each change.
 * ExecuteHmiCommand wraps layout commands in BeginUpdate/EndUpdate, then either rolls back the
 * selected blocks or commits their new positions to the kernel as one batch.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Collections.Generic;
using System.Collections.ObjectModel;

using Syncfusion.Windows.Forms.Diagram;
using Syncfusion.Windows.Forms.Diagram.Controls;
using Syncfusion.Windows.Forms.Tools;

using ArchitectureLayer;
using KernelInterfaces;
using ParametersManager;
using ParametersManager.Valorizations.Attributes;
using AtvLogicMain;
using AtvLogicMain.Hmi;
using AtvLogicSyncFusionHmi.Properties;
using AtvLogicInterfaces;

namespace AtvLogicSyncFusionHmi
{
	public partial class PanelSyncFusion : GUILibraryInterfaces.FunctionalPanel.FunctionalPanel, IHmiKernelFmk
	{
		#region Properties

		/// <summary>
		/// Get the HMI kernel
		/// </summary>
		public IKernelHmiFmk AtvLogic
		{
			// Returns the field as it stands; it is initialised to null and the methods below that
			// call into it (ExecuteHmiCommand's cut, select-all and commit paths) need it assigned
			// first.
			get { return atvLogic; }
		}

		/// <summary>
		/// If true, the remove node menu entry must be displayed in the FB.
		/// Currently disabled because of a problem in the Syncfusion library (switch source exception)
		/// We need to create our own remove node function somehow to enable this new functionnality
		/// </summary>
		public bool BEnableRemoveNode
		{
			get { return bEnableRemoveNode; }
		}

		/// <summary>
		/// If true, the function-block comment must be displayed (depending the selection  on the property TreeView).
		/// </summary>
		public bool BDisplayComments
		{
			get { return bDisplayComments; }
		}

		/// <summary>
		/// If true, the function-block name must be displayed (depending the selection  on the property TreeView).
		/// </summary>
		public bool BDisplayName
		{
			get { return bDisplayName; }
		}

			

		#endregion

		#region Fields

		private const string Kernel = "KERNEL";
		private const string EnvironmentModelId = "Environment";

		private const string SynchronizationAttributePath = "MDL#Environment|CFG#States|CFG#ApplicativeStates|PRM#Synchronized|ATB#value";
		private const string AtvLogicBrickPath = "ATH2xx#DEV#Drive#AtvLogicComFmkmodule.AtvLogicComFmkBrick";

		/// <summary>
		/// Public and mutable; it defaults to the Pre workspace.
		/// </summary>
		public WorkspaceType CurrentWorkspace = WorkspaceType.Pre;

		/// <summary>
		/// Read by UpdateCutCopyUI and UpdateUndoUI, where the exact text "YES" forces cut, copy
		/// and undo off. UpdateCutCopyUI skips the check when this is null, but UpdateUndoUI reads
		/// it directly, so it must be assigned before undo state is updated.
		/// </summary>
		private IAttribute synchronizedAttr = null;
		private bool isSynchronized = false;
		private bool dtmThread = false;
		private bool buildLayoutDone = false;
		private string[][] executeOrderFbList;
		private PointF lastMouseDownPosition;
		/// <summary>
		/// When this is Monitoring or Simulation, blocks added by AddNewFB and ForceAddNewFB get
		/// EditStyle.Enabled = false, so the user cannot edit them.
		/// </summary>
		internal HmiMode hmiMode;

		private Syncfusion.Windows.Forms.Diagram.Rectangle rectPaste = null;

		private float xlineresize = 0;
		private float ylineresize = 0;
		private bool undoMenuStatus = false;

		private List<bool> toolboxButtonStatus = null;

		/// <summary>
		/// Baseline child count of a diagram model. IsFunctionBlockAtPointLegal treats a model with
		/// this many children or fewer as holding no function blocks and skips the hit test.
		/// </summary>
		private int initialChildCount = 0;

		/// <summary>
		/// While true, UpdateUndoUI disables undo whatever the caller asked for.
		/// </summary>
		private bool executionOrderPanelVisible = false;
		private bool zoomAutoHide = false;
		private bool driveIsRunning = false;
		private Dictionary<string, Bitmap> paletteParameters;

		private ToolTip paletteTooltip;
		private HMIMessage hmiMessage;
		private bool monitoringCellBeingModified = false;
		private int numberOfInputs = 0, numberOfOutputs = 0;
		/// <summary>
		/// While above zero, AddNewFB records the name of each classic block it places in the
		/// selection list of that block's workspace.
		/// </summary>
		private int multipleSelectionDepth = 0;
		private IKernelHmiFmk atvLogic = null;
        private IAtvLogicKerComFmk atvLogicManager;

		#endregion

		#region Controls

		private System.ComponentModel.IContainer components;
		private TabControl DiagramsPanel;
		private TabPage tabPre;
		private TabPage tabPost;
		private TabPage tabAux;
		private DockingManager dockingManager1;
		private Panel PalettePanel;
		private Panel ZoomPanel;
		private SplitContainerAdv splitContainerAdv1;
		private OverviewControl ZoomControl;
		private TrackBar Zoombar;
		private PictureBox picZoomOut;
		private PictureBox picZoomIn;
		private Model modelPre;
		private Model modelPost;
		private Model modelAux;
		private ToolBar AtvlogicToolBar;
		private ImageList AtvlogicImageList;
		private ToolBarButton btnCancel;
		private ToolBarButton btnCut;
		private ToolBarButton btnFind;
		private ToolBarButton btnCheckAppli;
		private ToolBarButton btnMonitor;
		private ToolBarButton btnAlignLeft;
		private ToolBarButton btnAlignCenter;
		private ToolBarButton btnAlignRight;
		private ToolBarButton btnAlignTop;
		private ToolBarButton btnAlignMiddle;
		private ToolBarButton btnAlignBottom;
		private ToolBarButton btnHorizSpacing;
		private ToolBarButton btnVertSpacing;
		private ToolBarButton btnUpdateMonitor;
		private DataGridView MonitoringDataGrid;
		private ContextMenuStrip MonitorContextMenu;
		private ToolStripMenuItem DecimalDisplay;
		private ToolStripMenuItem HexaDisplay;
		private ToolStripMenuItem BinaryDisplay;
		private DataGridViewTextBoxColumn MonName;
		private DataGridViewTextBoxColumn MonLabel;
		private DataGridViewTextBoxColumn MonValue;
		private DataGridViewTextBoxColumn MonComment;
		private ToolBarButton btnRun;
		private Panel ExecutionOrderPanel;
		private SplitContainerAdv splitContainerAdv2;
		private Button EO_button_cancel;
		private ListBox EO_listBox;
		private Button EO_button_minus;
		private Button EO_button_plus;
		private Button EO_button_ok;
		private Panel incrementDecrementEOPanel;
		private Diagram diagPre;
		private Diagram diagPost;
		private Diagram diagAux;

		#endregion

		#region Delegates

		private InvokeSetHmiPreferences setHmiPreferencesDelegate = null;

		private InvokeCreateNewAtvLink delegateCreateNewAtvLink;
		private InvokeHideExecutionOrder hideExecutionOrderDelegate = null;
		private InvokeIDeleteAllFunctionBlocks delegateDeleteAllFunctionBlocks;
		private InvokeIDisableHmiButtonMenu delegateDisableHmiButtonMenu;
		private InvokeIChangeHmiMode changeHmiModeDelegate = null;
		private InvokeIAddNewFB addNewFBDelegate = null;
		private InvokeIForceAddNewFB forceAddNewFBDelegate = null;
		private InvokeIMoveFB moveFBDelegate = null;
		private InvokeChangeWorkspaceSize changeWorkspaceSizeDelegate = null;
		private InvokeCreateRoundOnLinks createRoundsOnLinksDelegate = null;
		private InvokeDisableDiagram disableDiagramDelegate = null;
		private InvokeIsFunctionBlockAtPointLegal isFunctionBlockAtPointLegalDelegate = null;
		private InvokeOnSynchronizationChanged synchronizedChangedDelegate = null;
		private InvokeRemoveFB removeFBDelegate = null;
		private InvokeForceRemoveFB forceRemoveFBDelegate = null;
		private InvokeInitializePanelOnAtvLogicImport delegateInitializePanelOnAtvLogicImport;
		private InvokeExecutionOrderEnableDiagram executionOrderEnableDiagramDelegate;
		private InvokeCreateRoundOnLinksSamePort createRoundOnLinksSamePortDelegate = null;
		private InvokeClearSelectionList clearSelectionListDelegate = null;
		#endregion

		/// <summary>
		/// Clears the selection in all three diagrams, not only the current one. Off the UI thread
		/// the work is queued with BeginInvoke and the method returns at once, so the selections
		/// may still be set when the caller continues.
		/// </summary>
		public void ClearSelectionList()
		{
			if (this.InvokeRequired)
			{
				this.BeginInvoke(clearSelectionListDelegate);
				return;
			}
			Diagram[] diagArray = new Diagram[] { diagPre, diagPost, diagAux };
			for (int i = 0; i < diagArray.Length; i++)
			{
				diagArray[i].Controller.SelectionList.Clear();
			}
		}

		public bool ExecutionOrderPanelVisible { get { return executionOrderPanelVisible; } }

		/// <summary>
		/// Takes the cut permission from the CutAllowed property and applies it through the
		/// overload below.
		/// </summary>
		public void UpdateCutCopyUI()
		{
			UpdateCutCopyUI(CutAllowed);
		}

		/// <summary>
		/// The synchronized attribute overrides the caller. For example, allowCut true with the
		/// attribute at "YES" gives a disabled cut button and "false" sent for both cut and copy,
		/// so copy follows cut here.
		/// </summary>
		public void UpdateCutCopyUI(bool allowCut)
		{
			// Can't cut if synchronized
			if(synchronizedAttr != null)
			{
				bool isDiagSynchronized = false;
				// string.Equals is ordinal and case-sensitive, so only the exact text "YES" counts
				// as synchronized.
				bool isSyncTrue = string.Equals(synchronizedAttr.AsString(), "YES");
				
				if(isSyncTrue)
				{
						isDiagSynchronized = true;
				}

				if(isDiagSynchronized)
				{
					allowCut = false;
				}
			}

			// Local cut
			btnCut.Enabled = allowCut;

			// Update the cut and copy function state
			string allow = (allowCut == true) ? "true" : "false";
			
			AtvLogicComFmk.AtvLogicComFmkBrick atvLogicCompFmk = GetAtvLogicComFmkBrick();
			// Notifications are paused so the two state changes go through together and are
			// re-enabled only after both are applied.
			atvLogicCompFmk.functionManager.EnableNotifications(false);
			
			atvLogicCompFmk.functionManager.ChangeFunctionState(Settings.FunctionModelId, Settings.ServiceCut, Settings.EnabledAttributePath, allow);
			atvLogicCompFmk.functionManager.ChangeFunctionState(Settings.FunctionModelId, Settings.ServiceCopy, Settings.EnabledAttributePath, allow);
			
			atvLogicCompFmk.functionManager.EnableNotifications(true);
		}

		/// <summary>
		/// Returns true when the workspace has no blocks beyond the baseline count. Otherwise it
		/// returns true only if an AtvLogicCustomFB lies under the point, so "legal" here means a
		/// block is present at that spot. Off the UI thread it blocks on Invoke to get the result.
		/// </summary>
		public bool IsFunctionBlockAtPointLegal(PointF point, WorkspaceType workspaceType)
		{
            bool isFunctionBlockAtPointLegal = false;

            if (InvokeRequired)
            {
                isFunctionBlockAtPointLegal = (bool)this.Invoke(isFunctionBlockAtPointLegalDelegate, point, workspaceType);
                return isFunctionBlockAtPointLegal;
            }

            Diagram diagram = GetDiagram(workspaceType);
            // we check here if there is at least one fb on the diagram
            // if so we can use the intersect methode, if not we return true ;
            if (diagram.Model.ChildCount <= initialChildCount)
            {
                isFunctionBlockAtPointLegal = true;
            }
            else
            {
                int xPos = (int)Math.Round(point.X);
                int yPos = (int)Math.Round(point.Y);
                
                NodeCollection children = new NodeCollection();
                // GetChildrenAtPoint fills the collection and returns how many nodes it found;
                // links and other node types at the point are skipped by the type test below.
                int numberchild = diagram.Model.GetChildrenAtPoint(children, point);
                
                if(numberchild > 0)
                {
                    foreach (Node node in children)
                    {
                        if (node is AtvLogicCustomFB)
                        {
                            isFunctionBlockAtPointLegal = true;
                            break;
                        }
                    }
                }
            }
			return isFunctionBlockAtPointLegal;
		}

        /// <summary>
        /// Counts only AtvLogicCustomFB children, so a diagram holding only links or other nodes is
        /// still reported empty. The method is not marshalled to the UI thread.
        /// </summary>
        public bool IsDiagramEmpty(WorkspaceType workspaceType)
        {
            Diagram diagram = GetDiagram(workspaceType);
            bool isEmpty = true;
            for (int i = 0; i < diagram.Model.ChildCount; i++)
            {
                if (diagram.Model.GetChild(i) is AtvLogicCustomFB)
                {
                    isEmpty = false;
                    break;
                }
            }
            return isEmpty;
        }

		/// <summary>
		/// Sets Enabled on all three diagrams at once, with no thread marshalling, so callers must
		/// already be on the UI thread.
		/// </summary>
		public void ToggleDiagramsEnabled(bool enableDiagrams)
		{
			Diagram[] diagrams = new Diagram[] { diagPre, diagPost, diagAux };
			foreach(Diagram diagram in diagrams)
			{
				diagram.Enabled = enableDiagrams;
			}
		}

		/// <summary>
		/// Unlike cut and undo, paste is not overridden by the synchronized attribute, and it has
		/// no local toolbar button; only the function state is updated.
		/// </summary>
		public void UpdatePasteUI(bool allowPaste)
		{
			string allow = (allowPaste == true) ? "true" : "false";

			AtvLogicComFmk.AtvLogicComFmkBrick atvLogicCompFmk = GetAtvLogicComFmkBrick();
			atvLogicCompFmk.functionManager.EnableNotifications(false);
			atvLogicCompFmk.functionManager.ChangeFunctionState(Settings.FunctionModelId, Settings.ServicePaste, Settings.EnabledAttributePath, allow);
			atvLogicCompFmk.functionManager.EnableNotifications(true);
		}

		/// <summary>
		/// Undo is forced off while the workspace is synchronized ("YES") or while the
		/// execution-order panel is open; otherwise the caller's value is applied to both btnCancel
		/// and the cancel function state.
		/// </summary>
		public void UpdateUndoUI(bool allowUndo)
		{
            if (string.Equals(synchronizedAttr.AsString(), "YES"))
            {
                allowUndo = false;
            }

			if(executionOrderPanelVisible)
			{
				allowUndo = false;
			}

			// Local cancel
			btnCancel.Enabled = allowUndo;

			// Update the cancel function state
			string allow = (allowUndo == true) ? "true" : "false";

			AtvLogicComFmk.AtvLogicComFmkBrick atvLogicCompFmk = GetAtvLogicComFmkBrick();
			atvLogicCompFmk.functionManager.EnableNotifications(false);
			atvLogicCompFmk.functionManager.ChangeFunctionState(Settings.FunctionModelId, Settings.ServiceCancel, Settings.EnabledAttributePath, allow);
			atvLogicCompFmk.functionManager.EnableNotifications(true);
		}

		/// <summary>
		/// Maps whichever diagram is currently shown to its kernel id through GetDiagramKernelId.
		/// </summary>
		public int CurrentDiagramId()
		{
			return GetDiagramKernelId(CurrentDiagram);
		}

		/// <summary>
		/// The id is cast straight to WorkspaceType, so it must match the enum's numeric values.
		/// The result packs the document size in pixels into a PointF, with X holding the width and
		/// Y the height.
		/// </summary>
		public PointF GetDiagramSize(int diagramID)
		{
			WorkspaceType diagram = (WorkspaceType)diagramID;

            return GetDiagram(diagram).Model.DocumentSize.GetSize(MeasureUnits.Pixel).ToPointF();
		}

		/// <summary>
		/// Set the palette of Function Blocks
		/// </summary>
		/// <param name="palette">Function Blocks list with their icons. Must not be null to initialise the palette</param>
		public void SetFBPalette(Dictionary<string, Bitmap> palette)
		{
			if(palette != null)
			{
				Collection<FbPaletteDescription> paletteParameters = new Collection<FbPaletteDescription>();
				foreach(KeyValuePair<string, System.Drawing.Bitmap> pair in palette)
				{
					paletteParameters.Add(new FbPaletteDescription(pair.Value, pair.Key));
				}
				InitializePalette(paletteParameters);
			}
		}

        /// <summary>
        /// Returns where the block ended up, or PointF.Empty when it was not placed. Empty is
        /// returned when fbParam is null, when the block has no inputs and no outputs (FBNbInput +
        /// FBNbOutput == 0), when the diagram is missing, or when the name matches no known prefix.
        /// For input and output blocks the return value is the incoming index pair, not a pixel
        /// position.
        /// </summary>
        public PointF AddNewFB(WorkspaceType selDiag, PointF position, HmiFunctionBlockParameters fbParam, bool fromUserAction)
        {
            System.Drawing.PointF foundPosi = System.Drawing.PointF.Empty;
            if (this.InvokeRequired)
            {
                foundPosi = (PointF)this.Invoke(addNewFBDelegate, selDiag, position, fbParam, fromUserAction);
            }
            else
            {
                if (fbParam == null)
                {
                    foundPosi = PointF.Empty;
                }
                else
                {
                    if (fbParam.FBNbInput+fbParam.FBNbOutput == 0)
                    {
                        foundPosi = PointF.Empty;
                    }
                    else
                    {
                        Diagram diagram = GetDiagram(selDiag);

                        // A block that arrives without an image takes the palette icon registered
                        // under its type name.
                        if (fbParam.FBImage == null)
                        {
                            fbParam.FBImage = GetIconFromPalette(fbParam.FBTypeName);
                        }

                        // The node is built before the diagram null check, so a node is created
                        // even when it is then not inserted.
                        AtvLogicCustomFB node = new AtvLogicCustomFB(fbParam, this);

                        if (diagram == null)
                        {
                            foundPosi = PointF.Empty;
                        }
                        else if (node.Name.StartsWith(settings.ClassicFBStartName))
                        {
                            // Classic block: insert, snap to the grid, then shift down while it
                            // overlaps another block; the pin point after these steps is returned.
                            InsertNode(diagram, node, position);
                            node.SnapToGrid(selDiag);

                            MoveIfIntersecting(node, fromUserAction, selDiag, node.Name, position);

                            foundPosi = new PointF(node.PinPoint.X, node.PinPoint.Y);
                            node.ValidateNewPosition();

							// A multiple selection is open, so the new block joins the selection
							// list of its workspace.
							if (multipleSelectionDepth > 0)
							{
								switch (selDiag)
								{
									case WorkspaceType.Pre:
										this.multipleSelectionPre.Add(node.Name);
										break;
									case WorkspaceType.Post:
										this.multipleSelectionPost.Add(node.Name);
										break;
                                    case WorkspaceType.Aux:
                                        this.multipleSelectionAux.Add(node.Name);
                                        break;
                                }
							}


                        }
                        else if (node.Name.StartsWith(settings.InputFBStartName) || node.Name.StartsWith(settings.OutputFBStartName))
                        {
                            // For input and output blocks, position.X and position.Y are slot
                            // indices truncated to int (2.7 becomes 2) and turned into a rectangle
                            // position. An Empty result means no slot, and nothing is inserted.
                            PointF point = GetRectanglePositionFromIndex((int)position.X, (int)position.Y, GetDiagram(selDiag));
                            if (point != PointF.Empty)
                            {
                                InsertNode(diagram, node, point);
                                // An overlapping input or output block stays inserted, but the
                                // caller receives Empty and ValidateNewPosition is not called for
                                // it.
                                if (node.IsIntersectingAtvCustomFB(fromUserAction))
                                {
                                    foundPosi = System.Drawing.PointF.Empty;
                                }
                                else
                                {
                                    foundPosi = position;
                                    node.ValidateNewPosition();
                                }
                            }
                        }

                        // Runs for every branch, including nodes that were never inserted.
                        if (hmiMode == HmiMode.Monitoring || hmiMode == HmiMode.Simulation)
                        {
                            node.EditStyle.Enabled = false;
                        }
                    }
                }
            }
            return foundPosi;
        }
        
        /// <summary>
        /// Moves the block down 75 units at a time, recursing until it stops overlapping or the
        /// next Y would reach the panel's Height. For example, starting at Y = 100 with Height 300,
        /// it tries 175, then 250; 325 is not below 300, so the block stays at 250 even if it still
        /// overlaps. Any exception ends the search silently.
        /// </summary>
        private void MoveIfIntersecting(AtvLogicCustomFB functionBlock, bool fromUserAction, WorkspaceType selDiag, string name, PointF position)
        {
            try
            {
                if (functionBlock.IsIntersecting(fromUserAction))
                {
                    position = new PointF(position.X, position.Y + 75);
                    if (position.Y < this.Height)
                    {
                        this.MoveFB(selDiag, functionBlock.Name, position);
                        MoveIfIntersecting(functionBlock, fromUserAction, selDiag, functionBlock.Name, position);
                    }
                }
            }
            catch (Exception)
            {
            }
        }

		/// <summary>
		/// Remove a function-block from the diagram.
		/// </summary>
		/// <param name="selDiag">Selected diagram</param>
		/// <param name="name">Name of the function-block to remove</param>
		/// <returns>False if no node with this name exist</returns>
		public bool RemoveFB(WorkspaceType selDiag, string name)
		{
			bool hasSucceeded = false;
			Diagram diagram = GetDiagram(selDiag);

			if(InvokeRequired)
			{
				hasSucceeded = (bool)Invoke(removeFBDelegate, selDiag, name);
			}
			else
			{
				if(diagram == null)
				{
					hasSucceeded = false;
				}
				else
				{
					Node node = diagram.Model.GetChildByName(name);
					if (node == null)
					{
						hasSucceeded = false;
					}
					else if (node is AtvLogicCustomFB)
					{
						hasSucceeded = diagram.Model.RemoveChild(node);
					}
					else
					{
						hasSucceeded = false ;
					}
				}
			}

			return hasSucceeded;
		}

		/// <summary>
		/// Classic blocks get both move axes unlocked before their pin point is set. Input and
		/// output blocks convert the position from slot indices, as in AddNewFB. A missing node or
		/// an unknown prefix returns false.
		/// </summary>
		public bool MoveFB(WorkspaceType selDiag, string name, PointF position)
		{
			bool hasSucceeded = false;
			if (InvokeRequired)
			{
				hasSucceeded = (bool)this.Invoke(moveFBDelegate, selDiag, name, position);
			}
			else
			{
				Diagram diagram = GetDiagram(selDiag);
				if (diagram != null)
				{
					AtvLogicCustomFB node = diagram.Model.GetChildByName(name) as AtvLogicCustomFB;
					if (node != null)
					{
						if (node.Name.StartsWith(settings.ClassicFBStartName))
						{
							node.EditStyle.AllowMoveX = true;
							node.EditStyle.AllowMoveY = true;
							node.PinPoint = new PointF(position.X, position.Y);
							node.ValidateNewPosition();
							hasSucceeded = true;
						}
						else if (node.Name.StartsWith(settings.InputFBStartName) || node.Name.StartsWith(settings.OutputFBStartName))
						{
							node.PinPoint = GetRectanglePositionFromIndex((int)position.X, (int)position.Y, GetDiagram(selDiag));
							node.ValidateNewPosition();
							hasSucceeded = true;
						}
					}
				}
			}

			return hasSucceeded;
		}

		/// <summary>
		/// Used to insert new FB badly.
		/// </summary>
		/// <param name="fbParam">List of the FB's parameters</param>
		/// <param name="selDiag">Selected diagram</param>
		/// <param name="position">Node position</param>
		public void ForceAddNewFB(WorkspaceType selDiag, PointF position, HmiFunctionBlockParameters fbParam)
		{
			if(InvokeRequired)
			{
				this.BeginInvoke(forceAddNewFBDelegate, selDiag, position, fbParam);
			}
			else
			{
				//create new AtvLogicCustomFB node
                AtvLogicCustomFB mNode = new AtvLogicCustomFB(fbParam, this);

                if (mNode.Name.StartsWith(settings.ClassicFBStartName))
                {
                    InsertNode(GetDiagram(selDiag), mNode, position);
                }
                else if (mNode.Name.StartsWith(settings.InputFBStartName) || mNode.Name.StartsWith(settings.OutputFBStartName))
                {
                    PointF point = GetRectanglePositionFromIndex((int)position.X, (int)position.Y, GetDiagram(selDiag));
                    InsertNode(GetDiagram(selDiag), mNode, point);
                }
				mNode.ValidateNewPosition();

				if (hmiMode == HmiMode.Monitoring || hmiMode == HmiMode.Simulation)
				{
					mNode.EditStyle.Enabled = false;
				}
			}
		}

		/// <summary>
		/// Used to remove a FB badly.
		/// </summary>
		/// <param name="selDiag">Selected diagram</param>
		/// <param name="name">Node name</param>
		public void ForceRemoveFB(WorkspaceType selDiag, string name)
		{
			Diagram diagram = GetDiagram(selDiag);

			if(InvokeRequired)
			{
				this.BeginInvoke(forceRemoveFBDelegate, selDiag, name);
			}
			else
			{
				Node nod = diagram.Model.GetChildByName(name);
				if(nod != null)
				{
					diagram.Model.RemoveChild(nod);
				}
			}
		}

		/// <summary>
		/// Passes the link to TryCreateNewAtvLink on the chosen workspace's diagram and returns its
		/// result.
		/// </summary>
		public bool TryLink(WorkspaceType selDiag, HmiFBLink link)
		{
			Diagram diagram = GetDiagram(selDiag);
			return TryCreateNewAtvLink(link, diagram);
		}

		public void AddLink(WorkspaceType selDiag, HmiFBLink link)
		{
			Diagram diagram = GetDiagram(selDiag);
			CreateNewAtvLink(link, diagram);
		}

		/// <summary>
		/// Remove a link between two function-blocks.
		/// </summary>
		/// <param name="selDiag">Selected diagram</param>
		/// <param name="linkId">The idetifier of the connector.</param>
		/// <returns>false if the link is not found</returns>
		public bool RemoveLink(WorkspaceType selDiag, string linkId)
		{
			bool returnVal = false;
			Diagram diagram = GetDiagram(selDiag);

			if(diagram != null)
			{
				if(!string.IsNullOrEmpty(linkId))
				{
					Node node = diagram.Model.GetChildByName(linkId);
					if(node is AtvLogicPolyLineConnector)
					{
						returnVal = diagram.Model.RemoveChild(node);
						CreateRoundOnLinksFromSamePort();
					}
				}
			}
			return returnVal;
		}

		/// <summary>
		/// Find, copy, paste, cut, select-all and zoom return true directly. Alignment, spacing and
		/// execution-order commands return true only if no selected block overlaps after the
		/// layout. Find is handled before the chain, so it reaches the final else and still commits
		/// positions. An unknown id returns false, and the selected blocks are rolled back with
		/// UndoHmiPos.
		/// </summary>
		public bool ExecuteHmiCommand(string commandId)
		{
			bool returnVal = false;
			bool wasSupported = true;

			if(commandId == settings.ServiceFind)
			{
				LaunchFindDialogBox();
				returnVal = true;
			}

			// Set the diagram to design mode that is to say to disable drawing.
			CurrentDiagram.BeginUpdate();

            // Find the service to perform
            if (string.Equals(commandId, settings.ServiceAlignLeft))
            {
                CurrentDiagram.AlignLeft();
            }
            else if (string.Equals(commandId, settings.ServiceAlignRight))
            {
                CurrentDiagram.AlignRight();
            }
            else if (string.Equals(commandId, settings.ServiceAlignTop))
            {
                CurrentDiagram.AlignTop();
            }
            else if (string.Equals(commandId, settings.ServiceAlignBottom))
            {
                CurrentDiagram.AlignBottom();
            }
            else if (string.Equals(commandId, settings.ServiceAlignCenter))
            {
                CurrentDiagram.AlignCenter();
            }
            else if (string.Equals(commandId, settings.ServiceAlignMiddle))
            {
                CurrentDiagram.AlignMiddle();
            }
            else if (string.Equals(commandId, settings.ServiceHorizontalSpacing))
            {
                // The selection is sanitised and sorted by X so that SpaceAcross distributes
                // blocks in left-to-right order; vertical spacing does the same by Y.
                SanitizeSelectionList();
                this.blockComparer.ComparisonMethod = AtvLogicBlockComparer.ComparisonType.x;
                CurrentDiagram.Controller.SelectionList.Sort(this.blockComparer);
                CurrentDiagram.SpaceAcross();
            }
            else if (string.Equals(commandId, settings.ServiceVerticalSpacing))
            {
                SanitizeSelectionList();
                this.blockComparer.ComparisonMethod = AtvLogicBlockComparer.ComparisonType.y;
                CurrentDiagram.Controller.SelectionList.Sort(this.blockComparer);
                CurrentDiagram.SpaceDown();
            }
            else if (string.Equals(commandId, settings.ServiceCopy))
            {
                ProcessCopy(CurrentDiagram);
                returnVal = true;
            }
            else if (string.Equals(commandId, settings.ServicePaste))
            {
                PreProcessPaste();
                returnVal = true;
            }
            else if (string.Equals(commandId, settings.ServiceCut))
            {
                // Cut is a copy followed by a delete, after which the cut, copy and paste states
                // are refreshed from the new selection and the kernel's clipboard state.
                ProcessCopy(CurrentDiagram);
                ProcessDelete(CurrentDiagram);
                returnVal = true;
                UpdateCutCopyUI();
                UpdatePasteUI(atvLogic.CanPasteElements);
            }
            else if (string.Equals(commandId, settings.ServiceSelectAll))
            {
                ProcessSelectAll(CurrentDiagram);
                returnVal = true;
                UpdateCutCopyUI();
                UpdatePasteUI(atvLogic.CanPasteElements);
            }
            else if (string.Equals(commandId, settings.ServiceActivateZoom))
            {
                // Toggles the zoom dock and mirrors its visibility into the function's checked
                // attribute; the nested BeginUpdate/EndUpdate brackets only the show step.
                if(ZoomPanel.Visible == true)
                {
                    this.dockingManager1.SetDockVisibility(ZoomPanel, false);
                    GetAtvLogicComFmkBrick().functionManager.ChangeFunctionState(settings.FunctionModelId, settings.ServiceActivateZoom, settings.CheckedAttributePath, "false");
                }
                else
                {
                    CurrentDiagram.BeginUpdate();
                    this.dockingManager1.SetDockVisibility(ZoomPanel, true);
                    CurrentDiagram.EndUpdate();
                    GetAtvLogicComFmkBrick().functionManager.ChangeFunctionState(settings.FunctionModelId, settings.ServiceActivateZoom, settings.CheckedAttributePath, "true");
                }

                returnVal = true;
            }
			else if(string.Equals(commandId, settings.ServiceSetViewExecOrder))
			{
				EO_enableExecutionOrder(atvLogic.GetExecutionOrder());
			}
			else
			{
				wasSupported = false;
			}

			// Only selected function blocks are collected, so links in the selection are neither
			// validated nor moved.
			NodeCollection nodes = new NodeCollection();

            for(int i = 0; i < CurrentDiagram.Controller.SelectionList.Count; i++)
            {
                if (CurrentDiagram.Controller.SelectionList[i] is AtvLogicCustomFB)
                {
                    nodes.Add(CurrentDiagram.Controller.SelectionList[i]);
                }
            }

			// The overlap check applies only to supported commands that have not already set a
			// result, which means the alignment, spacing and execution-order commands.
			if (wasSupported && !returnVal)
			{
				returnVal = true;

				foreach (AtvLogicCustomFB node in nodes)
				{
					if (node.IsIntersecting(true))
					{
						returnVal = false;
						break;
					}
				}
			}

            // Link selection is switched off for the collected blocks while their positions are
            // rolled back or committed, and switched on again afterwards.
            SetLinkSelectionState(nodes,false);

			if (!returnVal)
			{
				foreach(AtvLogicCustomFB node in nodes)
				{
					node.UndoHmiPos();
				}
			}
			else
			{
				// StartMultipleActions and StopMultipleActions bracket the per-block
				// MoveFunctionBlock calls so the kernel receives them as one batch.
				atvLogic.StartMultipleActions();

				foreach (AtvLogicCustomFB node in nodes)
				{
					node.ValidateNewPosition();
					atvLogic.MoveFunctionBlock(node.Name, node.PinPoint, GetDiagramKernelId(CurrentDiagram));
				}   
			
				atvLogic.StopMultipleActions();
			}

            SetLinkSelectionState(nodes, true);


			//Set the diagram back to usable mode, that is enable drawing
			CurrentDiagram.EndUpdate();


			return returnVal;
		}

		/// <summary>
		/// Searches only the current diagram and updates every group whose name matches. Label 0 is
		/// the name and label 1 the comment; hiding uses a transparent font colour rather than
		/// removing the label. Only the comment text is replaced, and the name text is left as is.
		/// </summary>
		public void ModifyFBNameAndComment(string nodeName, string nodeComment, bool commentVisible, bool nameVisible)
		{
			foreach(Node node in CurrentDiagram.Model.Nodes)
			{
				Group aGroup = node as Group;

				if(aGroup != null && string.Equals(aGroup.Name, nodeName))
				{
                    if (aGroup.Labels.Count > 0)
                    {
						Syncfusion.Windows.Forms.Diagram.Label lName = aGroup.Labels[0];
						if(nameVisible)
						{
							lName.FontColorStyle.Color = Color.Black;
						}
						else
						{
							lName.FontColorStyle.Color = Color.Transparent;
						}
					}

                    if (aGroup.Labels.Count > 1)
					{
						Syncfusion.Windows.Forms.Diagram.Label lName = aGroup.Labels[1];
                        lName.Text = nodeComment;

						if(commentVisible)
						{
							lName.FontColorStyle.Color = Color.Black;
						}
						else
						{
							lName.FontColorStyle.Color = Color.Transparent;
						}
                    }

					// Custom blocks reposition their comment label after the text change, and the
					// diagram is refreshed for each match.
					AtvLogicCustomFB acfb = aGroup as AtvLogicCustomFB ;
					if (acfb != null)
					{
						acfb.LocateComment();
					}
					
					CurrentDiagram.Refresh() ;
				}
			}
		}
	}
}
