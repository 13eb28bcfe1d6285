/*
 * Mutable value type carrying scope trigger settings: addresses, sampling time, two mask and value
 * pairs, operation, signed delay, table position, mode and filter.
 */
namespace ATH2xxDriveV1DeviceServices.Scope
{
    public struct Trigger
    {
        public uint TriggerLogical;
        public ushort TriggerModbus;
        public uint TriggerPhysical;
        public uint SamplingTime;
        public uint TriggerMask1;
        public uint TriggerMask2;
        public uint TriggerValue1;
        public uint TriggerValue2;
        public ushort TriggerOperation;
        public short TriggerDelay;
        public ushort TriggerPositionInTable;
        public ushort ScopeMode;
        public ushort TriggerFilter;
    }
}
