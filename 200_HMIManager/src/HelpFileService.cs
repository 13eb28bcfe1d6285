using ArchitectureLayer.Architecture.Attributes;
using ArchitectureLayer.Services;
using RENLAVO.SysDev.Architecture;

namespace HMIManager
{
    /// <summary>
    /// Default service of a device through which the help manager checks the help file it names
    /// (arguments[0]: the file, relative to the program's folder) before it gives it. Result:
    /// { true for a valid file, false for a file that is not, null for a missing one }. The device
    /// says which files are valid.
    /// </summary>
    [DefaultServiceAttribute(true)]
    public abstract class HelpFileService : SynchronousService
    {
        private const string SERVICE_ID = "HelpFileService";

        protected HelpFileService(IDeviceBrick serviceOwner)
            : base(SERVICE_ID, serviceOwner)
        {
        }
    }
}
