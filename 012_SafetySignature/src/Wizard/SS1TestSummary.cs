using System.Windows.Forms;
using SafetyUtils;

namespace SafetySignature.Wizard
{
    /// <summary>
    /// This is the wizard page to show the details of the SS1 function tests.
    /// This is derived from WizardPage.
    /// </summary>
    public partial class SS1TestSummary : HMIDeviceLibrary.Wizard.WizardPage
    {
        #region Constructors
        public SS1TestSummary()
        {
            InitializeComponent();
        }
        #endregion

        #region Overriden Methods
        public override void BuildLayout(string context)
        {
            base.BuildLayout(context);
            // The whole page is disabled, so its test check boxes only show their state and cannot
            // be changed.
            this.Enabled = false;
        }
        #endregion
    }
}
