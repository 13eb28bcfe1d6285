namespace AtvLogicMain.UndoRedo
{
    using System;
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using System.Drawing;
    using AtvLogicDataProject.Architecture;
    using AtvLogicDataProject.FunctionBlocks;
    using AtvLogicMain.Hmi;

    /// <summary>
    /// Class which defines the basic actions that can be done
    /// </summary>
    internal abstract class UndoRedoAction
    {
        /// <summary>
        /// Id of the workspace where the action was done.
        /// </summary>
        protected int workspaceId;

        /// <summary>
        /// Initializes a new instance of the UndoRedoAction class.
        /// </summary>
        /// <param name="workspaceId">Current workspace Id.</param>
        protected UndoRedoAction(int workspaceId)
        {
            this.workspaceId = workspaceId;
        }

        /// <summary>
        /// Gets the current workspace Id where actions have been done
        /// </summary>
        public int WorkspaceId
        {
            get
            {
                return this.workspaceId;
            }
        }

        /// <summary>
        /// The undo function when you want to undo the current action
        /// </summary>
        /// <param name="atvLogicKernel">Kernel object</param>
        /// <param name="dataProject">Data project used</param>
        /// <param name="hmi">Object from Hmi module</param>
        public abstract void Undo(AtvLogic atvLogicKernel, DataProject dataProject, IHmiKernelFmk hmi);

        /// <summary>
        /// The Redo function to reverse the action set by the undo action
        /// </summary>
        /// <param name="atvLogicKernel">Kernel Object</param>
        /// <param name="dataProject">Data Project</param>
        /// <param name="hmi">Hmi Object</param>
        public abstract void Redo(AtvLogic atvLogicKernel, DataProject dataProject, IHmiKernelFmk hmi);

        /// <summary>
        /// Return a collection of FB objects concerned for this undo/redo action.
        /// </summary>
        /// <returns>A collection containing the name of the FB objects concerned.</returns>
        public virtual Collection<string> GetConcernedObjects()
        {
            return new Collection<string>();
        }
    }

    /// <summary>
    /// Undo/redo manager
    /// </summary>
    internal class UndoRedoManager
    {
        /// <summary>
        /// Multiple action at the same time flag, count of arrow pressed at the same time
        /// </summary>
        private int singleActionStarted;

        /// <summary>
        /// A list of UndoReDoManager action which define the undo order
        /// </summary>
        private List<UndoRedoAction>[] undoBuffer;

        /// <summary>
        /// Size of the Buffer
        /// </summary>
        private int bufferSize;

        /// <summary>
        /// Current Position in the buffer to read and to write
        /// </summary>
        private int tablePosition;

        /// <summary>
        /// The last position registered, used for expanding redo in undo
        /// in case undo and do a new move.
        /// </summary>
        private int lastPositionRegistered;

        /// <summary>
        /// Number of completed groups behind tablePosition that can be undone, at most bufferSize - 1
        /// (it stays counted when the position wraps to 0).
        /// </summary>
        private int undoCount;

        /// <summary>
        /// Atvlogic kernel given to the undo redo manager
        /// </summary>
        private AtvLogic atvLogicKernel;

        /// <summary>
        /// Hmi kernel given to the undo redo manager
        /// </summary>
        private IHmiKernelFmk hmi;

        /// <summary>
        /// Initializes a new instance of the UndoRedoManager class.
        /// </summary>
        /// <param name="bufferSize">buffer size for undo and redo</param>
        /// <param name="atvLogicKernel">The atvLogic kernel object</param>
        /// <param name="iHmi">The IHmikernel object</param>
        public UndoRedoManager(int bufferSize, AtvLogic atvLogicKernel, IHmiKernelFmk iHmi)
        {
            this.atvLogicKernel = atvLogicKernel;
            this.hmi = iHmi;
            // One extra slot is allocated on top of the requested size. The slot at tablePosition
            // is the group still being filled, so the requested number of completed groups can
            // stay stored behind it. With bufferSize 10 there are 11 slots, indexed 0 to 10.
            this.bufferSize = bufferSize + 1;

            this.undoBuffer = new List<UndoRedoAction>[this.bufferSize];

            for (int index = 0; index < this.bufferSize; index++)
            {
                // Every slot gets a list up front, so the rest of the class can index any slot
                // without a null check.
                this.undoBuffer[index] = new List<UndoRedoAction>();
            }
        }

        /// <summary>
        /// Reset undo buffer.
        /// </summary>
        public void ResetBuffer()
        {
            // Only slots below lastPositionRegistered are cleared. Slots at or above it are left
            // as they are, and CheckLine or StartRegisterSingleAction clear a slot before it is
            // written again.
            for (int index = 0; index < this.lastPositionRegistered; index++)
            {
                this.undoBuffer[index].Clear();
            }

            this.tablePosition = 0;
            this.lastPositionRegistered = 0;
            this.undoCount = 0;

            // The undo UI is turned off, since no group can be undone once the position is back at
            // 0.
            this.hmi.UpdateUndoUI(false);
        }

        /// <summary>
        /// Gets a value indicating whether current position has one or more action to undo.
        /// </summary>
        public bool CanUndo
        {
            get
            {
                // Completed groups sit just before tablePosition. Undo is possible only when a
                // group is counted and the previous slot (the last one when the position is 0, after
                // a wrap) holds at least one action.
                if ((this.undoCount > 0) && this.undoBuffer[(this.tablePosition + this.bufferSize - 1) % this.bufferSize].Count > 0)
                {
                    return true;
                }

                return false;
            }
        }

        /// <summary>
        /// Add an undo action for the addition of a new FB.
        /// </summary>
        /// <param name="fbAdded">Function block object added</param>
        /// <param name="workspaceId">Current workspace Id</param>
        public void DoAddFb(int workspaceId, FunctionBlock fbAdded)
        {
            if (fbAdded != null)
            {
                // Clears the current slot when no grouped action is open. The new action then
                // starts its own group and does not join leftovers, such as redo entries left
                // after an undo.
                this.CheckLine();
                URAddFb urAddFB = new URAddFb(workspaceId, fbAdded);
                if ((this.tablePosition >= 0) && (this.tablePosition < this.undoBuffer.Length))
                {
                    this.undoBuffer[this.tablePosition].Add(urAddFB);
                }

                // Outside a grouped action, this closes the group at once so the action can be
                // undone on its own. Inside one, the group stays open until
                // StopRegistersingleAction.
                this.ReturnToLine();
                this.CheckAndToggleUndoUI();
            }
        }

        /// <summary>
        /// Add an undo action for the move of a function block.
        /// </summary>
        /// <param name="workspaceId">Current workspace Id.</param>
        /// <param name="functionBlockName">Function block name</param>
        /// <param name="source">Undo, source of the move</param>
        /// <param name="destination">Redo, destination of the move</param>
        public void DoMoveFb(int workspaceId, string functionBlockName, PointF source, PointF destination)
        {
            // Unlike the other Do methods, a move does not refresh the undo UI here. During a drag
            // it is normally wrapped in Start/StopRegisterSingleAction, and the stop call
            // refreshes the UI.
            this.CheckLine();
            URMoveFb urMoveFB = new URMoveFb(workspaceId, functionBlockName, source, destination);
            if ((this.tablePosition >= 0) && (this.tablePosition < this.undoBuffer.Length))
            {
                this.undoBuffer[this.tablePosition].Add(urMoveFB);
            }

            this.ReturnToLine();
        }  

        /// <summary>
        /// Add an undo action for a function block edit.
        /// </summary>
        /// <param name="workspaceId">Current workspace Id.</param>
        /// <param name="oldFunctionBlock">Function block old version</param>
        /// <param name="newFunctionBlock">Function block new version</param>
        public void DoEditFb(int workspaceId, FunctionBlock oldFunctionBlock, FunctionBlock newFunctionBlock)
        {
            if (oldFunctionBlock != null && newFunctionBlock != null)
            {
                this.CheckLine();
                UREditFb urEditFB = new UREditFb(workspaceId, oldFunctionBlock, newFunctionBlock);
                if ((this.tablePosition >= 0) && (this.tablePosition < this.undoBuffer.Length))
                {
                    this.undoBuffer[this.tablePosition].Add(urEditFB);
                }

                this.ReturnToLine();
                this.CheckAndToggleUndoUI();
            }
        }

        /// <summary>
        /// Add an undo action for the suppression of a new FB.
        /// </summary>
        /// <param name="fbRemoved">Function block object added</param>
        /// <param name="workspaceId">Current workspace Id</param>
        public void DoRemoveFb(int workspaceId, FunctionBlock fbRemoved)
        {
            if (fbRemoved != null)
            {
                this.CheckLine();
                URRemoveFb urRemoveFb = new URRemoveFb(workspaceId, fbRemoved);
                if ((this.tablePosition >= 0) && (this.tablePosition < this.undoBuffer.Length))
                {
                    this.undoBuffer[this.tablePosition].Add(urRemoveFb);
                }

                this.ReturnToLine();
                this.CheckAndToggleUndoUI();
            }
        }

        /// <summary>
        /// Add an undo action for the addition of a new link.
        /// </summary>
        /// <param name="workspaceId">Current workspace Id.</param>
        /// <param name="name">Name of the link</param>
        /// <param name="originFB">Function block that is the origin</param>
        /// <param name="originConnector">Function block connector</param>
        /// <param name="destinationFB">Function block that is the destination</param>
        /// <param name="destinationConnector">Function block connector</param>
        /// <param name="pointsList">List of points of the linking cable</param>
        public void DoAddLink(int workspaceId, string name, string originFB, string originConnector, string destinationFB, string destinationConnector, Collection<PointF> pointsList)
        {
            this.CheckLine();
            URAddLink urAddLink = new URAddLink(
                workspaceId,
                name,
                originFB,
                originConnector,
                destinationFB,
                destinationConnector,
                pointsList);

            if ((this.tablePosition >= 0) && (this.tablePosition < this.undoBuffer.Length))
            {
                this.undoBuffer[this.tablePosition].Add(urAddLink);
            }

            this.ReturnToLine();
            this.CheckAndToggleUndoUI();
        }

        /// <summary>
        /// Add an undo action for the removal of a link.
        /// </summary>
        /// <param name="workspaceId">Current workspace Id.</param>
        /// <param name="name">Name of the link</param>
        /// <param name="originFB">Function block that is the origin</param>
        /// <param name="originConnector">Function block connector</param>
        /// <param name="destinationFB">Function block that is the destination</param>
        /// <param name="destinationConnector">Function block connector</param>
        /// <param name="pointsList">List of points of the linking cable</param>
        public void DoRemoveLink(int workspaceId, string name, string originFB, string originConnector, string destinationFB, string destinationConnector, Collection<PointF> pointsList)
        {
            this.CheckLine();
            URRemoveLink urRemoveLink = new URRemoveLink(
                workspaceId,
                name,
                originFB,
                originConnector,
                destinationFB,
                destinationConnector,
                pointsList);

            if ((this.tablePosition >= 0) && (this.tablePosition < this.undoBuffer.Length))
            {
                this.undoBuffer[this.tablePosition].Add(urRemoveLink);
            }

            this.ReturnToLine();
            this.CheckAndToggleUndoUI();
        }

        /// <summary>
        /// Add an undo action for the edit of the edit of the workspace size.
        /// </summary>
        /// <param name="workspaceId">Current workspace Id.</param>
        /// <param name="oldSize">Old workspace size</param>
        /// <param name="newSize">New workspace size</param>
        public void DoEditWorkspaceSize(int workspaceId, SizeF oldSize, SizeF newSize)
        {
            this.CheckLine();
            UREditWorkspaceSize urEditWorkspaceSize = new UREditWorkspaceSize(workspaceId, oldSize, newSize);
            if ((this.tablePosition >= 0) && (this.tablePosition < this.undoBuffer.Length))
            {
                this.undoBuffer[this.tablePosition].Add(urEditWorkspaceSize);
            }

            this.ReturnToLine();
            this.CheckAndToggleUndoUI();
        }

        /// <summary>
        /// Action when undo is pressed.
        /// </summary>
        public void Undo()
        {
            // If a grouped action is still open, the counter is dropped to 0 and the open slot
            // itself is undone without stepping back. Otherwise Previous moves to the last
            // completed group.
            bool groupOpen = this.singleActionStarted > 0;
            if (groupOpen)
            {
                this.singleActionStarted = 0;
            }
            else
            {
                this.Previous();
            }

            try
            {
                // Collects the names of the blocks touched by the group, each name once. For now
                // only URMoveFb reports names, so the HMI can select those blocks before they are
                // moved back.
                Collection<string> fbNames = new Collection<string>();

                for (int index = this.undoBuffer[this.tablePosition].Count - 1; index >= 0; index--)
                {
                    foreach (string fbName in this.undoBuffer[this.tablePosition][index].GetConcernedObjects())
                    {
                        if (!fbNames.Contains(fbName))
                        {
                            fbNames.Add(fbName);
                        }
                    }
                }

                this.hmi.EnableMultipleSelection(true);

                if (fbNames.Count != 0 && this.undoBuffer[this.tablePosition].Count != 0)
                {
                    // The selection uses the workspace of the first action in the group. This
                    // assumes every action in a group belongs to the same workspace.
                    this.hmi.SelectNodesBeforeMove(AtvLogic.GetWorkspaceTypeFromId(this.undoBuffer[this.tablePosition][0].WorkspaceId), fbNames);
                }

                // Actions are undone newest first, the reverse of the order they were recorded in,
                // so each undo sees the state its action produced.
                for (int index = this.undoBuffer[this.tablePosition].Count - 1; index >= 0; index--)
                {
                    this.undoBuffer[this.tablePosition][index].Undo(this.atvLogicKernel, this.atvLogicKernel.Dataproject, this.hmi);
                }

                this.hmi.EnableMultipleSelection(false);
            }
            catch (System.IndexOutOfRangeException)
            {
                this.hmi.EnableMultipleSelection(false);
            }

            if (groupOpen)
            {
                this.undoBuffer[this.tablePosition].Clear();
            }

            this.CheckAndToggleUndoUI();
        }

        /// <summary>
        /// Start registing multiple action until StopRegistersingleAction
        /// </summary>
        public void StartRegisterSingleAction()
        {
            // The counter nests, so only the first Start in a series opens a fresh group. Each
            // Start must be matched by a StopRegistersingleAction.
            this.singleActionStarted++;

            if (this.singleActionStarted == 1)
            {
                this.undoBuffer[this.tablePosition].Clear();
            }
        }

        /// <summary>
        /// Stop registering multiple single action as a single one
        /// </summary>
        public void StopRegistersingleAction()
        {
            // Extra Stop calls are clamped to 0, so an unbalanced Stop cannot leave the counter
            // negative.
            this.singleActionStarted--;
            if (this.singleActionStarted < 0)
            {
                this.singleActionStarted = 0;
            }

            // The group is closed only when the outermost Stop is reached and the group has at
            // least one action. An empty group leaves the position where it is.
            if ((this.tablePosition >= 0) && (this.tablePosition < this.undoBuffer.Length) && (this.singleActionStarted == 0) && (this.undoBuffer[this.tablePosition].Count > 0))
            {
                Optimize();
                this.Next();
                this.undoBuffer[this.tablePosition].Clear();
            }

            this.CheckAndToggleUndoUI();
        }

        /// <summary>
        /// make the instruction set separated from its predecessor
        /// </summary>
        private void CheckLine()
        {
            if (this.singleActionStarted == 0)
            {
                this.undoBuffer[this.tablePosition].Clear();
            }
        }

        /// <summary>
        /// Enable UI if the instruction set has something or disable it if buffer empty
        /// </summary>
        private void CheckAndToggleUndoUI()
        {
            // Having no group left to undo also resets the whole buffer. This keeps a later edit from
            // being joined to groups that were already undone.
            if (this.undoCount > 0)
            {
                this.hmi.UpdateUndoUI(true);
            }
            else
            {
                this.hmi.UpdateUndoUI(false);

                // make the instruction set separated from its predecessors
                // when we do undo then we move then we undo, it should be considered as a different instruction set
                this.ResetBuffer();
            }
        }

        /// <summary>
        /// Closes the current group after a single action: it moves to the next slot and clears it
        /// for the next write. Inside an open grouped action it does nothing.
        /// </summary>
        private void ReturnToLine()
        {
            if ((this.tablePosition >= 0) && (this.tablePosition < this.undoBuffer.Length) && (this.singleActionStarted == 0) && (this.undoBuffer[this.tablePosition].Count > 0))
            {
                this.Next();
                this.undoBuffer[this.tablePosition].Clear();
            }
        }

        /// <summary>
        /// Really design to optimise the undo engine.
        /// </summary>
        private static void Optimize()
        {
        }

        /// <summary>
        /// Next position and write in table
        /// </summary>
        private void Next()
        {                
            // Moves forward one slot and wraps to 0 after the last one. With bufferSize 11,
            // position 10 moves to 0.
            ++this.tablePosition;
            if (this.tablePosition == this.bufferSize)
            {
                this.tablePosition = 0;
            }

            // Any forward step resets lastPositionRegistered to the new position. This discards
            // the redo range beyond it.
            this.lastPositionRegistered = this.tablePosition;

            // Once the buffer is full, the slot stepped onto held the oldest group, which is dropped.
            if (this.undoCount < this.bufferSize - 1)
            {
                ++this.undoCount;
            }
        }


        /// <summary>
        /// Previous position in the buffer
        /// </summary>
        private void Previous()
        {
            // Moves back one slot and wraps from 0 to the last slot, bufferSize - 1.
            if (this.tablePosition == 0)
            {
                this.tablePosition = this.bufferSize;
            }

            --this.tablePosition;
            --this.undoCount;

            // skip an instruction set if there's nothing written in the table
            // make undo twice at the end in this case
            if ((this.tablePosition >= 0) && (this.tablePosition <= this.undoBuffer.Length) && (this.undoBuffer[this.tablePosition].Count == 0))
            {
                // If the slot stepped onto is empty, the position is moved forward again. Undo
                // then works on the slot it started from.
                this.Next();
            }
        }
    }
}
