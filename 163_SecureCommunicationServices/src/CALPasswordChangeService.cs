using ArchitectureLayer.Architecture.Attributes;
using ArchitectureLayer.SecureCommunication;
using ArchitectureLayer.Services;
using GUILibraryInterfaces.DialogBox;
using RENLAVO.SysDev.Architecture;

namespace SecureCommunicationServices
{
    /// <summary>
    /// Changes the CAL password of the logged user: the password dialog takes the current and the
    /// new password (checked against the policy of the credentials), the drive changes it, and the
    /// confirmation tells the user. Its argument tells whether the dialog asks the current password
    /// (false: the password of the login is the current one). Returns [changed].
    /// </summary>
    [DefaultServiceAttribute(true)]
    public class CALPasswordChangeService : SynchronousService
    {
        #region Constants
        private const string SERVICE_ID = "CALPasswordChangeService";
        private const string PASSWORD_DIALOG_ID = "ModifyCALPassword";
        private const string CONFIRMATION_DIALOG_ID = "CALPasswordChangeConfirmation";
        #endregion

        #region Fields
        private readonly IDeviceBrick systemDevice;
        #endregion

        #region Constructors
        public CALPasswordChangeService(IDeviceBrick serviceOwner)
            : base(SERVICE_ID, serviceOwner)
        {
            systemDevice = serviceOwner;
        }
        #endregion

        #region Service
        protected override object[] DoExecute(params object[] arguments)
        {
            bool changed = false;
            LoginCredentialInfo credentials = SecureConnectManagerService.GetCredentials(kernel, SlotId.None);
            object[] result = systemDevice.FunctionManager?.DisplayComplexDialogBox(PASSWORD_DIALOG_ID, arguments);
            if (result != null && result.Length > 0 && DialogBoxResult.OK.Equals(result[0]))
            {
                object[] change = SecureConnectManagerService.SendRequest(systemDevice, "PasswordLoginChange", credentials.LoginId, credentials.Password, credentials.NewPassword);
                changed = change != null && true.Equals(change[0]);
                credentials.ErrorDescription = changed ? string.Empty : SecureConnectManagerService.PASSWORD_ERROR;
                if (changed)
                {
                    credentials.ApplyPassword();
                    systemDevice.FunctionManager.DisplayComplexDialogBox(CONFIRMATION_DIALOG_ID);
                }
            }
            return new object[] { changed };
        }
        #endregion
    }
}
