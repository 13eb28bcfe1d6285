using ATH2xxInterpreter;
using ParametersManager.Architecture;

namespace ATH2xxParametersManager
{
    /// <summary>
    /// The port of the ATH2xx drive's parameters manager: the parameter model together with the
    /// drive's parameter interpreter.
    /// </summary>
    public interface IATH2xxParametersManagerPort : IParametersManagerPort
    {
        IATH2xxInterpreter ActiveInterpreter { get; }

        /// <summary>
        /// Id of the user configuration the drive works with: Cfg0User to Cfg2User.
        /// </summary>
        string GetActiveConfID();

        /// <summary>
        /// True keeps the active configuration as it is until called again with false.
        /// </summary>
        void DisableConfigurationUpdate(bool disable);

        bool EnableConsistency();

        bool DisableConsistency();
    }
}
