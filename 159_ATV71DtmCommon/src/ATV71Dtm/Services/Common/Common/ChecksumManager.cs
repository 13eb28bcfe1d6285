using System.Collections.Generic;

namespace ATV71Dtm.Services.Common.Common
{
    /// <summary>
    /// The SHA-256 hashes accepted for the native libraries the interpreters load.
    /// </summary>
    public static class ChecksumManager
    {
        /// <summary>
        /// Accepted hashes of the PS2 object base libraries (the wrapper, gp.dll and libexpat.dll):
        /// none, as no native library ships with the program.
        /// </summary>
        public static readonly IList<byte[]> PossibleOHashKeys = new List<byte[]>().AsReadOnly();
    }
}
