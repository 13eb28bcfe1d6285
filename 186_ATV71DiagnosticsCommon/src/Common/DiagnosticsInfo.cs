using System.Collections.Generic;

namespace ATV71Diagnostics.Common
{
    /// <summary>
    /// A test, its state and the parameters it shows, passed between the diagnostics panel and its
    /// business presenter.
    /// </summary>
    public class DiagnosticsInfo
    {
        public DiagnosticsTestType TestType { get; set; }

        public DiagnosticTestState State { get; set; }

        public List<ParameterInfo> Parameters { get; set; }
    }

    /// <summary>
    /// A parameter linked to a test control, with the value read for it.
    /// </summary>
    public class ParameterInfo
    {
        public string LinkedParameterId { get; set; }

        public string Value { get; set; }
    }
}
