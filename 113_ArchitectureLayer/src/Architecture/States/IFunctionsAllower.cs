using System.Collections.Generic;

namespace ArchitectureLayer.Architecture.States
{
    /// <summary>
    /// IHM states functions allower interface
    /// </summary>
    public interface IFunctionsAllower
    {
        /// <summary>
        /// Gets the allowed functions list
        /// </summary>
        List<Functions> AllowedFunctions
        {
            get;
        }
    }
}
