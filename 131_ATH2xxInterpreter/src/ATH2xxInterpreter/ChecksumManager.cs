using System.Collections.Generic;

namespace ATH2xxInterpreter
{
    /// <summary>
    /// The SHA-256 hashes accepted for the help files (CHM) of the ATH2xx drive.
    /// </summary>
    public static class ChecksumManager
    {
        /// <summary>
        /// Accepted hashes of the help files: none, as no help file ships with the program.
        /// </summary>
        public static readonly IList<byte[]> PossibleCHMHashKeys = new List<byte[]>().AsReadOnly();
    }
}
