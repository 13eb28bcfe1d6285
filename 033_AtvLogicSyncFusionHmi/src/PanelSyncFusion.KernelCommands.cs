/*
 * Carries out the commands that drive the three function-block diagrams (Pre, Post, Aux): mode
 * changes, enabling and disabling editing, resizing, display preferences, live signal labels and
 * the run button. Most public methods check InvokeRequired and re-post themselves through
 * BeginInvoke with a delegate built in the constructor, so they can be called from any thread.
 * Live values reach links through three per-workspace dictionaries that map signal ids to
 * connectors. These dictionaries are filled on demand or on entering ExecuteOrder mode, and
 * cleared on returning to Normal or when every block is deleted. Selection batches are nested
 * through a depth counter, and the run-button state is read and written under a shared lock.
 */
#region

using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Resources;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using ArchitectureLayer;
using AtvLogicMain.Hmi;
using GUILibraryInterfaces.FunctionalPanel;
using AtvLogicSyncFusionHmi.Properties;
using Syncfusion.Windows.Forms.Diagram;
using Syncfusion.Windows.Forms.Diagram.Controls;
using Syncfusion.Windows.Forms.Grid;
using Syncfusion.Windows.Forms.Tools;
using Syncfusion.Windows.Forms;
using Console = System.Console;

#endregion

namespace AtvLogicSyncFusionHmi
{
	public partial class PanelSyncFusion : FunctionalPanel, IHmiKernelFmk, ISynchronizeInvoke
	{
		/// <summary>
		/// Shared by ChangeRunButton and UpdateRunButton so that btnRun's enabled state and
		/// driveIsRunning are changed together.
		/// </summary>
		private object lockUpdate = new object();
		private bool zoomMenuItemEnabled = true;
		private bool bDisplayName = true;
		private PointF prePastePinPoint = PointF.Empty;
		private bool bEnableRemoveNode = true;
		private bool bDisplayComments = true;
		/// <summary>
		/// Background given to all three diagrams when editing is locked, by DisableHmiButtonMenu
		/// and DisableDiagram.
		/// </summary>
		private Color diagramDisabledColor = Color.FromArgb(255, 128, 164, 231);
		private AtvLogicBlockComparer blockComparer = new AtvLogicBlockComparer();
		/// <summary>
		/// Maps a signal id to the Pre link that shows its value; an empty dictionary is taken to
		/// mean it has not been filled yet.
		/// </summary>
		private Dictionary<string, AtvLogicPolyLineConnector> connectorsPreDictionary = new Dictionary<string, AtvLogicPolyLineConnector>();
		private Dictionary<string, AtvLogicPolyLineConnector> connectorsAuxDictionary = new Dictionary<string, AtvLogicPolyLineConnector>();
		private Dictionary<string, AtvLogicPolyLineConnector> connectorsPostDictionary = new Dictionary<string, AtvLogicPolyLineConnector>();
		private List<PaletteGroupView> paletteList = new List<PaletteGroupView>();
		private Color stieColor = Color.FromArgb(255, 98, 172, 30);
		/// <summary>
		/// Names of the nodes to reselect in each diagram when the outermost
		/// EnableMultipleSelection batch closes; names that no longer resolve are skipped then.
		/// </summary>
		private List<string> multipleSelectionPre = new List<string>();
		private List<string> multipleSelectionPost = new List<string>();
		private List<string> multipleSelectionAux = new List<string>();

		/// <summary>
		/// Initializes the three diagrams in turn, pumping pending window messages between them
		/// when isDoEventsEnabled is set, and keeps the diagram area hidden.
		/// </summary>
		public PanelSyncFusion()
		{
			InitializeComponent();
			// True only when the configured threading model string is exactly "dtmThread".
			dtmThread = ArchitectureLayer.Architecture.Shared.ConfigUtils.GetDTMThreadingModel() == "dtmThread";
			InitializeDiagram(diagPre);
			if (isDoEventsEnabled)
			{
				Application.DoEvents();
			}
			InitializeDiagram(diagPost);
			if (isDoEventsEnabled)
			{
				Application.DoEvents();
			}
			InitializeDiagram(diagAux);
			if (isDoEventsEnabled)
			{
				Application.DoEvents();
			}
			DiagramsPanel.Visible = false;
			// These delegates let the matching methods re-post themselves onto the UI thread, so
			// they must exist before any off-thread call arrives.
			delegateDisableHmiButtonMenu = new InvokeIDisableHmiButtonMenu(DisableHmiButtonMenu);
			delegateCreateNewAtvLink = new InvokeCreateNewAtvLink(CreateNewAtvLink);
			delegateDeleteAllFunctionBlocks = new InvokeIDeleteAllFunctionBlocks(DeleteAllFunctionBlocks);
			delegateInitializePanelOnAtvLogicImport = new InvokeInitializePanelOnAtvLogicImport(InitializePanelOnAtvLogicImport);
			synchronizedChangedDelegate = new InvokeOnSynchronizationChanged(OnSynchronizationChanged);
			createRoundsOnLinksDelegate = new InvokeCreateRoundOnLinks(CreateRoundOnLinksFromSamePort);
			disableDiagramDelegate = new InvokeDisableDiagram(DisableDiagram);
			createRoundOnLinksSamePortDelegate = new InvokeCreateRoundOnLinksSamePort(CreateRoundOnLinksFromSamePort);
			addNewFBDelegate = new InvokeIAddNewFB(AddNewFB);
			forceAddNewFBDelegate = new InvokeIForceAddNewFB(ForceAddNewFB);
			moveFBDelegate = new InvokeIMoveFB(MoveFB);
			executionOrderEnableDiagramDelegate = new InvokeExecutionOrderEnableDiagram(EO_EnableDiagrams);
			changeHmiModeDelegate = new InvokeIChangeHmiMode(ChangeMode);
			hideExecutionOrderDelegate = new InvokeHideExecutionOrder(HideExecutionOrderPanel);
			changeWorkspaceSizeDelegate = new InvokeChangeWorkspaceSize(ChangeWorkspaceSize);
			setHmiPreferencesDelegate = new InvokeSetHmiPreferences(SetHmiPreferences);
			isFunctionBlockAtPointLegalDelegate = new InvokeIsFunctionBlockAtPointLegal(IsFunctionBlockAtPointLegal);
			removeFBDelegate = new InvokeRemoveFB(RemoveFB);
			forceRemoveFBDelegate = new InvokeForceRemoveFB(ForceRemoveFB);
			clearSelectionListDelegate = new InvokeClearSelectionList(ClearSelectionList);
			// Only reserves capacity for one entry per toolbar button; the list itself starts
			// empty.
			toolboxButtonStatus = new List<bool>(AtvlogicToolBar.Buttons.Count);
		}

		/// <summary>
		/// Sets the execution number of each named block in the chosen diagram, for example {"FB3":
		/// 2} gives FB3 the number 2; unknown names, non-block nodes and an unresolved diagram are
		/// ignored.
		/// </summary>
		public void ModifyExecuteOrder(WorkspaceType selDiag, Dictionary<string, int> fbToModify)
		{
			var diag = GetDiagram(selDiag);

			if (diag != null)
			{
				// Keys and Values of the same dictionary enumerate in matching order, so keys[i]
				// and vals[i] stay paired after the copy.
				var keys = new string[fbToModify.Keys.Count];
				fbToModify.Keys.CopyTo(keys, 0);
				var vals = new int[fbToModify.Values.Count];
				fbToModify.Values.CopyTo(vals, 0);
				if (fbToModify.Keys.Count == fbToModify.Values.Count)
				{
					for (var i = 0; i < fbToModify.Keys.Count; i++)
					{
						var customBlock = diag.Model.GetChildByName(keys[i]) as AtvLogicCustomFB;
						if (customBlock != null)
						{
							customBlock.ExecutionNumber = vals[i];
						}
					}
				}
			}
		}

		/// <summary>
		/// Resizes the chosen document and moves the output blocks so they keep their distance from
		/// the right edge; input blocks are only raised above other nodes.
		/// </summary>
		public void ChangeWorkspaceSize(SizeF newSize, WorkspaceType selDiag)
		{
			var diag = GetDiagram(selDiag);
			if (diag != null)
			{
				if (InvokeRequired)
				{
					BeginInvoke(changeWorkspaceSizeDelegate, new object[] { newSize, selDiag });
					return;
				}

				diag.BeginUpdate();
				var ps = diag.Model.DocumentSize;
				// The old size is copied before SetSize so the width delta can still be computed
				// afterwards.
				var lastSize = new SizeF(ps.Width, ps.Height);
				ps.SetSize(newSize.Width, newSize.Height, ps.HeightMeasureUnit);
				SetDecoration(diag);
				foreach (Node node in diag.Model.Nodes)
				{
					var outputFB = node as AtvLogicCustomFB;
					if (outputFB != null)
					{
						if (outputFB.IsOutputFB)
						{
							// Only the width change moves output blocks; for example, a width
							// going from 800 to 1000 shifts each output block 200 to the right,
							// while a height change moves nothing. The link is redrawn so it
							// follows the block.
							node.Translate(newSize.Width - lastSize.Width, 0);
							outputFB.RedrawLink();
							diag.Model.BringToFront(node);
						}
						else if (outputFB.IsInputFB)
						{
							diag.Model.BringToFront(node);
						}
					}
				}
				diag.EndUpdate();
			}
		}

		/// <summary>
		/// Applies grid, zoom and display settings to all three diagrams; block labels are only
		/// touched when the comment or number flag actually differs from the current one.
		/// </summary>
		public void SetHmiPreferences(bool displayGrid, bool displayComment, bool displayNumber, float gridSize, bool zoomAutoHide, int zoom)
		{
			if (InvokeRequired)
			{
				BeginInvoke(setHmiPreferencesDelegate, new object[] { displayGrid, displayComment, displayNumber, gridSize, zoomAutoHide, zoom });
				return;
			}

			var commentChanged = false;
			if (displayComment != BDisplayComments)
			{
				commentChanged = true;
				bDisplayComments = displayComment;
			}

			var nameChanged = false;
			if (displayNumber != BDisplayName)
			{
				nameChanged = true;
				bDisplayName = displayNumber;
			}

			SetZoomAutoHide(zoomAutoHide);

			Diagram[] diagrams =
			{
				diagPre,
				diagPost,
				diagAux,
			};

			foreach (var dia in diagrams)
			{
				dia.Controller.View.Grid.HorizontalSpacing = gridSize;
				dia.Controller.View.Grid.VerticalSpacing = gridSize;
				dia.Controller.View.Grid.Visible = displayGrid;
				dia.Controller.View.Magnification = zoom;
				// Turns magnification into a zoombar step of 25 per step from 25: 100 gives 3, 25
				// gives 0. The value is taken from CurrentDiagram, so each pass writes the same
				// step.
				Zoombar.Value = (int) ((CurrentDiagram.Controller.View.Magnification - 25f) / 25f);
				// Walking every node and refreshing is skipped when neither display flag changed.
				if (commentChanged || nameChanged)
				{
					foreach (Node node in dia.Model.Nodes)
					{
						var block = node as AtvLogicCustomFB;
						if (block != null)
						{
							if (commentChanged)
							{
								block.DisplayComments = BDisplayComments;
							}
							if (nameChanged)
							{
								block.DisplayBlockNumber = BDisplayName;
							}
						}

						var polyLineConnector = node as AtvLogicPolyLineConnector;
						if (polyLineConnector != null)
						{
							polyLineConnector.Configure(polyLineConnector.connexionType,
									atvLogic.BooleanFalseLinkArgbColor,
									atvLogic.BooleanTrueLinkArgbColor);
						}
					}
					dia.Refresh();
				}
			}


			// A second pass recolors every link in all three diagrams whether or not a flag
			// changed, so link colors always follow atvLogic's current boolean true and false
			// colors.
			Diagram[] diagrams2 =
			{
				diagPre,
				diagPost,
				diagAux,
			};

			foreach (var dia in diagrams2)
			{
				foreach (var node in dia.Model.Nodes)
				{
					var polyLineConnector = node as AtvLogicPolyLineConnector;
					if (polyLineConnector != null)
					{
						polyLineConnector.Configure(polyLineConnector.connexionType,
						                            atvLogic.BooleanFalseLinkArgbColor, atvLogic.BooleanTrueLinkArgbColor);
					}
				}
			}
		}

		/// <summary>
		/// Switches between a locked monitoring layout (true) and the editing layout (false),
		/// changing node editability, background, toolbar, menu, palette and HMI mode together.
		/// </summary>
		public void DisableHmiButtonMenu(bool disableOn)
		{
			if (InvokeRequired)
			{
				BeginInvoke(delegateDisableHmiButtonMenu, new object[] { disableOn });
				return;
			}
			// Any current selection is dropped first so no node stays selected across the switch.
			CurrentDiagram?.Controller?.SelectionList?.Clear();
			if (disableOn)
			{
				Diagram[] diagrams =
				{
					diagPre,
					diagPost,
					diagAux,
				};

				foreach (var dia in diagrams)
				{
					for (var i = 0; i < dia.Model.Nodes.Count; i++)
					{
						dia.Model.Nodes[i].EditStyle.Enabled = false;
						var nodeFb = dia.Model.Nodes[i] as AtvLogicCustomFB;
						if (nodeFb != null)
						{
							for (var j = 0; j < nodeFb.ChildCount; j++)
							{
								nodeFb.GetChild(j).EditStyle.Enabled = false;
							}
						}
					}

					dia.Model.BackgroundStyle.Color = diagramDisabledColor;
				}
				ToolboxEnabled(false);
				EnableMenu(false);

				try
				{
					// The change to Monitoring is attempted and any exception it throws is
					// swallowed, so the rest of the layout switch still runs.
					ChangeMode(HmiMode.Monitoring);
				}
				catch (Exception)
				{
				}

				// With no program, Run is disabled; with a program whose FbstStatus is true, Run
				// keeps its previous state.
				if (atvLogic.IfProgramExists())
				{
					if (!atvLogic.FbstStatus())
					{
						btnRun.Enabled = true;
					}
				}
				else
				{
					btnRun.Enabled = false;
				}

				PaletteButtonsVisible(false);
				MonitoringDataGrid.Visible = true;
				dockingManager1.SetDockLabel(PalettePanel, Resources.Monitoring_Panel_Title);
			}
			else
			{
				try
				{
					ChangeMode(HmiMode.Normal);
				}
				catch (Exception)
				{
				}

				// A non-null hmiMessage means DisableDiagram has placed its not-editable notice,
				// so nodes, toolbox and menu stay locked even in Normal mode.
				if (hmiMessage == null)
				{
					Diagram[] diagrams =
					{
						diagPre,
						diagPost,
						diagAux
					};

					foreach (var dia in diagrams)
					{
						for (var i = 0; i < dia.Model.Nodes.Count; i++)
						{
							dia.Model.Nodes[i].EditStyle.Enabled = true;
							var nodeFb = dia.Model.Nodes[i] as AtvLogicCustomFB;
							if (nodeFb != null)
							{
								for (var j = 0; j < nodeFb.ChildCount; j++)
								{
									// Child elements of blocks are left disabled in this branch as
									// well, so only the block nodes themselves become editable
									// again.
									nodeFb.GetChild(j).EditStyle.Enabled = false;
								}
							}
						}
						if (dia.Model.BackgroundStyle != null)
						{
							dia.Model.BackgroundStyle.Color = Color.White;
						}
					}
					ToolboxEnabled(true);
					EnableMenu(true);
					btnRun.Enabled = false;
				}
				PaletteButtonsVisible(true);
				MonitoringDataGrid.Visible = false;
				dockingManager1.SetDockLabel(PalettePanel, Resources.FB_Panel_Title);
				btnUpdateMonitor.Enabled = false;
				btnMonitor.Enabled = false;
			}
		    // Runs in both branches.
		    UpdateUndoUI(false);
		}

		/// <summary>
		/// A true status disables Run and a false status enables it, under the same lock as
		/// UpdateRunButton.
		/// </summary>
		public void ChangeRunButton(bool statusRun)
		{
			lock (lockUpdate)
			{
				if (statusRun)
				{
					btnRun.Enabled = false;
				}
				else
				{
					btnRun.Enabled = true;
				}
			}
		}

		/// <summary>
		/// Nestable batch: only the first enable clears the pending names and starts updates on all
		/// three diagrams. Only a disable that brings the depth to zero or below restores the
		/// selections and ends the updates. For enable, enable, disable, disable, the diagrams
		/// begin updating at the first call and end at the last.
		/// </summary>
		public void EnableMultipleSelection(bool enable)
		{
			if (enable)
			{
				multipleSelectionDepth++;
			}
			else
			{
				multipleSelectionDepth--;
			}

			if (enable && multipleSelectionDepth == 1)
			{
				multipleSelectionPre.Clear();
				multipleSelectionPost.Clear();
				multipleSelectionAux.Clear();

				diagPre.BeginUpdate();
				diagPost.BeginUpdate();
				diagAux.BeginUpdate();
			}
			else if (multipleSelectionDepth <= 0)
			{
				// Clamping keeps extra disable calls from leaving a negative depth that would
				// block the next batch from starting.
				multipleSelectionDepth = 0;
				if (multipleSelectionPre.Count > 0)
				{
					diagPre.Controller.SelectionList.Clear();
					foreach (var name in multipleSelectionPre)
					{
						var nodeByName = diagPre.Model.GetChildByName(name);
						if (nodeByName != null)
						{
							diagPre.Controller.SelectionList.Add(nodeByName);
						}
					}
					// Called after each diagram whose pending list is non-empty, so it may run up
					// to three times in one close.
					SetFirstNodeSelectedInColor();
				}

				if (multipleSelectionPost.Count > 0)
				{
					diagPost.Controller.SelectionList.Clear();
					foreach (var name in multipleSelectionPost)
					{
						var nodeByName = diagPost.Model.GetChildByName(name);
						if (nodeByName != null)
						{
							diagPost.Controller.SelectionList.Add(nodeByName);
						}
					}
					SetFirstNodeSelectedInColor();
				}

				if (multipleSelectionAux.Count > 0)
				{
					diagAux.Controller.SelectionList.Clear();
					foreach (var name in multipleSelectionAux)
					{
						var nodeByName = diagAux.Model.GetChildByName(name);
						if (nodeByName != null)
						{
							diagAux.Controller.SelectionList.Add(nodeByName);
						}
					}
					SetFirstNodeSelectedInColor();
				}
				diagPre.EndUpdate();
				diagPost.EndUpdate();
				diagAux.EndUpdate();
			}
		}

		/// <summary>
		/// Resolves the given names in the chosen diagram, keeps only function blocks, and hands
		/// them to SetLinkSelectionState with false; names that do not resolve to a block are
		/// dropped.
		/// </summary>
		public void SelectNodesBeforeMove(WorkspaceType selDiag, Collection<string> nodesConcerned)
		{
			var diag = GetDiagram(selDiag);
			NodeCollection nodes = new NodeCollection();
			foreach (var nodeC in nodesConcerned)
			{
				var nodeByName = diag.Model.GetChildByName(nodeC);
				if (nodeByName is AtvLogicCustomFB)
				{
					nodes.Add(nodeByName);
				}
			}
			SetLinkSelectionState(nodes, false);
		}

		/// <summary>
		/// Rebuilds the junction circles of one diagram. All existing circles are removed, then
		/// links are grouped by the identical start connector, and each group of two or more gets
		/// circles from CreateRoundOnLinks.
		/// </summary>
		public void CreateRoundOnLinksFromSamePort(int diagramID)
		{
			if (InvokeRequired)
			{
				BeginInvoke(createRoundsOnLinksDelegate, new object[] { diagramID });
				return;
			}

			ToggleSelectTool(false);
			var targetDiag = GetDiagram((WorkspaceType) diagramID);
			targetDiag.BeginUpdate();
			var tmpLinks = new List<AtvLogicPolyLineConnector>(targetDiag.Model.Nodes.Count);
			var tmpRounds = new List<CustomLinkCircle>(targetDiag.Model.Nodes.Count);
			// Links and circles are gathered into lists first so the model's node collection is
			// not modified while it is being enumerated.
			foreach (Node node in targetDiag.Model.Nodes)
			{
				var link = node as AtvLogicPolyLineConnector;
				if (link != null)
				{
					tmpLinks.Add(link);
				}
				else
				{
					var round = node as CustomLinkCircle;
					if (round != null)
					{
						tmpRounds.Add(round);
					}
				}
			}

			foreach (var round in tmpRounds)
			{
				targetDiag.Model.RemoveChild(round);
			}

			// Each pass takes the first remaining link and its partners and removes the whole
			// group. For links A, B, C where A and C share a start connector, pass one handles {A,
			// C}, pass two handles B alone, and the loop ends empty.
			while (tmpLinks.Count > 0)
			{
				var main = tmpLinks[0];
				var commonLinks = new List<AtvLogicPolyLineConnector>(tmpLinks.Count) { main };
				for (var i = 1; i < tmpLinks.Count; i++)
				{
					var curLink = tmpLinks[i];
					if (main.startConnector == curLink.startConnector)
					{
						commonLinks.Add(curLink);
					}
				}
				if (commonLinks.Count > 1)
				{
					CreateRoundOnLinks(commonLinks, targetDiag);
					for (var i = 1; i < commonLinks.Count; i++)
					{
						tmpLinks.Remove(commonLinks[i]);
					}
				}
				tmpLinks.RemoveAt(0);
			}
			targetDiag.EndUpdate();
			ToggleSelectTool(false);
		}

		/// <summary>
		/// Writes each value onto the link registered under its signal id in the matching
		/// workspace; ids with no registered link are ignored.
		/// </summary>
		public void UpdateSignalValue( Collection<SignalsByWorkspace> signalByWorkspaceCollection)
		{
			foreach (SignalsByWorkspace signalByWorkspace in signalByWorkspaceCollection){
				switch (signalByWorkspace.workspaceType){
					case WorkspaceType.Pre:
						// An empty dictionary is filled before use, so a workspace with no
						// registered links is refilled on every call.
						if(this.connectorsPreDictionary.Count == 0)
							this.FillDictionary(AtvLogicMain.Hmi.WorkspaceType.Pre);

						foreach (SignalValue signalValue in signalByWorkspace.signalValueCollection)
						{
							if(this.connectorsPreDictionary.ContainsKey(signalValue.Id))
								this.connectorsPreDictionary[signalValue.Id].ChangeLabel(signalValue.Value);
						}

						break;
					case WorkspaceType.Post:

						if(this.connectorsPostDictionary.Count == 0)
							this.FillDictionary(AtvLogicMain.Hmi.WorkspaceType.Post);

						foreach (SignalValue signalValue in signalByWorkspace.signalValueCollection)
						{
							if(this.connectorsPostDictionary.ContainsKey(signalValue.Id))
								this.connectorsPostDictionary[signalValue.Id].ChangeLabel(signalValue.Value);
						}

					break;
					case WorkspaceType.Aux:

						if (connectorsAuxDictionary.Count == 0)
							this.FillDictionary(AtvLogicMain.Hmi.WorkspaceType.Aux);

						foreach (SignalValue signalValue in signalByWorkspace.signalValueCollection)
						{
							if (this.connectorsAuxDictionary.ContainsKey(signalValue.Id))
								this.connectorsAuxDictionary[signalValue.Id].ChangeLabel(signalValue.Value);
						}
					break;
				}
			}
		}

		public void UpdateParameterValue(Collection<SignalValue> parameterCollection)
		{
		}

		/// <summary>
		/// Does nothing when the mode is unchanged. Leaving Monitoring or ExecuteOrder for Normal
		/// drops the id-to-link dictionaries and hides every link label. Entering ExecuteOrder from
		/// Undefined or Normal fills all three dictionaries. Monitoring and Undefined only record
		/// the new mode.
		/// </summary>
		public void ChangeMode(HmiMode mode)
		{
			if (hmiMode != mode)
			{
				if (InvokeRequired)
				{
					BeginInvoke(changeHmiModeDelegate, new object[] {mode});
					return;
				}

				Application.DoEvents();

				switch (mode)
				{
					case HmiMode.Undefined:

						break;
					case HmiMode.Monitoring:


						break;
					case HmiMode.Normal:

						if ((hmiMode == HmiMode.Monitoring) || (hmiMode == HmiMode.ExecuteOrder))
						{
							connectorsPreDictionary.Clear();
							connectorsAuxDictionary.Clear();
							connectorsPostDictionary.Clear();

							Diagram[] diagrams =
							{
								diagPre,
								diagAux,
								diagPost,
							};

							foreach (var dia in diagrams)
							{
								foreach (Node node in dia.Model.Nodes)
								{
									var polyLineConnector = node as AtvLogicPolyLineConnector;
									if (polyLineConnector != null)
									{
										polyLineConnector.HideLabel();
									}
								}

							}

						}
						break;
					case HmiMode.ExecuteOrder:
						Application.DoEvents();
						if ((hmiMode == HmiMode.Undefined) || (hmiMode == HmiMode.Normal))
						{
							FillDictionary(WorkspaceType.Pre);
							FillDictionary(WorkspaceType.Post);
							FillDictionary(WorkspaceType.Aux);
						}
						break;
				}
				// Set after the switch, so every case above compares against the previous mode.
				hmiMode = mode;
			}
		}

		public bool DriveIsRunning()
		{
			return driveIsRunning;
		}

		/// <summary>
		/// Empties all diagrams, places a single not-editable notice on the current one, locks
		/// every node, and disables all toolbar buttons except the two monitor buttons, plus the
		/// palette and menu.
		/// </summary>
		public void DisableDiagram()
		{
			if (InvokeRequired)
			{
				BeginInvoke(disableDiagramDelegate);
				return;
			}

			DeleteAllFunctionBlocks();
			// Centers the 500-wide notice horizontally; for example, a document width of 1000
			// gives x = 250, at a fixed y of 200.
			var x = CurrentDiagram.Model.DocumentSize.Width / 2 - 250;

			// The notice is created only once; its presence is also what keeps
			// DisableHmiButtonMenu from unlocking the diagrams.
			if (hmiMessage == null)
			{
				hmiMessage = new HMIMessage(x, 200f, 500f, 50f, Resources.ProgNotEditable);
				if (hmiMessage != null)
				{
                    CurrentDiagram.Model.AppendChild(hmiMessage);
                    CurrentDiagram.Model.BringToFront(hmiMessage);
				}
			}
			Diagram[] diagrams =
			{
				diagPre,
				diagPost,
				diagAux,
			};

			foreach (var dia in diagrams)
			{
				for (var i = 0; i < dia.Model.Nodes.Count; i++)
				{
					dia.Model.Nodes[i].EditStyle.Enabled = false;
					var nodeFb = dia.Model.Nodes[i] as AtvLogicCustomFB;
					if (nodeFb != null)
					{
						for (var j = 0; j < nodeFb.ChildCount; j++)
						{
							nodeFb.GetChild(j).EditStyle.Enabled = false;
						}
					}
				}
				dia.Model.BackgroundStyle.Color = diagramDisabledColor;
			}

			// IndexOfKey returns -1 for a missing key, in which case no button is spared for that
			// key.
			var monitorBtnIndex = AtvlogicToolBar.Buttons.IndexOfKey(settings.UpdateMonitorButton);
			var showMonitorIndex = AtvlogicToolBar.Buttons.IndexOfKey("btnMonitor");
			for (var i = 0; i < AtvlogicToolBar.Buttons.Count; i++)
			{
				if ((i != monitorBtnIndex) && (i != showMonitorIndex))
				{
					AtvlogicToolBar.Buttons[i].Enabled = false;
				}
			}
			PalettePanel.Enabled = false;
			EnableMenu(false);
		}

		/// <summary>
		/// Removes every block, link and junction circle from all three diagrams and drops the
		/// id-to-link dictionaries whose links disappear with them.
		/// </summary>
		public void DeleteAllFunctionBlocks()
		{
			if (InvokeRequired)
			{
				// Invoke, not BeginInvoke, so the caller only continues once the diagrams are
				// actually empty.
				Invoke(delegateDeleteAllFunctionBlocks);
				return;
			}
			ToggleSelectTool(false);
			connectorsPreDictionary.Clear();
			connectorsPostDictionary.Clear();
			connectorsAuxDictionary.Clear();
			Diagram[] diagrams =
			{
				diagPre,
				diagPost,
				diagAux,
			};

			foreach (var dia in diagrams)
			{
				dia.BeginUpdate();
				var nodesToRemove = new List<AtvLogicCustomFB>(dia.Model.Nodes.Count);
				var linksToRemove = new List<AtvLogicPolyLineConnector>(dia.Model.Nodes.Count);
				var roundsToRemove = new List<CustomLinkCircle>(dia.Model.Nodes.Count);
				// Nodes are sorted by type into lists before any removal, so removals never
				// disturb the index walk over the model.
				for (var i = 0; i < dia.Model.Nodes.Count; i++)
				{
					var nodeFb = dia.Model.Nodes[i];
					var atvLogicNode = nodeFb as AtvLogicCustomFB;
					if (atvLogicNode != null)
					{
						nodesToRemove.Add(atvLogicNode);
					}
					else
					{
						var linkNode = nodeFb as AtvLogicPolyLineConnector;
						if (linkNode != null)
						{
							linksToRemove.Add(linkNode);
						}
						else
						{
							var round = nodeFb as CustomLinkCircle;
							if (round != null)
							{
								roundsToRemove.Add(round);
							}
						}
					}
				}
				for (var i = 0; i < nodesToRemove.Count; i++)
				{
					if (dia.Model.GetChildIndex(nodesToRemove[i]) != -1)
					{
						// Only the view is cleared: the kernel's program is left as it is, and the
						// kernel's callers clear it themselves first.
						dia.Model.RemoveChild(nodesToRemove[i]);
					}
				}
				// Blocks go first, then links, then circles; the GetChildIndex check skips any
				// entry that is already gone from the model when its turn comes.
				for (var i = 0; i < linksToRemove.Count; i++)
				{
					if (dia.Model.GetChildIndex(linksToRemove[i]) != -1)
					{
						dia.Model.RemoveChild(linksToRemove[i]);
					}
				}
				for (var i = 0; i < roundsToRemove.Count; i++)
				{
					if (dia.Model.GetChildIndex(roundsToRemove[i]) != -1)
					{
						dia.Model.RemoveChild(roundsToRemove[i]);
					}
				}
				dia.EndUpdate();
			}
			ToggleSelectTool(false);
		}

		/// <summary>
		/// Acts only while Run is enabled. A true run while driveIsRunning is set clears it, shows
		/// image 20 with the run tooltip and disables monitor update. A false run while not running
		/// sets it, shows image 21 with the stop tooltip and enables monitor update. Other
		/// combinations leave everything as it is.
		/// </summary>
		public void UpdateRunButton(bool run)
		{
			lock (lockUpdate)
			{
				if (btnRun.Enabled)
				{
					if (run && driveIsRunning)
					{
						driveIsRunning = false;
						btnRun.ImageIndex = 20;
						btnRun.ToolTipText = Resources.btnRunTooltipRun;
						btnUpdateMonitor.Enabled = false;
					}
                    else if(!run && ! driveIsRunning)
                    {
                        driveIsRunning = true;
                        btnRun.ImageIndex = 21;
                        btnRun.ToolTipText = Resources.btnRunTooltipStop;
                        btnUpdateMonitor.Enabled = true;

                    }

				}
			}
		}
	}
}
