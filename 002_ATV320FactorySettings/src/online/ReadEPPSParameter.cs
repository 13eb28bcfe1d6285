/*
 * Request that reads one object from the device through the IocReadObject communication service,
 * tagged with the action id ReadEEPS. ExecuteRequest takes the protocol lock first and returns
 * null without communicating when the lock cannot be obtained. Otherwise it returns the service's
 * result array.
 */
using RENLAVO.SysDev.Architecture;

namespace ATV320FactorySettings.src.online
{
    internal class ReadEPPSParameter : IFactorySettingsRequest
    {
        public ReadEPPSParameter()
        {
        }
        delegate object[] CommServiceDel(IDeviceBrick systemDevice);

        #region Constants

        const string _ReadObjectCommunicationServiceId = "IocReadObject";
        const string _ActionId = "ReadEEPS";
        const byte _NbObject = 1;
        const byte _TotalObjectsSize = 2;
        #endregion
        /// <summary>
        /// Builds exactly the same service call as ExecuteRequest under the same lock, so a change
        /// to the argument list has to be made in both places.
        /// </summary>
        object[] CommService(IDeviceBrick systemDevice)
        {
            object[] retVal = null;
            if (systemDevice.ProtocolsManager.LockProtocol())
            {
                // The finally block releases the lock even if the service throws, so a failed read
                // does not leave the protocol locked for later requests.
                try
                {
                    retVal = systemDevice.ProtocolsManager.ExecuteCommunicationService(_ReadObjectCommunicationServiceId,
                        new object[] { 1506u,
                            (byte)1, 
                            _TotalObjectsSize, 
                            _NbObject, 
                            (byte)0, 
                            _ActionId });
                }
                finally
                {
                    systemDevice.ProtocolsManager.ReleaseProtocolLock();
                }
            }
            return retVal;
        }
        public object[] ExecuteRequest(IDeviceBrick systemDevice)
        {
            object[] retVal = null;

            if (systemDevice.ProtocolsManager.LockProtocol())
            {
                try
                {
                    retVal = systemDevice.ProtocolsManager.ExecuteCommunicationService(_ReadObjectCommunicationServiceId,
                        new object[] { 1506u, 
                            (byte)1, 
                            _TotalObjectsSize, 
                            _NbObject, 
                            (byte)0, 
                            _ActionId});
                }
                finally
                {
                    systemDevice.ProtocolsManager.ReleaseProtocolLock();
                }
            }
            return retVal;
        }
    }
}
