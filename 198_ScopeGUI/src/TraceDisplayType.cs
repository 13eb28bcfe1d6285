namespace ScopeGUI
{
    /// <summary>
    /// How the scope shows its traces: against time (ms), as an FFT, or as a spectrum (Hz).
    /// </summary>
    public enum TraceDisplayType
    {
        Time,
        Fft,
        Spectrum
    }
}
