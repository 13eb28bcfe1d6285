namespace ATV71Dtm.Drive.DeviceServices.Common.Tools
{
    /// <summary>
    /// Configurations of the drive.
    /// </summary>
    public class ConfigurationTools
    {
        /// <summary>
        /// NONE is no configuration; CONFIGURATION_1 to CONFIGURATION_3 are the drive's configurations
        /// 0 to 2.
        /// </summary>
        public enum ConfigurationId
        {
            NONE = 0,
            CONFIGURATION_1 = 1,
            CONFIGURATION_2 = 2,
            CONFIGURATION_3 = 3
        }
    }
}
