using System;

namespace AtvLogicMain.Hmi
{
    /// <summary>
    /// Enum of HMI mode
    /// </summary>
    public enum HmiMode
    {
        /// <summary>
        /// Undefined mode
        /// </summary>
        Undefined = -1,

        /// <summary>
        /// Normal mode, enable all ui thing to edit
        /// </summary>
        Normal = 0,

        /// <summary>
        /// Only monitor the diagram, disable edit and display zooms
        /// </summary>
        Monitoring = 1,

        /// <summary>
        /// Simulation mode, allow user to modifie parameter
        /// </summary>
        Simulation = 2,

        /// <summary>
        /// Enable execute order panel
        /// </summary>
        ExecuteOrder = 3
    }
}
