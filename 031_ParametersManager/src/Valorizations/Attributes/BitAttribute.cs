/*
 * Valorized form of Bit: the same id and register position, plus a boolean attribute.
 */
using System;

namespace ParametersManager.Valorizations.Attributes
{
    public struct BitAttribute
    {
        #region Fields

        public BooleanAttribute _boolAttribute;

        public Int32            _registerPosition;

        public String           _id;
        #endregion
    }
}
