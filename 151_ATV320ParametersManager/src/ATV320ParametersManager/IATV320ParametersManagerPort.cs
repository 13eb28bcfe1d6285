using ATH2xxInterpreter;
using ParametersManager.Architecture;

namespace ATV320ParametersManager
{
    /// <summary>
    /// The port of the ATV320 drive's parameters manager: the parameter model together with the
    /// drive's parameter interpreter and its multi-configuration state.
    /// </summary>
    public interface IATV320ParametersManagerPort : IParametersManagerPort
    {
        IATH2xxInterpreter ActiveInterpreter { get; }

        bool IsMultiConf { get; set; }

        /// <summary>
        /// Id of the user configuration the drive works with: Cfg0User to Cfg2User.
        /// </summary>
        string GetActiveConfID();

        bool IsMixedTypeParameter(string parameterId);

        bool EnableConsistency();

        bool DisableConsistency();
    }
}
