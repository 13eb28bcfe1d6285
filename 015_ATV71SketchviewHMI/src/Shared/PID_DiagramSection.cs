namespace ATV71SketchviewHMI.Shared
{
    /// <summary>
    /// The sections of the PID diagram that the PID pages highlight in the diagram dialog.
    /// </summary>
    public enum PID_DiagramSection
    {
        Feedback,
        Scaling,
        Reference,
        ErrorInversion,
        WakeUp,
        Gain,
        PIDOutput,
        Predictive,
        PresetManual,
        AutoManual
    }
}
