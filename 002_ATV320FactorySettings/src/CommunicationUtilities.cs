/*
 * Shared numeric constants and helpers for factory-settings work on the drive: a device service id
 * and code, configuration selectors, parameter addresses, addressing bytes, and raw values for
 * parameters such as CGTY, FRY, SCS and FCS. It also holds a pair of byte-splitting helpers and
 * the enum that records which factory-settings mode a run applies. The customize service compares
 * a CGTY read-back with _ZallanexModeValue and switches on FactorySettingsMode.
 */
using System;

namespace ATV320FactorySettings
{
    public static class CommunicationUtilities
    {
        #region Constants

        public const UInt16 _FactorySettingsDeviceServiceId = 190;
        public const UInt16 _StartFactorySettingsDeviceServiceCode = 171;

        public const UInt16 _AllParametersMask = 1;
        public const UInt16 _CustomerFactorySettingsMask = 8;

        public const UInt16 _RAMConfiguration = 0;
        public const UInt16 _EEPROMCurrentConfiguration = 1;
        public const UInt16 _ROMConfiguration = 255;
        public const UInt16 _BackupEEPROMConfiguration = 2;

        public const UInt32 _CGTYParameterAddress = 8003; //Address	8003 (1F43h)
        public const UInt32 _SCSParameterAddress = 8001; //Address 8001 (1F41h)
        public const UInt32 _FCSParameterAddress = 8002; //Address 8002 (1F42h)
        public const UInt32 _FRYParameterAddress = 3022; //Address 3022 (0BCEh)
        public const UInt32 _CMIParameterAddress = 8504; //Address 8504 (2138h)
        public const UInt32 _EEPSParameterAddress = 1506; //Address 1506 (05E2h)

        public const Byte _DestinationAddress = 1;
        public const Byte _DestinationAddressMessaging = 1;
        public const Byte _PortId = 0;

        /// <summary>
        /// Raw CGTY values. After reading CGTY, ActiveOEMModeOnline compares the result with
        /// _ZallanexModeValue before it writes OEM.
        /// </summary>
        public const UInt16 _ZallanexModeValue = 0x0000;
        public const UInt16 _OEMModeValue = 0x000A;

        public const UInt16 _FRY = 0x0001;
        public const UInt16 _SCS = 0x0003;

        public const UInt16 _FCS_SCH = 0x0040;
        public const UInt16 _FCS_OEM = 0x0047;

        public const UInt16 _LAC = 0x0001;

        public const UInt16 _FBCD = 0x0000; // BRH0 0b00000000
        #endregion Constants

        #region Public methode

        /// <summary>
        /// Keeps the low eight bits by masking with 255; for 0x1F43 the result is 0x43.
        /// </summary>
        public static byte GetLeastSignificantByte(UInt16 code)
        {
            return (byte)(code & 255);
        }

        /// <summary>
        /// Shifts the high byte down into the low position; for 0x1F43 the result is 0x1F. The
        /// shift of a 16-bit value already fits in a byte, so the extra mask changes nothing.
        /// </summary>
        public static byte GetMostSignificantByte(UInt16 code)
        {
            return (byte)((byte)(code >> 8) & 255);
        }

        #endregion Public methode

        #region Public Enumerations

        /// <summary>
        /// Mode applied by a customize run. The service sets ZallanexMode or OEMMode from the CGTY
        /// value or from the user's pick; any other value, such as ErrorMode, makes Customize
        /// report Error1025.
        /// </summary>
        public enum FactorySettingsMode
        {
            ZallanexMode,
            OEMMode,
            ErrorMode
        }

        #endregion Public Enumerations
    }
}
