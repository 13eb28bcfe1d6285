/*
 * Pairs a group modification kind with its affected element, as a value type whose public fields
 * the constructor sets.
 */
namespace ParametersManager.Valorizations.Groups
{
    internal struct GroupMofication
    {
        public GroupModificationType ModificationType;
        public IElement Element;
        public GroupMofication(GroupModificationType modificationType, IElement element)
        {
            this.ModificationType = modificationType;
            this.Element = element;
        }
    }
}
