using System;
using System.Collections.ObjectModel;
using System.Collections.Generic;
using System.Drawing;
using System.ComponentModel;

namespace AtvLogicMain.Hmi
{
    /// <summary>
    /// Commun interface between Hmi and User interface
    /// </summary>
    public interface IHmiKernelFmk : ISynchronizeInvoke
    {
        /// <summary>
        /// Execution order panel is visible
        /// </summary>
        bool ExecutionOrderPanelVisible { get; }
        
        /// <summary>
        /// Set available fb list by name and image
        /// </summary>
        /// <param name="tmpPalet">List of fb informations</param>
        void SetFBPalette(Dictionary<string, Bitmap> tmpPalet);

        /// <summary>
        /// Add fb for user action
        /// </summary>
        /// <param name="selDiag">Workspace</param>
        /// <param name="position">Position to place fb</param>
        /// <param name="fbParam">Informations of fb</param>
        /// <param name="fromUserAction">If this action come from user</param>
        PointF AddNewFB(WorkspaceType selDiag, PointF position, HmiFunctionBlockParameters fbParam, bool fromUserAction);

        /// <summary>
        /// Remove one existing fb by name
        /// </summary>
        /// <param name="selDiag">Workspace</param>
        /// <param name="name">Fb name to remove</param>
        bool RemoveFB(WorkspaceType selDiag, string name);

        /// <summary>
        /// Move one existing fb
        /// </summary>
        /// <param name="selDiag">Workspace</param>
        /// <param name="name">Name of fb to move</param>
        /// <param name="position">Coordinates to place the fb</param>
        bool MoveFB(WorkspaceType selDiag, string name, PointF position);

        /// <summary>
        /// Add fb forcing from kernel, not from ui
        /// </summary>
        /// <param name="selDiag">Workspace</param>
        /// <param name="position">Coordinates to place the fb</param>
        /// <param name="fbParam">Informations of the fb</param>
        void ForceAddNewFB(WorkspaceType selDiag, PointF position, HmiFunctionBlockParameters fbParam);

        /// <summary>
        /// Remove fb forcing from kernel, not from ui
        /// </summary>
        /// <param name="selDiag">Workspace</param>
        /// <param name="name">Fb name to remove</param>
        void ForceRemoveFB(WorkspaceType selDiag, string name);

        /// <summary>
        /// Create one link on ui from kernel, not from user
        /// </summary>
        /// <param name="selDiag">Workspace</param>
        /// <param name="link">Informations of the link</param>
        bool TryLink(WorkspaceType selDiag, HmiFBLink link);

        /// <summary>
        /// Create one link on ui from user
        /// </summary>
        /// <param name="selDiag">Workspace</param>
        /// <param name="link">Informations of the link</param>
        void AddLink(WorkspaceType selDiag, HmiFBLink link);

        /// <summary>
        /// Remove one link on ui from user
        /// </summary>
        /// <param name="selDiag">Workspace</param>
        /// <param name="linkId">Id of the link</param>
        bool RemoveLink(WorkspaceType selDiag, string linkId);

        /// <summary>
        /// Execute one hmi command from kernel
        /// </summary>
        /// <param name="commandId">Command to execute</param>
        bool ExecuteHmiCommand(string commandId);

        /// <summary>
        /// Enable multiple selection of fb on workspaces
        /// </summary>
        /// <param name="enable">Enable or disable multiple selection</param>
        void EnableMultipleSelection(bool enable);

        /// <summary>
        /// Change fb selections status from user to change multiple selection color
        /// </summary>
        /// <param name="selDiag">Workspace</param>
        /// <param name="nodesConcerned">Fbs concerned</param>
        void SelectNodesBeforeMove(WorkspaceType selDiag, Collection<String> nodesConcerned);

        /// <summary>
        /// Modify fb comment and name, with theire visiblity
        /// </summary>
        /// <param name="nodeName">Name of fb to modify</param>
        /// <param name="nodeComment">New name of fb</param>
        /// <param name="commentVisible">Hide or display comment</param>
        /// <param name="nameVisible">Hide or display name</param>
        void ModifyFBNameAndComment(string nodeName, string nodeComment, bool commentVisible, bool nameVisible);

        /// <summary>
        /// Modify execution order of fb
        /// </summary>
        /// <param name="selDiag">Workspace</param>
        /// <param name="fbToModify">Collection of fb name and execute order</param>
        void ModifyExecuteOrder(WorkspaceType selDiag, Dictionary<string, int> fbToModify);

        /// <summary>
        /// Change size of workspace
        /// </summary>
        /// <param name="newSize">New workspace size</param>
        /// <param name="selDiag">Workspace</param>
        void ChangeWorkspaceSize(SizeF newSize, WorkspaceType selDiag);

        /// <summary>
        /// Set Hmi preferences values from user
        /// </summary>
        /// <param name="displayGrid">Display grid</param>
        /// <param name="displayComment">Display fb comment</param>
        /// <param name="displayNumber">Display port numbers</param>
        /// <param name="gridSize">Size of grid</param>
        /// <param name="zoomAutoHide">Hide zoom button is his not use</param>
        /// <param name="zoom">Zoom value</param>
        void SetHmiPreferences(bool displayGrid, bool displayComment, bool displayNumber, float gridSize, bool zoomAutoHide, int zoom);

        /// <summary>
        /// Disable mode button, use for user customization
        /// </summary>
        /// <param name="disableOn">If disable or enable</param>
        void DisableHmiButtonMenu(bool disableOn);

        /// <summary>
        /// Change display run button color state
        /// </summary>
        /// <param name="statusRun">Set status run or not</param>
        void ChangeRunButton(bool statusRun);

        /// <summary>
        /// Try to create one round on link if input has multiple link, select etc
        /// </summary>
        /// <param name="diagramID">Workspace</param>
        void CreateRoundOnLinksFromSamePort(int diagramID);

        /// <summary>
        /// Set signal value from kernel
        /// </summary>
        /// <param name="signalByWorkspaceCollection">Signal value to place on workspace</param>
        void UpdateSignalValue(Collection<SignalsByWorkspace> signalByWorkspaceCollection);

        /// <summary>
        /// Set parameter value from kernel
        /// </summary>
        /// <param name="parameterCollection">Parameters to change and value</param>
        void UpdateParameterValue(Collection<SignalValue> parameterCollection);

        /// <summary>
        /// Change mode of HMI to user customisation
        /// </summary>
        /// <param name="mode">Mode to change</param>
        void ChangeMode(HmiMode mode);

        /// <summary>
        /// Initialize value in monitoring datagrid parameter
        /// </summary>
        /// <param name="parameters">Parameters</param>
        /// <param name="m00xComments">M00x comments of parameters</param>
        /// <param name="m00xDisplays">M00X displays parameters</param>
        void InitializeMonitoringDatagrid(Collection<MonitoringHMIParameter> parameters, String[] m00xComments, int[] m00xDisplays);

        /// <summary>
        /// Change one value parameter in monitoring datagrid
        /// </summary>
        /// <param name="parameterName">Name of parameter to change value</param>
        /// <param name="parameterValue">Value of parameter to set</param>
        /// <param name="display">Display parameter in drive panel</param>
        void MonitoringDataGridRefreshDisplay(String parameterName, object parameterValue, int display);

        /// <summary>
        /// Disable diagram current edit
        /// </summary>
        void DisableDiagram();

        /// <summary>
        /// Clear all fb on ui but not diagram
        /// </summary>
        void DeleteAllFunctionBlocks();

        /// <summary>
        /// Get current workspace id
        /// </summary>
        /// <returns>Return workspace id</returns>
        int CurrentDiagramId();

        /// <summary>
        /// Get workspace diagram size
        /// </summary>
        /// <param name="diagramID">Workspace</param>
        /// <returns>Size of workspace</returns>
        PointF GetDiagramSize(int diagramID);

        /// <summary>
        /// Set run button user interface
        /// </summary>
        /// <param name="b">Run button change status</param>
        void UpdateRunButton(bool b);

        /// <summary>
        /// Return true if drive is running
        /// </summary>
        /// <returns>Return if the drive is running</returns>
        bool DriveIsRunning();

        /// <summary>
        /// Initialize hmi on import start
        /// </summary>
        void InitializePanelOnAtvLogicImport();

        /// <summary>
        /// Update toolbar undo button
        /// </summary>
        /// <param name="allowUndo">Set undo is enable/disable</param>
        void UpdateUndoUI(bool allowUndo);

        /// <summary>
        /// Check if position is always the same as used for a function block
        /// </summary>
        /// <param name="point">Coordonate point to check</param>
        /// <param name="workspaceType">Wich workspace to check</param>
        /// <returns>Return true if someone already have this coordinates</returns>
        bool IsFunctionBlockAtPointLegal(PointF point, WorkspaceType workspaceType);

        /// <summary>
        /// Enable/disable workspace
        /// </summary>
        /// <param name="enableDiagrams">Set status of user interface : enable/disable</param>
        void ToggleDiagramsEnabled(bool enableDiagrams);

        /// <summary>
        /// Hide execution order panel
        /// </summary>
        void HideExecutionOrderPanel();

        /// <summary>
        /// Update toolbar : enable/disable cut button
        /// </summary>
        /// <param name="allowCut">Value for enable/disable</param>
        void UpdateCutCopyUI(bool allowCut);

        /// <summary>
        /// Update toolbar : enable/disable cut and copy button
        /// </summary>
        void UpdateCutCopyUI();

        /// <summary>
        /// Enable or disable diagram, used in execution order
        /// </summary>
        /// <param name="enabled">Enable/disable</param>
        void EO_EnableDiagrams(bool enabled);

        /// <summary>
        /// Clear selection list
        /// </summary>
        void ClearSelectionList();

        /// <summary>
        /// Update paste button to enable / disable
        /// </summary>
        /// <param name="allowPaste">Status of button</param>
        void UpdatePasteUI(bool allowPaste);

        /// <summary>
        /// Enable selection tool on diagram
        /// </summary>
        /// <param name="activateSelectTool">Enable selection tool</param>
        void ToggleSelectTool(bool activateSelectTool);

        /// <summary>
        /// Check if a diagram is empty
        /// </summary>
        /// <param name="workspaceType">Diagram to check</param>
        /// <returns>Return true if diagram is empty</returns>
        bool IsDiagramEmpty(WorkspaceType workspaceType);

        /// <summary>
        /// Display the password confirmation dialog box
        /// </summary>
        /// <param name="logicFMKBrick">Logic brick asking for confirmation</param>
        /// <returns>Return true if the password is confirmed</returns>
        bool DisplayPasswordDialogBoxConfirmation(object logicFMKBrick);

        /// <summary>
        /// Display the password confirmation dialog box on load
        /// </summary>
        /// <param name="logicFMKBrick">Logic brick asking for confirmation</param>
        /// <returns>Return true if the password is confirmed</returns>
        bool DisplayPasswordDialogConfiramtionOnLoad(object logicFMKBrick);
    }
}
