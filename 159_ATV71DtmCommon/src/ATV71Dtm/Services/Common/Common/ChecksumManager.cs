using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace ATV71Dtm.Services.Common.Common
{
    /// <summary>
    /// The SHA-256 hashes accepted for the native libraries the interpreters load.
    /// </summary>
    public static class ChecksumManager
    {
        private const string _O_HASH_KEY_METADATA = "PossibleOHashKey";

        /// <summary>
        /// Accepted hashes of the PS2 object base libraries (the wrapper, the GP library and libexpat.dll): those of
        /// the libraries shipped with the program, which its build records in the assembly's metadata (base 64).
        /// </summary>
        public static readonly IList<byte[]> PossibleOHashKeys = typeof(ChecksumManager).Assembly
            .GetCustomAttributes(typeof(AssemblyMetadataAttribute), false).Cast<AssemblyMetadataAttribute>()
            .Where(metadata => metadata.Key == _O_HASH_KEY_METADATA)
            .Select(metadata => Convert.FromBase64String(metadata.Value)).ToList().AsReadOnly();
    }
}
