namespace AtvLogicMain.UndoRedo
{
    using System.Drawing;
    using AtvLogicDataProject.Architecture;
    using AtvLogicDataProject.FunctionBlocks;
    using AtvLogicMain.Hmi;

    /// <summary>
    /// Undo/redo action to register an edition of a WorkspaceSize.
    /// </summary>
    internal class UREditWorkspaceSize : UndoRedoAction
    {
        /// <summary>
        /// Size of the workspace before edition.
        /// </summary>
        private SizeF oldSize;

        /// <summary>
        /// New size of the workspce.
        /// </summary>
        private SizeF newSize;

        /// <summary>
        /// Initializes a new instance of the UREditWorkspaceSize class.
        /// </summary>
        /// <param name="workspaceId">Current workspace Id.</param>
        /// <param name="oldSize">Old workspace size</param>
        /// <param name="newSize">New  workspace size</param>
        public UREditWorkspaceSize(int workspaceID, SizeF oldSize, SizeF newSize)
            : base(workspaceID)
        {
            this.oldSize = oldSize;
            this.newSize = newSize;
        }

        /// <summary>
        /// The undo function when you want to undo the current action
        /// </summary>
        /// <param name="atvLogicKernel">Kernel object</param>
        /// <param name="dataProject">Data project used</param>
        /// <param name="iHmi">Object from Hmi module</param>
        public override void Undo(AtvLogic atvLogicKernel, DataProject dataProject, IHmiKernelFmk iHmi)
        {
            // Sizes are stored as SizeF values, so undo and redo simply apply one stored size to
            // the data project first and then to the HMI.
            dataProject.ChangeWorkspaceSize(this.oldSize, this.workspaceId);
            iHmi.ChangeWorkspaceSize(this.oldSize, AtvLogic.GetWorkspaceTypeFromId(this.workspaceId));
        }

        /// <summary>
        /// The Redo function to reverse the action set by the undo action
        /// </summary>
        /// <param name="atvLogicKernel">Kernel Object</param>
        /// <param name="dataProject">Data Project</param>
        /// <param name="iHmi">Hmi Object</param>
        public override void Redo(AtvLogic atvLogicKernel, DataProject dataProject, IHmiKernelFmk iHmi)
        {
            dataProject.ChangeWorkspaceSize(this.newSize, this.workspaceId);
            iHmi.ChangeWorkspaceSize(this.newSize, AtvLogic.GetWorkspaceTypeFromId(this.workspaceId));
        }
    }
}
