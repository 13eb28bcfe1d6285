/*
 * Request that writes the two-byte payload 0, 2 through the IocWriteObject communication service
 * with action id WriteCMI. Unlike ReadEPPSParameter, it takes no protocol lock itself.
 */
using RENLAVO.SysDev.Architecture;

namespace ATV320FactorySettings.src.online
{
    internal class WriteCMIParameter : IFactorySettingsRequest
    {
        public WriteCMIParameter()
        {
            dataToWrite[0] = (byte)0;
            dataToWrite[1] = (byte)2;
        }
        /// <summary>
        /// The field initializer runs before the constructor body, so the array already exists when
        /// the constructor fills it. The same array is sent on every call.
        /// </summary>
        byte[] dataToWrite = new byte[2];

        delegate object[] CommServiceDel(IDeviceBrick systemDevice);

        #region Constants

        const string _WriteObjectCommunicationServiceId = "IocWriteObject";
        const byte _NbObjects = 1;
        const string _WriteCMIActionId = "WriteCMI";
        #endregion

        object[] CommService(IDeviceBrick systemDevice)
        {
            return systemDevice.ProtocolsManager.ExecuteCommunicationService(_WriteObjectCommunicationServiceId,
                new object[] { 8504u, (byte)1, dataToWrite, (byte)1, (byte)0x00, _WriteCMIActionId });
        }

        public object[] ExecuteRequest(IDeviceBrick systemDevice)
        {
            return systemDevice.ProtocolsManager.ExecuteCommunicationService(_WriteObjectCommunicationServiceId,
                new object[] { 8504u, (byte)1, dataToWrite, (byte)1, (byte)0x00, _WriteCMIActionId });
        }
    }
}
