namespace ArchitectureLayer.Services
{
    /// <summary>
    /// Marks the objects that own services: the services manager tells the services of two owners
    /// with the same service id apart by it.
    /// </summary>
    public interface IServiceOwner
    {
    }
}
