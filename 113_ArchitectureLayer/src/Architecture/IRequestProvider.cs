namespace ArchitectureLayer.Architecture
{
    /// <summary>
    /// Kernel interface of the classes that provide a communication request.
    /// </summary>
    public interface IRequestProvider
    {
    }
}
