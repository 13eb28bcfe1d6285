using System.Collections.Generic;

namespace ParametersManager.Drive
{
    /// <summary>
    /// Limits and codes of the drive's logic controller that the ATV Logic compiler and decompiler work with
    /// (filled from the target catalog).
    /// </summary>
    public class DriveParameters
    {
        /// <summary>Execution time of each function block, by name.</summary>
        public Dictionary<string, int> TimeDuration { get; set; }

        /// <summary>Memory used by each function block, by name.</summary>
        public Dictionary<string, int> MemoryUsage { get; set; }

        public byte CatalogVersion { get; set; }
        public byte BinaryVersion { get; set; }
        public byte CompilerRequestedVersion { get; set; }

        public int MaxMemory { get; set; }
        public int MaxDurationPrePost { get; set; }
        public int MaxDurationAux { get; set; }
        public int MaxBinarySize { get; set; }

        /// <summary>Task codes.</summary>
        public byte TaskPre { get; set; }
        public byte TaskPost { get; set; }
        public byte TaskAux { get; set; }

        /// <summary>Signal type codes.</summary>
        public byte SignalTypeBoolean { get; set; }
        public byte SignalTypeU16 { get; set; }
        public byte SignalTypeS16 { get; set; }
        public byte SignalTypeCsa { get; set; }
        public byte SignalTypeCsl { get; set; }
        public byte SignalTypePsa { get; set; }
        public byte SignalTypePsl { get; set; }

        /// <summary>First position and count of the logical/analog inputs (Csl/Csa) and outputs (Psl/Psa).</summary>
        public int CslValue { get; set; }
        public int NMaxCsl { get; set; }
        public int CsaValue { get; set; }
        public int NMaxCsa { get; set; }
        public int PslValue { get; set; }
        public int NMaxPsl { get; set; }
        public int PsaValue { get; set; }
        public int NMaxPsa { get; set; }
    }
}
