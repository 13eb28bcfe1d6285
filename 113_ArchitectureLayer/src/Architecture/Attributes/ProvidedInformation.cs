using System;

namespace ArchitectureLayer.Architecture.Attributes
{
    /// <summary>
    /// Provided information attribute
    /// </summary>
    [AttributeUsage(AttributeTargets.Field, Inherited = false, AllowMultiple = false)]
    public class ProvidedInformation : Attribute
    {
    }
}
