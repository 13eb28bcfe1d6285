namespace AtvLogicMain.UndoRedo
{
    using AtvLogicDataProject.Architecture;
    using AtvLogicDataProject.FunctionBlocks;
    using AtvLogicMain.Hmi;

    /// <summary>
    /// Undo/redo action to register an edition of a FB.
    /// </summary>
    internal class UREditFb : UndoRedoAction
    {
        /// <summary>
        /// The old version of the function block
        /// </summary>
        private FunctionBlock oldVersion;

        /// <summary>
        /// The new version of the function Block which will be the undo place
        /// </summary>
        private FunctionBlock newVersion;

        /// <summary>
        /// Initializes a new instance of the UREditFB class.
        /// </summary>
        /// <param name="workspaceId">Current workspace Id.</param>
        /// <param name="oldFunctionBlock">Function block description before edition</param>
        /// <param name="newFunctionBlock">Function block description after edition</param>
        public UREditFb(int workspaceID, FunctionBlock oldFunctionBlock, FunctionBlock newFunctionBlock)
            : base(workspaceID)
        {
            // Both versions are copied so the recorded states stay fixed even if the live blocks
            // change after the edit.
            this.oldVersion = new FunctionBlock(oldFunctionBlock);
            this.newVersion = new FunctionBlock(newFunctionBlock);
        }

        /// <summary>
        /// The undo function when you want to undo the current action
        /// </summary>
        /// <param name="atvLogicKernel">Kernel object</param>
        /// <param name="dataProject">Data project used</param>
        /// <param name="hmi">Object from Hmi module</param>
        public override void Undo(AtvLogic atvLogicKernel, DataProject dataProject, IHmiKernelFmk hmi)
        {
            // update the function block from name
            dataProject.UpdateFunctionBlockFromName(
                this.newVersion.HmiParameters.Name, 
                this.oldVersion, 
                this.workspaceId);

            // update the function block on hmi
            hmi.ModifyFBNameAndComment(
                this.newVersion.HmiParameters.Name, 
                this.oldVersion.FunctionBlockParameter.Comment, 
                this.oldVersion.FunctionBlockParameter.IsCommentVisible,
                this.oldVersion.FunctionBlockParameter.IsNameVisible);
        }

        /// <summary>
        /// The Redo function to reverse the action set by the undo action
        /// </summary>
        /// <param name="atvLogicKernel">Kernel Object</param>
        /// <param name="dataProject">Data Project</param>
        /// <param name="hmi">Hmi Object</param>
        public override void Redo(AtvLogic atvLogicKernel, DataProject dataProject, IHmiKernelFmk hmi)
        {
            // update the function block from name
            dataProject.UpdateFunctionBlockFromName(
                this.oldVersion.HmiParameters.Name, 
                this.newVersion, 
                this.workspaceId);

            // update the function block on hmi
            hmi.ModifyFBNameAndComment(
                this.oldVersion.HmiParameters.Name, 
                this.newVersion.FunctionBlockParameter.Comment,
                this.newVersion.FunctionBlockParameter.IsCommentVisible,
                this.newVersion.FunctionBlockParameter.IsNameVisible);
        }
    }
}
