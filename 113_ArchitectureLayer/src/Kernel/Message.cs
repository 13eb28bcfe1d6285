using System.Diagnostics;

namespace ArchitectureLayer.Kernel
{
    /// <summary>
    /// Messages an architecture element reports to the kernel's trace.
    /// </summary>
    public static class Message
    {
        /// <summary>
        /// Reports an error of the given element.
        /// </summary>
        public static void Error(object sender, string message)
        {
            Trace.TraceError("{0}: {1}", sender, message);
        }
    }
}
