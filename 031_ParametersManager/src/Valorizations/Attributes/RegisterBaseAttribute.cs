/*
 * Abstract base for attributes whose value is another IAttribute, exposed through the abstract
 * Value property; the constructor only forwards to Attribute.
 */
using System;
using ParametersManager.Descriptors.DataTypes;

namespace ParametersManager.Valorizations.Attributes
{
    public abstract class RegisterBaseAttribute : Attribute
    {
        protected RegisterBaseAttribute(IDataType myDataType, string myId, bool asConstant, string myInitialValue)
            :
                base(myDataType, myId, asConstant, myInitialValue)
        {
        }

        #region Properties

        public abstract IAttribute Value { get; set; }

        #endregion

    }
}
