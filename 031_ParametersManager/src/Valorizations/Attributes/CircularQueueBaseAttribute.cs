using System;
using ParametersManager.Descriptors.DataTypes;

namespace ParametersManager.Valorizations.Attributes
{
    /// <summary>
    /// Markers used to write a circular queue as text, with values inside the start and end
    /// markers, split by the item separator, and allocation parameters inside square brackets split
    /// by semicolons.
    /// </summary>
    public class CircularQueueBaseAttributeConstants
    {
        #region Queue values format

        // Default value for a value to be appended
        internal const string _CircularQueueAppendFormatDefault = "+";

		// Default value for a queue ending
        internal const string _CircularQueueEndFormatDefault = "}";

        // Default value for separator in the queue
        internal const string _CircularQueueItemSeparatorDefault = "§";

        // Default value for a queue start
		internal const string _CircularQueueStartFormatDefault = "{";

        #endregion

        #region Allocation parameters values format

        // Default value for allocation parameters start in the queue
        internal const string _CircularQueueAllocationParametersStartDefault = "[";

        // Default value for allocation parameters end in the queue
        internal const string _CircularQueueAllocationParametersEndDefault = "]";

        // Default value for allocation parameters separator in the queue
        internal const string _CircularQueueAllocationParametersItemsSeparatorDefault = ";";

        #endregion

    }

    /// <summary>Classe de base des attributs de valorisation</summary>
    public abstract class CircularQueueBaseAttribute : Attribute
    {
        /// <summary>
        /// Returned by lookups when an item is not present in the queue.
        /// </summary>
        protected const int _ReturnCodeItemNotFound = -1;

        public abstract void Clear(Object sender);

        /// <summary>Constructeur</summary>
        /// <param name="type">Attribute data type</param>
        /// <param name="myId">Attribute identifier</param>
        /// <param name="asConstant">True if attribute is constant</param>
        /// <param name="initialValue">Initial value</param>
        protected CircularQueueBaseAttribute(IDataType type, string myId, bool asConstant, string initialValue) : base(type, myId, asConstant, initialValue)
        {
        }
    }
}
