namespace ArchitectureLayer.Architecture.ElementsProvider
{
    /// <summary>
    /// Marks the objects that can be registered in and found through the elements provider.
    /// </summary>
    public interface IAccessible
    {
    }
}
