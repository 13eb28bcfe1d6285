/*
 * Internal enums with explicit codes for the current action kind, the drive family and the solar
 * option board.
 */
namespace ATH2xxDriveV1DeviceServices.Common
{
    internal enum CurrentAction
    {
        Upload = 1,
        Download = 2,
        Connect = 3,
        UnKnown = 4
    }
    internal enum Family
    {
        Standard = 0x000,
        Solar = 0x19C
    }
    internal enum OptionBoardForSolar
    {
        None = 0x000,
        ModbusTCP = 0x014
    }
}
