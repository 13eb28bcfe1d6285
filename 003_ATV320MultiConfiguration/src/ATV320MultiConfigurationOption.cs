using ArchitectureLayer.Architecture;
using ATH2xxDriveV1DeviceServices.src.Tools;
using System.Collections.Generic;

namespace ATV320MultiConfiguration
{
    /// <summary>
    /// Class that stock info relative to all the MultiConfigurationScreen. Exchange between the service and the MultiConfigurationScreen
    /// </summary>
    public class ATV320MultiConfigurationOption
    {
        /// <summary>
        /// Kernel
        /// </summary>
        public IKernel kernel;

        /// <summary>
        /// Alll the configuration type implemented in the ATV320
        /// </summary>
        public enum eConfigurationType
        {
            /// <summary>
            /// Values start at 1, so a default-initialized field (0) matches no named type.
            /// </summary>
            eSingle = 1,        //Warning they need to be the same name in LXM32, implicit convertion
            eMultiConf,
            eMultiMotor
        }

        /// <summary>
        /// Configuration type selected
        /// </summary>
        eConfigurationType ectConfigurationType;

        /// <summary>
        /// Index of Ths setting Once selected
        /// </summary>
        string epsParamSwitch1;

        /// <summary>
        /// Index of Ths setting Once selected
        /// </summary>
        string epsParamSwitch2;

        
        /// <summary>
        /// Name of the first configuration
        /// </summary>
        string conf1Name;

        /// <summary>
        /// Name of the second configuration
        /// </summary>
        string conf2Name;

        /// <summary>
        /// Name of the third configuration
        /// </summary>
        string conf3Name;

        /// <summary>
        /// Allows us to know if it's a connected session
        /// </summary>
        private bool isConnected;

        /// <summary>
        /// Various version for the device
        /// </summary>
        public string DeviceVersionValue;

        /// <summary>
        /// Contain allowed values of Configuration+number
        /// </summary>
        private List<string> allowedValues;

        /// <summary>
        /// Active configuration
        /// </summary>
        ConfigurationTools.ConfigurationId activeConf;

        /// <summary>
        /// Constructor
        /// </summary>
        public ATV320MultiConfigurationOption()
        {
            
        }

        /// <summary>
        /// Constructor
        /// </summary>
        public ATV320MultiConfigurationOption(IKernel kernel)
        {
            // The service uses the constructor without parameters, so kernel stays null there.
            this.kernel = kernel;
        }

        /// <summary>
        /// Get the configuration type from wizard
        /// </summary>
        public eConfigurationType EctConfigurationType
        {
            get
            {
                return ectConfigurationType;
            }
            set
            {
                ectConfigurationType = value;
            }
        }

        /// <summary>
        /// Get index of epsparasw1
        /// </summary>
        public string EpsParamSwitch1
        {
            get
            {
                return epsParamSwitch1;
            }
            set
            {
                epsParamSwitch1 = value;
            }
        }

        /// <summary>
        /// Get index of epsparasw2 from wizard
        /// </summary>
        public string EpsParamSwitch2
        {
            get
            {
                return epsParamSwitch2;
            }
            set
            {
                epsParamSwitch2 = value;
            }
        }

        
        /// <summary>
        /// Get name of conf1 from wizard
        /// </summary>
        public string Conf1Name
        {
            get
            {
                return conf1Name;
            }
            set
            {
                conf1Name = value;
            }
        }

        /// <summary>
        /// Get name of conf2 from wizard
        /// </summary>
        public string Conf2Name
        {
            get
            {
                return conf2Name;
            }
            set
            {
                conf2Name = value;
            }
        }

        /// <summary>
        /// Get name of conf3 from wizard
        /// </summary>
        public string Conf3Name
        {
            get
            {
                return conf3Name;
            }
            set
            {
                conf3Name = value;
            }
        }

        /// <summary>
        /// Return all the configuration Names
        /// </summary>
        public List<string> ConfigurationsNames
        {
            get
            {
                // Each get builds a new list, so changing it does not change Conf1Name through
                // Conf3Name; assign the properties instead.
                List<string> configurationsNames = new List<string>(3)
                {
                    Conf1Name,
                    Conf2Name,
                    Conf3Name
                };
                return configurationsNames;
            }
        }

        /// <summary>
        /// Get the allowed values
        /// </summary>
        public List<string> AllowedValues
        {
            get
            {
                // Null until GetCurrentMultiConfState fills it from CNF1's possible values.
                return allowedValues;
            }
            set
            {
                allowedValues = value;
            }
        }

        /// <summary>
        /// Get whether the session is connected
        /// </summary>
        public bool IsConnected
        {
            get
            {
                return isConnected;
            }
            set
            {
                isConnected = value;
            }
        }

        /// <summary>
        /// Get the active configuration
        /// </summary>
        public ConfigurationTools.ConfigurationId ActiveConf
        {
            get
            {
                return activeConf;
            }
            set
            {
                activeConf = value;
            }
        }
    }
}
