namespace ParameterSetSwitchingCommon
{
    /// <summary>
    /// Identifies a parameter set.
    /// </summary>
    public enum ParameterSet
    {
        /// <summary>
        /// No parameter set.
        /// </summary>
        None,

        /// <summary>
        /// Parameter Set 1.
        /// </summary>
        Set1,

        /// <summary>
        /// Parameter Set 2.
        /// </summary>
        Set2,

        /// <summary>
        /// Parameter Set 3.
        /// </summary>
        Set3
    }
}
