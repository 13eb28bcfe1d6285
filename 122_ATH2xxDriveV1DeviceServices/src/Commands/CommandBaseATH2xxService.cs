/*
 * Serves as the shared base for the drive command services. At construction it records the owning
 * device brick and that brick's parent system device. It exposes both, plus one helper tool, to
 * subclasses through read-only properties. Subclasses implement DoExecute and reach the device and
 * its communication through these properties.
 */
using ArchitectureLayer.Architecture;
using ArchitectureLayer.Services;

using RENLAVO.SysDev.Architecture;

namespace ATH2xxDriveV1DeviceServices.Commands
{
    public abstract class CommandBaseATH2xxService : SynchronousService
    {
        #region Fields

        protected const string _FunctionNameDoExecute = "DoExecute";
        /// <summary>
        /// These format strings take the concrete type's full name as {0} and the function name as
        /// {1}.
        /// </summary>
        protected const string _ErrorMsgCommunicationServiceReturnBadLength = "{0}-{1} : the communication service has returned an unexpected count of data.";
        protected const string _ErrorMsgCanNotGetCommunicationResultData = "{0}-{1} : can not get the communication result data.";

        private DeviceBrick         device        = null;
        protected SystemDeviceBrick systemDevice   = null;

        #endregion

        /// <summary>
        /// One helper instance is created with each service object and is never replaced.
        /// </summary>
        private readonly CommandATH2xxServiceTool serviceTool = new CommandATH2xxServiceTool();


        #region Constructors

        /// <summary>
        /// Ctor
        /// </summary>
        /// <param name="serviceId">SC configuration service id</param>
        /// <param name="serviceOwner">service owner</param>
        protected CommandBaseATH2xxService(string serviceId, IArchitectureElement serviceOwner)
            : base(serviceId, serviceOwner)
        {
            // If the owner is not a DeviceBrick, both device and systemDevice stay null, and
            // subclasses see null through the properties.
            DeviceBrick deviceBrick = serviceOwner as DeviceBrick;

            if (deviceBrick != null)
            {
                device = deviceBrick;
            }
            
            if (device != null)
            {
                // systemDevice also stays null when the device's parent is not a
                // SystemDeviceBrick.
                systemDevice = device.ParentDevice as SystemDeviceBrick;
            }            
        }

        #endregion


        #region Properties

        protected CommandATH2xxServiceTool ServiceTool
        {
            get { return serviceTool; }
        }

        protected DeviceBrick DeviceBrick
        {
            get { return device; }
        }

        protected SystemDeviceBrick SystemDevice
        {
            get { return systemDevice; }
        }

        #endregion Properties
    }
}
