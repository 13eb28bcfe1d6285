/*
 * Names a field and lists the ids of the bits it spans.
 */
using System;
using System.Collections.Generic;

namespace ParametersManager.Descriptors.DataTypes
{
    public struct Field
    {
        #region Fields

        public List<String> _bitsIdList;

        public String _id;
        #endregion
    }
}
