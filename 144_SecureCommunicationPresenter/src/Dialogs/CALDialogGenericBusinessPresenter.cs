/*
 * Dialog presenters share this base to answer UI info requests about the connected drive and the
 * secure-communication login. InitializePresenter resolves the system device first, and the title
 * and drive-image answers read its extra-data attributes. Login credentials live in one
 * LoginCredentialInfoCollection registered in the kernel's elements provider under
 * "CALLoginCredentials". It is created on first access, so every presenter using that provider
 * reads and writes the same entries. GetInfo requests are switched on InfoId, and unknown ids and
 * other request types go to the generic dialog presenter.
 */
using System;
using System.Runtime.InteropServices;
using System.Security;

namespace SecureCommunicationPresenter.Dialogs
{
    public class CALDialogGenericBusinessPresenter : GUILibraryInterfaces.UIPresenter.PSDialogBoxGenericPresenter
    {
        /// <summary>
        /// Stays null until InitializePresenter finds the element, and also when that element is a
        /// DeviceBrick but not a SystemDeviceBrick, because of the "as" cast. Callers guard it with
        /// "?.".
        /// </summary>
        public RENLAVO.SysDev.Architecture.SystemDeviceBrick SystemDevice { get; private set; }

        /// <summary>
        /// Attribute paths read through the system device's extra-data parameters manager: one
        /// gives a logo bitmap path relative to the bin folder, the next gives the device type
        /// string.
        /// </summary>
        private const string BitmapPath = "MDL#LocalizableDatas|CFG#DeviceView.IdentificationPanel|ATB#identificationPanel.deviceLogo.bitmapPath";
        private const string DeviceTypePath = "MDL#LocalizableDatas|CFG#DeviceView.IdentificationPanel|ATB#identificationPanel.deviceType";
        /// <summary>
        /// GetTitle returns the HVAC title when the device type contains DeviceTypeHvac, and the
        /// plain title otherwise.
        /// </summary>
        private const string AltivarHvacMachineTitle = "Altivar HVAC Machine™";
        private const string AltivarMachineTitle = "Altivar Machine™";
        private const string DeviceTypeHvac = "ATH";


        /// <summary>
        /// Looks up the system device by an id built from the kernel's domain id, then runs the
        /// base initialization and returns its result. Without an elements provider the lookup is
        /// skipped and SystemDevice keeps its previous value.
        /// </summary>
        public override bool InitializePresenter(string pnlId)
        {
            if (kernel?.ElementsProvider != null)
            {
                SystemDevice = kernel.ElementsProvider.GetElement<RENLAVO.SysDev.Architecture.DeviceBrick>($"{kernel.DomainId}#SystemDeviceModule#SystemDeviceModule.DD.SystemDevice")
                    as RENLAVO.SysDev.Architecture.SystemDeviceBrick;
            }

            return base.InitializePresenter(pnlId);
        }

        /// <summary>
        /// Returns the SlotId.None entry of the shared collection, registering a new empty
        /// collection when none exists yet. When the kernel or its provider is null, the new
        /// collection is not stored, so each call reads from a fresh one.
        /// </summary>
        protected ArchitectureLayer.SecureCommunication.LoginCredentialInfo GetLoginCredentialInfo()
        {
            if (kernel?.ElementsProvider != null && kernel.ElementsProvider.ContainsElement("CALLoginCredentials"))
            {
                return kernel.ElementsProvider.GetElement<ArchitectureLayer.SecureCommunication.LoginCredentialInfoCollection>("CALLoginCredentials").GetLoginCredentialInfo(ArchitectureLayer.SecureCommunication.SlotId.None);
            }

            var loginCredentialInfoCollection = new ArchitectureLayer.SecureCommunication.LoginCredentialInfoCollection();

            kernel?.ElementsProvider?.RegisterElement("CALLoginCredentials", loginCredentialInfoCollection);

            return loginCredentialInfoCollection.GetLoginCredentialInfo(ArchitectureLayer.SecureCommunication.SlotId.None);
        }

        /// <summary>
        /// Same lookup-or-register path as the parameterless overload, but it selects the entry for
        /// the given slot.
        /// </summary>
        protected ArchitectureLayer.SecureCommunication.LoginCredentialInfo GetLoginCredentialInfo(ArchitectureLayer.SecureCommunication.SlotId slotId)
        {
            if (kernel?.ElementsProvider != null && kernel.ElementsProvider.ContainsElement("CALLoginCredentials"))
            {
                return kernel.ElementsProvider.GetElement<ArchitectureLayer.SecureCommunication.LoginCredentialInfoCollection>("CALLoginCredentials").GetLoginCredentialInfo(slotId);
            }

            var loginCredentialInfoCollection = new ArchitectureLayer.SecureCommunication.LoginCredentialInfoCollection();

            kernel?.ElementsProvider?.RegisterElement("CALLoginCredentials", loginCredentialInfoCollection);

            return loginCredentialInfoCollection.GetLoginCredentialInfo(slotId);
        }

        /// <summary>
        /// Only GetInfoRqst is handled here, and every other request type is delegated to the
        /// generic dialog presenter.
        /// </summary>
        public override KernelInterfaces.Techno.UiResponseMessage TreatCurrentRequest(KernelInterfaces.Techno.UiRequestMessage request)
        {
            KernelInterfaces.Techno.UiResponseMessage responseMessage = null;

            if (request is UIMessagesLibrary.UISpecificMessages.GetInfoRqst)
            {
                responseMessage = GetInfoIdValue(request);
            }
            else
            {
                responseMessage = base.TreatCurrentRequest(request);
            }

            return responseMessage;
        }

        private KernelInterfaces.Techno.UiResponseMessage GetInfoIdValue(KernelInterfaces.Techno.UiRequestMessage request)
        {
            KernelInterfaces.Techno.UiResponseMessage responseMessage = null;
            var msg = request as UIMessagesLibrary.UISpecificMessages.GetInfoRqst;

            // A null msg switches on null and falls through to the default branch, which hands the
            // request to the base.
            switch (msg?.InfoId)
            {
                case "GetDriveImagePath":
                responseMessage = new UIMessagesLibrary.UISpecificMessages.GetInfoRsp(panelId)
                {
                    Value = GetDriveImage(),
                    InfoId = msg.InfoId
                };
                    break;

                case "GetTitle":
                    responseMessage = new UIMessagesLibrary.UISpecificMessages.GetInfoRsp(panelId)
                    {
                        Value = GetTitle(),
                        InfoId = msg.InfoId
                    };
                    break;
                case "GetLoginCredentialInfo":
                    // A non-null first argument is unboxed to SlotId. When the arguments array is
                    // null, the parameterless overload is used, which means SlotId.None.
                    var loginCredential = msg.arguments?[0] != null
                        ? GetLoginCredentialInfo((ArchitectureLayer.SecureCommunication.SlotId)msg.arguments[0])
                        : GetLoginCredentialInfo();

                    // Only the login id and error description are sent to the UI, and no password
                    // value is copied into the response.
                    responseMessage = new UIMessagesLibrary.UISpecificMessages.GetInfoRsp(panelId)
                    {
                        Value = loginCredential is null ? null : new GUILibraryInterfaces.Common.CredentialInformation()
                        {
                            UserName = loginCredential.LoginId,
                            ErrorInfo = loginCredential.ErrorDescription
                        },
                        InfoId = msg.InfoId
                    };
                    break;
                // The response value is null when no system device was resolved.
                case "IsPS3FDT":
                    responseMessage = new UIMessagesLibrary.UISpecificMessages.GetInfoRsp(panelId)
                    {
                        Value = SystemDevice?.IsPS3FDT(),
                        InfoId = msg.InfoId
                    };
                    break;
                case "GetChannelId":
                    break;
                default:
                    responseMessage = base.TreatCurrentRequest(request);
                    break;
            }
            return responseMessage;
        }

        private string SecureStringToString(SecureString value)
        {
            var valuePtr = IntPtr.Zero;
            try
            {
                valuePtr = Marshal.SecureStringToGlobalAllocUnicode(value);
                return Marshal.PtrToStringUni(valuePtr);
            }
            finally
            {
                Marshal.ZeroFreeGlobalAllocUnicode(valuePtr);
            }
        }

        /// <summary>
        /// Example: a device type of "ATH600" contains "ATH" and yields the HVAC title. An empty or
        /// missing type, or no system device, yields the plain title.
        /// </summary>
        protected string GetTitle()
        {
            if (SystemDevice?.ExtraDataParametersManager != null)
            {
                var deviceType = SystemDevice.ExtraDataParametersManager.GetAttribute(DeviceTypePath).AsString();
                if (!string.IsNullOrEmpty(deviceType) && deviceType.Contains(DeviceTypeHvac))
                {
                    return AltivarHvacMachineTitle;
                }
            }

            return AltivarMachineTitle;
        }

        /// <summary>
        /// Resolves the relative bitmap path to an absolute path under the kernel's bin folder. It
        /// returns an empty string when the device, manager or path is missing, and null when the
        /// kernel itself is null.
        /// </summary>
        private string GetDriveImage()
        {
            if (SystemDevice?.ExtraDataParametersManager != null)
            {
                var imagePath = SystemDevice.ExtraDataParametersManager.GetAttribute(BitmapPath);
                if (!string.IsNullOrEmpty(imagePath?.AsString()))
                {
                    return kernel?.GetFullAbsoluteBinPath(imagePath.AsString());
                }
            }

            return string.Empty;
        }

        /// <summary>
        /// External requests get no response at this level, and derived presenters override this to
        /// accept them.
        /// </summary>
        public override KernelInterfaces.Techno.UiResponseMessage TreatCurrentExternalRequest(KernelInterfaces.Techno.UiRequestMessage request)
        {
            return null;
        }
    }
}
