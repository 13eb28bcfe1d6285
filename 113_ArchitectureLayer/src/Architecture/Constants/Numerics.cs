namespace ArchitectureLayer.Architecture.Constants
{
    /// <summary>
    /// Class used to handle all the static numeric values
    /// </summary>
    internal class Numerics
    {
        /// <summary>
        /// Length meaning that the object/list/array... has no element at all
        /// </summary>
        public const int _LENGTH_ZERO = 0;

        /// <summary>
        /// Index producing an item out of range exception, usually representing "not found"
        /// </summary>
        public const int _INDEX_NOTFOUND = -1;

        /// <summary>
        /// Index of the first element in a list/array...
        /// </summary>
        public const int _FIRST_ELEMENT = 0;

        /// <summary>
        /// Zero element in an object/list/array...
        /// </summary>
        public const int _NO_ELEMENTS = 0;

        /// <summary>
        /// At leat one element in an object/list/array... (the minimum)
        /// </summary>
        public const int _AT_LEAST_ONE_ELEMENT = 1;

        /// <summary>
        /// When asking for objects equal, this is the CompareTo function returned value
        /// </summary>
        public const int _EQUALS_RESULT = 0;
    }
}
