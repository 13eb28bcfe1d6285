/*
 * Provides a default command-value service that does no device work and reports success as a
 * one-element result holding true.
 */
using ArchitectureLayer.Architecture;
using ArchitectureLayer.Architecture.Attributes;
using RENLAVO.SysDev.Architecture;

namespace ATH2xxDriveV1DeviceServices.Commands
{
    [DefaultService(true)]
    public class CommandValueATH2xxService : CommandBaseATH2xxService
    {
        public const string _ServiceId = "CommandValueService";

        #region Constructors

        /// <summary>
        /// Ctor
        /// </summary>
        /// <param name="serviceOwner"></param>
        public CommandValueATH2xxService(IDeviceBrick serviceOwner)
            : base(_ServiceId, serviceOwner)
        {
        }

        #endregion

        #region Methods

        protected override object[] DoExecute(params object[] arguments)
        {
            // A new array is built on each call, so a caller may keep or change the returned
            // result without affecting later calls.
            object[] result = new object[] { true };
            return result;       
        }

        #endregion
    }
}
