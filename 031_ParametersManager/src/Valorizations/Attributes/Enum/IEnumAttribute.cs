/*
 * Exposes only whether an enumeration attribute's displayed value has changed.
 */
namespace ParametersManager.Valorizations.Attributes.Enum
{
    public interface IEnumAttribute
    {
        bool IsDisplayedValueChanged
        {
            get;
        }
    }
}
