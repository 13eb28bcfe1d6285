using System;

namespace ParametersManager.Descriptors.DataTypes.Enums
{
    /// <summary>
    /// An enumeration type, whatever the type of its values.
    /// </summary>
    public abstract class AbstractEnumType : DataType
    {
        protected AbstractEnumType(string myId)
            : base(myId)
        {
        }

        /// <summary>
        /// The type of the values the codes stand for.
        /// </summary>
        public abstract IDataType GetInternalType();

        /// <summary>
        /// The code whose value equals the given value (a value of the base type or its text), or
        /// null.
        /// </summary>
        public abstract string GetCodeFromPossibleValue(object value);
    }
}
