/*
 * Maps the symbolic values of several drive parameters to their integer codes, with one nested
 * enum per parameter. Members are listed alphabetically rather than by value, and every value is
 * explicit, so reordering members changes no code.
 */
namespace ATH2xxDriveV1DeviceServices.Connect
{
    public static class ParameterEnums
    {
        /// <summary>
        /// Same NO and YES codes as TUN_PARAMETER_VALUES and FBRM_PARAMETER_VALUES, plus one extra
        /// code, 2.
        /// </summary>
        public enum ADC_PARAMETER_VALUES
        {
            CT = 0x02,
            NO = 0x00,
            YES = 0x01,
        }
        public enum DP0_PARAMETER_VALUES
        {
            /// <summary>
            /// Single member, so any nonzero code has no name here and prints as its number.
            /// </summary>
            NOF = 0x00,
        }
        /// <summary>
        /// Twenty-five states on codes 0x00 to 0x1E with gaps: there is no member for 0x0A, 0x10 or
        /// 0x18 to 0x1B. HMIS_PARAMETER_VALUES repeats the same names and codes.
        /// </summary>
        public enum ETA_PARAMETER_VALUES
        {
            ACC = 0x05,
            CLI = 0x07,
            CTL = 0x0D,
            DCB = 0x01,
            DEC = 0x06,
            EP = 0x16,
            FA = 0x14,
            FLT = 0x17,
            FLU = 0x09,
            FST = 0x08,
            NLP = 0x0B,
            NST = 0x03,
            OBR = 0x0E,
            OK = 0x15,
            PRA = 0x0C,
            RDY = 0x02,
            RUN = 0x04,
            SLS = 0x1D,
            SOC = 0x0F,
            SS1 = 0x1C,
            ST = 0x13,
            STO = 0x1E,
            TC = 0x12,
            TUN = 0x00,
            USA = 0x11,
        }
        public enum FBRM_PARAMETER_VALUES
        {
            NO = 0x00,
            YES = 0x01,
        }
        /// <summary>
        /// Six states on consecutive codes 0 to 5.
        /// </summary>
        public enum FBST_PARAMETER_VALUES
        {
            CHEC = 0x01,
            ERR = 0x05,
            IDLE = 0x00,
            INIT = 0x03,
            RUN = 0x04,
            STOP = 0x02,
        }
        /// <summary>
        /// Codes 0 to 2; FNC is 0, so it is also the default for a zeroed field.
        /// </summary>
        public enum FLU_PARAMETER_VALUES
        {
            FCT = 0x01,
            FNC = 0x00,
            FNO = 0x02,
        }
        /// <summary>
        /// Identical to ETA_PARAMETER_VALUES, so a code converts between the two by casting its
        /// integer value.
        /// </summary>
        public enum HMIS_PARAMETER_VALUES
        {
            ACC = 0x05,
            CLI = 0x07,
            CTL = 0x0D,
            DCB = 0x01,
            DEC = 0x06,
            EP = 0x16,
            FA = 0x14,
            FLT = 0x17,
            FLU = 0x09,
            FST = 0x08,
            NLP = 0x0B,
            NST = 0x03,
            OBR = 0x0E,
            OK = 0x15,
            PRA = 0x0C,
            RDY = 0x02,
            RUN = 0x04,
            SLS = 0x1D,
            SOC = 0x0F,
            SS1 = 0x1C,
            ST = 0x13,
            STO = 0x1E,
            TC = 0x12,
            TUN = 0x00,
            USA = 0x11,
        }
        /// <summary>
        /// Values 0 to 5 are consecutive, so they can serve as shift counts: 1 &lt;&lt; LI3 is
        /// 0x04.
        /// </summary>
        public enum IL1R_BIT_VALUES
        {
            LI1 = 0x00,
            LI2 = 0x01,
            LI3 = 0x02,
            LI4 = 0x03,
            LI5 = 0x04,
            LI6 = 0x05,
        }
        /// <summary>
        /// Codes form blocks. CDnn is 0xA0 plus nn (CD07 is 0xA7). C1nn, C2nn and C3nn sit at 0xB0,
        /// 0xC0 and 0xD0 plus nn (C205 is 0xC5). OL01 to OL10 run from 0xF0 to 0xF9, and LI1 to LI6
        /// are 0x81 to 0x86.
        /// </summary>
        public enum PSLIN_PARAMETER_VALUES
        {
            C101 = 0xB1,
            C102 = 0xB2,
            C103 = 0xB3,
            C104 = 0xB4,
            C105 = 0xB5,
            C106 = 0xB6,
            C107 = 0xB7,
            C108 = 0xB8,
            C109 = 0xB9,
            C110 = 0xBA,
            C111 = 0xBB,
            C112 = 0xBC,
            C113 = 0xBD,
            C114 = 0xBE,
            C115 = 0xBF,
            C201 = 0xC1,
            C202 = 0xC2,
            C203 = 0xC3,
            C204 = 0xC4,
            C205 = 0xC5,
            C206 = 0xC6,
            C207 = 0xC7,
            C208 = 0xC8,
            C209 = 0xC9,
            C210 = 0xCA,
            C211 = 0xCB,
            C212 = 0xCC,
            C213 = 0xCD,
            C214 = 0xCE,
            C215 = 0xCF,
            C301 = 0xD1,
            C302 = 0xD2,
            C303 = 0xD3,
            C304 = 0xD4,
            C305 = 0xD5,
            C306 = 0xD6,
            C307 = 0xD7,
            C308 = 0xD8,
            C309 = 0xD9,
            C310 = 0xDA,
            C311 = 0xDB,
            C312 = 0xDC,
            C313 = 0xDD,
            C314 = 0xDE,
            C315 = 0xDF,
            CD00 = 0xA0,
            CD01 = 0xA1,
            CD02 = 0xA2,
            CD03 = 0xA3,
            CD04 = 0xA4,
            CD05 = 0xA5,
            CD06 = 0xA6,
            CD07 = 0xA7,
            CD08 = 0xA8,
            CD09 = 0xA9,
            CD1 = 0x62,
            CD10 = 0xAA,
            CD11 = 0xAB,
            CD12 = 0xAC,
            CD13 = 0xAD,
            CD14 = 0xAE,
            CD15 = 0xAF,
            CD2 = 0x63,
            F2A = 0x0D,
            FLT = 0x01,
            FR1 = 0x60,
            FR1B = 0x64,
            FR2 = 0x61,
            FTA = 0x04,
            LAI1 = 0x8F,
            LAI2 = 0x90,
            LI1 = 0x81,
            LI2 = 0x82,
            LI3 = 0x83,
            LI4 = 0x84,
            LI5 = 0x85,
            LI6 = 0x86,
            /// <summary>
            /// Only NO uses 0; YES is 0x80 here, not 1 as in the other NO/YES enums.
            /// </summary>
            NO = 0x00,
            OL01 = 0xF0,
            OL02 = 0xF1,
            OL03 = 0xF2,
            OL04 = 0xF3,
            OL05 = 0xF4,
            OL06 = 0xF5,
            OL07 = 0xF6,
            OL08 = 0xF7,
            OL09 = 0xF8,
            OL10 = 0xF9,
            YES = 0x80,
        }
        public enum TCC_PARAMETER_VALUES
        {
            C2 = 0x00,
            C3 = 0x01,
        }
        public enum TUN_PARAMETER_VALUES
        {
            CLR = 0x02,
            NO = 0x00,
            YES = 0x01,
        }
    }
}
