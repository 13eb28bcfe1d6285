/*
 * Encodes file content to bytes and sets it from bytes, with the setter returning a boolean.
 */
namespace ParametersManager.Valorizations.Files
{
    public interface IFile
    {
        byte[] EncodeFileContent();

        bool SetFileContent(byte[] content);
    }
}
