using System.Configuration;

namespace ArchitectureLayer.Architecture.Shared
{
    /// <summary>
    /// Settings the host program gives in its application configuration file.
    /// </summary>
    public static class ConfigUtils
    {
        private const string _DTM_THREADING_MODEL_KEY = "DTMThreadingModel";

        /// <summary>
        /// The threading model the host runs the DTM screens in ("dtmThread" when each runs on its own
        /// thread); null when the host does not say.
        /// </summary>
        public static string GetDTMThreadingModel()
        {
            return ConfigurationManager.AppSettings[_DTM_THREADING_MODEL_KEY];
        }
    }
}
