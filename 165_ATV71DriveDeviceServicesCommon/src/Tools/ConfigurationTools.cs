using System;
using System.Globalization;
using ParametersManager.Architecture;
using ParametersManager.Valorizations.Parameters;

namespace ATV71Dtm.Drive.DeviceServices.Common.Tools
{
    /// <summary>
    /// Configurations of the drive.
    /// </summary>
    public class ConfigurationTools
    {
        /// <summary>
        /// NONE is no configuration; CONFIGURATION_1 to CONFIGURATION_3 are the drive's configurations
        /// 0 to 2, the raw CNFS value one to one. Conf0 to Conf2 name the same values as the
        /// parameter list's node tags ("Conf0Node" ...).
        /// </summary>
        public enum ConfigurationId
        {
            NONE = 0,
            CONFIGURATION_1 = 1,
            CONFIGURATION_2 = 2,
            CONFIGURATION_3 = 3,
            Conf0 = CONFIGURATION_1,
            Conf1 = CONFIGURATION_2,
            Conf2 = CONFIGURATION_3
        }

        /// <summary>
        /// Configuration mode. SINGLE, MULTI and MULTIMOTOR come from CNF1, CNF2 and CHM; no
        /// parameter read here gives LOAD_SAVE_RECIPE.
        /// </summary>
        public enum ConfigurationMode
        {
            SINGLE = 0,
            MULTI = 1,
            MULTIMOTOR = 2,
            LOAD_SAVE_RECIPE = 3
        }

        public const string _Cnf1ParametersManagerPath = "MDL#DeviceParameters|CFG#RAM|PRM#CNF1";
        public const string _Cnf2ParametersManagerPath = "MDL#DeviceParameters|CFG#RAM|PRM#CNF2";
        public const string _ChmParametersManagerPath = "MDL#DeviceParameters|CFG#RAM|PRM#CHM";
        public const string _ConfParametersManagerPath = "MDL#DeviceParameters|CFG#RAM|PRM#CNFS";

        /// <summary>
        /// Configuration mode held in the local parameter model: MULTI when CNF1 or CNF2 assigns a
        /// switching input, MULTIMOTOR when CHM is 1 as well, otherwise SINGLE.
        /// </summary>
        public static ConfigurationMode _GetLocalConfigurationMode(IParametersManagerPort parametersManager)
        {
            ConfigurationMode result = ConfigurationMode.SINGLE;
            if (parametersManager != null)
            {
                if ((_GetValue(parametersManager, _Cnf1ParametersManagerPath) > 0) || (_GetValue(parametersManager, _Cnf2ParametersManagerPath) > 0))
                {
                    result = _GetValue(parametersManager, _ChmParametersManagerPath) == 1 ? ConfigurationMode.MULTIMOTOR : ConfigurationMode.MULTI;
                }
            }

            return result;
        }

        /// <summary>
        /// Active configuration held in the local parameter model (CNFS); NONE when it is unknown.
        /// </summary>
        public static ConfigurationId _GetLocalActiveConfiguration(IParametersManagerPort parametersManager)
        {
            ConfigurationId result = ConfigurationId.NONE;
            if (parametersManager != null)
            {
                ushort cnfs = _GetValue(parametersManager, _ConfParametersManagerPath);
                if (cnfs <= (ushort)ConfigurationId.CONFIGURATION_3)
                {
                    result = (ConfigurationId)cnfs;
                }
            }

            return result;
        }

        private static ushort _GetValue(IParametersManagerPort parametersManager, string parameterPath)
        {
            ushort value = 0;
            IParameter parameter = parametersManager.GetElement(parameterPath) as IParameter;
            if (parameter != null)
            {
                try
                {
                    value = Convert.ToUInt16(parameter.GetAttribute("Value").AsObject(), CultureInfo.InvariantCulture);
                }
                catch (Exception)
                {
                }
            }

            return value;
        }
    }
}
