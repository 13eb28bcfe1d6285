using System;

namespace ArchitectureLayer.Architecture.Attributes
{
    /// <summary>
    /// Provided service attribute
    /// an architecture element method can be detected as a service provider
    /// , thanks to this attribute
    /// </summary>
    [AttributeUsage(AttributeTargets.Field, Inherited = false, AllowMultiple = false)]
    public class ProvidedService : Attribute
    {
    }
}
