/*
 * Per-channel login state. ChannelInfo identifies a channel by channel id and slot.
 * LoginCredentialInfo holds, for one channel, the login id, the current and pending passwords as
 * SecureString, the security state, the credential rules and an error text. Passwords handed in
 * are owned from then on: each setter disposes the instance it replaces, and ResetPassword
 * disposes both.
 */
using System;
using System.Security;
using Tools.CyberSecurity;

namespace ArchitectureLayer.SecureCommunication
{
    public class ChannelInfo : IEquatable<ChannelInfo>
    {
        #region Methods
        public bool Equals(ChannelInfo other)
        {
            if (ReferenceEquals(other, null))
                return false;
            // Equality uses SlotId alone. Two ChannelInfo values with different channel ids but
            // the same slot are therefore equal and share one dictionary key.
            return ReferenceEquals(this, other) || SlotId == other.SlotId;
        }

        public override bool Equals(object obj)
        {
            if (obj == null)
                return false;
            if (ReferenceEquals(this, obj))
                return true;
            // An exact type match is required, so an instance of a derived type never equals a
            // base ChannelInfo.
            if (obj.GetType() != GetType())
                return false;
            return Equals((ChannelInfo)obj);
        }

        public override int GetHashCode()
        {
            // Consistent with Equals, because both depend only on SlotId.
            return (int)SlotId;
        }

        public static bool operator ==(ChannelInfo left, ChannelInfo right)
        {
            // object.Equals handles null on either side before calling the virtual Equals, so null
            // == null is true.
            return Equals(left, right);
        }

        public static bool operator !=(ChannelInfo left, ChannelInfo right)
        {
            return !Equals(left, right);
        }
        #endregion

        #region Properties
        public uint ChannelId { get; private set; }
        public SlotId SlotId { get; private set; }
        #endregion
        #region Ctors
        public ChannelInfo(uint ChannelId, SlotId slotId)
        {
            this.ChannelId = ChannelId;
            SlotId = slotId;
        }
        #endregion
    }

    public class LoginCredentialInfo
    {
        /// <summary>
        /// The last four names are aliases that share values with earlier members, so for example
        /// Enabled and ON compare equal.
        /// </summary>
        public enum SecurityState
        {
            NOTSUPPORTED,
            ON,
            OFF,
            NotHandled,
            LoginRequired,
            NotNeeded,
            // Names the policy services use: not known yet, not supported, on and off.
            Default = NotHandled,
            Unsupported = NOTSUPPORTED,
            Enabled = ON,
            Disabled = OFF
        }
        ChannelInfo _channelInfo;
        public LoginCredentialInfo(ChannelInfo channelInfo)
        {
            _channelInfo = channelInfo;
        }
        public string LoginId { get; set; }
        public SecureString Password { get; private set; }
        public SecureString NewPassword { get; private set; }
        public ChannelInfo ChannelInfo
        {
            get { return _channelInfo; }
        }
        public SecurityState SecurityEnabled { get; set; }
        public CredentialRules LoginCredentialRules { get; set; }
        public string ErrorDescription { get; set; }


        public bool HasValidCredentials()
        {
            // Only the applied Password counts. A NewPassword that has not been applied does not
            // make the credentials valid.
            return !string.IsNullOrEmpty(LoginId) && Password != null;
        }
        /// <summary>
        /// Disposes the current password and promotes a copy of NewPassword; the two properties
        /// hold separate instances, so a later SetNewPassword leaves the applied password intact.
        /// </summary>
        public void ApplyPassword()
        {
            Password?.Dispose();
            Password = NewPassword?.Copy();
        }
        public void ResetPassword()
        {
            if (Password != null)
            {
                Password.Dispose();
                Password = null;
            }
            if (NewPassword != null)
            {
                NewPassword.Dispose();
                NewPassword = null;
            }
        }
        public void SetPassword(SecureString password)
        {
            // The caller hands over ownership. The previous instance is disposed, and this one
            // will be disposed by the next SetPassword, ApplyPassword or ResetPassword.
            if (Password != null)
            {
                Password.Dispose();
                Password = null;
            }
            Password = password;
        }
        public void SetNewPassword(SecureString newPassword)
        {
            // The replaced pending password is disposed. The new one stays owned here until it is
            // replaced or reset.
            if (NewPassword != null)
            {
                NewPassword.Dispose();
                NewPassword = null;
            }
            NewPassword = newPassword;
        }
    }
}
