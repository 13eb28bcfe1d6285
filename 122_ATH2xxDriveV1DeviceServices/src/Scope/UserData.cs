/*
 * Value type pairing logical and physical addresses with a parameter value.
 */
namespace ATH2xxDriveV1DeviceServices.Scope
{
    public struct UserData
    {
        public int LogicalAddress;
        public int PhysicalAddress;
        public int ParameterValue;
    }
}
