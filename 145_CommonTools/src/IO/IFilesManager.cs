using System.Xml;
using System.Xml.Schema;

namespace CommonTools.IO
{
    /// <summary>
    /// Access to the files of an architecture: its data folder may be given as plain files or
    /// inside the zip archives that lie in the architecture folder.
    /// </summary>
    public interface IFilesManager
    {
        /// <summary>
        /// True when the data files are read from the architecture's zip archives.
        /// </summary>
        bool DataFolderZipped { get; }

        bool IsFileExist(string filePath);

        /// <summary>
        /// Whole text of a data file.
        /// </summary>
        string BuildStringReader(string filePath);

        /// <summary>
        /// Settings that validate against the schema file (read from the data folder or an archive).
        /// </summary>
        XmlReaderSettings BuildXmlReaderSettings(string schemaFilePath);

        XmlReaderSettings BuildXmlReaderSettings(string schemaFilePath, ValidationEventHandler validationEventHandler);

        /// <summary>
        /// Copies a data file into the application's temporary storage, where it can be loaded as a
        /// plain file. Returns { extracted file path, file name }, or { null } when the file is not
        /// found (the callers read the first element).
        /// </summary>
        string[] ExtractFileToIsoLatedStorage(string filePath);

        /// <summary>
        /// Same as ExtractFileToIsoLatedStorage, under the given file name.
        /// </summary>
        string[] ExtractFileToIsoLatedStorage(string filePath, string isolatedFileName);

        void DeleteIsolatedStorageFile(string isolatedFileName);
    }
}
