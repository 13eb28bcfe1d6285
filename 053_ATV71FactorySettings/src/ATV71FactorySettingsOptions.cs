/*
 * Holds a set of option values as plain mutable properties, each reading and writing its own
 * private backing field with no validation or change notification. The nested enumerations define
 * the allowed values: an action choice, a combinable set of parameter groups, a factory-settings
 * type and a backup choice. Callers fill the object by setting properties and read the same values
 * back.
 */
using System;
using static ATV71Dtm.Drive.DeviceServices.Common.Tools.ConfigurationTools;

namespace ATV71FactorySettings
{
    public class ATV71FactorySettingsOptions
    {
        #region enum

        public enum eChosenAction
        {
            caSaveConfigurationChoice,
            caFactorySettingsChoice
        }

        /// <summary>
        /// Members are single bits and can be combined with bitwise OR, for example cpSettings |
        /// cpMotorControl gives 0x0C; cpNone (0) means no bit is set.
        /// </summary>
        [Flags]
        public enum eConcernedParameters
        {
            cpNone              = 0x00000000,
            cpAllParameters     = 0x00000001,
            cpDriveConf         = 0x00000002,
		    cpSettings          = 0x00000004,
		    cpMotorControl      = 0x00000008,
		    cpCommunication     = 0x00000010,
		    cpProgrammableCard  = 0x00000020,
		    cpMonitoring        = 0x00000040,
		    cpDisplayConf       = 0x00000080
	    }

        public enum eFactorySettingsType
        {
            /// <summary>
            /// fstNone is 0xFF, not 0, and no member has the value 0x01.
            /// </summary>
            fstNone          = 0xFF,
            fstMacroConf     = 0x00,
            fstConfiguration1= 0x02,
            fstConfiguration2= 0x03
        }

        public enum eBackupChoice
        {
            bcNone           = 0x00,
            bcConfiguration0 = 0x01,
            bcConfiguration1 = 0x02,
            bcConfiguration2 = 0x03
        }

        #endregion

        #region private members

        bool                    isInMultiConf       = false;
        bool                    isInMultiMotor      = false;
        ConfigurationId         activeConf;
        eChosenAction           caAction            = eChosenAction.caSaveConfigurationChoice;
        eConcernedParameters    cpConcernedParameters = eConcernedParameters.cpNone;
        /// <summary>
        /// Without an initializer this field starts at 0, which is fstMacroConf, not fstNone.
        /// </summary>
        eFactorySettingsType    fstFactorySettingsType;
        /// <summary>
        /// bcNone is 0, so this initializer matches the enum's default value.
        /// </summary>
        eBackupChoice           bcBackupChoice = eBackupChoice.bcNone;

        #endregion

        #region public methods

        public bool IsInMultiConf
        {
            get { return this.isInMultiConf; }
            set { this.isInMultiConf = value; }
        }

        public bool IsInMultimotor
        {
            get { return this.isInMultiMotor; }
            set { this.isInMultiMotor = value; }
        }
        public ConfigurationId ActiveConf
        {
            get { return this.activeConf; }
            set { this.activeConf = value; }
        }

        public eChosenAction Action
        {
            get { return this.caAction; }
            set { this.caAction = value; }
        }

        public eConcernedParameters CpConcernedParameters
        {
            get { return this.cpConcernedParameters; }
            set { this.cpConcernedParameters = value; }
        }

        /// <summary>
        /// The setter accepts any value cast to the enum, including values with no named member.
        /// </summary>
        public eFactorySettingsType FstFactorySettingsType
        {
            get { return this.fstFactorySettingsType; }
            set { this.fstFactorySettingsType = value; }
        }

        public eBackupChoice BcBackupChoice
        {
            get { return this.bcBackupChoice; }
            set { this.bcBackupChoice = value; }
        }
        #endregion
    }
}
