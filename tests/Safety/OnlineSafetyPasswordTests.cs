using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace Tests.Safety
{
    public partial class OnlineSafetyTests
    {
        /// <summary>
        /// Online, with the drive's safety password 1234: Configure refuses a wrong password with the drive's error and
        /// takes the right one, Modify changes it, Reset password removes it with the universal password, Configure then
        /// defines a new one and Reset Safety takes it; each ends with its success.
        /// </summary>
        [Fact]
        public void TheSafetyPasswordIsRefusedWhenWrongThenModifiedResetDefinedAndUsedToResetTheSafety()
        {
            typed["txtEnterPassword"] = new Queue<string>(new[] { "1111", "1234", "5678" });
            typed["txtCurrentPassword"] = new Queue<string>(new[] { "1234" });
            typed["txtNewPassword"] = new Queue<string>(new[] { "4321" });
            typed["txtConfirmNewPassword"] = new Queue<string>(new[] { "4321", "5678" });
            typed["txtEnterUniversalPassword"] = new Queue<string>(new[] { "1581" });
            typed["txtEnterNewPassword"] = new Queue<string>(new[] { "5678" });

            Assert.Equal(true, Clicked("btnConfigure"));
            Assert.Contains(shown, window => window.Contains("1008") && window.Contains("The password is not valid."));
            Assert.Equal(1, (int)Clicked("btnModifyPassword"));
            Assert.Equal((ushort)4321, frame.Drive.SafetyPassword);
            Assert.Equal(true, Clicked("btnResetPassword"));
            Assert.Null(frame.Drive.SafetyPassword);
            Assert.Equal(true, Clicked("btnConfigure"));
            Assert.Equal((ushort)5678, frame.Drive.SafetyPassword);
            Assert.Equal(true, Clicked("btnResetSafety"));
        }

        /// <summary>
        /// Reset password with the drive's link lost (the screen still online): the universal password's write gets no
        /// answer, so the reset fails with an error instead of reading the empty status as reset.
        /// </summary>
        [Fact]
        public void ResetPasswordWithTheLinkLostFailsWithAnError()
        {
            typed["txtEnterUniversalPassword"] = new Queue<string>(new[] { "1581" });
            states.SystemDeviceBrick.ProtocolsManager.Disconnect();

            Assert.Equal(false, Clicked("btnResetPassword"));
            Assert.Equal("Safety err: ", shown.Last());
            Assert.Equal((ushort)1234, frame.Drive.SafetyPassword);
        }

        /// <summary>Clicks a button of the safety screen; the first result of its service.</summary>
        private object Clicked(string button)
        {
            return Run("SafetyServicesManager", states, new Button { Name = button })[0];
        }
    }
}
