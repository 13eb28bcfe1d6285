/*
 * Offline, on a minimal kernel built from the transfer tests' bricks, writes a password with a
 * level through the protection manager and reads both back. It then writes 0 with level None and
 * checks that the password and the DLR transfer right read back as 0.
 */
using System.IO;
using ATH2xxProtection;
using RENLAVO.SysDev.Architecture;
using Tests.Communication;
using Xunit;

namespace Tests.Ath2xx
{
    [Collection("Protocols")]
    public class Ath2xxProtectionTests
    {
        [Fact]
        public void OfflineAPasswordIsKeptWithItsLevelAndRemovedWithLevelNone()
        {
            string bricks = string.Format(Ath2xxTransferTests.Bricks, Path.Combine(Ath2xxTransferTests.RepositoryFolder(), "architectures", "ATH2xx", "data"));
            using (ProtocolsKernel archi = new ProtocolsKernel("Ath2xxProtection", ProtocolsKernel.IocChain, bricks))
            {
                ATH2xxProtectionManager protection = new ATH2xxProtectionManager(archi.Get<DeviceBrick>("DeviceModule.DD.Device"));
                string level = "None";

                // The drive is not connected, so every read and write below goes through the
                // offline path.
                Assert.False(protection.IsConnected());
                Assert.True(protection.WritePassword("1234", "Level2"));
                Assert.Equal(1234, protection.ReadPassword(ref level));
                Assert.Equal("Level2", level);

                Assert.True(protection.WritePassword("0", "None"));
                Assert.Equal(0, protection.ReadPassword(ref level));
                Assert.Equal(0, protection.ReadTransferRights().DLR);
            }
        }
    }
}
