namespace AtvLogicMain.UndoRedo
{
    using System.Drawing;
    using AtvLogicDataProject.Architecture;
    using AtvLogicDataProject.FunctionBlocks;
    using AtvLogicMain.Hmi;

    /// <summary>
    /// Undo/Redo action to register an removal of a FB.
    /// </summary>
    internal class URRemoveFb : UndoRedoAction
    {
        /// <summary>
        /// Function block being removed
        /// </summary>
        private FunctionBlock functionBlock;

       /// <summary>
       /// Initializes a new instance of the URRemoveFb class.
       /// </summary>
       /// <param name="workspaceId">Current workspace Id.</param>
       /// <param name="functionBlock">Function block being removed</param>
        public URRemoveFb(int workspaceID, FunctionBlock functionBlock)
            : base(workspaceID)
        {
            // The removed block is copied so it can be put back with its position and parameters
            // as they were when it was removed.
            this.functionBlock = new FunctionBlock(functionBlock);
        }

        /// <summary>
        /// The undo function when you want to undo the current action
        /// </summary>
        /// <param name="atvLogicKernel">Kernel object</param>
        /// <param name="dataProject">Data project used</param>
        /// <param name="hmi">Object from Hmi module</param>
        public override void Undo(AtvLogic atvLogicKernel, DataProject dataProject, IHmiKernelFmk hmi)
        {
            // Undo of a removal repeats URAddFb.Redo: the block is added on the HMI first and then
            // in the data project, and nothing happens if the HMI conversion returns null.
            HmiFunctionBlockParameters hmiFb = atvLogicKernel.FunctionBlockToHmi(this.functionBlock);

            if (hmiFb != null)
            {
                // add the FB on hmi
                hmi.ForceAddNewFB(
                    AtvLogic.GetWorkspaceTypeFromId(this.workspaceId),
                     this.functionBlock.HmiParameters.Point, 
                     hmiFb);

                // add the FB inside the kernel and retrieve the execution modifications
                var executeOrderModifications = dataProject.InsertFB(this.functionBlock, this.workspaceId);

                // Update the modifications of execute order on the HMI side
                hmi.ModifyExecuteOrder(AtvLogic.GetWorkspaceTypeFromId(this.workspaceId), executeOrderModifications);
            }
        }

        /// <summary>
        /// The Redo function to reverse the action set by the undo action
        /// </summary>
        /// <param name="atvLogicKernel">Kernel Object</param>
        /// <param name="dataProject">Data Project</param>
        /// <param name="hmi">Hmi Object</param>
        public override void Redo(AtvLogic atvLogicKernel, DataProject dataProject, IHmiKernelFmk hmi)
        {
            // remove the fb from the kernel and retrieve the execution modifications
            var executeOrderModifications = dataProject.RemoveFB(this.functionBlock.HmiParameters.Name, this.workspaceId);

            // remove the fb from hmi
            hmi.RemoveFB(AtvLogic.GetWorkspaceTypeFromId(this.workspaceId), this.functionBlock.HmiParameters.Name);

            // Update the modifications of execute order on the HMI side
            hmi.ModifyExecuteOrder(AtvLogic.GetWorkspaceTypeFromId(this.workspaceId), executeOrderModifications);
        }
    }
}
