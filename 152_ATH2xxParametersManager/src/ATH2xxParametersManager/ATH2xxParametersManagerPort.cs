/*
 * Exposes the ATH2xx brick through the parameters manager port. Each member forwards to the
 * brick's member of the same name, so the interpreter and the remembered active configuration stay
 * in the brick.
 */
using ATH2xxInterpreter;
using ParametersManager.Architecture;

namespace ATH2xxParametersManager
{
    /// <summary>
    /// The port of the ATH2xx parameters manager brick; every call goes to the brick.
    /// </summary>
    public class ATH2xxParametersManagerPort : ParametersManagerPort, IATH2xxParametersManagerPort
    {
        private readonly ATH2xxParametersManagerBrick brick;

        public ATH2xxParametersManagerPort(ATH2xxParametersManagerBrick portOwner)
            : base(portOwner)
        {
            brick = portOwner;
        }

        public IATH2xxInterpreter ActiveInterpreter
        {
            get { return brick.ActiveInterpreter; }
        }

        public string GetActiveConfID()
        {
            return brick.GetActiveConfID();
        }

        /// <summary>
        /// With true, the brick first reads and remembers the active configuration id, unless it is
        /// already disabled. It then returns that id until false is passed.
        /// </summary>
        public void DisableConfigurationUpdate(bool disable)
        {
            brick.DisableConfigurationUpdate(disable);
        }

        public bool EnableConsistency()
        {
            return brick.EnableConsistency();
        }

        public bool DisableConsistency()
        {
            return brick.DisableConsistency();
        }
    }
}
