/*
 * Valorized form of Field: the same id and list of bit ids, plus an attribute that holds the
 * value.
 */
using System;
using System.Collections.Generic;

namespace ParametersManager.Valorizations.Attributes
{
    public struct FieldAttribute
    {
        #region Fields

        public IAttribute _value;

        public List<String> _bitsIdList;

        public String _id;
        #endregion
    }
}
