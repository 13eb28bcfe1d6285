/*
 * Carries the result of a compile: any payload in Data, lists of error and warning messages, and
 * integer figures for binary version and size, task CPU and memory used against what is available.
 * The list properties have no setters, so callers fill the existing collections rather than
 * replace them.
 */
using System.Collections.ObjectModel;

namespace AtvLogicDataProject.Config
{
    public class CompileReportData
    {
        public object Data { get; set; }
        private readonly Collection<string> listError = new Collection<string>();
        public Collection<string> ListError
        {
            get
            {
                return this.listError;
            }
        }

        private readonly Collection<string> listWarning = new Collection<string>();
        public Collection<string> ListWarning
        {
            get
            {
                return this.listWarning;
            }
        }

        public int BinaryVersion { get; set; }
        public int ReportPrePostTaskCpu { get; set; }
        public int ReportAuxTaskCpu { get; set; }
        public int ReportMemoryUsed { get; set; }
        public int AvailablePrePostTaskCpu { get; set; }
        public int AvailableAuxTaskCpu { get; set; }
        public int AvailableMemory { get; set; }
        public int AvailableBinarySize { get; set; }
        public int BinarySize { get; set; }
    }
}
