using System.IO;
using System.IO.Compression;

namespace CommonTools.IO
{
    /// <summary>
    /// Packs a folder into a zip archive and unpacks it.
    /// </summary>
    public static class ArchiveManager
    {
        /// <summary>
        /// Packs every file under sourceDir, with its relative path, into archiveFile (replaced when it exists).
        /// </summary>
        public static void Archive(string sourceDir, string archiveFile)
        {
            if (File.Exists(archiveFile))
            {
                File.Delete(archiveFile);
            }
            ZipFile.CreateFromDirectory(sourceDir, archiveFile, CompressionLevel.Optimal, false);
        }

        /// <summary>
        /// Unpacks archiveFile into targetDir, replacing the files that are already there.
        /// </summary>
        public static void Unarchive(string archiveFile, string targetDir)
        {
            Directory.CreateDirectory(targetDir);
            using (ZipArchive archive = ZipFile.OpenRead(archiveFile))
            {
                foreach (ZipArchiveEntry entry in archive.Entries)
                {
                    string path = Path.GetFullPath(Path.Combine(targetDir, entry.FullName));
                    if (entry.FullName.EndsWith("/"))
                    {
                        Directory.CreateDirectory(path);
                        continue;
                    }
                    Directory.CreateDirectory(Path.GetDirectoryName(path));
                    entry.ExtractToFile(path, true);
                }
            }
        }
    }
}
