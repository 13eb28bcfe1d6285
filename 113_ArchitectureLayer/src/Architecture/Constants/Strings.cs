namespace ArchitectureLayer.Architecture.Constants
{
    /// <summary>
    /// Class used to handle all the static string constants (with place holders for parameters)
    /// </summary>
    internal class Strings
    {
        /// <summary>
        /// Up layers elements identifier separator
        /// </summary>
        public const string _FULLIDENTIFIER_SEPARATOR = "#";
    }
}
