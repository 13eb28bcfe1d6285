/*
 * Extends an attribute descriptor with a template and child property descriptors, whose defaults
 * and ranges are looked up by property id.
 */
using System;
using System.Collections.Generic;
using ParametersManager.Descriptors.Properties;

namespace ParametersManager.Descriptors.Attributes
{
    public interface IExtendedAttributeDescriptor : IAttributeDescriptor
    {
        IExtendedAttributeDescriptor GetTemplate();

        IList<IAttributeDescriptor> GetPropertyDescriptors();
        IAttributeDescriptor GetPropertyDescriptor(string propertyId);

        String GetPropertyDefaultValue(string propertyId);
        String GetPropertyRange(string propertyId);
    }
}
