/*
 * Exposes the AtvLogic communication framework's IfProgramExists check as a synchronous service
 * whose id is AtvLogicCheckIfProgramExistsService.
 */
using ArchitectureLayer.Architecture.Attributes;
using AtvLogicComFmk;
using AtvLogicDeviceServices.Common;

namespace AtvLogicDeviceServices.Communication
{
    [DefaultService(true)]
    public class CheckIfProgramExistsService : AtvLogicTransferService
    {
        private readonly RENLAVO.SysDev.Architecture.IDeviceBrick currentDevice;
        private const string _atvLogicBrickPath = "{0}#DEV#Drive#AtvLogicComFmkmodule.AtvLogicComFmkBrick";
        private const string _CheckIfProgramExistsServiceId = "AtvLogicCheckIfProgramExistsService";
        private const string _AtvLogicBrickNotNullMessage = "The AtvLogic brick does not exist";
        private const string _ComFmkNotNullMessage = "The ComFmk does not exist, the AtvLogic brick is not initialized";

        /// <summary>
        /// Sends the fixed service id and the owning device brick to the transfer-service base.
        /// </summary>
        public CheckIfProgramExistsService(RENLAVO.SysDev.Architecture.IDeviceBrick serviceOwner) : base(
            _CheckIfProgramExistsServiceId, serviceOwner)
        {
            currentDevice = serviceOwner;
        }

        protected override object[] DoExecute(params object[] arguments)
        {
            var result = new object[] { false , null };
            // Finds the AtvLogic brick in the current domain through the path formatted with
            // kernel.DomainId and uses its ComFmkManager; the lookup is not cached.
            IComFmk comFmk = kernel.ElementsProvider
                .GetElement<AtvLogicComFmkBrick>(string.Format(_atvLogicBrickPath, kernel.DomainId))
                .ComFmkManager;
            
            // Returns the IfProgramExists answer as the first of two elements, with null as the
            // second; the service arguments are not forwarded.
            return new object[] { comFmk.IfProgramExists(), null };
        }
    }
}
