/*
 * Scope channel record; copying it shares the same Points array.
 */
namespace ATH2xxDriveV1DeviceServices.Scope
{
    public struct Channel
    {
        public uint LogicalAddress;
        public ushort ModbusAddress;
        public uint PhysicalAddress;
        public int[] Points;
    }
}
