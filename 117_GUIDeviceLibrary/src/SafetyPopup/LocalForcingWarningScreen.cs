using GUIDeviceLibrary.Properties;
using static DD.FM.Architecture.SafetyParams;

namespace GUIDeviceLibrary.SafetyPopup
{
    /// <summary>
    /// Warning dialog shown by the command panel when the drive reports its forced local mode, with an OK
    /// button and texts taken from localized resources.
    /// </summary>
    public class LocalForcingWarningScreen : GenericSafetyDialogBox
    {
        public LocalForcingWarningScreen()
            : base(eSafetyType.WARNING, Resources.Message_WarningTitle, ePopupButtonType.eOk)
        {
            // A single space instead of an empty string; the visible heading comes from the base
            // safety title.
            this.Title = " ";

            this.StatementOfHazard = Resources.LocalForcing_WarningDialogHeader;
            this.StatementOfAvoidance = Resources.LocalForcing_WarningDialogBody;
            this.StatementOfConsequence = Resources.Message_CommandActiveDialogFailure;
        }

        /// <summary>
        /// Reloads the statements so they follow the new UI culture; the title is not reloaded.
        /// </summary>
        public override void ChangeUICulture(System.Globalization.CultureInfo newCulture)
        {
            this.StatementOfHazard = Resources.LocalForcing_WarningDialogHeader;
            this.StatementOfAvoidance = Resources.LocalForcing_WarningDialogBody;
            this.StatementOfConsequence = Resources.Message_CommandActiveDialogFailure;
        }
    }
}
