/*
 * Describes a file by name and version and enumerates its content as reference descriptions.
 */
using System.Collections.Generic;

using ParametersManager.Descriptors.Loaders.File;

namespace ParametersManager.Descriptors.File
{
    public interface IFileDescriptor
    {
        IEnumerable<ReferenceDescription> GetContent();

        string GetName();
        string GetVersion();
    }
}
