/*
 * Plain value pair naming a bit and its position in a register.
 */
using System;

namespace ParametersManager.Descriptors.DataTypes
{
    public struct Bit
    {
        #region Fields

        public Int32 _registerPosition;

        public String _id;
        #endregion
    }
}
