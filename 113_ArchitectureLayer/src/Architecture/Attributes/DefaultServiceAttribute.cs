/*
 * Attribute that carries a single flag: the constructor sets it once, and CanBeOverriden returns
 * it unchanged, because the field is readonly.
 */
using System;

namespace ArchitectureLayer.Architecture.Attributes
{
    public class DefaultServiceAttribute : Attribute
    {
        private readonly bool canBeOverriden;

        public DefaultServiceAttribute(bool canBeOverriden)
        {
            this.canBeOverriden = canBeOverriden;
        }

        public bool CanBeOverriden()
        {
            return canBeOverriden;
        }
    }
}
