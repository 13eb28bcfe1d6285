/*
 * Exercises secure communication with an ATH2xx drive built from an inline architecture fragment.
 * A ProtocolsKernel over the IOC chain holds the drive's parameter model and Ethernet services.
 * These sit under a system device that carries the secure-communication services. Credentials go
 * to the login dialog's presenter before connecting. The tests check the drive's session and
 * logged user, the error text kept in the CAL login credentials, the channel policy round trip
 * between drive and model, and the password rules read from the drive's user policy. Each test
 * starts and disposes its own kernel.
 */
using System.IO;
using System.Runtime.CompilerServices;
using ArchitectureLayer.SecureCommunication;
using RENLAVO.SysDev.Architecture;
using Tests.Communication;
using Xunit;

namespace Tests.SecureCommunication
{
    [Collection("Protocols")]
    public class SecureCommunicationTests
    {
        /// <summary>The ATH2xx drive with its Ethernet services and model ({0}), under the system device with the secure-communication services and its data.</summary>
        private const string Bricks =
            "<Brick id='DeviceModule.CD.ParameterModel' type='ATH2xxParametersManager.ATH2xxParametersManagerBrick'><Configuration><ParametersManager>" +
            "<Model file='{0}/Drive/DeviceParameters.xml'/></ParametersManager></Configuration></Brick>" +
            "<Brick id='DeviceModule.DD.Device' type='RENLAVO.SysDev.Architecture.DeviceBrick'><Configuration><Device deviceId='Drive'>" +
            "<Services namespace='ATH2xxEtherNetServices'/></Device></Configuration>" +
            "<Connect consumedPort='ParentDevice' element='SystemDeviceModule#SystemDeviceModule.DD.SystemDevice' providedPort='SystemDevice'/>" +
            "<Connect consumedPort='ParametersManager' element='DEV#Drive#DeviceModule.CD.ParameterModel' providedPort='ParametersManagerPort'/></Brick>" +
            "</Module><Module id='SystemDeviceModule' dataFolder='{0}/SystemDevice'>" +
            "<Brick id='SystemDeviceModule.DD.SystemDevice' type='RENLAVO.SysDev.Architecture.SystemDeviceBrick'><Configuration><Device deviceId='System'>" +
            "<Services namespace='SecureCommunicationServices'/></Device></Configuration></Brick>";

        /// <summary>
        /// Secure channel policy value in the drive's AccessManagement configuration; the policy
        /// test reads and writes it.
        /// </summary>
        private const string Policy = "MDL#DeviceParameters|CFG#AccessManagement|PRM#SecureChannelPolicy|ATB#Value";

        private static ProtocolsKernel Start(bool loginRequired)
        {
            // The drive's account is admin with Start123, and loginRequired sets whether the drive
            // asks for a login.
            ProtocolsKernel archi = new ProtocolsKernel("SecureCom", ProtocolsKernel.IocChain, string.Format(Bricks, Path.Combine(RepositoryFolder(), "architectures", "ATH2xx", "data")));
            archi.Drive.SecurityUser = "admin";
            archi.Drive.SecurityPassword = "Start123";
            archi.Drive.SecurityLoginRequired = loginRequired;
            return archi;
        }

        private static LoginCredentialInfo Credentials(ProtocolsKernel archi, SlotId slot)
        {
            // The credential record the CAL login collection keeps for a slot. SlotId.None carries
            // the error description after a failed login or connection.
            return archi.Kernel.ElementsProvider.GetElement<LoginCredentialInfoCollection>("CALLoginCredentials").GetLoginCredentialInfo(slot);
        }

        /// <summary>The credentials typed in the login dialog, handed to its presenter.</summary>
        private static void Login(ProtocolsKernel archi, string password)
        {
            SecureCommunicationPresenter.Dialogs.CALLoginDialogBusinessPresenter presenter = new SecureCommunicationPresenter.Dialogs.CALLoginDialogBusinessPresenter();
            presenter.SetKernel(archi.Kernel);
            presenter.InitializePresenter("CALLoginDialog");
            // The request mirrors the dialog sending UpdateCredentialInfo. The assertion only
            // checks that the presenter took the credentials, not that the password is right,
            // which the wrong-password test relies on.
            UIMessagesLibrary.UISpecificMessages.SetInfoRqst typed = new UIMessagesLibrary.UISpecificMessages.SetInfoRqst("CALLoginDialog");
            typed.InfoId = "UpdateCredentialInfo";
            typed.Value = new GUILibraryInterfaces.Common.CredentialInformation { UserName = "admin", Password = password };
            Assert.True(((UIMessagesLibrary.UISpecificMessages.SetInfoRsp)presenter.TreatCurrentRequest(typed)).Success);
        }

        [Fact]
        public void TheCredentialsTypedInTheLoginDialogLogTheUserInAtConnection()
        {
            using (ProtocolsKernel archi = Start(true))
            {
                Login(archi, "Start123");

                // A non-null result carries the connection handle that Disconnect takes back as
                // its first element.
                object[] connection = archi.Port.Connect((byte)248, 30000);

                Assert.NotNull(connection);
                Assert.True(archi.Drive.SecuritySessionOpened);
                Assert.Equal("admin", archi.Drive.SecurityLoggedUser);
                // Disconnecting logs the user out and closes the drive's session.
                archi.Port.Disconnect(connection[0], 30000);
                Assert.Null(archi.Drive.SecurityLoggedUser);
                Assert.False(archi.Drive.SecuritySessionOpened);
            }
        }

        [Fact]
        public void AWrongPasswordIsRefusedAndTheDriveAcceptsNoRequest()
        {
            using (ProtocolsKernel archi = Start(true))
            {
                Login(archi, "wrong");

                archi.Port.Connect((byte)248, 30000);

                // With the login refused, the communication service gives null instead of an
                // answer.
                Assert.Null(archi.Port.ExecuteCommunicationService("GetSecuritySupport"));
                Assert.Null(archi.Drive.SecurityLoggedUser);
                Assert.Equal("MODBUS_CODE_SECURITY_PASSWORD_VERIFICATION_FAILED", Credentials(archi, SlotId.None).ErrorDescription);
            }
        }

        [Fact]
        public void WithoutTheToolsSecuritySuitesADriveAskingALoginAcceptsNoRequest()
        {
            using (ProtocolsKernel archi = Start(true))
            {
                // Unregistering this element leaves the tools without security suites, and the
                // connection then fails with a drive connection error.
                archi.Kernel.ElementsProvider.UnregisterElement("CalSupportedSecuritySuitesInfoInfo");
                archi.Port.Connect((byte)248, 30000);

                Assert.Null(archi.Port.ExecuteCommunicationService("GetSecuritySupport"));
                Assert.False(archi.Drive.SecuritySessionOpened);
                Assert.Equal("MODBUS_CODE_DRIVE_CONNECTION_ERROR", Credentials(archi, SlotId.None).ErrorDescription);
            }
        }

        [Fact]
        public void TheChannelPolicyIsReadFromTheDriveIntoTheModelAndWrittenBack()
        {
            using (ProtocolsKernel archi = Start(false))
            {
                IDeviceBrick device = archi.Get<DeviceBrick>("DeviceModule.DD.Device");
                Assert.NotNull(archi.Port.Connect((byte)248, 30000));

                // With no login required at start, the policy read from the drive is stored as the
                // Disabled state's number.
                device.ExecuteSynchronousDeviceService("UpdateSecurityPolicyFromDrive");
                Assert.Equal(((int)LoginCredentialInfo.SecurityState.Disabled).ToString(), device.ParametersManager.GetAttribute(Policy).AsString());

                // Writing 1 to the model and pushing it to the drive turns login on there and
                // marks the drive slot's credentials Enabled.
                device.ParametersManager.GetAttribute(Policy).ChangeFrom(null, 1);
                Assert.Equal(new object[] { true }, device.ExecuteSynchronousDeviceService("UpdateSecurityPolicyInDrive"));
                Assert.True(archi.Drive.SecurityLoginRequired);
                Assert.Equal(LoginCredentialInfo.SecurityState.Enabled, Credentials(archi, SlotId.Drive).SecurityEnabled);
            }
        }

        [Fact]
        public void TheUserPolicyOfTheDriveGivesThePasswordRules()
        {
            using (ProtocolsKernel archi = Start(false))
            {
                // GetSecureUserPolicy reads these bytes into CredentialRules; the test expects PSS
                // mode and a minimum length of 8.
                archi.Drive.SecurityUserPolicy = new byte[] { 2, 0, 1, 1, 1, 8, 0, 0 };
                Assert.NotNull(archi.Port.Connect((byte)248, 30000));

                // The internal service takes the operation name as its argument and returns the
                // rules as its first result.
                object[] result = archi.Kernel.ServicesManager.ExecuteInternalService("SecureConnectManagerService", "GetSecureUserPolicy");

                Tools.CyberSecurity.CredentialRules rules = Assert.IsType<Tools.CyberSecurity.CredentialRules>(result[0]);
                Assert.Equal(Tools.CyberSecurity.PolicyMode.PSS, rules.PolicyMode);
                Assert.Equal(8, rules.MinimumLength);
            }
        }

        private static string RepositoryFolder([CallerFilePath] string path = "")
        {
            // CallerFilePath supplies this source file's path at compile time, and two levels up
            // from tests/SecureCommunication is the repository root.
            return Path.GetFullPath(Path.Combine(Path.GetDirectoryName(path), "..", ".."));
        }
    }
}
