/*
 * An attribute that also carries child properties, which are themselves attributes and can be
 * listed or fetched by property id.
 */
using System;
using System.Collections.Generic;

namespace ParametersManager.Valorizations.Attributes
{
    public interface IExtendedAttribute : IAttribute
    {
        #region Methods

        IList<IAttribute> GetProperties();
        IAttribute GetProperty(String propertyId);

        #endregion
    }
}
