/*
 * Provides two services that pass program transfer to the AtvLogic communication framework.
 * GetCurrentProgramService forwards its arguments to DownloadDrive and returns that result as it
 * is, while SetCurrentProgramService forwards them to UploadDrive and wraps what comes back. Both
 * resolve the AtvLogic brick for the current domain on every execution.
 */
using ArchitectureLayer.Architecture.Attributes;
using AtvLogicComFmk;
using AtvLogicDeviceServices.Common;

namespace AtvLogicDeviceServices.Communication
{
    [DefaultService(true)]
    public class GetCurrentProgramService : AtvLogicTransferService
    {
        private readonly RENLAVO.SysDev.Architecture.IDeviceBrick currentDevice;
        private const string _atvLogicBrickPath = "{0}#DEV#Drive#AtvLogicComFmkmodule.AtvLogicComFmkBrick";
        private const string _GetCurrentProgramServiceId = "AtvLogicGetCurrentProgramService";
        private const string _AtvLogicBrickNotNullMessage = "The AtvLogic brick does not exist";
        private const string _ComFmkNotNullMessage = "The ComFmk does not exist, the AtvLogic brick is not initialized";

        /// <summary>
        /// Passes the fixed id AtvLogicGetCurrentProgramService and the owning device to the base.
        /// </summary>
        public GetCurrentProgramService(RENLAVO.SysDev.Architecture.IDeviceBrick serviceOwner) : base(
            _GetCurrentProgramServiceId, serviceOwner)
        {
            currentDevice = serviceOwner;
        }

        /// <summary>
        /// Returns whatever object array DownloadDrive produces, without the two-element wrapping
        /// that the other services in this namespace apply.
        /// </summary>
        protected override object[] DoExecute(params object[] arguments)
        {
            var result = new object[] { false , null };
            // The service arguments reach DownloadDrive unchanged.
            return kernel.ElementsProvider
                .GetElement<AtvLogicComFmkBrick>(string.Format(_atvLogicBrickPath, kernel.DomainId))
                .ComFmkManager.DownloadDrive(arguments);
        }
    }

    /// <summary>
    /// Service whose id is AtvLogicSetCurrentProgramService; it runs UploadDrive on the AtvLogic
    /// framework and returns its result behind a success flag.
    /// </summary>
    [DefaultService(true)]
    public class SetCurrentProgramService : AtvLogicTransferService
    {
        private readonly RENLAVO.SysDev.Architecture.IDeviceBrick currentDevice;
        private const string _atvLogicBrickPath = "{0}#DEV#Drive#AtvLogicComFmkmodule.AtvLogicComFmkBrick";
        private const string _SetCurrentProgramServiceId = "AtvLogicSetCurrentProgramService";
        private const string _AtvLogicBrickNotNullMessage = "The AtvLogic brick does not exist";
        private const string _ComFmkNotNullMessage = "The ComFmk does not exist, the AtvLogic brick is not initialized";

        public SetCurrentProgramService(RENLAVO.SysDev.Architecture.IDeviceBrick serviceOwner) : base(
            _SetCurrentProgramServiceId, serviceOwner)
        {
            currentDevice = serviceOwner;
        }

        protected override object[] DoExecute(params object[] arguments)
        {
            var result = new object[] { false , null };
            // UploadDrive receives the service arguments unchanged.
            var logicMap = kernel.ElementsProvider
                .GetElement<AtvLogicComFmkBrick>(string.Format(_atvLogicBrickPath, kernel.DomainId))
                .ComFmkManager.UploadDrive(arguments);

            // The first element is true whenever UploadDrive returns without throwing; the second
            // carries its result.
            result = new object[] { true, logicMap };
            return result;
        }
    }
}
