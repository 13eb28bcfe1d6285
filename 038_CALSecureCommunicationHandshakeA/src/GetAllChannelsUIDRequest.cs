/*
 * Fetches the unique identifiers of all channels through the shared security manager and turns
 * each returned description into a ChannelDetails object. Execute hands the stored send callback
 * to ModbusSecurityManager.GetAllChannelsUID, which carries out the exchange. This class builds no
 * frame itself, so its encode and decode overrides return null. The caller gets a one-element
 * array whose item is either the list or null.
 */
using System.Collections.Generic;
using ArchitectureLayer.Architecture;
using RENLAVO.ProtMgr.Communication;
using ZallanexSecurity;
using System.Linq;
using Tools.CyberSecurity;
using ChannelDescription = ZallanexSecurity.ModbusSecurityManager.ChannelDescription;

namespace CALSecureCommunication.Handshake_Access
{
    public class GetAllChannelsUIDRequest : Request
    {
        #region Constants

        private const string RequestId = "GetAllChannelsUID";

        #endregion

        #region Fields
        /// <summary>
        /// Handed to the security manager on every call. When it is null, Execute skips the query
        /// and returns null.
        /// </summary>
        private ModbusSecurityManager.SendRequestCallback _sendCommunicationCallback;
        private readonly ModbusSecurityManager _modbusSecurityManager;

        #endregion

        #region Properties



        #endregion

        #region Constructors

        public GetAllChannelsUIDRequest(IKernel kernel, Protocol ownerProtocol, ModbusSecurityManager.SendRequestCallback communicationCallback, ModbusSecurityManager securityManager)
            : base(RequestId, ownerProtocol, kernel)
        {
            _sendCommunicationCallback = communicationCallback;
            _modbusSecurityManager = securityManager;
        }
        #endregion

        #region Methods

        /// <summary>
        /// Executes this instance.
        /// </summary>
        /// <returns></returns>
        public override object[] Execute(params object[] arguments)
        {
            List<ChannelDetails> allChannels = null;
            List<ChannelDescription> channelsDescriptions;
            // A null callback and any status other than OK both leave allChannels null, so callers
            // see null instead of an empty list. An OK reply with no channels gives an empty list.
            if (_sendCommunicationCallback != null && _modbusSecurityManager.GetAllChannelsUID(_sendCommunicationCallback, out channelsDescriptions) == ModbusSecurityManager.E_SECURITY_CODE.E_SECURITY_STATUS_OK)
            {
                allChannels = new List<ChannelDetails>();
                foreach (var channelsDescription in channelsDescriptions)
                {
                    // Copies the slot, channel UID, model and protocol identifiers one to one.
                    // Nothing is filtered or reordered, so the list keeps the manager's order.
                    var channelsDetails = new ChannelDetails
                    {
                        SlotId = channelsDescription.SlotID,
                        ChannelUid = channelsDescription.ChannelUID,
                        ModelId = channelsDescription.ModelID,
                        ProtocolId = channelsDescription.ProtocolID
                    };

                    allChannels.Add(channelsDetails);
                }
            }

            return new object[] { allChannels };
        }

        /// <summary>
        /// Encodes in native format.
        /// </summary>
        /// <param name="arguments">The arguments.</param>
        /// <returns></returns>
        public override byte[] EncodeInNativeFormat(params object[] arguments)
        {
            // There is no native encoding here; the exchange happens inside the security manager
            // through the callback.
            return null;
        }

        #region Communication Interface

        /// <summary>
        /// Decodes from native format.
        /// </summary>
        /// <param name="response">The response.</param>
        /// <returns></returns>
        public override object[] DecodeFromNativeFormat(byte[] response)
        {
            return null;
        }

        #endregion

        #endregion
    }
}
