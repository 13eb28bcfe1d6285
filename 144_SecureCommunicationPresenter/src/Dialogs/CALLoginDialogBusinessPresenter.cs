/*
 * The login dialog's presenter accepts an external "UpdateCredentialInfo" set request and stores
 * the supplied user name and password in the shared SlotId.None login entry. Its success flag is
 * returned in a SetInfoRsp.
 */
using System.Security;
using ArchitectureLayer.SecureCommunication;
using GUILibraryInterfaces.Common;
using KernelInterfaces.Techno;
using UIMessagesLibrary.UISpecificMessages;
using SetInfoRsp = UIMessagesLibrary.UISpecificMessages.SetInfoRsp;

namespace SecureCommunicationPresenter.Dialogs
{
    public class CALLoginDialogBusinessPresenter : CALDialogGenericBusinessPresenter
    {
        public override UiResponseMessage TreatCurrentExternalRequest(UiRequestMessage request)
        {
            UiResponseMessage responseMessage = null;

            if (request is SetInfoRqst msg)
            {
                var responseSetInfo = new SetInfoRsp(panelId);

                if (msg.InfoId == "UpdateCredentialInfo")
                {
                    responseSetInfo.Success = UpdateCredentialInformation(msg.Value as CredentialInformation);
                    responseSetInfo.InfoId = msg.InfoId;
                    responseMessage = responseSetInfo;
                }
                else
                {
                    // Other set requests go to the normal request path rather than the external
                    // one.
                    responseMessage = base.TreatCurrentRequest(request);
                }
            }
            else
            {
                responseMessage = base.TreatCurrentExternalRequest(request);
            }

            return responseMessage;
        }

        /// <summary>
        /// Expects a non-null credential with a non-null password, because both are dereferenced.
        /// It returns false only when no SlotId.None entry exists.
        /// </summary>
        private bool UpdateCredentialInformation(CredentialInformation credentialInformation)
        {
            var isUpdated = false;

            var securePassword = new SecureString();
            System.Array.ForEach(credentialInformation.Password.ToCharArray(), securePassword.AppendChar);
            // Made read-only before being handed to the login entry, so it can no longer be
            // modified.
            securePassword.MakeReadOnly();

            var loginCredentialInfo = GetLoginCredentialInfo();
            if (loginCredentialInfo != null)
            {
                loginCredentialInfo.LoginId = credentialInformation.UserName;
                loginCredentialInfo.SetPassword(securePassword);

                isUpdated = true;
            }

            return isUpdated;

        }
    }
}
