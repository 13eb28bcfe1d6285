using System;

namespace ArchitectureLayer.Architecture
{
    /// <summary>
    /// Marks a class with the kernel interface it provides.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class)]
    public class KernelAttribute : Attribute
    {
        private readonly Type providedInterface;

        public KernelAttribute(Type providedInterface)
        {
            this.providedInterface = providedInterface;
        }
    }
}
