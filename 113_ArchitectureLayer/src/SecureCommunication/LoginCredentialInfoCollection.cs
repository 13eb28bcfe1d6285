/*
 * Map from channel to LoginCredentialInfo that creates entries on demand. Keys are ChannelInfo
 * values built from a channel id and a slot. Because ChannelInfo equality uses the slot alone,
 * every lookup is in effect by slot: InitializeChannel(5, s) followed by GetLoginCredentialInfo(s)
 * returns that same entry.
 */
using System.Collections.Generic;
using ArchitectureLayer.Architecture.ElementsProvider;

namespace ArchitectureLayer.SecureCommunication
{
    public class LoginCredentialInfoCollection : IAccessible
    {
        /// <summary>
        /// Channel id used when callers give none.
        /// </summary>
        private const uint DefaultChannelId = uint.MaxValue;
        private readonly Dictionary<ChannelInfo, LoginCredentialInfo> _collection = new Dictionary<ChannelInfo, LoginCredentialInfo>();

        /// <summary>
        /// Always creates a fresh LoginCredentialInfo and overwrites any existing entry for the
        /// slot.
        /// </summary>
        public LoginCredentialInfo InitializeChannel(uint channelId = DefaultChannelId, SlotId slotId = SlotId.Default)
        {
            var channel = new LoginCredentialInfo(new ChannelInfo(channelId, slotId));
            SetLoginCredentialInfo(channel, channelId, slotId);
            return channel;
        }
        public LoginCredentialInfo GetLoginCredentialInfo(SlotId slotId = SlotId.Default)
        {
            var channelId = DefaultChannelId;
            var channelInfo = new ChannelInfo(channelId, slotId);
            // Creates and stores a default entry when none exists, so this never returns null.
            return _collection.ContainsKey(channelInfo) ? _collection[channelInfo] : InitializeChannel(channelId, slotId);
        }

        public void UpdateLoginCredentialInfo(uint channelId = DefaultChannelId, SlotId slotId = SlotId.Default)
        {
            var channelInfo = new ChannelInfo(channelId, slotId);
            var targetLoginCredentialInfo = _collection.ContainsKey(channelInfo) ? _collection[channelInfo] : InitializeChannel(channelId, slotId);
            // Stores the found or newly created object again under the given key.
            SetLoginCredentialInfo(targetLoginCredentialInfo, channelId, slotId);
        }
        public void SetLoginCredentialInfo(LoginCredentialInfo loginCredentialInfo, uint channelId = DefaultChannelId, SlotId slotId = SlotId.Default)
        {
            var channelInfo = new ChannelInfo(channelId, slotId);
            _collection[channelInfo] = loginCredentialInfo;
        }

        public bool RemoveLoginCredentialInfo(uint channelId = DefaultChannelId, SlotId slotId = SlotId.Default)
        {
            var channelInfo = new ChannelInfo(channelId, slotId);
            // Returns false when no entry exists for that slot.
            return _collection.Remove(channelInfo);
        }
        public void ClearLoginCredentialInfo()
        {
            _collection.Clear();
        }
    }
}
