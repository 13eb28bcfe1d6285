/*
 * Single read-only flag telling whether an element or descriptor is persistent.
 */
namespace ParametersManager.Descriptors
{
    public interface IPersistent
    {
        bool IsPersistent
        {
            get;
        }
    }
}
