using System;

namespace ParametersManager.Descriptors.DataTypes.Mixed
{
    /// <summary>
    /// A mixed type, whatever the type of its values: a numeric value or one of a few named codes.
    /// </summary>
    public abstract class AbstractMixedType : DataType
    {
        protected AbstractMixedType(string myId)
            : base(myId)
        {
        }

        /// <summary>
        /// The type of the numeric values.
        /// </summary>
        public abstract IDataType GetInternalType();
    }
}
