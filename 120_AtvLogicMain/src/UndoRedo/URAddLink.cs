using System.Collections.ObjectModel;
using System.Drawing;
using AtvLogicDataProject.Architecture;
using AtvLogicMain.Hmi;
namespace AtvLogicMain.UndoRedo
{
    /// <summary>
    /// Undo/redo action that records the creation of a link between two function block connectors.
    /// It stores the link name, both ends and the cable path.
    /// </summary>
    internal class URAddLink : UndoRedoAction
    {
        private string name;
        private string originFB;
        private string originConnector;
        private string destinationFB;
        private string destinationConnector;

        /// <summary>
        /// The list is kept by reference, not copied, so it changes if the caller changes the same
        /// collection later.
        /// </summary>
        public Collection<PointF> Points;

        /// <summary>
        /// Initializes a new instance of the URAddLink class.
        /// </summary>
        /// <param name="workspaceId">Current workspace id</param>
        /// <param name="name">Name of the link</param>
        /// <param name="originFB">Function block that is the origin of the link</param>
        /// <param name="originConnector">Function block connector</param>
        /// <param name="destinationFB">Function block that is the destination of the link</param>
        /// <param name="destinationConnector">Function block connector</param>
        /// <param name="points">List of points of the path</param>
        public URAddLink(int workspaceId, string name, string originFB, string originConnector, string destinationFB, string destinationConnector, Collection<PointF> points)
            : base(workspaceId)
        {
            this.name = name;
            this.originFB = originFB;
            this.originConnector = originConnector;
            this.destinationFB = destinationFB;
            this.destinationConnector = destinationConnector;
            Points = points;
        }

        /// <summary>
        /// The undo function when you want to undo the current action
        /// </summary>
        /// <param name="atvLogicKernel">Kernel object</param>
        /// <param name="dataProject">Data project used</param>
        /// <param name="hmi">Object from Hmi module</param>
        public override void Undo(AtvLogic atvLogicKernel, DataProject dataProject, IHmiKernelFmk hmi)
        {
            // The link is removed from the data project and the HMI by name alone. The stored ends
            // and points are not needed for this step.
            dataProject.RemoveLink(this.name, this.workspaceId);
            hmi.RemoveLink(AtvLogic.GetWorkspaceTypeFromId(this.workspaceId), this.name);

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
            // The data project and the HMI link both receive the stored path. Rounds are not
            // rebuilt here, unlike in URRemoveLink.Undo.
            dataProject.ForceAddLink(this.name, this.originFB, this.originConnector, this.destinationFB, this.destinationConnector, this.workspaceId, this.Points);
            HmiFBLink link = new HmiFBLink(
                this.originFB,
                this.originConnector,
                this.destinationFB,
                this.destinationConnector,
                this.name,
                this.Points);
            hmi.AddLink(AtvLogic.GetWorkspaceTypeFromId(this.workspaceId), link);
        }
    }
}
