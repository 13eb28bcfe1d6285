/*
 * Reads an application's data files from the folders registered for it in ApplicationInformation,
 * taking a file from disk when it is there and otherwise from the first given zip archive that
 * holds an entry with its path relative to the data folder. ReadAllBytes is the path the readers
 * share: BuildStringReader, the XML settings and the extraction to the temp folder all go through
 * Normalize, File.Exists and then ReadFromArchives. Extracted copies go to the temp folder of the
 * instance, and DeleteIsolatedStorageFile removes them by the name returned from the extraction.
 * Compress and Decompress are a separate gzip and base 64 pair that uses no instance state.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Text;
using System.Xml;
using System.Xml.Schema;
using CommonTools.Application;

namespace CommonTools.IO
{
    /// <summary>
    /// Files of an architecture. The folders are the ones registered for the application in
    /// ApplicationInformation (keys Bin, Data, Temp). A data file missing from the data folder is
    /// looked for in the zip archives given, under its path relative to the data folder.
    /// </summary>
    public class FilesManager : IFilesManager
    {
        private const string _APP_BIN_KEY = "Bin";
        private const string _APP_DATA_KEY = "Data";
        private const string _APP_TEMP_KEY = "Temp";
        private const string _BITMAPS_FOLDER = "data\\Bitmaps";

        private readonly string binFolder;
        private readonly string dataFolder;
        private readonly string tempFolder;
        private readonly string[] archiveFiles;

        public FilesManager(string applicationId, string[] archiveFiles)
        {
            // The two-argument lookup returns the first registered key ending in
            // "|applicationId|Bin" found, whatever the vendor; it is null when none is registered,
            // and then dataFolder is null too unless Data is registered.
            this.binFolder = ApplicationInformation.GetAppInformation(applicationId, _APP_BIN_KEY);
            // Without a registered Data folder the bin folder is also the root that archive entry
            // names are taken relative to.
            this.dataFolder = ApplicationInformation.GetAppInformation(applicationId, _APP_DATA_KEY) ?? this.binFolder;
            // Without a registered Temp folder each instance picks its own random folder name
            // under the system temp path; the folder is only created at the first extraction.
            this.tempFolder = ApplicationInformation.GetAppInformation(applicationId, _APP_TEMP_KEY) ?? Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            // A null list is kept as empty, so ReadFromArchives loops zero times and
            // DataFolderZipped is false.
            this.archiveFiles = archiveFiles ?? new string[0];
        }

        public string BinFolderAbsolutePath
        {
            get { return binFolder; }
        }

        public string DataFolderAbsolutePath
        {
            get { return dataFolder; }
        }

        public string BitmapsFolderAbsolutePath
        {
            // For a data folder C:\App this gives C:\App\data\Bitmaps; Path.Combine throws when
            // dataFolder is null.
            get { return Path.Combine(dataFolder, _BITMAPS_FOLDER); }
        }

        public bool DataFolderZipped
        {
            // True as soon as any archive path was given, whether or not those archives exist or
            // hold entries.
            get { return archiveFiles.Length > 0; }
        }

        public bool IsFileExist(string filePath)
        {
            // A disk hit skips the archives; otherwise each archive is opened and scanned, and a
            // matching entry is read whole into memory to answer.
            return File.Exists(Normalize(filePath)) || ReadFromArchives(filePath) != null;
        }

        public string BuildStringReader(string filePath)
        {
            // The bytes are decoded as UTF-8; a file found neither on disk nor in an archive
            // raises FileNotFoundException from ReadAllBytes.
            return Encoding.UTF8.GetString(ReadAllBytes(filePath));
        }

        public XmlReaderSettings BuildXmlReaderSettings(string schemaFilePath)
        {
            return BuildXmlReaderSettings(schemaFilePath, null);
        }

        public XmlReaderSettings BuildXmlReaderSettings(string schemaFilePath, ValidationEventHandler validationEventHandler)
        {
            XmlReaderSettings settings = new XmlReaderSettings();
            // DTDs are refused and, with no resolver, no external resource is fetched while the
            // schema text is parsed.
            settings.DtdProcessing = DtdProcessing.Prohibit;
            settings.XmlResolver = null;
            using (XmlReader schemaReader = XmlReader.Create(new StringReader(BuildStringReader(schemaFilePath)), settings))
            {
                settings.Schemas.Add(null, schemaReader);
            }
            // ValidationType is set only after the schema has been read, so the schema document
            // itself is parsed without schema validation, while readers later created with these
            // settings validate against it.
            settings.ValidationType = ValidationType.Schema;
            if (validationEventHandler != null)
            {
                settings.ValidationEventHandler += validationEventHandler;
            }
            return settings;
        }

        public string[] ExtractFileToIsoLatedStorage(string filePath)
        {
            return ExtractFileToIsoLatedStorage(filePath, Path.GetFileName(Normalize(filePath)));
        }

        public string[] ExtractFileToIsoLatedStorage(string filePath, string isolatedFileName)
        {
            if (!IsFileExist(filePath))
            {
                // A missing file gives a one-element array whose only element is null, instead of
                // an exception.
                return new string[1];
            }
            Directory.CreateDirectory(tempFolder);
            string extractedPath = Path.Combine(tempFolder, isolatedFileName);
            // An existing copy of the same name in the temp folder is overwritten.
            File.WriteAllBytes(extractedPath, ReadAllBytes(filePath));
            // Slot 0 is the full path of the copy, slot 1 the name that DeleteIsolatedStorageFile
            // takes.
            return new string[] { extractedPath, isolatedFileName };
        }

        public void DeleteIsolatedStorageFile(string isolatedFileName)
        {
            string extractedPath = Path.Combine(tempFolder, isolatedFileName);
            if (File.Exists(extractedPath))
            {
                File.Delete(extractedPath);
            }
        }

        /// <summary>
        /// Text packed with gzip and written in base 64, so that it can stand in an XML text node.
        /// </summary>
        public static string Compress(string text)
        {
            byte[] bytes = Encoding.UTF8.GetBytes(text);
            using (MemoryStream packed = new MemoryStream())
            {
                // The inner using closes the GZipStream before ToArray, which writes out the last
                // compressed block and the gzip footer; ToArray still works on the closed
                // MemoryStream.
                using (GZipStream zip = new GZipStream(packed, CompressionMode.Compress))
                {
                    zip.Write(bytes, 0, bytes.Length);
                }
                return Convert.ToBase64String(packed.ToArray());
            }
        }

        /// <summary>
        /// The text that Compress packed.
        /// </summary>
        public static string Decompress(string packedText)
        {
            using (MemoryStream packed = new MemoryStream(Convert.FromBase64String(packedText)))
            using (GZipStream zip = new GZipStream(packed, CompressionMode.Decompress))
            using (StreamReader reader = new StreamReader(zip, Encoding.UTF8))
            {
                return reader.ReadToEnd();
            }
        }

        private byte[] ReadAllBytes(string filePath)
        {
            string path = Normalize(filePath);
            // A file on disk wins over an archive entry of the same relative path.
            byte[] content = File.Exists(path) ? File.ReadAllBytes(path) : ReadFromArchives(filePath);
            if (content == null)
            {
                throw new FileNotFoundException("File not found in the data folder or its archives.", filePath);
            }
            return content;
        }

        /// <summary>
        /// Content of the archive entry matching the path relative to the data folder; null when no
        /// archive holds it.
        /// </summary>
        private byte[] ReadFromArchives(string filePath)
        {
            string entryName = RelativeEntryName(filePath);
            foreach (string archiveFile in archiveFiles)
            {
                using (ZipArchive archive = ZipFile.OpenRead(archiveFile))
                {
                    foreach (ZipArchiveEntry entry in archive.Entries)
                    {
                        // Names are compared case-insensitively with backslashes read as slashes;
                        // the first archive in the given order, and its first matching entry, win.
                        if (string.Equals(entry.FullName.Replace('\\', '/'), entryName, StringComparison.OrdinalIgnoreCase))
                        {
                            using (Stream stream = entry.Open())
                            using (MemoryStream content = new MemoryStream())
                            {
                                stream.CopyTo(content);
                                return content.ToArray();
                            }
                        }
                    }
                }
            }
            return null;
        }

        private string RelativeEntryName(string filePath)
        {
            string path = Path.GetFullPath(Normalize(filePath));
            // The trailing separator is trimmed and added back once, so C:\App\Data and
            // C:\App\Data\ give the same root and C:\App\DataX is not taken as inside it.
            string root = Path.GetFullPath(Normalize(dataFolder)).TrimEnd(Path.DirectorySeparatorChar) + Path.DirectorySeparatorChar;
            if (path.StartsWith(root, StringComparison.OrdinalIgnoreCase))
            {
                // With that root, C:\App\Data\Xml\a.xml becomes Xml\a.xml and is returned as
                // Xml/a.xml; a path outside the data folder stays absolute.
                path = path.Substring(root.Length);
            }
            return path.Replace(Path.DirectorySeparatorChar, '/');
        }

        private static string Normalize(string filePath)
        {
            // On Windows this changes nothing; elsewhere backslashes become the platform
            // separator. A null path throws.
            return filePath.Replace('\\', Path.DirectorySeparatorChar);
        }
    }
}
