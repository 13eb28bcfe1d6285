using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Security.Cryptography;

namespace ATV71Dtm.Services.Common.Common
{
    /// <summary>
    /// Checks a file against the SHA-256 hashes accepted for it.
    /// </summary>
    public static class ChecksumValidator
    {
        /// <summary>
        /// True when the file exists and its SHA-256 hash is one of the keys.
        /// </summary>
        public static bool ValidateChecksum(string filePath, IEnumerable<byte[]> possibleKeys)
        {
            if (string.IsNullOrEmpty(filePath) || !File.Exists(filePath))
            {
                return false;
            }
            byte[] hash;
            using (SHA256 sha256 = SHA256.Create())
            using (FileStream fileStream = File.OpenRead(filePath))
            {
                hash = sha256.ComputeHash(fileStream);
            }
            return possibleKeys.Any(key => key.SequenceEqual(hash));
        }
    }
}
