namespace AtvLogicMain.UndoRedo
{
    using System.Drawing;
    using AtvLogicDataProject.Architecture;
    using AtvLogicDataProject.FunctionBlocks;
    using AtvLogicMain.Hmi;

    /// <summary>
    /// Undo/Redo action to register an addition of a FB.
    /// </summary>
    internal class URAddFb : UndoRedoAction
    {
        /// <summary>
        /// Function block being added
        /// </summary>
        private FunctionBlock functionBlock;

       /// <summary>
       /// Initializes a new instance of the URAddFB class.
       /// </summary>
       /// <param name="workspaceId">Current workspace Id.</param>
       /// <param name="functionBlock">Function block being added</param>
        public URAddFb(int workspaceID, FunctionBlock functionBlock)
            : base(workspaceID)
        {
            // Keeps its own copy through FunctionBlock's copy constructor, so later edits to the
            // block passed in do not change what redo re-inserts.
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
            // remove the fb from the kernel and retrieve the execution modifications
            var executeOrderModifications = dataProject.RemoveFB(this.functionBlock.HmiParameters.Name, this.workspaceId);

            // remove the fb from hmi
            hmi.RemoveFB(AtvLogic.GetWorkspaceTypeFromId(this.workspaceId), this.functionBlock.HmiParameters.Name);

            // Update the modifications of execute order on the HMI side
            hmi.ModifyExecuteOrder(AtvLogic.GetWorkspaceTypeFromId(this.workspaceId), executeOrderModifications);
        }

        /// <summary>
        /// The Redo function to reverse the action set by the undo action
        /// </summary>
        /// <param name="atvLogicKernel">Kernel Object</param>
        /// <param name="dataProject">Data Project</param>
        /// <param name="hmi">Hmi Object</param>
        public override void Redo(AtvLogic atvLogicKernel, DataProject dataProject, IHmiKernelFmk hmi)
        {
            // Redo does nothing if the block cannot be turned into HMI parameters. In that case
            // neither the data project nor the HMI is changed.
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
    }
}
