/*
 * The change-password dialog's presenter handles get and set requests itself before falling back
 * to the shared base. Get requests return the password policy, the current error text, the title,
 * or clear the error text. They all work on the SlotId.None login entry of the shared credential
 * collection. The "SetPasswordToLoginCredentials" set request copies the current and new passwords
 * from a CredentialInformation into read-only SecureStrings on that entry. Other ids reach the
 * base switch, which also answers drive image and credential queries.
 */
using System;
using System.Security;
using ArchitectureLayer.SecureCommunication;
using GUILibraryInterfaces.Common;
using KernelInterfaces.Techno;
using Tools.CyberSecurity;
using UIMessagesLibrary.UISpecificMessages;
using SetInfoRsp = UIMessagesLibrary.UISpecificMessages.SetInfoRsp;

namespace SecureCommunicationPresenter.Dialogs
{
    public class ModifyCALPasswordBusinessPresenter : CALDialogGenericBusinessPresenter
    {
        /// <summary>
        /// Assigns panelId before the base initialization, so responses built there carry this id.
        /// It returns true whatever the base returns.
        /// </summary>
        public override bool InitializePresenter(string id)
        {
            panelId = id;
            base.InitializePresenter(panelId);
            return true;
        }

        /// <summary>
        /// Reports success without calling the base release.
        /// </summary>
        public override bool ReleasePresenter()
        {
            return true;
        }

        /// <summary>
        /// GetInfoRqst and SetInfoRqst are routed to this class's handlers, and all other request
        /// types go to the base presenter.
        /// </summary>
        public override UiResponseMessage TreatCurrentRequest(UiRequestMessage request)
        {
            UiResponseMessage responseMessage = null;

            if (request is GetInfoRqst)
            {
                responseMessage = GetInfoRequest(request);
            }
            else if (request is SetInfoRqst)
            {
                responseMessage = SetInfoRequest(request);
            }
            else
            {
                responseMessage = base.TreatCurrentRequest(request);
            }

            return responseMessage;
        }

        private UiResponseMessage SetInfoRequest(UiRequestMessage request)
        {
            var msg = request as SetInfoRqst;
            UiResponseMessage responseMessage = null;

            if (msg != null)
            {
                if (msg.InfoId == "SetPasswordToLoginCredentials")
                {
                    // Value must be an object array whose first element is a
                    // CredentialInformation. This path returns a null response rather than a
                    // SetInfoRsp, and a null or wrongly typed first element stores nothing.
                    if (msg.Value != null && msg.Value is object[] values && values.Length > 0)
                    {
                        var credentialInfo = values[0] as CredentialInformation;
                        SetPasswordInfoToLoginCredentials(credentialInfo);
                    }
                }
                else
                {
                    responseMessage = base.TreatCurrentRequest(request);
                }
            }

            return responseMessage;
        } 

        private UiResponseMessage GetInfoRequest(UiRequestMessage request)
        {
            UiResponseMessage responseMessage = null;

            if (request is GetInfoRqst msg)
            {
                // Ids not listed here, such as "GetDriveImagePath" or "GetLoginCredentialInfo",
                // are answered by the base class switch.
                switch (msg.InfoId)
                {
                    case "GetPasswordPolicy":
                        responseMessage = new GetInfoRsp(panelId)
                        {
                            Value = PasswordPolicyCredentials(),
                            InfoId = "GetPasswordPolicy"
                        };
                        break;
                    case "GetErrorMessage":
                        responseMessage = new GetInfoRsp(panelId)
                        {
                            Value = GetErrorDescription(),
                            InfoId = "GetErrorMessage"
                        };
                        break;
                    case "ClearErrorMessage":
                        responseMessage = new GetInfoRsp(panelId)
                        {
                            Value = ClearErrorDescription(),
                            InfoId = "ClearErrorMessage"
                        };
                        break;
                    case "GetTitle":
                        responseMessage = new GetInfoRsp(panelId)
                        {
                            Value = GetTitle(),
                            InfoId = "GetTitle"
                        };
                        break;
                    default:
                        responseMessage = base.TreatCurrentRequest(request);
                        break;
                }
            }

            return responseMessage;
        }

        private void SetPasswordInfoToLoginCredentials(CredentialInformation credentialinfo)
        {
            if (credentialinfo != null)
            {
                var loginCredentialInfo = GetLoginCredentialInfo();

                if (loginCredentialInfo != null)
                {
                    SetPassword(credentialinfo, loginCredentialInfo);
                }
            }
        }

        /// <summary>
        /// The current password is stored only when it is non-empty, while the new password is
        /// always stored. Because of that, NewPassword must be non-null for ToCharArray.
        /// </summary>
        private void SetPassword(CredentialInformation credentialInfo, LoginCredentialInfo loginCredential)
        {
            var newPassword = new SecureString();

            if (!string.IsNullOrEmpty(credentialInfo.Password))
            {
                var password = new SecureString();
                Array.ForEach(credentialInfo.Password.ToCharArray(), password.AppendChar);
                password.MakeReadOnly();
                loginCredential.SetPassword(password);
            }

            Array.ForEach(credentialInfo.NewPassword.ToCharArray(), newPassword.AppendChar);
            newPassword.MakeReadOnly();
            loginCredential.SetNewPassword(newPassword);
        }

        private string GetErrorDescription()
        {
            var loginCredential = GetLoginCredentialInfo();

            return loginCredential?.ErrorDescription;
        }

        /// <summary>
        /// Returns true even when no login entry exists and nothing was cleared.
        /// </summary>
        private object ClearErrorDescription()
        {
            var loginCredential = GetLoginCredentialInfo();

            if (loginCredential != null)
            {
                loginCredential.ErrorDescription = "";
            }
            return true;
        }

        /// <summary>
        /// Returns null when no login entry exists.
        /// </summary>
        private CredentialRules PasswordPolicyCredentials()
        {
            return GetLoginCredentialInfo()?.LoginCredentialRules;
        }
    }
}
