namespace AtvLogicMain
{
    using System;
    using System.Collections.Generic;
    using AtvLogicMain.Hmi;

    /// <summary>
    /// Class managing analog and discrete input state for test.
    /// </summary>
    internal class AtvLogicInputStates
    {
        /// <summary>
        /// list of discrete input states for every workspace.
        /// </summary>
        private Dictionary<WorkspaceType, bool[]> discreteInputs;

        /// <summary>
        /// list of anlog input states for every workspace.
        /// </summary>
        private Dictionary<WorkspaceType, short[]> analogInputs;

        /// <summary>
        /// Initializes a new instance of the AtvLogicInputStates class.
        /// </summary>
        public AtvLogicInputStates()
        {
            // Current number of workspaces
            int nbWorkspaces = 3;

            // Current number of analog and discrete inputs (same for the three workspaces)
            int nbInputs = 10;

            // The capacity matches the three workspaces added just below. It only sizes the
            // dictionary and does not limit it.
            this.discreteInputs = new Dictionary<WorkspaceType, bool[]>(nbWorkspaces);
            this.analogInputs = new Dictionary<WorkspaceType, short[]>(nbWorkspaces);

            // Setup the arrays
            foreach (WorkspaceType type in new WorkspaceType[] { WorkspaceType.Pre, WorkspaceType.Post, WorkspaceType.Aux })
            {
                // workspaceId and portId are stated begins with 1
                this.discreteInputs.Add(type, new bool[nbInputs + 1]);
                // Each array has one more slot than there are inputs, so ports can be indexed from
                // 1. Index 0 is never read or written, because ValidateArguments rejects port 0.
                // With 10 inputs the arrays have length 11 and the valid ports are 1 to 10.
                this.analogInputs.Add(type, new short[nbInputs + 1]);
            }
        }

        /// <summary>
        /// Get the discrete input value for the specified workspaceId and portId.
        /// </summary>
        /// <param name="workspaceId">Id of the workspace.</param>
        /// <param name="portId">Id of the port.</param>
        /// <returns>The discrete input state.</returns>
        public bool GetDiscreteInput(int workspaceId, int portId)
        {
            // The raw int is cast to WorkspaceType without any check. ValidateArguments then
            // rejects ids that are not defined values of the enum.
            WorkspaceType workspaceType = (WorkspaceType)workspaceId;
            this.ValidateArguments(workspaceType, portId);
            return this.discreteInputs[workspaceType][portId];
        }

        /// <summary>
        /// Get the analog input value for the specified workspaceId and portId.
        /// </summary>
        /// <param name="workspaceId">Id of the workspace.</param>
        /// <param name="portId">Id of the port.</param>
        /// <returns>The analog input value.</returns>
        public short GetAnalogInput(int workspaceId, int portId)
        {
            WorkspaceType workspaceType = (WorkspaceType)workspaceId;
            this.ValidateArguments(workspaceType, portId);
            return this.analogInputs[workspaceType][portId];
        }

        /// <summary>
        /// Set the discrete input value for the specified workspaceId and portId.
        /// </summary>
        /// <param name="workspaceId">Id of the workspace.</param>
        /// <param name="portId">Id of the port.</param>
        /// <param name="newValue">The new discrete input value to set.</param>
        public void SetDiscreteInput(int workspaceId, int portId, bool newValue)
        {
            WorkspaceType workspaceType = (WorkspaceType)workspaceId;
            this.ValidateArguments(workspaceType, portId);
            this.discreteInputs[workspaceType][portId] = newValue;
        }

        /// <summary>
        /// Toggle discrete input value for the specified workspaceId and portId.
        /// </summary>
        /// <param name="workspaceId">Id of the workspace.</param>
        /// <param name="portId">Id of the port.</param>
        /// <returns>true if the value is true, false if it's false</returns>
        public bool ToggleDiscreteInput(int workspaceId, int portId)
        {
            WorkspaceType workspaceType = (WorkspaceType)workspaceId;
            this.ValidateArguments(workspaceType, portId);
            // XOR with true flips the stored value in place. The method then returns the new
            // state, not the old one.
            this.discreteInputs[workspaceType][portId] ^= true;
            return this.discreteInputs[workspaceType][portId];
        }

        /// <summary>
        /// Set the analog input value for the specified workspaceId and portId.
        /// </summary>
        /// <param name="workspaceId">Id of the workspace.</param>
        /// <param name="portId">Id of the port.</param>
        /// <param name="newValue">The new analog input value to set.</param>
        public void SetAnalogInput(int workspaceId, int portId, short newValue)
        {
            WorkspaceType workspaceType = (WorkspaceType)workspaceId;
            this.ValidateArguments(workspaceType, portId);
            this.analogInputs[workspaceType][portId] = newValue;
        }

        /// <summary>
        /// Validate the workspaceType and the portId
        /// </summary>
        /// <param name="workspaceType">Workspace type needs to be validate</param>
        /// <param name="portId">port Id needs to be validate</param>
        private void ValidateArguments(WorkspaceType workspaceType, int portId)
        {
            // Enum.IsDefined rejects values that are not declared members of the enum. It runs
            // before the dictionary lookup below, so an unknown id gets this ArgumentException and
            // not a KeyNotFoundException.
            if (!Enum.IsDefined(typeof(WorkspaceType), workspaceType))
            {
                throw new ArgumentException(
                    string.Format(System.Globalization.CultureInfo.CurrentCulture, "Invalid workspace id : {0}", (int)workspaceType),
                    "workspaceId");
            }

            // PortId are given between 1 and discreteInputs.Length - 1
            if (portId < 1 || portId >= this.discreteInputs[workspaceType].Length)
            {
                throw new ArgumentException(
                    string.Format(System.Globalization.CultureInfo.CurrentCulture, "Invalid port id : {0}", portId),
                    "portId");
            }
        }
    }
}
