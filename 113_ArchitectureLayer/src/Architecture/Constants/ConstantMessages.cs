namespace ArchitectureLayer.Architecture.Constants
{
    /// <summary>
    /// Class used to handle all the static messages strings (with place holders for parameters)
    /// </summary>
    internal class ConstantMessages
    {
        /// <summary>
        /// String used as message placeholder (Parameter 1)
        /// </summary>
        public const string _MESSAGE_ARG1 = "%1";

        /// <summary>
        /// String used as message placeholder (Parameter 2)
        /// </summary>
        public const string _MESSAGE_ARG2 = "%2";

        /// <summary>
        /// String used as message placeholder (Parameter 3)
        /// </summary>
        public const string _MESSAGE_ARG3 = "%3";

        /// <summary>
        /// String used as message placeholder (Parameter 4)
        /// </summary>
        public const string _MESSAGE_ARG4 = "%4";

        /// <summary>
        /// String used as message placeholder (Parameter 5)
        /// </summary>
        public const string _MESSAGE_ARG5 = "%5";

        /// <summary>
        /// String used as message placeholder (Parameter 6)
        /// </summary>
        public const string _MESSAGE_ARG6 = "%6";

        /// <summary>
        /// String used as message placeholder (Parameter 7)
        /// </summary>
        public const string _MESSAGE_ARG7 = "%7";

        /// <summary>
        /// String used as message placeholder (Parameter 8)
        /// </summary>
        public const string _MESSAGE_ARG8 = "%8";

        /// <summary>
        /// String used as message placeholder (Parameter 9)
        /// </summary>
        public const string _MESSAGE_ARG9 = "%9";
    }
}
