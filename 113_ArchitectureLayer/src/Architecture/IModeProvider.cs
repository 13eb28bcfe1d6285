namespace ArchitectureLayer.Architecture
{
    /// <summary>
    /// Kernel interface of the classes that provide a transfer mode.
    /// </summary>
    public interface IModeProvider
    {
    }
}
