using System.Collections.ObjectModel;
using System.Drawing;

namespace AtvLogicMain.Hmi
{
    /// <summary>
    /// Structure containing the vector of the ports id/value of a specific workspace
    /// </summary>
    public struct SignalsByWorkspace
    {
        /// <summary>
        /// A default or newly declared SignalsByWorkspace has workspaceType equal to Pre (0), not
        /// Invalid. Set this field explicitly, or a struct that was never filled in reads as the
        /// Pre workspace.
        /// </summary>
        public WorkspaceType workspaceType;
        /// <summary>
        /// This is a reference inside a value type. Copying the struct copies the reference, not
        /// the collection, so every copy shares and mutates the same SignalValue list. In a default
        /// struct the field is null, so callers must assign a collection before adding to it.
        /// </summary>
        public Collection<SignalValue> signalValueCollection;
    }

    /// <summary>
    /// The 3 types of Workspaces defined in the project (not fixed number)
    /// </summary>
    public enum WorkspaceType
    {
        /// <summary>
        /// Invalid is the only negative value, so a check for a value below zero catches it without
        /// clashing with a real workspace. The default of this enum is Pre (0), not Invalid,
        /// because the language zero-fills. Code that needs "no workspace yet" has to assign
        /// Invalid explicitly.
        /// </summary>
        Invalid = -1,
        /// <summary>
        /// The values are explicit, so reordering or inserting members does not renumber Pre, Post
        /// and Aux. The real workspaces run from 0 to 2 with no gaps. That lets a value be used as
        /// an index into a three-element array, for example Aux gives index 2.
        /// </summary>
        Pre = 0,
        Post = 1,
        Aux = 2,
    }

    /// <summary>
    /// This interface defines the communication between the kernel and the HMI. This
    /// HMI can be accessed in functionBlocks in its TypicalHmi property.
    /// </summary>
    public interface IKernelHmiFmk
    {
        #region function block manipulation methods

        /// <summary>
        /// Checks whether it is possible to instantiate a function block in the given position and if it is return its HmiFunctionBlockParameters.
        /// </summary>
        /// <param name="point">position in the diagram in this point. Must be relative to the diagram coordinates.</param>
        /// <param name="hmiName">typeName of the function block.</param>
        /// <param name="workspaceId">the id of the Workspace where operation should be executed</param>
        /// <returns></returns>
        HmiFunctionBlockParameters TryAddFunctionBlock(PointF point, string hmiName, int workspaceId);

        /// <summary>
        /// Instantiates a function block in a given position
        /// </summary>
        /// <param name="point">position in the diagram in this point. Must be relative to the diagram coordinates.</param>
        /// <param name="typeName">The type of the function block to lock at. 
        /// Use in your Hmi.GetFunctionBlockNameToLock the returned parameter of this method.</param>
        /// <param name="hmiName">Name displayed in the label in the HMI. This is a unique value.</param>
        /// <param name="workspaceId">the id of the Workspace where operation should be executed</param>
        void AddFunctionBlock(PointF point, string typeName, string hmiName, int workspaceId);

        /// <summary>
        /// Removes a function block from the diagram.
        /// </summary>
        /// <param name="hmiName">hmiName: hmiName: Function block name, the one displayed in the label in the HMI.</param>
        /// <param name="workspaceId">the id of the Workspace where operation should be executed</param>
        void RemoveFunctionBlock(string hmiName, int workspaceId);

        /// <summary>
        ///	Changes the position of a function block to the new position unless the function block doesn't implements IDrawable interface in that case the operation is not supported.
        /// </summary>
        /// <param name="hmiName">Function block name, the one displayed in the label in the HMI.</param>
        /// <param name="newPosition">the new position of the function block</param>
        /// <param name="workspaceId">the id of the Workspace where operation should be executed</param>
        void MoveFunctionBlock(string hmiName, PointF newPosition, int workspaceId);
        #endregion

        #region link manipulating and querying methods

        /// <summary>
        /// Checks whether it is possible to create a link between two points.
        /// </summary>
        /// <param name="originBlockName">Name of the function block from wich the source port belongs.</param>
        /// <param name="originPortName">Name of the source port.</param>
        /// <param name="destinationBlockName">Name of the function block from wich the destination port belongs.</param>
        /// <param name="destinationPortName">Name of the destination port</param>
        /// <param name="workspaceId">the id of the Workspace where operation should be executed</param>
        /// <returns>True if the link can be created.</returns>
        bool TryAddLink(string originBlockName, string originPortName, string destinationBlockName, string destinationPortName, int workspaceId);

        /// <summary>
        /// Adds a link (only if the links can be created). Link types are defined in FunctionBlockManagerKernelComFmk class.
        /// To add multipoint lines use UpdateLinkPoints method.
        /// </summary>
        /// <param name="originBlockName">Name of the function block from wich the source port belongs.</param>
        /// <param name="originPortName">Name of the source port.</param>
        /// <param name="destinationBlockName">Name of the function block from wich the destination port belongs.</param>
        /// <param name="destinationPortName">Name of the destination port.</param>
        /// <param name="workspaceId">the id of the Workspace where operation should be executed</param>
        /// <returns>If succes the name given to the link, otherwise null.</returns>
        string AddLink(string originBlockName, string originPortName, string destinationBlockName, string destinationPortName, int workspaceId);

        /// <summary>
        /// Removes a link for a given name.
        /// </summary>
        /// <param name="linkName">The name of the link.</param>
        /// <param name="workspaceId">the id of the Workspace where operation should be executed</param>
        void RemoveLink(string linkName, int workspaceId);

        /// <summary>
        /// Changes the points defining the line.
        /// </summary>
        /// <param name="linkName">The name of the link.</param>
        /// <param name="workspaceId">the id of the Workspace where operation should be executed</param>
        /// <param name="points">The new points that makes up the line.</param>
        void UpdateLinkPoints(string linkName, int workspaceId, PointF[] points);

        #endregion

        #region other methods

        /// <summary>
        /// This opens the property dialog of the function block with the specified name.
        /// </summary>
        /// <param name="functionBlockName">function block name to change preferences.</param>
        /// <param name="workspaceId">the id of the Workspace where operation should be executed</param>
        void SetPreferences(string functionBlockName, int workspaceId);

        /// <summary>
        /// Starts internal clipboard flow.
        /// </summary>
        /// <param name="functionBlockNames">Names of the function blocks (or links) to cut or copy.</param>
        void CopyElements(Collection<string> functionBlockNames, int workspaceId);

        /// <summary>
        /// Pre paste operation: checks whether paste is possible. Collection of function block invisible data is returned, with updated name.
        /// </summary>
        /// <returns>Minimal function block informations to paste</returns>
        Collection<FBMinimalInfos> PrePasteElements();

        /// <summary>
        /// Gets a value indicating whether paste method can be invoked (there is something on the internal clipboard).
        /// </summary>
        bool CanPasteElements { get; }

        /// <summary>
        /// Pastes clipboard content
        /// </summary>
        /// <param name="offset">PointF representing the paste position</param>
        /// <param name="workspaceId">the id of the Workspace where operation should be executed</param>
        void PasteElements(PointF offset, int workspaceId);

        /// <summary>
        /// This must be used to execute a command
        /// </summary>
        /// <param name="command">the command</param>
        /// <returns>true if ok</returns>
        bool ExecuteCtrlCommand(string command);

        #endregion

        /// <summary>
        /// This method must be implemented to retrieve the workspace for all functionBlocks
        /// </summary>
        /// <param name="hmi">The external HMI implementation</param>
        /// <returns>a dictionary with key: fb.GetType().Name and value: workspace Bitmap</returns>
        System.Collections.Generic.Dictionary<string, Bitmap> Initialize(IHmiKernelFmk hmi);

        /// <summary>
        /// Gets the AtvLogicDataProject parameter mananger.
        /// </summary>
        /// <returns>Parameter manager of ATV Logic Data Project.</returns>
        TargetParameters GetTargetParameters();

        /// <summary>
        /// Gets the AtvLogicKerComFmk object
        /// </summary>
        /// <returns>the AtvLogicKerComFmk</returns>
        AtvLogicInterfaces.IAtvLogicKerComFmk GetComFmk();

        /// <summary>
        /// Called by function blocks when a new Input/Output is added/modified
        /// </summary>
        /// <param name="isInput">indicates whether it is an input or an output</param>
        /// <param name="index">index</param>
        /// <param name="workspaceId">the id of the Workspace where operation should be executed</param>
        void SetInputOutput(bool isInput, int index, int workspaceId);

        /// <summary>
        /// Called by functionBlocks when the hmi background image must be changed
        /// </summary>
        /// <param name="newSize">The new region size</param>
        /// <param name="workspaceId">the id of the Workspace where operation should be executed</param>
        void ChangeWorkspaceSize(SizeF newSize, int workspaceId);

        /// <summary>
        /// Called when multip actions are about to start
        /// </summary>
        void StartMultipleActions();

        /// <summary>
        /// Called when multiple actions are ended
        /// </summary>
        void StopMultipleActions();

        /// <summary>
        /// Do not use this method
        /// </summary>
        void UpdateHmiOnLoad();

        /// <summary>
        /// Do not use this method
        /// </summary>
        void UpdateTabAfterLoad(int workspaceId);

        /// <summary>
        /// Only a getter is exposed here, so callers of this interface can read the value but
        /// cannot change it through this contract.
        /// </summary>
        string WorkspacePassword { get; }

        /// <summary>
        /// Gets the Function Block Dll Name.
        /// </summary>
        /// <param name="functionBlockName">The name.</param>
        /// <returns>the Function Block Dll Name</returns>
        string GetFunctionBlockDllName(string functionBlockName);

        /// <summary>
        /// Gets last vvalue of virtual port.
        /// </summary>
        /// <param name="virtualPortName">The virtual port name.</param>
        /// <param name="workspaceId">the id of the Workspace where operation should be executed</param>
        /// <returns>The virtual port value.</returns>
        string GetVirtualPortValue(string virtualPortName, int workspaceId);

        /// <summary>
        /// Updates the comment for the given m00x.
        /// </summary>
        /// <param name="parameterName">Name of the parameter.</param>
        /// <param name="comment">The comment.</param>
        void UpdateM00xComment(string parameterName, string comment);

        #region Monitoring methods
        /// <summary>
        /// Deletes the monitoring parameter.
        /// </summary>
        /// <param name="parameterId">The parameter id.</param>
        void DeleteMonitoringParameter(string parameterId);

        /// <summary>
        /// Adds the monitoring parameter.
        /// </summary>
        /// <param name="parameterId">The parameter id.</param>
        /// <returns>True if parameter is added.</returns>
        bool AddMonitoringParameter(string parameterId);

        /// <summary>
        /// Gets the chart index.
        /// </summary>
        /// <param name="parameterId">The parameter id.</param>
        /// <returns>display for parameter</returns>
        int GetMonitoringDisplay(string parameterId);

        /// <summary>
        /// Sets the monitoring display.
        /// </summary>
        /// <param name="parameterName">Name of the parameter.</param>
        /// <param name="display">The display.</param>
        void SetMonitoringDisplay(string parameterName, int display);

        /// <summary>
        /// Gets the monitoring parameter.
        /// </summary>
        /// <param name="parameterName">Name of the parameter.</param>
        /// <returns>the monitoring parameter</returns>
        MonitoringHMIParameter GetMonitoringParameter(string parameterName);

        /// <summary>
        /// Gets the monitoring comment.
        /// </summary>
        /// <param name="parameterName">Name of the parameter.</param>
        /// <returns>the monitoring comment</returns>
        string GetMonitoringComment(string parameterName);

        /// <summary>
        /// Monitorings the parameter change.
        /// </summary>
        /// <param name="parameterName">Name of the parameter.</param>
        /// <param name="newValue">The new value.</param>
        void MonitoringParameterChange(string parameterName, object newValue);

        #endregion

        /// <summary>
        /// ATVLogic is reset
        /// </summary>
        void Reset();

        /// <summary>
        /// Put ATVLogic in edit mode.
        /// </summary>
        void KerEnterInEditMode();

        /// <summary>
        /// To verify if version of the ATVLogic is valid.
        /// Ex: version of the ATVLogic = 2.0.0.0 => return true;
        ///     version of the ATVLogic = 1.3.0.0 => return false 1.3 is not supported
        ///                                          the language must be updated.
        /// </summary>
        /// <returns>true if the version is valid</returns>
        bool VersionIsOk();

        /// <summary>
        /// Gets the FBST status.
        /// </summary>
        /// <returns>the FBST status</returns>
        bool FbstStatus();

        /// <summary>
        /// Gets the FBST Running Status
        /// </summary>
        /// <returns>the FBST status</returns>
        bool FbstRunStatus();

        /// <summary>
        /// Puts In or off Run.
        /// </summary>
        /// /// <param name="run">True: puts in run. False: puts off run</param>
        /// <returns>True if the command has succeed.</returns>
        bool PutDriveInRun(bool run);

        /// <summary>
        /// Checks the FBRM status.
        /// </summary>
        /// <returns>if the drive has changed</returns>
        bool CheckFBRMStatus();

        /// <summary>
        /// Ifs the program exists.
        /// </summary>
        /// <returns>True if the program exists</returns>
        bool IfProgramExists();

        /// <summary>
        /// Sets the execution order.
        /// </summary>
        /// <param name="functionBlockNames">The function block names.</param>
        void SetExecutionOrder(string[][] functionBlockNames);

        /// <summary>
        /// Gets the execution order.
        /// </summary>
        /// <returns>the execution order</returns>
        string[][] GetExecutionOrder();

        /// <summary>
        /// Gets ARGB color used for true value in the link (default color is dark green).
        /// </summary>
        int BooleanTrueLinkArgbColor { get; }

        /// <summary>
        /// Gets ARGB color used for false value in the link (default color is dark red).
        /// </summary>
        int BooleanFalseLinkArgbColor { get; }

        /// <summary>
        /// For test purposes
        /// </summary>
        void Test();

        /// <summary>
        /// Sets a new value for one of the specified Input Labels
        /// </summary>
        /// <param name="inputFunctionBlockName">The absolute name of the input function block</param>
        /// <param name="diagramId">The function block id</param>
        /// <param name="newValue">The new value</param>
        void ToggleInput(string inputFunctionBlockName, int diagramId, bool newValue);

        /// <summary>
        /// Starts the Simulation
        /// </summary>
        void StartSimulation();
    }
}
