using System.Linq;
using System.Xml;
using ArchitectureLayer.Architecture;
using ArchitectureLayer.Architecture.Attributes;
using ArchitectureLayer.SecureCommunication;
using ArchitectureLayer.Services;
using GUILibraryInterfaces.DialogBox;
using RENLAVO.SysDev.Architecture;
using RENLAVO.SysDev.System;
using Tools.CyberSecurity;

namespace SecureCommunicationServices
{
    /// <summary>
    /// Secure connection (CAL) of the system device's drive, run through the secure requests of its
    /// protocol. Without arguments it opens the secure session when the connection is opened: the
    /// handshake and the login (the login dialog asks the credentials) when the channel policy asks
    /// one, and, when the drive tells that the user still has the default password, the offer to
    /// change it; it returns [canConnect]. With a command as first argument: "SecureDisconnect",
    /// "GetSecureUserPolicy" ([CredentialRules]), "GetSecureChannelPolicy" (slot; [SecurityState]),
    /// "SetSecureChannelPolicy" (bool, slot; [done]).
    /// It registers the tool's security suites, which the handshake offers the drive.
    /// </summary>
    [DefaultServiceAttribute(true)]
    public class SecureConnectManagerService : SynchronousService
    {
        #region Constants
        private const string SERVICE_ID = "SecureConnectManagerService";
        internal const string CREDENTIALS_ID = "CALLoginCredentials";
        internal const string PASSWORD_ERROR = "MODBUS_CODE_SECURITY_PASSWORD_VERIFICATION_FAILED";
        private const string CONNECTION_ERROR = "MODBUS_CODE_DRIVE_CONNECTION_ERROR";
        private const string LOGIN_DIALOG_ID = "CALLoginDialog";
        private const string DEFAULT_PASSWORD_DIALOG_ID = "DefaultPasswordChangeWarning";
        private const string SECURITY_SUITES_ID = "CalSupportedSecuritySuitesInfoInfo";
        private const string SECURITY_SUITES_FILE = "CalSupportedSecuritySuites.xml";
        #endregion

        #region Fields
        private readonly IDeviceBrick systemDevice;
        private bool sessionOpened;
        private bool loggedIn;
        #endregion

        #region Constructors
        public SecureConnectManagerService(IDeviceBrick serviceOwner)
            : base(SERVICE_ID, serviceOwner)
        {
            systemDevice = serviceOwner;
            RegisterSupportedSecuritySuites(serviceOwner.Kernel);
        }
        #endregion

        #region Service
        protected override object[] DoExecute(params object[] arguments)
        {
            string command = arguments != null && arguments.Length > 0 ? arguments[0] as string : null;
            SlotId slot = arguments != null && arguments.Length > 0 && arguments[arguments.Length - 1] is SlotId ? (SlotId)arguments[arguments.Length - 1] : SlotId.None;
            switch (command)
            {
                case null:
                    return new object[] { SecureConnect() };
                case "SecureDisconnect":
                    SecureDisconnect();
                    return new object[] { true };
                case "GetSecureUserPolicy":
                    return SendRequest("GetSecurityUserPolicy");
                case "GetSecureChannelPolicy":
                    return new object[] { GetSecureChannelPolicy(slot) };
                case "SetSecureChannelPolicy":
                    return SetSecureChannelPolicy(arguments.Length > 1 && arguments[1] is bool && (bool)arguments[1], slot);
            }
            return null;
        }
        #endregion

        #region Secure connection
        /// <summary>
        /// The login is asked only when the drive supports security and its channel policy asks a
        /// login: then the handshake opens the session and the login is asked until it passes or
        /// the user cancels.
        /// </summary>
        private bool SecureConnect()
        {
            object[] support = SendRequest("GetSecuritySupport");
            if (support == null || !true.Equals(support[0]))
            {
                return true;
            }
            LoginCredentialInfo credentials = GetCredentials(SlotId.None);
            credentials.SecurityEnabled = (LoginCredentialInfo.SecurityState)(SendRequest("GetSecurityChannelPolicy")?[0] ?? LoginCredentialInfo.SecurityState.NotHandled);
            if (credentials.SecurityEnabled != LoginCredentialInfo.SecurityState.LoginRequired)
            {
                return true;
            }
            object[] handshake = SendRequest("TryHandshake");
            sessionOpened = handshake != null && true.Equals(handshake[0]);
            if (!sessionOpened)
            {
                credentials.ErrorDescription = CONNECTION_ERROR;
                return false;
            }
            while (!loggedIn)
            {
                if (!credentials.HasValidCredentials() && !AskCredentials())
                {
                    break;
                }
                object[] login = SendRequest("PasswordLogin", credentials.LoginId, credentials.Password);
                loggedIn = login != null && true.Equals(login[0]);
                credentials.ErrorDescription = loggedIn ? string.Empty : PASSWORD_ERROR;
                if (!loggedIn)
                {
                    credentials.ResetPassword();
                }
            }
            if (loggedIn)
            {
                AskDefaultPasswordChange(credentials);
            }
            return loggedIn;
        }

        /// <summary>
        /// The warning offers to change the default password now: the password dialog then takes
        /// the password of the login as the current one (CALPasswordChangeService with false).
        /// </summary>
        private void AskDefaultPasswordChange(LoginCredentialInfo credentials)
        {
            CredentialRules rules = SendRequest("GetSecurityUserPolicy")?[0] as CredentialRules;
            if (rules != null && rules.DefaultPasswordUsed)
            {
                credentials.LoginCredentialRules = rules;
                object[] result = systemDevice.FunctionManager?.DisplayComplexDialogBox(DEFAULT_PASSWORD_DIALOG_ID);
                if (result != null && result.Length > 0 && DialogBoxResult.OK.Equals(result[0]))
                {
                    systemDevice.ExecuteSynchronousDeviceService("CALPasswordChangeService", false);
                }
            }
        }

        private void SecureDisconnect()
        {
            if (loggedIn)
            {
                SendRequest("PasswordLogout", GetCredentials(SlotId.None).LoginId);
                loggedIn = false;
            }
            if (sessionOpened)
            {
                SendRequest("RecordGoodbye");
                sessionOpened = false;
            }
            SendRequest("ResetSessionData");
        }

        /// <summary>
        /// The login dialog stores the credentials typed (presenter "UpdateCredentialInfo").
        /// </summary>
        private bool AskCredentials()
        {
            object[] result = systemDevice.FunctionManager?.DisplayComplexDialogBox(LOGIN_DIALOG_ID);
            return result != null && result.Length > 0 && DialogBoxResult.OK.Equals(result[0]);
        }
        #endregion

        #region Policies
        private LoginCredentialInfo.SecurityState GetSecureChannelPolicy(SlotId slot)
        {
            object[] result = SendRequest("GetSecurityChannelPolicy");
            LoginCredentialInfo.SecurityState state = LoginCredentialInfo.SecurityState.Unsupported;
            if (result != null && result[0] is LoginCredentialInfo.SecurityState)
            {
                switch ((LoginCredentialInfo.SecurityState)result[0])
                {
                    case LoginCredentialInfo.SecurityState.LoginRequired:
                        state = LoginCredentialInfo.SecurityState.Enabled;
                        break;
                    case LoginCredentialInfo.SecurityState.NotNeeded:
                        state = LoginCredentialInfo.SecurityState.Disabled;
                        break;
                }
            }
            GetCredentials(slot).SecurityEnabled = state;
            return state;
        }

        private object[] SetSecureChannelPolicy(bool securityActivated, SlotId slot)
        {
            object[] result = SendRequest("SetSecurityChannelPolicy", securityActivated);
            if (result != null && true.Equals(result[0]))
            {
                GetCredentials(slot).SecurityEnabled = securityActivated ? LoginCredentialInfo.SecurityState.Enabled : LoginCredentialInfo.SecurityState.Disabled;
            }
            return result;
        }
        #endregion

        #region Tools
        /// <summary>
        /// The tool's cipher suites and BCert certificate, from the system device's data
        /// (CalSupportedSecuritySuites.xml: cipherSuites, extensionSuites, privateCertificate and
        /// publicCertificate, in hexa).
        /// </summary>
        private void RegisterSupportedSecuritySuites(IKernel kernel)
        {
            XmlDocument suites = new XmlDocument();
            suites.LoadXml(kernel.FilesManager.BuildStringReader(kernel.GetFullAbsoluteDataPath(systemDevice, SECURITY_SUITES_FILE)));
            XmlElement root = suites.DocumentElement;
            kernel.ElementsProvider.RegisterElement(SECURITY_SUITES_ID, new CalSupportedSecuritySuitesInfo(
                new CipherSuiteInfo(HexaTool.HexaStringToByteArray(root.GetAttribute("cipherSuites")), HexaTool.HexaStringToByteArray(root.GetAttribute("extensionSuites"))),
                new BCertCertificateInfo(HexaTool.HexaStringToByteArray(root.GetAttribute("privateCertificate")), HexaTool.HexaStringToByteArray(root.GetAttribute("publicCertificate")))));
        }

        /// <summary>
        /// The credentials of a slot, in the collection all the secure-communication parts share.
        /// </summary>
        internal static LoginCredentialInfo GetCredentials(IKernel kernel, SlotId slot)
        {
            if (!kernel.ElementsProvider.ContainsElement(CREDENTIALS_ID))
            {
                kernel.ElementsProvider.RegisterElement(CREDENTIALS_ID, new LoginCredentialInfoCollection());
            }
            return kernel.ElementsProvider.GetElement<LoginCredentialInfoCollection>(CREDENTIALS_ID).GetLoginCredentialInfo(slot);
        }

        private LoginCredentialInfo GetCredentials(SlotId slot)
        {
            return GetCredentials(kernel, slot);
        }

        /// <summary>
        /// Runs a secure request on the protocol of the device that communicates (the system device
        /// or one of its sub devices); null when there is none or the protocol refuses it.
        /// </summary>
        internal static object[] SendRequest(IDeviceBrick device, string requestId, params object[] arguments)
        {
            IDeviceBrick communicatingDevice = device.ProtocolsManager != null ? device : device.SubDevices.Values.FirstOrDefault(subDevice => subDevice.ProtocolsManager != null);
            object[] result = communicatingDevice?.ProtocolsManager.ExecuteCommunicationService(requestId, arguments);
            return result != null && result.Length > 0 ? result : null;
        }

        private object[] SendRequest(string requestId, params object[] arguments)
        {
            return SendRequest(systemDevice, requestId, arguments);
        }
        #endregion
    }
}
