using System;
using System.Collections.Generic;
using ParametersManager.Descriptors.Properties;

namespace ParametersManager.Descriptors.Attributes
{
    /// <summary>
    /// Attribute descriptor that can have a template and carries its own property descriptors.
    /// </summary>
    public interface IExtendedAttributeDescriptor : IAttributeDescriptor
    {
        IExtendedAttributeDescriptor GetTemplate();

        IList<IAttributeDescriptor> GetPropertyDescriptors();
        IAttributeDescriptor GetPropertyDescriptor(string propertyId);

        /// <summary>
        /// The argument here is a property id, despite its name.
        /// </summary>
        String GetPropertyDefaultValue(string attributeId);
        String GetPropertyRange(string propertyId);
    }
}
