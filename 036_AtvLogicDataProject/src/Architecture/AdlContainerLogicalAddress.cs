/*
 * Holds two plain strings together: a container and a logical address.
 */
namespace AtvLogicDataProject.Architecture
{
    public struct AdlContainerLogicalAddress
    {
        public string AdlContainer;
        public string LogicalAddress;
    }
}
