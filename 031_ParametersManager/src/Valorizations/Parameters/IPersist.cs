/*
 * Applies or cancels pending attribute changes for one attribute id or for all at once, and
 * reports which attributes are modified.
 */
namespace ParametersManager.Valorizations.Parameters
{
    public interface IPersist
    {
        void ApplyAttributeChanges(string attributeId, string newValue);
        void CancelAttributeChanges(string attributeId);
        void ApplyAttributeChanges();
        void CancelAttributeChanges();
        bool HasModifiedAttributes();
        bool IsAttributeModified(string attributeId);
    }
}
