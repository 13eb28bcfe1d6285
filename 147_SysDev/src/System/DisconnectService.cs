using ArchitectureLayer.Architecture;
using ArchitectureLayer.Architecture.Attributes;
using ParametersManager.Valorizations.Attributes;
using RENLAVO.ProtMgr.Architecture;
using RENLAVO.SysDev.Architecture;
using RENLAVO.SysDev.Device;

namespace RENLAVO.SysDev.System
{
    /// <summary>
    /// Disconnection of the system from its devices, the counterpart of the host's connect step: the
    /// system's communication (its protocol chain) is disconnected with the user connection's address
    /// and time-out (the system protocol's disconnection takes no connection id), and the Environment
    /// is set offline (ConnexionStatus OFFLINE, Synchronized NO). It is the system device's
    /// asynchronous service "Disconnect" and, listed in the functions manager with the system device
    /// as owner, the function "Disconnect".
    /// </summary>
    [DefaultServiceAttribute(true)]
    public class DisconnectService : FunctionService
    {
        #region Constants
        private const string SERVICE_ID = "Disconnect";
        private const string APPLICATIVE_STATES_PATH = "MDL#Environment|CFG#States|CFG#ApplicativeStates|PRM#";
        #endregion

        #region Fields
        private readonly IDeviceBrick systemDevice;
        #endregion

        #region Constructors
        public DisconnectService(IArchitectureElement serviceOwner)
            : base(SERVICE_ID, SERVICE_ID, serviceOwner)
        {
            systemDevice = serviceOwner as IDeviceBrick;
        }
        #endregion

        #region Service Implementation
        protected override bool ExecuteFunction()
        {
            IProtocolsManagerPort protocolsManager = systemDevice.ProtocolsManager;
            object[] userConnection = protocolsManager.GetUserConnectionInfoAsObjects();
            object[] disconnected = protocolsManager.Disconnect(userConnection[0], userConnection[1]);
            ChangeApplicativeState("ConnexionStatus", "OFFLINE");
            ChangeApplicativeState("Synchronized", "NO");
            return disconnected != null;
        }

        private void ChangeApplicativeState(string state, string value)
        {
            IAttribute attribute = systemDevice.ExtraDataParametersManager.GetAttribute(APPLICATIVE_STATES_PATH + state + "|ATB#value");
            if (attribute != null)
            {
                attribute.ChangeFromString(this, value);
            }
        }
        #endregion
    }
}
