/*
 * Looks up attribute descriptors by id or lists all of them.
 */
using System.Collections.Generic;

namespace ParametersManager.Descriptors.Properties
{
    public interface IPropertyDescriptors
    {
        IAttributeDescriptor GetDescriptor(string descriptorId);

        IList<IAttributeDescriptor> GetDescriptors();
    }
}
