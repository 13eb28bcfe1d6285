/*
 * Holds the description of one drive parameter as plain settable fields: its mnemonic, logical
 * address, kind, safety and storage classes, EEPROM zone flags, range, default and current values,
 * unit, decimal count, visibility, protection, pending-change flag, signedness and its table of
 * settable values. It has no behaviour beyond trimming the mnemonic in PS3Mnemo. The nested enums
 * are also used on their own, for example when a parameter kind read as an integer is cast to
 * enumType.
 */
using System;
using System.Collections.Generic;

namespace Ps2OBInterpreter
{
    public class Parameter
    {
        #region Enum

        /// <summary>
        /// EEPROM GP zone masks
        /// </summary>
        [FlagsAttribute()]
        public enum enumEEPROMGPZoneType : ushort
        {
            /// <summary>
            /// Each zone has its own bit, so zones combine with OR and are tested with AND. For
            /// example, APP together with COMMON gives 3. Ten of the sixteen ushort bits are used.
            /// </summary>
            GP_ZONE_MASK_NONE = 0,
            GP_ZONE_MASK_APP = (1 << 0),
            GP_ZONE_MASK_COMMON = (1 << 1),
            GP_ZONE_MASK_CONFWITHRGLMOTOR = (1 << 2),
            GP_ZONE_MASK_CONFIGURATION = (1 << 3),
            GP_ZONE_MASK_MOTOR = (1 << 4),
            GP_ZONE_MASK_MOTORWITHRGLCONF = (1 << 5),
            GP_ZONE_MASK_NET = (1 << 6),
            GP_ZONE_MASK_PRODUCTCOMM = (1 << 7),
            GP_ZONE_MASK_SCOPE = (1 << 8),
            GP_ZONE_MASK_SETTING = (1 << 9)
        };
        /// <summary>
        /// Safety Type
        /// </summary>
        public enum enumSafetyType : ushort
        {
            UNKNOWN_SAFETY_TYPE = 0,
            MONITORING_SAFETY_TYPE = 1,
            SETTING_SAFETY_TYPE = 2,
            CONFIG_SAFETY_TYPE = 3,
            COMMAND_SAFETY_TYPE = 4,
            IDENT_SAFETY_TYPE = 5,
        };
        /// <summary>
        /// Storage type
        /// </summary>
        public enum enumStorageType : ushort
        {
            RAM_STORAGE_TYPE = 0, // not stored at all
            EEPCUSTOMER_STORAGE_TYPE = 1,
            EEPPOWER_STORAGE_TYPE = 2,
            EEPCTRL_STORAGE_TYPE = 3
        };
        /// <summary>
        /// The different types of parameter
        /// </summary>
        public enum enumType : int
        {
            /// <summary>
            /// The members take 0 to 5 in declaration order. GetParameterType casts the native
            /// integer straight to this enum, so reordering or inserting members changes how every
            /// parameter is classified.
            /// </summary>
            UNKNOWN_TYPE,
            NUMERICAL_TYPE,
            LIST_TYPE,
            MIXED_TYPE,
            REGISTER_TYPE,
            MULTIPLE_LIST_TYPE
        };
        /// <summary>
        /// Value Type of the parameter
        /// </summary>
        public enum enumValueType : int
        {
            /// <summary>
            /// The members have the implicit values 0 and 1.
            /// </summary>
            SHORT_VALUE_TYPE,
            UNSIGNED_SHORT_VALUE_TYPE
        };

        #endregion Enum

        #region Member Variables

        /// <summary>
        /// Starts empty so that PS3Mnemo can trim it before any mnemonic has been assigned.
        /// </summary>
        private string m_sMnemo = "";

        private Parameter.enumType m_eType;
        private enumSafetyType m_eSafetyType;
        private enumStorageType m_eStorageType;
        private enumEEPROMGPZoneType m_EEPROM_gp_zone;
        private ushort m_logicalAddress;
        private enumValueType m_eValueType;
        /// <summary>
        /// The limits and values are Int32, so they can hold both the signed 16-bit range and the
        /// unsigned one, from -32768 to 65535.
        /// </summary>
        private Int32 m_iMaxValue;
        private Int32 m_iMinValue;
        private Int32 m_iDefaultValue;
        private Int32 m_iCurrentValue;
        private string m_sUnitName = "";
        /// <summary>
        /// A raw value is divided by ten once per decimal to show it, so raw 1234 with 2 decimals
        /// reads 12.34.
        /// </summary>
        private UInt32 m_uiNbDecimal;
        private Boolean m_bIsVisible;
        private Boolean m_bIsProtected;
        private Boolean m_bParameterModifiedStatus;
        /// <summary>
        /// False unless set. When true, a 16-bit pattern such as 0xFFFF reads as -1 instead of
        /// 65535.
        /// </summary>
        private Boolean m_bIsSigned = false;

        // possible settable values
        private Dictionary<Int32, String> m_dicoPossibleValues;
        /// <summary>
        /// Named like the interpreter's table name: the text before '#' in a value mnemonic,
        /// otherwise the parameter's own mnemonic.
        /// </summary>
        private string m_sPossibleValuesDicoName;

        #endregion Member Variables

        #region Properties

        public string Mnemo
        {
            get { return (m_sMnemo); }
            set { m_sMnemo = value; }
        }
        /// <summary>
        /// The mnemonic without the spaces the native list pads it with, as the lists of modified
        /// parameters give it.
        /// </summary>
        public string PS3Mnemo
        {
            // Trim removes leading and trailing white space only, so inner spaces stay. Each read
            // builds a new string and leaves the stored mnemonic untouched.
            get { return m_sMnemo.Trim(); }
        }
        public ushort LogicalAddress
        {
            get { return m_logicalAddress; }
            set { m_logicalAddress = value; }
        }
        public enumType Type
        {
            get { return m_eType; }
            set { m_eType = value; }
        }
        public enumSafetyType SafetyType
        {
            get { return (m_eSafetyType); }
            set { m_eSafetyType = value; }
        }
        public enumStorageType StorageType
        {
            get { return (m_eStorageType); }
            set { m_eStorageType = value; }
        }
        public enumValueType ValueType
        {
            get { return m_eValueType; }
            set { m_eValueType = value; }
        }
        public Int32 MaxValue
        {
            get { return m_iMaxValue; }
            set { m_iMaxValue = value; }
        }
        public Int32 MinValue
        {
            get { return m_iMinValue; }
            set { m_iMinValue = value; }
        }
        public Int32 DefaultValue
        {
            get { return m_iDefaultValue; }
            set { m_iDefaultValue = value; }
        }
        /// <summary>
        /// Gives access to the zone bit flags of m_EEPROM_gp_zone, which may hold several zones at
        /// once.
        /// </summary>
        public enumEEPROMGPZoneType EEPROMGetZoneValue
        {
            get { return m_EEPROM_gp_zone; }
            set { m_EEPROM_gp_zone = value; }
        }
        public Int32 CurrentValue
        {
            get { return m_iCurrentValue; }
            set { m_iCurrentValue = value; }
        }
        public string UnitName
        {
            get { return m_sUnitName; }
            set { m_sUnitName = value; }
        }
        public UInt32 NbDecimal
        {
            get { return m_uiNbDecimal; }
            set { m_uiNbDecimal = value; }
        }
        public Boolean IsVisible
        {
            get { return m_bIsVisible; }
            set { m_bIsVisible = value; }
        }
        public Boolean IsProtected
        {
            get { return m_bIsProtected; }
            set { m_bIsProtected = value; }
        }
        /// <summary>
        /// Set while the parameter's change has not been taken in yet.
        /// </summary>
        public Boolean ParameterModifiedStatus
        {
            get { return m_bParameterModifiedStatus; }
            set { m_bParameterModifiedStatus = value; }
        }
        public Boolean IsSigned
        {
            get { return m_bIsSigned; }
            set { m_bIsSigned = value; }
        }
        /// <summary>
        /// Stays null until assigned, because the constructor initialises nothing.
        /// </summary>
        public Dictionary<Int32, String> PossibleValues
        {
            get { return m_dicoPossibleValues; }
            set { m_dicoPossibleValues = value; }
        }
        public string PossibleValuesDicoName
        {
            get { return m_sPossibleValuesDicoName; }
            set { m_sPossibleValuesDicoName = value; }
        }
        #endregion Properties

        /// <summary>
        /// Constructor of the parameter.
        /// </summary>
        public Parameter()
        {
        }

    }
}
