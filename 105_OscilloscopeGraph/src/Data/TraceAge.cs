namespace Oscilloscope.Graph.Data
{
    /// <summary>
    /// Specific age of a trace point
    /// </summary>
    public enum TraceAge
    {
        /// <summary>
        /// Values run 0 to 3 with no gaps, so an age can serve directly as an index from 0 to 3.
        /// </summary>
        Age1 = 0,
        /// <summary>
        /// Consecutive with Age1, so adding one to an age gives the next level up to Age4.
        /// </summary>
        Age2 = 1,
        Age3 = 2,
        Age4 = 3
    }
}
