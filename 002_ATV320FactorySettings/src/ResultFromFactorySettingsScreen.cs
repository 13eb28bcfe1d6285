/*
 * A dialog that reports the outcome of a factory settings operation as a line of text and an icon.
 * ShowModal does not create the dialog itself. It looks up the functions manager brick for the
 * kernel's domain and asks it to display the dialog registered under cResultFromFactorySettingsId,
 * passing userData through. SetUserData reads the message from userData[0] and a DialogMessageType
 * from userData[1], which selects the icon.
 */
using ATV320FactorySettings.Properties;

using ArchitectureLayer.Architecture;

using DD.FM.Architecture;

using GUILibraryInterfaces.DialogBox;

namespace ATV320FactorySettings
{
    public partial class ResultFromFactorySettingsScreen : PSDialogBoxStandard
    {
        # region Identifiers

        public const string cResultFromFactorySettingsId = "ResultFromFactorySettingsId";

        private const string cFunctionManagerBrickPath = "{0}#FunctionModule#FunctionModule.DD.UserFunctions";

        #endregion

        # region Globals


        /// <summary>
        /// The brick path is formatted with the kernel's DomainId. If no brick is found, the call
        /// returns without showing anything and without reporting an error.
        /// </summary>
        public static void ShowModal(IKernel kernel_m, object[] userData)
        {
            FunctionsManagerBrick fm = kernel_m.ElementsProvider.GetElement<FunctionsManagerBrick>(string.Format(cFunctionManagerBrickPath, kernel_m.DomainId));
            if (fm != null)
                fm.DisplayComplexDialogBox(cResultFromFactorySettingsId, userData);
        }

        #endregion

        # region Constructors

        public ResultFromFactorySettingsScreen()
        {
            InitializeComponent();
        }

        #endregion

        public override void SetUserData(params object[] userData)
        {
            base.SetUserData(userData);

            if (userData != null)
            {
                if (userData.Length > 0 && (userData[0] is string))
                {
                    lblResultFromFactorySettings.Text = userData[0] as string;
                }
                // Each slot is type-checked separately, so a missing or wrongly typed element is
                // skipped and the label or icon keeps its current value. A message type other than
                // the three cases also leaves the icon unchanged, which initially is the info
                // image set in InitializeComponent.
                if (userData.Length > 1 && (userData[1] is DialogMessageType))
                {
                    switch ((DialogMessageType)userData[1])
                    {
                        case DialogMessageType.Information:
                            resultPictureBox.Image = Resources.info;
                            break;
                        case DialogMessageType.Warning:
                            resultPictureBox.Image = Resources.Warning;
                            break;
                        case DialogMessageType.Error:
                            resultPictureBox.Image = Resources.error;
                            break;
                    }
                }
            }
        }
    }
}
