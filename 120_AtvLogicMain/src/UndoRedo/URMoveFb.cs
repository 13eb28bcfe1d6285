namespace AtvLogicMain.UndoRedo
{
    using System.Collections.ObjectModel;
    using System.Drawing;
    using AtvLogicDataProject.Architecture;
    using AtvLogicDataProject.FunctionBlocks;
    using AtvLogicMain.Hmi;

    /// <summary>
    /// Undo/redo action to register a move of a FB.
    /// </summary>
    internal class URMoveFb : UndoRedoAction
    {
        /// <summary>
        /// Name of the fb being moved.
        /// </summary>
        private string name;

        /// <summary>
        /// Point from the original spot.
        /// </summary>
        private PointF fromPoint;

        /// <summary>
        /// Point where the fb is currently
        /// </summary>
        private PointF toPoint;

        /// <summary>
        /// Initializes a new instance of the URMoveFB class.
        /// </summary>
        /// <param name="workspaceId">Current workspace Id.</param>
        /// <param name="name">Name of the function block being moved</param>
        /// <param name="source">Original spot.</param>
        /// <param name="destination">Next position.</param>
        public URMoveFb(int workspaceId, string name, PointF source, PointF destination)
            : base(workspaceId)
        {
            this.name = name;
            this.fromPoint = source;
            this.toPoint = destination;
        }

        /// <summary>
        /// Return a collection of FB objects concerned for this undo/redo action.
        /// </summary>
        /// <returns>A collection containing the name of the FB objects concerned.</returns>
        public override Collection<string> GetConcernedObjects()
        {
            // Only a move reports the block it concerns. UndoRedoManager.Undo uses this name to
            // select the blocks before moving them back.
            return new Collection<string>() { this.name };
        }

        /// <summary>
        /// The undo function when you want to undo the current action
        /// </summary>
        /// <param name="atvLogicKernel">Kernel object</param>
        /// <param name="dataProject">Data project used</param>
        /// <param name="hmi">Object from Hmi module</param>
        public override void Undo(AtvLogic atvLogicKernel, DataProject dataProject, IHmiKernelFmk hmi)
        {
            // The data project and the HMI are both set to the absolute starting point, not
            // shifted by a delta, so applying it twice gives the same result.
            dataProject.MoveFB(this.name, this.fromPoint, this.workspaceId);
            hmi.MoveFB(AtvLogic.GetWorkspaceTypeFromId(this.workspaceId), this.name, this.fromPoint);

            // Change round on link
            hmi.CreateRoundOnLinksFromSamePort(this.workspaceId);
        }

        /// <summary>
        /// The Redo function to reverse the action set by the undo action
        /// </summary>
        /// <param name="atvLogicKernel">Kernel Object</param>
        /// <param name="dataProject">Data Project</param>
        /// <param name="hmi">Hmi Object</param>
        public override void Redo(AtvLogic atvLogicKernel, DataProject dataProject, IHmiKernelFmk hmi)
        {
            // Unlike Undo, redo does not rebuild rounds on links after the move.
            dataProject.MoveFB(this.name, this.toPoint, this.workspaceId);
            hmi.MoveFB(AtvLogic.GetWorkspaceTypeFromId(this.workspaceId), this.name, this.toPoint);
        }
    }
}
