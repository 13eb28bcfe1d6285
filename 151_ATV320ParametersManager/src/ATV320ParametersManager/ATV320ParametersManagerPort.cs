/*
 * Exposes the ATV320 brick through the parameters manager port. Each member reads, sets or calls
 * the brick's member of the same name, so the interpreter, the multi-configuration flag and the
 * active configuration id all stay in the brick.
 */
using ATH2xxInterpreter;
using ParametersManager.Architecture;

namespace ATV320ParametersManager
{
    /// <summary>
    /// The port of the ATV320 parameters manager brick; every call goes to the brick.
    /// </summary>
    public class ATV320ParametersManagerPort : ParametersManagerPort, IATV320ParametersManagerPort
    {
        private readonly ATV320ParametersManagerBrick brick;

        public ATV320ParametersManagerPort(ATV320ParametersManagerBrick portOwner)
            : base(portOwner)
        {
            brick = portOwner;
        }

        public IATH2xxInterpreter ActiveInterpreter
        {
            get { return brick.ActiveInterpreter; }
        }

        public bool IsMultiConf
        {
            get { return brick.IsMultiConf; }
            // Setting this changes what the brick's GetActiveConfID returns: while the flag is
            // false, the id is Cfg0User whatever CNFS holds.
            set { brick.IsMultiConf = value; }
        }

        public string GetActiveConfID()
        {
            return brick.GetActiveConfID();
        }

        public bool IsMixedTypeParameter(string parameterId)
        {
            return brick.IsMixedTypeParameter(parameterId);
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
