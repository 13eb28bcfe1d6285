/*
 * File content as a list of elements, together with the file's name and version.
 */
using System.Collections.Generic;

namespace ParametersManager.Valorizations.Files
{
    public interface IFileContent
    {
        IList<FileContentElement> GetContent();
        string GetName();
        string GetVersion();
    }
}
